/*
 * Draws an immediate-mode menu with three screens (main menu, help and mission selection), and
 * boolean flags that button clicks flip decide which screens OnGUI draws. Start sets the first
 * flags from the loaded scene index, loads textures from Resources, and computes every layout
 * rectangle once from the screen size. It then loads and shows a StartApp ad. Music and sound
 * toggles persist as "True"/"False" strings in PlayerPrefs, and the sound choice is also exposed
 * through the static isSoundOff. Mission selection pages an index between 0 and 1 and loads scene
 * i+1, with the second mission gated on "LevelSel" being 2.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenuUI : MonoBehaviour {
	string deviceName;
	bool isMainMenu = false;
	bool isGamePlay = false;
	bool isPause = false;
	
	/// <summary>
	/// OnGUI checks the screen flags in sequence, so a screen switched on by a click in an earlier
	/// block draws in that same pass.
	/// </summary>
	bool isMainMenuHelp = false;
	bool isMissionSelection = false;
	[System.NonSerialized]
	public static bool isSoundOff = false;
	
	Texture2D mainMenuBG;
	Texture2D mainMenuBtnBG;
	Texture missionBtn;
	Texture helpBtn;
	
	Texture helpText;
	Texture okBtn;
	
	Texture mission1BG;
	Texture startBtn;
	Texture instructionBG;
	Texture nextDisBtn;
	Texture backBtn;
	Texture lockText;
	Texture backText;
	Texture startDisBtn;
	
	Texture musicOnText;
	Texture musicOffText;
	Texture soundFxOnText;
	Texture soundFxOffText;
	
	public GUISkin mySkin;
	public GUISkin quitSkin;
	
	/// <summary>
	/// Filled from "mission1" to "mission5" by LoadMyResources.
	/// </summary>
	Texture[] MissionsThumbs = new Texture[5];	// Used for preview of each mission
	int scrollVal = 0;
	public Texture texBG;
	Texture texQuit;
	
	/// <summary>
	/// Computed once in Start from the screen size at that moment.
	/// </summary>
	int mainDialogX, mainDialogY, mainDialogWidth, mainDialogheight;
	int mainButtonX, mainButtonY, mainButtonWidth, mainButtonHeight;
	int helpImageX, helpImageY, helpImageWidth, helpImageHeight;
	int startButtonX, startButtonY, startButtonWidth, startButtonHeight;
	int arrowButtonX, arrowButtonY, arrowButtonWidth, arrowButtonHeight;
	
	[System.NonSerialized]
	public static bool isQuit = false;
	
	/// <summary>
	/// Current mission page; it indexes leve1s, and the arrow buttons clamp it to 0..1, so leve1s
	/// needs at least two entries.
	/// </summary>
	public int i = 0;
	public Texture [] leve1s ;
	
	// array for all audio clips in the scene with music or sound effects
	private AudioSource[] allAudioSources;
	//music off game object
	public GameObject musicOff;
	
	float SW = Screen.width;
	float SH = Screen.height;
	
	public virtual void  StartAppInitialize (){
		StartAppWrapper.loadAd();
	}
	
	public virtual void  ShowStartApp (){
		StartAppWrapper.showAd();
		// Loads the next ad right after showing one, so one is ready for the next call.
		StartAppWrapper.loadAd();
	}
	public virtual void  Awake (){
		// Collects only the AudioSources that exist when Awake runs.
		allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
	}
	public virtual void  Start (){
		// Scene 0 opens on the main menu; in scene 1, and in any other scene, none of the drawn
		// screen flags is set, so OnGUI draws nothing.
		if (Application.loadedLevel == 0){
			isMainMenu = true;
			isGamePlay = false;
			isMissionSelection = false;
			isMainMenuHelp = false;
		}
		if (Application.loadedLevel == 1){
			isGamePlay = true;
			isMainMenu = false;
			isMissionSelection = false;
			isMainMenuHelp = false;
		}
		
		LoadMyResources ();
		
		// At 1280x720 the dialog is 640x360 at (320, 360), filling the bottom half's middle.
		mainDialogWidth = Screen.width/2 ;
		mainDialogheight = Screen.height /2 ;
		mainDialogX = Screen.width/2 - mainDialogWidth/2;
		mainDialogY = Screen.height - mainDialogheight;
		
		// At 1280x720: width (int)(640/2.5)=256, height 128, X=(int)(320+320-256/1.7)=489,
		// Y=360+64=424.
		mainButtonWidth = (int)(mainDialogWidth /2.5f);
		mainButtonHeight = mainButtonWidth/2;
		mainButtonX = (int)(mainDialogX + mainDialogWidth/2 - mainButtonWidth/1.7f);
		mainButtonY = mainDialogY + mainButtonHeight/2;
		
		// At 1280x720: 984x553, X=(int)(640-984/1.7)=61, Y=(int)(360-553/1.8)=52.
		helpImageWidth = (int)(Screen.width/1.3f);
		helpImageHeight = (int)(Screen.height/1.3f);
		helpImageX = (int)(Screen.width/2 - helpImageWidth/1.7f);
		helpImageY = (int)(Screen.height/2 - helpImageHeight/1.8f);
		
		// Centered under the help image: 246x79 at X=61+492-123=430, Y=(int)(52+553-94.8)=510.
		startButtonWidth = helpImageWidth/4;
		startButtonHeight = helpImageHeight/7;
		startButtonX = helpImageX + helpImageWidth /2 - startButtonWidth/2 ;
		startButtonY = (int)(helpImageY + helpImageHeight - startButtonHeight * 1.2f);
		
		// At 1280x720: 153x368, vertically centered on the help image at Y=52+276-184=144.
		arrowButtonWidth = (int)(startButtonWidth / 1.6f);
		arrowButtonHeight = (int)(helpImageHeight /1.5f);
		arrowButtonX = 0  ;
		arrowButtonY = (helpImageY + helpImageHeight /2 - arrowButtonHeight/2);
		
		StartAppInitialize ();
		ShowStartApp ();
	}
	public virtual void  Update (){
		// In Unity, Escape also receives the Android back key, so this quits from any screen.
		if (Input.GetKeyDown (KeyCode.Escape))
				Application.Quit();
	}
	
	public virtual void  OnGUI (){
		// Every button below passes mySkin.customStyles[0] explicitly, so mySkin must define at
		// least one custom style.
		GUI.skin = mySkin;
		GUI.skin = quitSkin;
		
		if (isMainMenu){
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), mainMenuBG);
			GUI.DrawTexture (new Rect (mainDialogX, mainDialogY, mainDialogWidth, mainDialogheight	), mainMenuBtnBG);
			
			string musicStatus = PlayerPrefs.GetString ("Music On");
			// Any stored value other than "True" takes the else branch.
			if(musicStatus == "True")
				GUI.DrawTexture (new Rect (Screen.width*0.03f, Screen.height*0.03f, Screen.height*0.12f, Screen.height*0.12f), musicOffText);
			else
				GUI.DrawTexture (new Rect (Screen.width*0.03f, Screen.height*0.03f, Screen.height*0.12f, Screen.height*0.12f), musicOnText);
			// Each click writes the opposite string and activates musicOff when the value becomes
			// "False"; musicOff must be assigned.
			if(GUI.Button (new Rect (Screen.width*0.03f, Screen.height*0.03f, Screen.height*0.12f, Screen.height*0.12f), "", mySkin.customStyles [0])){
				print("musicStatus" + musicStatus);
				if(musicStatus == "True"){
					PlayerPrefs.SetString("Music On","False");
					musicOff.SetActive(true);
				}
				else{
					PlayerPrefs.SetString("Music On", "True");
					musicOff.SetActive(false);
				}
				
			}
			
			string soundStatus= PlayerPrefs.GetString ("Sound Status");
			if(soundStatus == "True")
				GUI.DrawTexture (new Rect (Screen.width*0.03f, Screen.height*0.21f, Screen.height*0.12f, Screen.height*0.12f), soundFxOffText);
			else
				GUI.DrawTexture (new Rect (Screen.width*0.03f, Screen.height*0.21f, Screen.height*0.12f, Screen.height*0.12f), soundFxOnText);
			if(GUI.Button (new Rect (Screen.width*0.03f, Screen.height*0.21f, Screen.height*0.12f, Screen.height*0.12f), "", mySkin.customStyles [0])){
				if(soundStatus == "True")
					PlayerPrefs.SetString("Sound Status","False");
				else{
					PlayerPrefs.SetString("Sound Status", "True");
				}
				// soundStatus still holds the value read before the click, so this compares
				// against the old setting.
				isSoundOff = soundStatus != "True";
			}
			
			// Each control is a texture with a transparent button over the same rect; the texture
			// is the visual and the button is the hit area.
			GUI.DrawTexture (new Rect (mainButtonX, mainButtonY, mainButtonWidth, mainButtonHeight), missionBtn);
			if(GUI.Button (new Rect (mainButtonX, mainButtonY, mainButtonWidth, mainButtonHeight), "", mySkin.customStyles [0] )){
				isMissionSelection = true;
				isMainMenu = false;
			}
				
			GUI.DrawTexture (new Rect (mainButtonX, mainButtonY + mainButtonHeight*1.1f, mainButtonWidth, mainButtonHeight), helpBtn);
			if(GUI.Button (new Rect (mainButtonX, mainButtonY+ mainButtonHeight*1.1f, mainButtonWidth, mainButtonHeight), "", mySkin.customStyles [0])){
				isMainMenuHelp =true;
				isMissionSelection = false;
				isMainMenu = false;
			}
		}
		// Help Screen 
		if (isMainMenuHelp){
			print ("Help ---");
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), mainMenuBG);
			// Shifted right by a fifteenth of the screen width relative to the computed help rect.
			GUI.DrawTexture (new Rect (helpImageX + Screen.width/15, helpImageY, helpImageWidth, helpImageHeight), helpText);
			
			// Reuses the help button's rect, so OK appears where Help was.
			GUI.DrawTexture (new Rect (mainButtonX, mainButtonY + mainButtonHeight*1.1f, mainButtonWidth , mainButtonHeight), okBtn);
			if(GUI.Button (new Rect (mainButtonX, mainButtonY+ mainButtonHeight*1.1f, mainButtonWidth , mainButtonHeight), "", mySkin.customStyles [0])){

				isMainMenuHelp =false;
				isMainMenu = true;
			}
			
		}
		// mission selection screen 
		if (isMissionSelection){
			
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), mainMenuBG);
			GUI.DrawTexture (new Rect (0, 0, startButtonWidth/1.4f, startButtonHeight/1.3f), backText);
			// The hit area is larger than the drawn back texture, which is scaled down by 1.4 and
			// 1.3.
			if(GUI.Button (new Rect(0,0, startButtonWidth, startButtonHeight), "", mySkin.customStyles [0])){
				isMainMenuHelp =false;
				isMissionSelection =false;
				isMainMenu =true;
			}
			
			
			
			
			// Rects inside the group are relative to its origin, so everything up to EndGroup is
			// offset right by Screen.width/15.
			GUI.BeginGroup (new Rect (Screen.width/15, 0, Screen.width, Screen.height));
			GUI.DrawTexture (new Rect (helpImageX, helpImageY, helpImageWidth, helpImageHeight), instructionBG);
			GUI.DrawTexture (new Rect (helpImageX, helpImageY, helpImageWidth, helpImageHeight), leve1s[i]);
			
			// GetInt returns 0 when the key is unset, which keeps the second mission locked.
			int levelReached = PlayerPrefs.GetInt("LevelSel");//get the level 
			print("levelReached "+levelReached);
			
			if(i == 1 && levelReached !=2)
			GUI.DrawTexture (new Rect (startButtonX + startButtonHeight/2, arrowButtonY + startButtonHeight/0.7f, startButtonWidth/2, startButtonHeight*1.4f),lockText);
			
			
			// Only pages 0 and 1 get a working start button; any other i shows the disabled
			// texture.
			if(i ==0 ||i ==1){
				GUI.DrawTexture (new Rect (startButtonX, startButtonY, startButtonWidth, startButtonHeight), startBtn);
				if(GUI.Button (new Rect(startButtonX,startButtonY, startButtonWidth, startButtonHeight), "" , mySkin.customStyles [0])){
					// Page 0 always loads scene 1, page 1 loads scene 2 only when levelReached is
					// 2, and a locked click does nothing; the activity indicator starts before the
					// load.
					if(i == 0){
					StartCoroutine(Load());
					Application.LoadLevel(i+1);
					}
					else if(i ==1 && levelReached ==2){
						StartCoroutine(Load());
						Application.LoadLevel(i+1);
					}
				}
			}
			else{
				GUI.DrawTexture (new Rect (startButtonX, startButtonY, startButtonWidth, startButtonHeight), startDisBtn);
			}
			
			
			GUI.EndGroup();
			
			GUI.DrawTexture (new Rect (0, arrowButtonY, arrowButtonWidth, arrowButtonHeight), backBtn);
			if(GUI.Button (new Rect (0, arrowButtonY, arrowButtonWidth, arrowButtonHeight), "", mySkin.customStyles [0])){
				i --;
				// Clamps the page so it never goes below 0.
				if(i<=0) i = 0;
			}
			
			GUI.DrawTexture (new Rect (Screen.width-arrowButtonWidth, arrowButtonY, arrowButtonWidth, arrowButtonHeight), nextDisBtn);
			if(GUI.Button (new Rect (Screen.width-arrowButtonWidth, arrowButtonY, arrowButtonWidth, arrowButtonHeight), "", mySkin.customStyles [0])){
				i ++;
				// Clamps the page at 1, so only the first two pages are reachable even though five
				// thumbnails are loaded.
				if(i>=1) i= 1;
			}
			
			
			
			
		} 
	}
	/// <summary>
	/// Paths are relative to a Resources folder; Resources.Load returns null for a missing asset,
	/// and the cast leaves that field null.
	/// </summary>
	public virtual void  LoadMyResources (){
		mainMenuBG = (Texture2D)Resources.Load("splash",typeof(Texture2D));
		mainMenuBtnBG = (Texture2D)Resources.Load("buttonsBg",typeof(Texture2D));
		missionBtn =(Texture)Resources.Load("missionBtn",typeof(Texture));
		helpBtn =(Texture)Resources.Load("helpBtn",typeof(Texture));
		
		helpText =(Texture)Resources.Load("HelpScreen",typeof(Texture));
		okBtn =(Texture)Resources.Load("okBtn",typeof(Texture));
		
		mission1BG =(Texture)Resources.Load("mission1",typeof(Texture));
		startBtn =(Texture)Resources.Load("startBtn",typeof(Texture));
		instructionBG =(Texture)Resources.Load("instructionBG",typeof(Texture));
		startDisBtn =(Texture)Resources.Load("startDisable",typeof(Texture));
		nextDisBtn =(Texture)Resources.Load("arrow",typeof(Texture));
		backBtn =(Texture)Resources.Load("arrowBack",typeof(Texture));
		lockText =(Texture)Resources.Load("lock",typeof(Texture));
		backText =(Texture)Resources.Load("backBtn",typeof(Texture));
		
		musicOnText =(Texture)Resources.Load("musicOn",typeof(Texture));
		musicOffText =(Texture)Resources.Load("musicOff",typeof(Texture));
		soundFxOnText =(Texture)Resources.Load("soundOn",typeof(Texture));
		soundFxOffText =(Texture)Resources.Load("soundOff",typeof(Texture));
		

		texBG = (Texture)Resources.Load("texBG",typeof(Texture));
		texQuit = (Texture)Resources.Load("texQuit",typeof(Texture));

		
		// This loop's local i shadows the field i, so the mission page index is not touched.
		for (int i = 0 ; i < MissionsThumbs.Length; i ++)
			MissionsThumbs[i] = (Texture)Resources.Load("mission"+(i+1),typeof(Texture));
		
		Debug.Log("Resources loaded " + mainMenuBG + " " + mainMenuBtnBG );
	}
	
	public virtual IEnumerator  Load (){
		// Sets the large Android spinner style and shows it, then yields once with a zero-second
		// wait before the coroutine ends.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}
	public virtual void  Main (){
	}
}
