/*
 * Fires rockets from this object's transform while the fire stick reports a single tap, at most
 * one per fireRate seconds, and shows how many are left. OnGUI runs the fire check on every GUI
 * event and hides the fire stick while the help screen is up. Each shot uses up one of the shared
 * GameControllerScript.cannonRocket count and spawns a brief muzzle effect at "TurretParticlePos".
 * Nothing fires while the game is paused.
 */
using UnityEngine;

[System.Serializable]
public class TurretPosition : MonoBehaviour
{
	public AudioClip Shot;
	public int timer = 50;
	public int bulletspeed;
	float nextFireTime = 0.0F;
	public int fireRate = 2;
	public GUIStyle rocketFont;
	public Transform bullet;
	public Transform tankCannonParticle;
	Texture cannonBulletBtn;
	public GUISkin guiSkin;

	public CannonStick fireJoyStick;
 
	private int btnpauseX;
	private int btnpauseY;
	private int btnpauseWidth;
	private int btnpauseHeight; 
	private int btnFireSize;
 	private int btnPosition;


	// Use this for initialization
	void  Start (){

		LoadMyResources();

		// Square pause-button layout, a twelfth of screen width, half a width in from the right
		// edge and centred vertically; the rocket label is placed from it.
		btnpauseWidth = (Screen.width/12);
		btnpauseHeight = btnpauseWidth;
		btnpauseX = Screen.width - btnpauseWidth - (btnpauseWidth/2);
		btnpauseY = (Screen.height / 2)- (btnpauseHeight/2);

		btnFireSize = (int)(Screen.height * 0.18f);
		btnPosition = Screen.width-btnFireSize;
		}
	
	void  OnGUI (){

	
		// Scales the label font with screen height, e.g. 720 pixels gives size 16.
		guiSkin.customStyles[1].fontSize = Screen.height/45;
		
    	if(GameControllerScript.isHelpScreenEnabled) 
			fireJoyStick.gameObject.SetActive (false);
		else
			fireJoyStick.gameObject.SetActive (true);
		

		if (this.fireJoyStick.tapCount==1  && !GameControllerScript.isPause )
			{
						
			
				// After a long gap the schedule restarts just before now, so a tap fires one shot
				// instead of catching up on missed ones.
				if ((Time.time - fireRate) > nextFireTime)
					nextFireTime = Time.time - Time.deltaTime;
				
				
				while (nextFireTime < Time.time)
				{

					FireRocket ();

					// Play shot sound
					audio.clip = Shot;

					string soundStatus = PlayerPrefs.GetString("Sound Status");
					// The shot sound plays only when the stored status is "False" or not set.
					if (soundStatus =="False" || soundStatus ==string.Empty)
					audio.Play();

					nextFireTime += fireRate;
				}
			}

		
		// Display Cannon Rocket
		
		if(!GameControllerScript.isHelpScreenEnabled)
		
			GUI.Label(new Rect(btnpauseX+(btnpauseHeight/1.9f),btnpauseY+((+btnpauseHeight)*2.55f),100,100), string.Empty +GameControllerScript.cannonRocket, guiSkin.customStyles[1]);

		//***** End Display Rocket *****************
		
		

	}
	
	public virtual void  FireRocket (){
		
		// If cannon rocket = 0, then stop fire the rocket
		
		if(GameControllerScript.cannonRocket !=0)
		{	
			// Only decremented while nonzero, so an empty count fires nothing.
			GameControllerScript.cannonRocket--;
			
			// create a new rocket
			Instantiate(bullet,transform.position,transform.rotation);

			//***** Start Instantiate Particle for Cannon Fire *****************
			Vector3 position=GameObject.Find("TurretParticlePos").transform.position;
 			Quaternion tankCannonRot=GameObject.Find("TurretParticlePos").transform.rotation;

			Transform tankCannonPartHandler;
			
			tankCannonPartHandler= (Transform)Instantiate(tankCannonParticle,position,tankCannonRot);
	
			// The muzzle effect is removed after 0.2 seconds.
			Destroy(tankCannonPartHandler.gameObject,0.2f);

			//***** End Instantiate Particle for Cannon Fire *****************
		}
	}
	
	public virtual void  LoadMyResources (){
		cannonBulletBtn=(Texture)Resources.Load("fireBtn",typeof(Texture));
		
	}
	
	public virtual void  Main (){
	}

}
