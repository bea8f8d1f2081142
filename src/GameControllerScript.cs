/*
 * Drives the in-game screens with Unity's immediate-mode GUI. Start works out every on-screen
 * rectangle once from the screen size, decides from the stored "Help Show" value whether the help
 * image appears, and loads and shows an ad. Update turns Escape into a pause, dismisses the help
 * image on any key and rebuilds the popup text through AlertMessage. OnGUI reads the shared static
 * counters each call to draw the pause button, the pause dialog with mission progress, and at most
 * one result panel. The result panels add the run's XP to the stored total once.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs the pause overlay, the one-time help screen, the tank tips and the result screens. The
/// mission counters below are static, so they outlive Application.LoadLevel. Every path that
/// reloads a scene calls RefreshAllGame first so a new run starts from zero.
/// </summary>
[Serializable]
public class GameControllerScript : MonoBehaviour
{
    /// <summary>
    /// Only RefreshAllGame touches this here, resetting it to 100.
    /// </summary>
    [NonSerialized]
    public static int maxHealth = 100;

    /// <summary>
    /// RefreshAllGame resets this to 25; it is not otherwise read in this class.
    /// </summary>
    [NonSerialized]
    public static int cannonRocket = 25;

    /// <summary>
    /// Compared with 7 on level 1 and 12 on level 2, both by OnGUI's result checks and by
    /// AlertMessage's tank countdown.
    /// </summary>
    [NonSerialized]
    public static int tankDestroyedCount;

    [NonSerialized]
    public static int machineGunDestroyedCount;

    /// <summary>
    /// The level-1 result needs exactly 2 and the level-2 result exactly 10.
    /// </summary>
    [NonSerialized]
    public static int oilTankerDestroyedCount;

    /// <summary>
    /// Only the level-1 result condition checks this, requiring exactly 4.
    /// </summary>
    [NonSerialized]
    public static int cannonGunDestroyedCount;

    /// <summary>
    /// XP gathered in the current run. GetPreferencesData adds it onto the stored "XPPoint" total,
    /// and RefreshAllGame zeros it before a scene reload.
    /// </summary>
    [NonSerialized]
    public static int xpPoint;

    /// <summary>
    /// Holds the stored total after the run's XP is added, not the gain alone. It is the number
    /// shown next to "XP Earned:".
    /// </summary>
    [NonSerialized]
    public static int xpEarn;

    /// <summary>
    /// One-shot flag: AlertMessage shows the new-tank message once and then clears it.
    /// </summary>
    [NonSerialized]
    public static bool isTankActivate;

    /// <summary>
    /// While true, OnGUI skips the pause button, popup text and bottom box, so the help image
    /// stands alone. Scene 2 forces it false in OnGUI every call.
    /// </summary>
    [NonSerialized]
    public static bool isHelpScreenEnabled = true;

    [NonSerialized]
    public static bool isHealthFall;

    /// <summary>
    /// Shown as a count of 1 or 0 in the status text and the result panels.
    /// </summary>
    [NonSerialized]
    public static bool isRocketLauncherDestroyed;

    [NonSerialized]
    public static bool isgameLevelTwo;

    /// <summary>
    /// Set by Escape or the pause button and cleared by Resume, Restart, Main Menu and by any
    /// result panel being drawn.
    /// </summary>
    [NonSerialized]
    public static bool isPause;

    /// <summary>
    /// Required as the last condition of both mission-complete panels, so all counts can be met
    /// without the panel appearing until this is set.
    /// </summary>
    [NonSerialized]
    public static bool isTunnelCollider;

    /// <summary>
    /// An instance field, so a fresh scene gets a fresh true. It limits GetPreferencesData to one
    /// call per scene even though OnGUI runs many times a frame.
    /// </summary>
    private bool isGameOver = true;

    /// <summary>
    /// Set when leaving for the main menu; this class never reads it.
    /// </summary>
    [NonSerialized]
    public static bool isRepeatMusic;

    /// <summary>
    /// OnGUI indexes customStyles 0 through 8 and overwrites the font sizes of 2 to 8 on every
    /// call, so the skin needs at least nine custom styles.
    /// </summary>
    public GUISkin guiSkin;

    public GUIStyle objectiveFont;

    /// <summary>
    /// Background style for the result panel box.
    /// </summary>
    public GUIStyle scoreStyle;

    public GUIStyle scoreFont;

    public GUIStyle statusFont;

    public GUIStyle missionStatusFont;

    public GUIStyle enemyDescriptionFont;

    public GUIStyle xpEarnFont;

    public GUIStyle resumeFont;

    /// <summary>
    /// The four textures are filled by LoadMyResources from the Resources folder at Start.
    /// </summary>
    private Texture pauseBtn;

    private Texture pauseBG;

    private Texture blackFillTexture;

    private Texture pauseInfBG;

    /// <summary>
    /// Pause button square in the top-right corner. On a 1200x720 screen, Start gives width and
    /// height 100, X = 1200 - 100 - 50 = 1050 and Y = 50.
    /// </summary>
    private int btnpauseX;

    private int btnpauseY;

    private int btnpauseWidth;

    private int btnpauseHeight;

    /// <summary>
    /// Centred pause dialog, about 37% of the width by 45% of the height, with its top a quarter of
    /// its own height down.
    /// </summary>
    private int pauseDialogX;

    private int pauseDialogY;

    private int pauseDialogWidth;

    private int pauseDialogHeight;

    /// <summary>
    /// Restart, Main Menu and Resume are stacked downwards in that order. Each is half the dialog
    /// width and a quarter of its height, starting a quarter of the way into the dialog.
    /// </summary>
    private int restartX;

    private int restartY;

    private int restartWidth;

    private int restartHeight;

    private int mainMenuX;

    private int mainMenuY;

    private int mainMenuWidth;

    private int mainMenuHeight;

    private int resumeX;

    private int resumeY;

    private int resumeWidth;

    private int resumeHeight;

    /// <summary>
    /// Status text area placed under the pause dialog.
    /// </summary>
    private int labelX;

    private int labelY;

    private int labelWidth;

    private int labelHeight;

    /// <summary>
    /// Result panel centred on screen. On 1200x720 it is 705 by 360 at (248, 180).
    /// </summary>
    private int wonX;

    private int wonY;

    private int wonWidth;

    private int wonHeight;

    private int titleX;

    private int titleY;

    private int titleWidth;

    private int titleHeight;

    /// <summary>
    /// Row grid for the label and value pairs on the result panel. Each row is one tenth of the
    /// panel height, and the first row starts two title heights below the panel top.
    /// </summary>
    private int detailX;

    private int detailY;

    private int detailWidth;

    private int detailHeight;

    private int earnedX;

    private int earnedY;

    private int earnedWidth;

    private int earnedHeight;

    /// <summary>
    /// Result-panel buttons sit just under the panel, half a button height below its bottom edge.
    /// </summary>
    private int buttonX;

    private int buttonY;

    private int buttonWidth;

    private int buttonHeight;

    /// <summary>
    /// Written by AlertMessage in Update and copied into the PopupMessage text on every OnGUI call.
    /// </summary>
    private string messageString;

    public Share shareClass;

    private bool isAdsFire;

    private bool isAdsFirePause = true;

    /// <summary>
    /// Asks the StartApp wrapper to fetch an ad.
    /// </summary>
    public virtual void StartAppInitialize()
    {
        StartAppWrapper.loadAd();
    }

    /// <summary>
    /// Shows the ad that is already loaded, then requests the next one so a later show has one
    /// ready.
    /// </summary>
    public virtual void ShowStartApp()
    {
        StartAppWrapper.showAd();
        StartAppWrapper.loadAd();
    }

    /// <summary>
    /// Layout values are computed once, so a later resolution change leaves the rectangles at their
    /// old sizes. Integer division applies throughout, e.g. 720 / 2.2f is truncated to 327.
    /// </summary>
    public virtual void Start()
    {
        LoadMyResources();
        // The button is a square sized from the width alone, so its height also follows the screen
        // width.
        btnpauseWidth = Screen.width / 12;
        btnpauseHeight = btnpauseWidth;
        btnpauseX = Screen.width - btnpauseWidth - btnpauseWidth / 2;
        btnpauseY = btnpauseWidth / 2;
        pauseDialogWidth = (int)(Screen.width / 2.7f);
        pauseDialogHeight = (int)(Screen.height / 2.2f);
        pauseDialogX = Screen.width / 2 - pauseDialogWidth / 2;
        pauseDialogY = pauseDialogHeight / 4;
        restartWidth = pauseDialogWidth / 2;
        restartHeight = pauseDialogHeight / 4;
        restartX = Screen.width / 2 - restartWidth / 2;
        // Restart sits at 162 on a 1200x720 screen, since 81 + 327/4 = 162. Main Menu is then at
        // 243 and Resume at 324.
        restartY = pauseDialogY + pauseDialogHeight / 4;
        mainMenuWidth = restartWidth;
        mainMenuHeight = restartHeight;
        mainMenuX = restartX;
        mainMenuY = restartY + mainMenuHeight;
        resumeWidth = restartWidth;
        resumeHeight = restartHeight;
        resumeX = restartX;
        resumeY = mainMenuY + restartHeight;
        labelWidth = Screen.width / 2;
        labelHeight = (int)(Screen.height / 3.2f);
        labelX = Screen.width / 2 - labelWidth / 2;
        // A third of a button height below the dialog bottom. On 1200x720 that is 81 + 327 + 27 =
        // 435.
        labelY = pauseDialogY + pauseDialogHeight + restartHeight / 3;
        wonWidth = (int)(Screen.width / 1.7f);
        wonHeight = Screen.height / 2;
        wonX = Screen.width / 2 - wonWidth / 2;
        wonY = Screen.height / 2 - wonHeight / 2;
        titleWidth = wonWidth;
        titleHeight = wonHeight / 6;
        titleX = wonX;
        titleY = wonY;
        detailWidth = (int)(wonWidth / 2.5f);
        detailHeight = wonHeight / 10;
        detailX = wonX + detailWidth / 10;
        // With titleY 180 and titleHeight 60 on 1200x720, rows start at 300, leaving room for the
        // two title lines.
        detailY = titleY + titleHeight + titleHeight;
        earnedWidth = wonWidth / 2;
        earnedHeight = wonHeight / 2;
        earnedX = wonX + titleWidth / 2;
        earnedY = wonY + wonHeight / 2;
        buttonWidth = (int)(wonWidth / 3.5f);
        buttonHeight = wonHeight / 8;
        buttonX = wonX + buttonWidth / 2;
        // Below the panel: 180 + 360 + 22 = 562 on a 720-high screen.
        buttonY = wonY + wonHeight + buttonHeight / 2;
        // GetInt returns 0 when the key has never been saved, so a first launch takes the 0
        // branch.
        int helpShow = PlayerPrefs.GetInt("Help Show");
        // Only scene 1 shows the help image, and only on its first two starts. The stored value
        // goes 0 to 1 to 2, and 2 switches the help off. In other scenes the static flag keeps
        // whatever value it already had.
        if (Application.loadedLevel == 1)
        {
            if (helpShow != 2)
            {
                if (helpShow == 0)
                {
                    // The help texture's inset is stretched to the full screen so it covers
                    // everything underneath.
                    Rect pixelInset = GameObject.Find("HelpScreenText").guiTexture.pixelInset;
                    pixelInset.width = Screen.width;
                    pixelInset.height = Screen.height;
                    GameObject.Find("HelpScreenText").guiTexture.pixelInset = pixelInset;
                    PlayerPrefs.SetInt("Help Show", 1);
                }
                else if (helpShow == 1)
                {
                    Rect pixelInset = GameObject.Find("HelpScreenText").guiTexture.pixelInset;
                    pixelInset.width = Screen.width;
                    pixelInset.height = Screen.height;
                    GameObject.Find("HelpScreenText").guiTexture.pixelInset = pixelInset;
                    PlayerPrefs.SetInt("Help Show", 2);
                }
            }
            else
            {
                isHelpScreenEnabled = false;
            }
        }
        // Load is requested before show, so the wrapper has had a load call before the first show.
        StartAppInitialize();
        ShowStartApp();
    }

    public virtual void Update()
    {
        // Escape only opens the pause dialog; closing it goes through the Resume button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            isPause = true;
        }
        if (Application.loadedLevel == 1)
        {
            int helpShow = PlayerPrefs.GetInt("Help Show");
            // Logs the stored help counter every frame while in scene 1.
            print(helpShow);
            // Start has already moved the stored value on, so only isHelpScreenEnabled keeps this
            // check open until a key is pressed.
            if (isHelpScreenEnabled)
            {
                if (Input.anyKeyDown)
                {
                    isHelpScreenEnabled = false;
                    // Hides the help object permanently for this scene. OnGUI then starts drawing
                    // the pause button and popup text, because the flag is now false.
                    GameObject.Find("HelpScreenText").gameObject.SetActive(false);
                }
            }
        }
        // Runs after input handling so the popup text reflects this frame's counters before OnGUI
        // copies it.
        AlertMessage();
    }

    /// <summary>
    /// Unity may call this several times per frame, once per GUI event. Everything below is redrawn
    /// and re-tested on each call, and a button's block runs only on the call that handles its
    /// click.
    /// </summary>
    public virtual void OnGUI()
    {
        GUISkin gUISkin = guiSkin;
        // Font sizes scale with screen height; on a 720-pixel screen style 2 gets 720 / 30 = 24.
        gUISkin.customStyles[2].fontSize = Screen.height / 30;
        gUISkin.customStyles[3].fontSize = Screen.height / 23;
        gUISkin.customStyles[4].fontSize = Screen.height / 25;
        gUISkin.customStyles[5].fontSize = Screen.height / 40;
        gUISkin.customStyles[6].fontSize = Screen.height / 30;
        gUISkin.customStyles[7].fontSize = Screen.height / 27;
        gUISkin.customStyles[8].fontSize = Screen.height / 35;
        if (Application.loadedLevel == 2)
        {
            isHelpScreenEnabled = false;
        }
        if (!isHelpScreenEnabled)
        {
            GameObject.Find("PopupMessage").guiText.fontSize = Screen.height / 30;
            GameObject.Find("PopupMessage").guiText.text = messageString;
            // The texture is the visible button. The GUI.Button over it has an empty label and
            // style 0, and only detects the click.
            GUI.DrawTexture(new Rect(btnpauseX, btnpauseY, btnpauseWidth, btnpauseHeight), pauseBtn);
            if (GUI.Button(new Rect(btnpauseX, btnpauseY, btnpauseWidth, btnpauseHeight), string.Empty, gUISkin.customStyles[0]))
            {
                isPause = true;
            }
            if (!isPause)
            {
                // An empty box across the middle of the lower screen, from 24% to 78% of the width
                // and 68% to 78% of the height. It is drawn only while not paused.
                GUI.Box(new Rect(Screen.width * 0.24f, Screen.height * 0.68f, Screen.width * 0.54f, Screen.height * 0.1f), string.Empty);
            }
        }
        if (isPause)
        {
            GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), blackFillTexture);
            GUI.DrawTexture(new Rect(pauseDialogX, pauseDialogY, pauseDialogWidth, pauseDialogHeight), pauseBG);
            GUI.DrawTexture(new Rect(labelX, labelY, labelWidth, labelHeight), pauseInfBG);
            if (GUI.Button(new Rect(resumeX, resumeY, resumeWidth, resumeHeight), string.Empty, gUISkin.customStyles[0]))
            {
                isPause = false;
            }
            if (GUI.Button(new Rect(restartX, restartY, restartWidth, restartHeight), string.Empty, gUISkin.customStyles[0]))
            {
                // Statics survive the scene load, so they are reset before LoadLevel.
                isPause = false;
                GunScript.isDroneActive = false;
                // Starts the device activity indicator before the synchronous scene load that
                // follows.
                StartCoroutine(Load());
                RefreshAllGame();
                Application.LoadLevel(Application.loadedLevel);
            }
            if (GUI.Button(new Rect(mainMenuX, mainMenuY, mainMenuWidth, mainMenuHeight), string.Empty, gUISkin.customStyles[0]))
            {
                isRepeatMusic = true;
                isPause = false;
                StartCoroutine(Load());
                RefreshAllGame();
                isRepeatMusic = true;
                Application.LoadLevel(0);
            }
            // The boolean is turned into a 0 or 1 so it reads like the other counts in the status
            // text.
            int rocketLauncherCount;
            if (isRocketLauncherDestroyed)
            {
                rocketLauncherCount = 1;
            }
            else
            {
                rocketLauncherCount = 0;
            }
            string statusText;
            // Level 1 lists five targets and level 2 lists three. Any other scene draws the dialog
            // without status text.
            if (Application.loadedLevel == 1)
            {
                statusText = " Mission Status: \n  Destroy the enemy tanks  (" + tankDestroyedCount + " / 7)\n" + "  Destroy the machine guns  (" + machineGunDestroyedCount + " / 2)\n" + "  Destroy the oil container  (" + oilTankerDestroyedCount + " / 2)\n" + "  Destroy the cannon guns  (" + cannonGunDestroyedCount + " / 4)\n" + "  Destroy the rocket lanucher  (" + rocketLauncherCount + " / 1)\n" + "  Escape from the place";
                GUI.Label(new Rect(labelX + labelWidth / 18, labelY + labelHeight / 16, labelWidth, labelHeight), statusText, gUISkin.customStyles[2]);
            }
            else if (Application.loadedLevel == 2)
            {
                statusText = " Mission Status: \n\n  Destroy the enemy tanks  (" + tankDestroyedCount + " / 12)\n" + "  Destroy the machine guns  (" + machineGunDestroyedCount + " / 8)\n" + "  Destroy the oil container  (" + oilTankerDestroyedCount + " /10)\n" + "  Escape from the place";
                GUI.Label(new Rect(labelX + labelWidth / 18, labelY + labelHeight / 16, labelWidth, labelHeight), statusText, gUISkin.customStyles[2]);
            }
        }
        // Result panels are chosen in order: level-1 completion, then level-2 completion, then
        // player destroyed. The first match wins and the others are not drawn. Counts must equal
        // the targets exactly.
        if (oilTankerDestroyedCount == 2 && cannonGunDestroyedCount == 4 && machineGunDestroyedCount == 2 && isRocketLauncherDestroyed && tankDestroyedCount == 7 && isTunnelCollider)
        {
            // Drawing a result panel cancels any pause, so the pause dialog is gone from the next
            // call.
            isPause = false;
            if (isGameOver)
            {
                // Saves the XP on the first call that reaches this panel; isGameOver blocks
                // repeats.
                GetPreferencesData();
            }
            // Empties the popup text for this call only, since Update refills it through
            // AlertMessage before the next frame.
            ClearString();
            GUI.Box(new Rect(wonX, wonY, wonWidth, wonHeight), string.Empty, scoreStyle);
            GUI.Label(new Rect(titleX, titleY, titleWidth, titleHeight), "Game Status", gUISkin.customStyles[3]);
            GUI.Label(new Rect(titleX, titleY + titleHeight / 1.2f, titleWidth, titleHeight), "Mission Completed ", gUISkin.customStyles[4]);
            GUI.Label(new Rect(detailX, detailY, detailWidth, detailHeight), "Enemy Tanks", gUISkin.customStyles[5]);
            GUI.Label(new Rect(detailX + detailWidth, detailY, detailWidth, detailHeight), tankDestroyedCount.ToString(), gUISkin.customStyles[6]);
            GUI.Label(new Rect(detailX, detailY + detailHeight, detailWidth, detailHeight), "Machine Guns", gUISkin.customStyles[5]);
            GUI.Label(new Rect(detailX + detailWidth, detailY + detailHeight, detailWidth, detailHeight), machineGunDestroyedCount.ToString(), gUISkin.customStyles[6]);
            GUI.Label(new Rect(detailX, detailY + detailHeight * 2, detailWidth, detailHeight), "RocketLanucher", gUISkin.customStyles[5]);
            if (isRocketLauncherDestroyed)
            {
                GUI.Label(new Rect(detailX + detailWidth, detailY + detailHeight * 2, detailWidth, detailHeight), "1", gUISkin.customStyles[6]);
            }
            else
            {
                GUI.Label(new Rect(detailX + detailWidth, detailY + detailHeight * 2, detailWidth, detailHeight), "0", gUISkin.customStyles[6]);
            }
            GUI.Label(new Rect(detailX, detailY + detailHeight * 3, detailWidth, detailHeight), "Cannon Guns", gUISkin.customStyles[5]);
            GUI.Label(new Rect(detailX + detailWidth, detailY + detailHeight * 3, detailWidth, detailHeight), cannonGunDestroyedCount.ToString(), gUISkin.customStyles[6]);
            GUI.Label(new Rect(detailX, detailY + detailHeight * 4, detailWidth, detailHeight), "Oil Container", gUISkin.customStyles[5]);
            GUI.Label(new Rect(detailX + detailWidth, detailY + detailHeight * 4, detailWidth, detailHeight), oilTankerDestroyedCount.ToString(), gUISkin.customStyles[6]);
            GUI.Label(new Rect(earnedX - earnedWidth / 8, earnedY - earnedHeight / 2.5f, earnedWidth, earnedHeight), "XP Earned:", gUISkin.customStyles[3]);
            // The XP total is placed to the right of the detail column, partway down the rows,
            // rather than next to its "XP Earned:" heading.
            GUI.Label(new Rect(detailX + detailWidth, detailY + detailHeight * 2.6f, detailWidth / 1.2f, detailHeight), xpEarn.ToString(), gUISkin.customStyles[7]);
            if (GUI.Button(new Rect(buttonX, buttonY, buttonWidth, buttonHeight), string.Empty))
            {
                RefreshAllGame();
                Application.LoadLevel(0);
            }
            GUI.Label(new Rect(buttonX, buttonY, buttonWidth, buttonHeight), "Main Menu", gUISkin.customStyles[8]);
            if (GUI.Button(new Rect(wonX + wonWidth - buttonWidth * 1.5f, buttonY, buttonWidth, buttonHeight), string.Empty))
            {
                // Records level 2 as selected in PlayerPrefs before loading scene index 2.
                PlayerPrefs.SetInt("LevelSel", 2);
                RefreshAllGame();
                Application.LoadLevel(2);
            }
            GUI.Label(new Rect(wonX + wonWidth - buttonWidth * 1.5f, buttonY, buttonWidth, buttonHeight), "Next Level", gUISkin.customStyles[8]);
        }
        else if (oilTankerDestroyedCount == 10 && machineGunDestroyedCount == 8 && tankDestroyedCount == 12 && isTunnelCollider)
        {
            print("Level Complete");
            isPause = false;
            if (isGameOver)
            {
                GetPreferencesData();
            }
            GUI.Box(new Rect(wonX, wonY, wonWidth, wonHeight), string.Empty, scoreStyle);
            GUI.Label(new Rect(titleX, titleY, titleWidth, titleHeight), "Game Status", gUISkin.customStyles[3]);
            GUI.Label(new Rect(titleX, titleY + titleHeight / 1.2f, titleWidth, titleHeight), "Mission Completed ", gUISkin.customStyles[4]);
            GUI.Label(new Rect(detailX, detailY, detailWidth, detailHeight), "Enemy Tanks", gUISkin.customStyles[5]);
            GUI.Label(new Rect(detailX + detailWidth, detailY, detailWidth, detailHeight), tankDestroyedCount.ToString(), gUISkin.customStyles[6]);
            GUI.Label(new Rect(detailX, detailY + detailHeight, detailWidth, detailHeight), "Machine Guns", gUISkin.customStyles[5]);
            GUI.Label(new Rect(detailX + detailWidth, detailY + detailHeight, detailWidth, detailHeight), machineGunDestroyedCount.ToString(), gUISkin.customStyles[6]);
            GUI.Label(new Rect(detailX, detailY + detailHeight * 2, detailWidth, detailHeight), "RocketLanucher", gUISkin.customStyles[5]);
            if (isRocketLauncherDestroyed)
            {
                GUI.Label(new Rect(detailX + detailWidth, detailY + detailHeight * 2, detailWidth, detailHeight), "1", gUISkin.customStyles[6]);
            }
            else
            {
                GUI.Label(new Rect(detailX + detailWidth, detailY + detailHeight * 2, detailWidth, detailHeight), "0", gUISkin.customStyles[6]);
            }
            GUI.Label(new Rect(detailX, detailY + detailHeight * 3, detailWidth, detailHeight), "Cannon Guns", gUISkin.customStyles[5]);
            GUI.Label(new Rect(detailX + detailWidth, detailY + detailHeight * 3, detailWidth, detailHeight), cannonGunDestroyedCount.ToString(), gUISkin.customStyles[6]);
            GUI.Label(new Rect(detailX, detailY + detailHeight * 4, detailWidth, detailHeight), "Oil Container", gUISkin.customStyles[5]);
            GUI.Label(new Rect(detailX + detailWidth, detailY + detailHeight * 4, detailWidth, detailHeight), oilTankerDestroyedCount.ToString(), gUISkin.customStyles[6]);
            GUI.Label(new Rect(earnedX - earnedWidth / 8, earnedY - earnedHeight / 2.5f, earnedWidth, earnedHeight), "XP Earned:", gUISkin.customStyles[3]);
            GUI.Label(new Rect(detailX + detailWidth, detailY + detailHeight * 2.6f, detailWidth / 1.2f, detailHeight), xpEarn.ToString(), gUISkin.customStyles[7]);
            if (GUI.Button(new Rect(buttonX, buttonY, buttonWidth, buttonHeight), string.Empty))
            {
                RefreshAllGame();
                Application.LoadLevel(0);
            }
            GUI.Label(new Rect(buttonX, buttonY, buttonWidth, buttonHeight), "Main Menu", gUISkin.customStyles[8]);
        }
        else if (EnemyBulletCollision.isPlayerDestroyed)
        {
            isPause = false;
            if (isGameOver)
            {
                GetPreferencesData();
            }
            GUI.Box(new Rect(wonX, wonY, wonWidth, wonHeight), string.Empty, scoreStyle);
            GUI.Label(new Rect(titleX, titleY, titleWidth, titleHeight), "Game Status", gUISkin.customStyles[3]);
            GUI.Label(new Rect(titleX, titleY + titleHeight / 1.2f, titleWidth, titleHeight), "Mission Failed ", gUISkin.customStyles[4]);
            GUI.Label(new Rect(detailX, detailY, detailWidth, detailHeight), "Enemy Tanks", gUISkin.customStyles[5]);
            GUI.Label(new Rect(detailX + detailWidth, detailY, detailWidth, detailHeight), tankDestroyedCount.ToString(), gUISkin.customStyles[6]);
            GUI.Label(new Rect(detailX, detailY + detailHeight, detailWidth, detailHeight), "Machine Guns", gUISkin.customStyles[5]);
            GUI.Label(new Rect(detailX + detailWidth, detailY + detailHeight, detailWidth, detailHeight), machineGunDestroyedCount.ToString(), gUISkin.customStyles[6]);
            GUI.Label(new Rect(detailX, detailY + detailHeight * 2, detailWidth, detailHeight), "RocketLanucher", gUISkin.customStyles[5]);
            if (isRocketLauncherDestroyed)
            {
                GUI.Label(new Rect(detailX + detailWidth, detailY + detailHeight * 2, detailWidth, detailHeight), "1", gUISkin.customStyles[6]);
            }
            else
            {
                GUI.Label(new Rect(detailX + detailWidth, detailY + detailHeight * 2, detailWidth, detailHeight), "0", gUISkin.customStyles[6]);
            }
            GUI.Label(new Rect(detailX, detailY + detailHeight * 3, detailWidth, detailHeight), "Cannon Guns", gUISkin.customStyles[5]);
            GUI.Label(new Rect(detailX + detailWidth, detailY + detailHeight * 3, detailWidth, detailHeight), cannonGunDestroyedCount.ToString(), gUISkin.customStyles[6]);
            GUI.Label(new Rect(detailX, detailY + detailHeight * 4, detailWidth, detailHeight), "Oil Container", gUISkin.customStyles[5]);
            GUI.Label(new Rect(detailX + detailWidth, detailY + detailHeight * 4, detailWidth, detailHeight), oilTankerDestroyedCount.ToString(), gUISkin.customStyles[6]);
            GUI.Label(new Rect(earnedX - earnedWidth / 8, earnedY - earnedHeight / 2.5f, earnedWidth, earnedHeight), "XP Earned:", gUISkin.customStyles[3]);
            GUI.Label(new Rect(detailX + detailWidth, detailY + detailHeight * 2.6f, detailWidth / 1.2f, detailHeight), xpEarn.ToString(), gUISkin.customStyles[7]);
            if (GUI.Button(new Rect(buttonX, buttonY, buttonWidth, buttonHeight), string.Empty))
            {
                RefreshAllGame();
                Application.LoadLevel(0);
            }
            GUI.Label(new Rect(buttonX, buttonY, buttonWidth, buttonHeight), "Main Menu", gUISkin.customStyles[8]);
            if (GUI.Button(new Rect(wonX + wonWidth - buttonWidth * 1.5f, buttonY, buttonWidth, buttonHeight), string.Empty))
            {
                RefreshAllGame();
                // Restart reloads the current scene index after the reset.
                Application.LoadLevel(Application.loadedLevel);
            }
            GUI.Label(new Rect(wonX + wonWidth - buttonWidth * 1.5f, buttonY, buttonWidth, buttonHeight), "Restart", gUISkin.customStyles[8]);
        }
    }

    /// <summary>
    /// Each path is a name under a Resources folder.
    /// </summary>
    public virtual void LoadMyResources()
    {
        pauseBtn = (Texture)Resources.Load("pauseBtn 1", typeof(Texture));
        pauseBG = (Texture)Resources.Load("pauseMenu", typeof(Texture));
        pauseInfBG = (Texture)Resources.Load("pauseInfoBG 1", typeof(Texture));
        blackFillTexture = (Texture)Resources.Load("blackFillout", typeof(Texture));
    }

    /// <summary>
    /// Puts the shared statics back to their run-start values, including flags owned by
    /// FirstPersonControl, EnemyBulletCollision and GunScript. isPause, isTankActivate and xpEarn
    /// are left unchanged. Setting isHelpScreenEnabled true lets the next scene's Start decide
    /// again from the stored help counter.
    /// </summary>
    public virtual void RefreshAllGame()
    {
        isHelpScreenEnabled = true;
        maxHealth = 100;
        FirstPersonControl.maxFuel = 100;
        cannonRocket = 25;
        EnemyBulletCollision.isPlayerDestroyed = false;
        xpPoint = 0;
        oilTankerDestroyedCount = 0;
        cannonGunDestroyedCount = 0;
        machineGunDestroyedCount = 0;
        isRocketLauncherDestroyed = false;
        tankDestroyedCount = 0;
        xpPoint = 0;
        isTunnelCollider = false;
        GunScript.isDroneActive = false;
    }

    /// <summary>
    /// Adds this run's XP to the stored total and reads it back. For example, a stored 300 plus a
    /// run of 50 saves 350, and xpEarn becomes 350.
    /// </summary>
    public virtual void GetPreferencesData()
    {
        int savedXp = PlayerPrefs.GetInt("XPPoint");
        int value = savedXp + xpPoint;
        PlayerPrefs.SetInt("XPPoint", value);
        value = PlayerPrefs.GetInt("XPPoint");
        isGameOver = false;
        xpEarn = value;
    }

    /// <summary>
    /// Rebuilds the popup message from the tank count each frame; later branches overwrite earlier
    /// ones within the same call.
    /// </summary>
    public virtual void AlertMessage()
    {
        // Stays 0 in scenes other than 1 and 2.
        int tankTotal = 0;
        if (Application.loadedLevel == 1)
        {
            tankTotal = 7;
        }
        else if (Application.loadedLevel == 2)
        {
            tankTotal = 12;
        }
        if (tankDestroyedCount == 0)
        {
            messageString = "Destroy " + tankTotal + " enemy tanks around you.";
        }
        // This message is replaced on the next Update whenever the zero-count or progress branch
        // applies, so it lasts only briefly unless the count already equals the total.
        if (isTankActivate)
        {
            ClearString();
            messageString = "1 more enemy tank in action.";
            isTankActivate = false;
        }
        // Once the count reaches the total, no branch here writes, so the last message stays.
        if (tankDestroyedCount != 0 && tankDestroyedCount < tankTotal)
        {
            int tanksLeft = tankTotal - tankDestroyedCount;
            // Odd and even remainders alternate the wording. On level 1, 4 destroyed leaves 3
            // ("Well done...") and 5 destroyed leaves 2 ("Nice shot...").
            if (tanksLeft % 2 == 1)
            {
                ClearString();
                messageString = "Well done. Now " + tanksLeft + " tanks left. Take them out. ";
            }
            else if (tanksLeft % 2 == 0)
            {
                ClearString();
                messageString = "Nice shot. 1 more down, " + tanksLeft + " tanks to go.";
            }
            // Checked after the parity test, so with 1 left the odd-number text is overwritten by
            // this one.
            if (tanksLeft == 1)
            {
                ClearString();
                messageString = "Great. Now just 1 tank left. Find and blow it up.";
            }
        }
    }

    public virtual void ClearString()
    {
        messageString = string.Empty;
    }

    /// <summary>
    /// Turns on the platform activity indicator with the large style, then waits zero seconds once
    /// before finishing. The indicator is not stopped here.
    /// </summary>
    public virtual IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0f);
    }
}
