using System;
using UnityEngine;


[Serializable]
[RequireComponent (typeof(CharacterController))]
public class FirstPersonControl : MonoBehaviour
{
	public bool parentToGround = false;
	public Vector3 groundRayOffset = Vector3.zero; //offset for ray used to detemine ground parenting
	public float groundRayCastLength = 1;
	public float topSpeedForward = 3;
	public float topSpeedReverse = 1; //Max Reverse Speed
	public float accelerationRate = 3;
	public float decelerationRate = 2;
	public float brakingDecelerationRate = 4; //How fast to slow down when braking
	public float stoppedTurnRate = 2; //How fast player turns in place when stopped
	public float topSpeedForwardTurnRate = 1;
	public float topSpeedReverseTurnRate= 2; //How fast player turns in place when reversing
	public float gravity = 10; //Gravity e.g. 9.81 meters/second/second
	public bool stickyThrottle = false; //will the character slow down on lift of throttle
	public float stickyThrottleDelay = .35f; //delay before sticky starts
	private float currentSpeed;
	private float currentTopSpeed = 3;
	private directionMove currentDirection = directionMove.stop;
	private bool isBraking = false;
	private bool isAccelerating = false;
	private float stickyDelayCount = 9999;
	private CharacterController characterController;
	//Fuel
	[NonSerialized]
	public static float maxFuel=100;
	public LeftJoystick moveTouchPad;
	public Joystick rotateTouchPad;
	// movement
	public GameObject smokeL;
	public GameObject smokeR;
	public GameObject explosion;
	public float rotateSpeed = 45;
	private int gameOverTime;
	public float speed = 5.0f;

	[NonSerialized]
	public static bool isFuelStart=false;
	bool isFuelEnd=false;

	void Awake (){
		DontDestroyOnLoad(GameObject.Find("BackgroundSoundObject"));
	}
	// Use this for initialization
	void Start ()
	{
		
		this.characterController=(CharacterController)this.GetComponent(typeof(CharacterController));

		//particle emitter for tank smoke

		smokeL.particleEmitter.emit=false;
		smokeR.particleEmitter.emit=false;
	
		
	}

	/// <summary>
	/// Disabling this component stops Update, so no further movement or fuel checks run.
	/// </summary>
	public virtual void OnEndGame(){

				moveTouchPad.Disable();
		        if(rotateTouchPad) rotateTouchPad.Disable();
	    		enabled = false;
			}



	
public float moveSpeed = 5.0f;

	public float turnSpeed = 90.0f;
	// Update is called once per frame
	void Update() 
	{



		// Moving and fuel use happen only while unpaused, fuel remains and the tank is not in the
		// tunnel.
		if(!GameControllerScript.isPause && FirstPersonControl.maxFuel>0 && !GameControllerScript.isTunnelCollider  ) 
	{
			isFuelStart=true;
		// Fuel count
					
			float translation = moveSpeed * moveTouchPad.position.y * Time.deltaTime;
			// Fuel drops 0.01 per frame with forward or back input, so 100 fuel lasts 10000 moving
			// frames. Turning alone burns none.
			if(translation!=0)
				FirstPersonControl.maxFuel-=0.01f;
				
						
			// Tank movement 
			GameObject.Find("Player Tank").transform.Translate(0, 0, translation);
					

			float rotation = turnSpeed *  moveTouchPad.position.x * Time.deltaTime ;
			GameObject.Find("Player Tank").transform.Rotate(0, rotation, 0);
	}
		// isFuelEnd makes the deadline be set once. The int cast truncates, e.g. time 37.6 gives
		// 42.
		if(FirstPersonControl.maxFuel<2 && !isFuelEnd)
		{
			gameOverTime=(int)(Time.time+5);
			isFuelEnd=true;
		}
		// Destroy the player 5 seconds after running out of fuel
				if(FirstPersonControl.maxFuel<=0 && Time.time>gameOverTime && !EnemyBulletCollision.isPlayerDestroyed)
				{
					Vector3 playerPosition=GameObject.Find("Player Tank").transform.position;
					Destroy(GameObject.Find("Player Tank"));
					GameObject explosionInstance;
					explosionInstance=(GameObject)Instantiate(explosion,playerPosition,Quaternion.Euler(0,0,0));
					
					
					Destroy(explosionInstance.gameObject,2);
					
					
					// Destroy takes effect at frame end, so this flag is what stops a second
					// explosion.
					EnemyBulletCollision.isPlayerDestroyed=true;
				}
		
// End player destroyed after 5 seconds


}

	
	public virtual float  GetCurrentSpeed (){
		return currentSpeed;
	}
	
	public virtual float  GetCurrentTopSpeed (){
		return currentTopSpeed;
	}

	public virtual directionMove  GetCurrentDirection (){
		return currentDirection;
	}

	public virtual bool  GetIsBraking (){
		return isBraking;
	}

	public virtual bool  GetIsAccelerating (){
		return isAccelerating;
	}

	public virtual void  SetStopped (){
		currentSpeed = 0;
		currentDirection = directionMove.stop;
		isAccelerating = false;
		isBraking = false;
		stickyDelayCount = 0;
	}

	public virtual void  Main (){
	}

}
