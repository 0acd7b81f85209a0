/*
 * Runs the whole app from one MonoBehaviour. It sizes a portrait layout from the screen size
 * captured at start, instantiates prefabs for three pages (menu, in-game board, high-score table)
 * and sends each tap or click to the script on the object hit. Page changes run as coroutines
 * keyed on gameState: LoadGamePage sets the transition value 1, then a Start*Page coroutine
 * unloads the old page's objects and materials, waits, reloads the new page's materials for one
 * resolution tier, and only then builds the new page. The static gameBoard supplies the character
 * texture offsets for the playable grid and the preview displays. Layout fields written by
 * BuildGameGui are read again by ReDrawButton and UpdateFollow, so the game page must be built
 * before those two are called.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Collections;

/// <summary>
/// Keeps the app's page state, the layout measurements and every prefab reference in one component.
/// Sibling components (TimerScript, GameRecordScript, InputPlayerNameScript, MenuAnimationScript)
/// are fetched from the same GameObject with GetComponent, so they must be attached next to it.
/// </summary>
public class MasterScript : MonoBehaviour
{
	/// <summary>
	/// Screen width and height in pixels, read once in Start. Every later layout calculation uses
	/// these values rather than Screen.width/height. Because they are ints, expressions such as
	/// originalsw / 2 or originalsw / 5 use integer division before any float math.
	/// </summary>
	int originalsw;
	int originalsh;
	/// <summary>
	/// Horizontal margin in pixels between the screen edges and the in-game content. Start derives
	/// it from the width and the aspect ratio.
	/// </summary>
	float swoffset;
	/// <summary>
	/// Vertical spacing unit in pixels. It is used for the gaps above the option row, timer and
	/// frame, and also as the gap between cells of the playable grid in both directions.
	/// </summary>
	public float shoffset;
    private float bgshoffset;
    private float playablebuttonoffset;
    /// <summary>
    /// Number of playable cells per row and per column. StartGamePage sets it from
    /// gameBoard.getEdgeSize(), and the grid loops in BuildGameGui and ReDrawButton both iterate it
    /// squared.
    /// </summary>
    private float playablebuttonnumber;
    /// <summary>
    /// Combined height of the option row, the timer and the display frame. The playable grid starts
    /// below this band.
    /// </summary>
    private float playablebuttonposition;
    /// <summary>
    /// Distance in pixels from the top of the screen to the centre line of the display frame.
    /// UpdateFollow and ReDrawButton reuse it to place displays on the same line.
    /// </summary>
    private float frameposition;
    /// <summary>
    /// Pixel widths of the preview displays: the big size is for slot 0, the small size for slots 1
    /// and 2, and the start size for a newly added display before it scales up. displayoffset is
    /// the horizontal step between slots. All four are set in BuildGameGui.
    /// </summary>
    public float displaybigsize;
    public float displaysmallsize;
    public float displaystartsize;
    public float displayoffset;
    private int displayh;
    private int displayw;
    /// <summary>
    /// Becomes true once the static background has been instantiated, so later calls to
    /// BuildBackGround add only the menu background layer.
    /// </summary>
    private bool appStarted = false;
    /// <summary>
    /// Camera aspect divided by 0.75. It is 1 on a 3:4 portrait screen, below 1 on taller screens
    /// and above 1 on wider ones.
    /// </summary>
    private float enlargeratio;
    
    /// <summary>
    /// Depths passed as the z of ScreenToWorldPoint, which is the distance from the camera. A
    /// smaller value puts an object nearer the camera, so 1.0 is the front-most layer and 10.0 the
    /// back-most.
    /// </summary>
    public readonly float loadlayer = 1.0f;
    private readonly float pausefrontlayer = 2.0f;
    private readonly float pausebacklayer = 3.0f;
    private readonly float firstlayer = 4.0f;
    private readonly float secondlayer = 5.0f;
    private readonly float thirdlayer = 6.0f;
    public readonly float backgroundlayer = 9.0f;
    private readonly float menuCloudAnimationlayer = 9.5f;
    private readonly float menuBgAnimationlayer = 10.0f;
    /// <summary>
    /// Prefab references assigned in the Inspector. The Reload* methods give each prefab its
    /// material before instantiation, and the Unload* methods set it back to null, so the clones
    /// made while a page is built inherit the material of the current tier.
    /// </summary>
    public GameObject playablebuttonprefab;
	public GameObject frameprefab;
	public GameObject timerprefab;
    public GameObject timerdotprefab;
    public GameObject optionbuttonprefab;
    public GameObject displayprefab;
    public GameObject pasuetransparentbgprefab;
    public GameObject pausecontinueprefab;
    public GameObject pausemenuprefab;
    public GameObject BgPrefab;
    public GameObject menuBgPrefab;
    public GameObject menuButtonPrefab;
    public GameObject menuLevelPrefab;
    public GameObject menuRankPrefab;
    public GameObject menuHeyzapCheckinPrefab;
    public GameObject counterPrefab;
    public GameObject scoreMenuPrefab;
    public GameObject scoreResetPrefab;
    public GameObject scoreFencePrefab;
    public GameObject scoreTrainPrefab;
    public GameObject scoreFramePrefab;
    public GameObject scoreNameYellowPrefab;
    public GameObject scoreNameWhitePrefab;
    public GameObject scoreDigitPrefab;
    public GameObject scoreDigitDotPrefab;
    public GameObject scoreLevelButtonPrefab;
    /// <summary>
    /// Static, so it is shared by every MasterScript instance and lives across page changes. It
    /// supplies the grid and display texture offsets, the edge size, and pause and prepare.
    /// </summary>
    public static GameBoard gameBoard = new GameBoard();
    /// <summary>
    /// Static pixel size of one playable cell, computed in StartGamePage before the game page is
    /// built.
    /// </summary>
    public static float playablebuttonsize;
    /// <summary>
    /// Set to twice the menu level item size in BuildMenuButton. These two fields are public and
    /// are not read in this class.
    /// </summary>
    public float buttonwoffset;
    public float buttonhoffset;
	/// <summary>
	/// Page state. 0 is the menu, 1 a transition in progress, 2 the game, 3 the high-score page,
	/// and 4 a request to leave the high-score page. Update, FixedUpdate and LoadGamePage all
	/// branch on it.
	/// </summary>
	public int gameState=0;
    /// <summary>
    /// Level index used in the PlayerPrefs keys of the high-score table. Start sets it to 2.
    /// </summary>
    public int gameLevel=0;
    /// <summary>
    /// While penaltyTimeBoolean is true, taps on playable buttons are ignored. FixedUpdate clears
    /// the flag 0.25 seconds of real time after penaltyTempTime, so penaltyTempTime has to be
    /// stamped with Time.realtimeSinceStartup whenever the flag is set.
    /// </summary>
    public float penaltyTime=0;
	public bool penaltyTimeBoolean = false;
	public float penaltyTempTime;
    /// <summary>
    /// True while the pause overlay or name entry is active. Escape can open a pause only when it
    /// is false, and StartMenuPage and StartGamePage clear it.
    /// </summary>
    public bool pauseGameBoolean=false;
    /// <summary>
    /// Script on the static background clone. Each page transition calls ChangeBgMat on it twice,
    /// once when the transition starts and once when the new page is ready.
    /// </summary>
    BgScaleScript menuBgScript;
    public MenuAnimationScript menuAnimationScript;
    public AudioClip[] soundeffect;
    public float[] soundEffectVolume = {1, 1, 1, 1, 1};
    public float[] soundEffectVolumePlayableWrong = {1, 1, 1, 1, 1};
    public bool showHeyzapInstallSplash = false;
    public string iosAppStoreId = "YOUR_APP_STORE_ID";
    public string iosUrlScheme = "com.example.puzzle";
    public bool playingOnMobile = false;

    /// <summary>
    /// Unity start-up coroutine. It captures the screen, derives the margins, clears any in-game
    /// and score objects, loads the menu and background materials, builds the menu, finds the
    /// background script, sets up PlayerPrefs, and after a 0.5 second wait shows an ad again on
    /// mobile.
    /// </summary>
    public System.Collections.IEnumerator Start()
	{
        // Only Android and iOS count as mobile, and the HeyzapLib calls run only there.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            playingOnMobile = true;
        if (playingOnMobile) {
            HeyzapLib.load(showHeyzapInstallSplash, iosAppStoreId);
            HeyzapLib.enableAds();
            HeyzapLib.showAd();
        }
        originalsw = Screen.width;
        originalsh = Screen.height;
        // ScreenToWorldPoint and every size below depend on Camera.main, so a camera tagged
        // MainCamera must exist before Start runs.
        enlargeratio = Camera.main.aspect / 0.75f;
        // Example: at 480x800 the aspect is 0.6 and enlargeratio is 0.8. 480/15 is 32 by integer
        // division, so swoffset = 32 × 0.8^5 ≈ 10.49 and shoffset = 10.49 / (4 × 0.8^8 ≈ 0.671) ≈
        // 15.63. On a 768-wide 3:4 screen both powers are 1, so swoffset = 51 and shoffset =
        // 12.75.
        swoffset = originalsw / 15 * Mathf.Pow(enlargeratio, 5);
		shoffset = swoffset / (4 * Mathf.Pow(enlargeratio, 8));
        gameBoard.setGameLevel(GameBoard.GameLevel.LEVEL_1);
        // These unload calls run before anything is built, so they must cope with no tagged
        // objects existing. Their main effect here is to leave the in-game and score prefabs
        // without materials.
        UnloadInGameAssests();
        UnloadScoreGameAssests();
        ReloadMenuAssests();
        ReloadBgAssests();
        // BuildBackGround must come before the Find on the next lines, because the "Bg
        // Prefab(Clone)" object it looks up is created there on the first call.
        BuildBackGround();
        BuildMenuButton();
        if(menuBgScript==null)
            menuBgScript = (BgScaleScript)(GameObject.Find("Bg Prefab(Clone)").GetComponent("BgScaleScript"));

        // Leaves the board at level 1 while the score table keys use gameLevel 2. The two are set
        // separately.
        gameLevel = 2;
        (GetComponent(typeof(GameRecordScript)) as GameRecordScript).InitializePlayerPrefs();
        // The coroutine pauses here for 0.5 seconds before the second showAd call on mobile.
        yield return new WaitForSeconds(0.5f);
        if(playingOnMobile)
            HeyzapLib.showAd();
    }

    /// <summary>
    /// Builds the menu page. It places four option buttons zig-zagging left and right down the
    /// screen, stacks three level images and two rank images behind the left column, starts the
    /// menu animation, and puts the check-in button in the bottom-left corner. Every position is a
    /// screen pixel converted to world space at a layer depth.
    /// </summary>
    public void BuildMenuButton()
	{
		float buttonsize_w;
        float buttonsize_h;
        // Example at 480 wide with swoffset 10.49: buttonsize_w = 458.02/2.5 ≈ 183.2, buttonsize_h
        // ≈ 98.9, and buttonw ≈ 122.1 is the horizontal distance of each button centre from the
        // screen centre.
        buttonsize_w = (originalsw - swoffset * 2) / 2.5f;
        buttonsize_h = buttonsize_w * 279 / 517;
        Vector3 buttonposition;
        buttonposition = new Vector3();
        float buttonw = buttonsize_w * 2 / 3;
        // The sign of buttonw flips before each use. Button 0 goes left of centre, 1 right, 2
        // left, 3 right, each one buttonsize_h lower than the last. After four flips buttonw is
        // positive again, so originalsw / 2 - buttonw in the next loops is the left column.
        for (int i = 0; i < 4; i++) {
            buttonw *= -1;
            buttonposition = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2 + buttonw, originalsh / 2 - buttonsize_h * i, secondlayer));
            UnityEngine.Object.Instantiate(menuButtonPrefab, buttonposition, Quaternion.identity);
            // Find returns an object with the clone name. Each clone is renamed a few lines down,
            // so the next Find can only land on the clone just made. Renaming must stay inside the
            // loop or several clones would share the searched name.
            MenuButtonScaleScript menuButtonScript = (MenuButtonScaleScript)(GameObject.Find("Menu Button Prefab(Clone)").GetComponent("MenuButtonScaleScript"));
            // pixelx and pixely are static, so one value is shared by every MenuButtonScaleScript.
            // All four buttons get the same size, and the last write wins.
            MenuButtonScaleScript.pixelx = (int)buttonsize_w;
            MenuButtonScaleScript.pixely = (int)buttonsize_h;
            menuButtonScript.name = SettingsScript.MENU_OPTION_PNG_NAME[i];
            // Entry 1 shows a different texture tile when the AudioSource volume is 0, using
            // offset index 4 instead of 1, so it reflects the current sound setting.
            if(i!=1)
                menuButtonScript.renderer.material.mainTextureOffset = SettingsScript.MENU_OPTION_PNG_OFFSET[i];
            else {
                if (audio.volume > 0)
                    menuButtonScript.renderer.material.mainTextureOffset = SettingsScript.MENU_OPTION_PNG_OFFSET[i];
                else
                    menuButtonScript.renderer.material.mainTextureOffset = SettingsScript.MENU_OPTION_PNG_OFFSET[4];
            }
        }

        float levelsize_w = buttonsize_w * 2 / 3;
        float levelsize_h = buttonsize_h * 2 / 3;
        buttonwoffset = levelsize_w * 2;
        buttonhoffset = levelsize_h * 2;
        // The three level images sit at the same screen point in the row of button 0, on depths 6,
        // 7 and 8. Index 0 is nearest the camera and hides the other two where they overlap.
        for (int i = 0; i < 3; i++) {
            buttonposition = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2 - buttonw, originalsh / 2, thirdlayer + i));
            UnityEngine.Object.Instantiate(menuLevelPrefab, buttonposition, Quaternion.identity);
            MenuLevelScaleScript menuLevelScript = (MenuLevelScaleScript)(GameObject.Find("Menu Level Prefab(Clone)").GetComponent("MenuLevelScaleScript"));
            MenuLevelScaleScript.pixelx = (int)levelsize_w;
            MenuLevelScaleScript.pixely = (int)levelsize_h;
            menuLevelScript.name = SettingsScript.MENU_LEVEL_PNG_NAME[i];
            menuLevelScript.renderer.material.mainTextureOffset = SettingsScript.MENU_LEVEL_PNG_OFFSET[i];
        }

        float ranksize_w = levelsize_w;
        float ranksize_h = levelsize_h;
        Vector3 rankposition = new Vector3();
        for (int i = 0; i < 2; i++) {
            // The two rank images share the position of the row of button 2 in the left column,
            // again separated only by depth.
            rankposition = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2 - buttonw, originalsh / 2 - buttonsize_h * 2, thirdlayer + i));
            UnityEngine.Object.Instantiate(menuRankPrefab, rankposition, Quaternion.identity);
            MenuRankScaleScript menuRankScript = (MenuRankScaleScript)(GameObject.Find("Menu Rank Prefab(Clone)").GetComponent("MenuRankScaleScript"));
            MenuRankScaleScript.pixelx = (int)ranksize_w;
            MenuRankScaleScript.pixely = (int)ranksize_h;
            menuRankScript.name = SettingsScript.MENU_RANK_PNG_NAME[i];
            menuRankScript.renderer.material.mainTextureOffset = SettingsScript.MENU_RANK_PNG_OFFSET[i];
        }
        // MenuAnimationScript must be on this GameObject. It is re-enabled with bgSpeed 0 and told
        // to load its objects each time the menu is rebuilt.
        menuAnimationScript = (MenuAnimationScript)(transform.GetComponent("MenuAnimationScript"));
        menuAnimationScript.enabled = true;
        menuAnimationScript.bgSpeed = 0;
        menuAnimationScript.LoadGameObject();

        // Example: with buttonsize_w 183.2, checkinsize_w ≈ 137.4 and checkinsize_h ≈ 60.8. The
        // centre at (82.4, 30.4) puts the button's bottom edge on the screen's bottom edge, with
        // its left edge about 13.7 px in.
        float checkinsize_w = buttonsize_w * 3 / 4;
        float checkinsize_h = checkinsize_w * 81 / 183;
        Vector3 checkinposition = Camera.main.ScreenToWorldPoint(new Vector3(0 + checkinsize_w * 6 / 10, 0 + checkinsize_h / 2, secondlayer));
        UnityEngine.Object.Instantiate(menuHeyzapCheckinPrefab, checkinposition, Quaternion.identity);
        MenuHeyzapCheckinScaleScript menuHeyzapCheckinScript = (MenuHeyzapCheckinScaleScript)(GameObject.Find("Menu Heyzap Checkin Prefab(Clone)").GetComponent("MenuHeyzapCheckinScaleScript"));
        MenuHeyzapCheckinScaleScript.pixelx = (int)checkinsize_w;
        MenuHeyzapCheckinScaleScript.pixely = (int)checkinsize_h;
        menuHeyzapCheckinScript.name = SettingsScript.MENU_OPTION_PNG_NAME[4];
    }

    /// <summary>
    /// Adds the menu background at the back layer (10.0) on every call. The static background at
    /// depth 9.0 is added only on the first call, guarded by appStarted, so it persists across page
    /// changes and menuBgScript keeps referring to it.
    /// </summary>
    public void BuildBackGround()
    {
        Vector3 bgposition = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2, originalsh / 2, menuBgAnimationlayer));
        UnityEngine.Object.Instantiate(menuBgPrefab, bgposition, Quaternion.identity);
        if (!appStarted)
        {
            bgposition = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2, originalsh / 2, backgroundlayer));
            UnityEngine.Object.Instantiate(BgPrefab, bgposition, Quaternion.identity);
            appStarted = true;
        }
    }

    /// <summary>
    /// Builds the game page from the top down: the option row, the timer digits and dot, the
    /// display frame, three preview displays, and the square grid of playable buttons. Each band's
    /// vertical position adds up the heights and shoffset gaps of the bands above it. StartGamePage
    /// must have set playablebuttonnumber and playablebuttonsize first.
    /// </summary>
    public void BuildGameGui()
	{
		int optionsize;
		int optionoffset;
        Vector3 buttonposition; 
		// Example at 480 wide: originalsw / 2 = 240, optionsize = (int)(234.76/6) = 39, and
		// optionoffset = (int)((240 - 156 - 15.73)/4) = 17. The four icons are spaced 56 px apart,
		// starting 10.49 px in from the right edge and moving left.
		optionsize = (int)((originalsw / 2 - swoffset/2) / 6);
        optionoffset = (int)((originalsw / 2 - optionsize * 4 - swoffset * 1.5f) / 4);
        for (int i = 0; i < 4; i++)
        {
            // optionsize / 2 is integer division (39/2 = 19), so icon centres fall on whole-pixel
            // steps from the right margin.
            buttonposition = Camera.main.ScreenToWorldPoint(new Vector3(originalsw - swoffset - optionsize / 2 - (optionsize + optionoffset) * i, originalsh - (shoffset + optionsize / 2), secondlayer));
            UnityEngine.Object.Instantiate(optionbuttonprefab, buttonposition, Quaternion.identity);
            // The option icon is renamed from SettingsScript.GAME_OPTION_PNG_NAME right after
            // creation, which keeps the next Find on the new clone.
            GameObject optionbutton = GameObject.Find("Option Prefab(Clone)");
            OptionButtonScaleScript optionbuttonscript = (OptionButtonScaleScript)(optionbutton.GetComponent("OptionButtonScaleScript"));
            OptionButtonScaleScript.pixelx = optionsize;
            optionbutton.name = SettingsScript.GAME_OPTION_PNG_NAME[i];
            // Option 3 picks its tile from the audio volume, like menu entry 1: offset 4 when
            // muted, offset 3 otherwise.
            if (i != 3)
                optionbutton.renderer.material.mainTextureOffset = SettingsScript.GAME_OPTION_PNG_OFFSET[i];
            else {
                if (audio.volume > 0)
                    optionbutton.renderer.material.mainTextureOffset = SettingsScript.GAME_OPTION_PNG_OFFSET[i];
                else
                    optionbutton.renderer.material.mainTextureOffset = SettingsScript.GAME_OPTION_PNG_OFFSET[4];
            }

        }

        //timer
        float timerwidth;
		float timerheight;
		float timerwoffset;
		float timerdotsize;
        Vector3 timerposition = new Vector3();
		
		// Example: timerwidth = 458.02/6 ≈ 76.3, height ≈ 85.9, the dot gap timerwoffset ≈ 25.4
		// and the spacer timerdotsize ≈ 12.7. Each digit's centre moves right by width plus
		// spacer.
		timerwidth = (originalsw - swoffset * 2) / 6;
		timerheight = timerwidth * 180 / 160;
		timerwoffset = timerwidth / 6 * 2;
        timerdotsize = timerwidth / 6;
        for (int i = 0; i < SettingsScript.TIMER_NUM_OF_DIGITS; i++)
        {
            // Digits from index 3 onward are pushed right by timerwoffset, leaving a gap after the
            // third digit where the dot is placed below.
            if (i < 3)
                timerposition = Camera.main.ScreenToWorldPoint(new Vector3(swoffset + timerwidth / 2 + (timerdotsize + timerwidth) * i, originalsh - (shoffset * 2 + optionsize + timerheight / 2), secondlayer));
            else
                timerposition = Camera.main.ScreenToWorldPoint(new Vector3(swoffset + timerwidth / 2 + timerwoffset + (timerdotsize + timerwidth) * i, originalsh - (shoffset * 2 + optionsize + timerheight / 2), secondlayer));

            UnityEngine.Object.Instantiate(timerprefab, timerposition, Quaternion.identity);
            TimerScaleScript timerscript = (TimerScaleScript)(GameObject.Find("Timer Prefab(Clone)").GetComponent("TimerScaleScript"));
            TimerScaleScript.pixelx = (int)timerwidth;
            TimerScaleScript.pixely = (int)timerheight;
            timerscript.name = SettingsScript.TIMER_OBJECT_PREFIX + i;
        }
        //timer dot
        timerposition = Camera.main.ScreenToWorldPoint(new Vector3(swoffset + timerwidth * 3 + timerdotsize * 2.5f + timerwoffset / 2, originalsh - (shoffset * 2 + optionsize + timerheight - timerwoffset / 2), secondlayer));
		UnityEngine.Object.Instantiate(timerdotprefab, timerposition, Quaternion.identity);
		TimerDotScaleScript timerdotscript = (TimerDotScaleScript)(GameObject.Find("Timer Dot Prefab(Clone)").GetComponent("TimerDotScaleScript"));
		timerdotscript.name = SettingsScript.TIMER_OBJECT_PREFIX + "Dot";
		TimerDotScaleScript.pixelx = (int)timerwoffset;
		TimerDotScaleScript.pixely = (int)timerwoffset;

		//displayframe
		float framewidth;
		float frameheight;
		// The frame spans the full width between the margins. Example: 458.02 wide gives 458.02 ×
		// 171 / 1024 ≈ 76.5 tall.
		framewidth = originalsw - swoffset * 2;
		frameheight = framewidth * 171 / 1024;
		// Example at 480x800 with optionsize 39 and timer height 85.9: frameposition = 3 × 15.63 +
		// 39 + 85.9 + 38.25 ≈ 210.0 px down from the top.
		frameposition = shoffset * 3 + optionsize + timerheight + frameheight / 2;
		Vector3 frameposition_display = Camera.main.ScreenToWorldPoint(new Vector3(swoffset + framewidth / 2, originalsh - frameposition, secondlayer));
		UnityEngine.Object.Instantiate(frameprefab, frameposition_display, Quaternion.identity);
		FrameScaleScript framescript = (FrameScaleScript)(GameObject.Find("Frame Prefab(Clone)").GetComponent("FrameScaleScript"));
		framescript.name = "displayframe";
		FrameScaleScript.pixelx = (int)framewidth;
		FrameScaleScript.pixely = (int)frameheight;

		//display
		displaybigsize = frameheight * 0.9f;
		displaysmallsize = displaybigsize * 0.8f;
		displaystartsize = displaybigsize * 0.1f;
		displayoffset = frameheight * 1.1f;
		Vector3 displayposition;
		// Slot 0 is centred on the screen and is the big one. Slots 1 and 2 extend to the right.
		// positionnum records the slot so that UpdateFollow can shift it.
		for(int i=0;i<3;i++){
			displayposition = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2 + displayoffset * i, originalsh - frameposition, thirdlayer));
			UnityEngine.Object.Instantiate(displayprefab, displayposition, Quaternion.identity);
			DisplayScaleScript displayscript = (DisplayScaleScript)(GameObject.Find("Display Prefab(Clone)").GetComponent("DisplayScaleScript"));
			if(i == 0)
				displayscript.pixelx = displaybigsize;
			else
				displayscript.pixelx = displaysmallsize;
			displayscript.name = "display" + i;
			displayscript.renderer.material.mainTextureOffset = gameBoard.getNextCharOffset(i);
            displayscript.positionnum = i;
		}

        //playablebutton;
        playablebuttonposition = optionsize + timerheight + frameheight;
        Vector3 temp;
        int count = 0;
        // Cells are numbered row-major from 1 in their names (playablebutton1, playablebutton2,
        // ...). Each cell takes the next random character offset from gameBoard.
        for (int j = 0; j < playablebuttonnumber; j++) {
            for (int i = 0; i < playablebuttonnumber; i++) {
                // Horizontally, two swoffset margins plus n cells plus n - 1 shoffset gaps add up
                // to the screen width, matching the size formula in StartGamePage.
                temp = Camera.main.ScreenToWorldPoint(new Vector3(swoffset + shoffset * i + playablebuttonsize * i + playablebuttonsize / 2, originalsh - (shoffset * 3 + playablebuttonposition + shoffset * (j + 1) + playablebuttonsize * j + playablebuttonsize / 2), secondlayer));
                UnityEngine.Object.Instantiate(playablebuttonprefab, temp, Quaternion.identity);
                PlayableButtonScaleScript playablebuttonscript = (PlayableButtonScaleScript)(GameObject.Find("Playable Prefab(Clone)").GetComponent("PlayableButtonScaleScript"));
                PlayableButtonScaleScript.cubepixelx = (int)playablebuttonsize;
                playablebuttonscript.name = "playablebutton" + (++count);
                playablebuttonscript.renderer.material.mainTextureOffset = gameBoard.getNextRandomCharOffset();
            }
        }
    }

    /// <summary>
    /// Builds the high-score page. It places the menu and reset buttons in the bottom corners, the
    /// train and fence strip near the bottom, the score frame at the top and three level buttons
    /// under it. It then writes up to ten ranked rows of name letters and times read from
    /// PlayerPrefs for gameLevel.
    /// </summary>
    public void BuildGameScoreGui()
    {
        //BUILD BUTTON
        float scorebuttonwidth;
        float scorebuttonheight;
        // originalsw / 5 is integer division. Example: 480 gives 96 wide and 96 × 154 / 136 ≈
        // 108.7 tall. Each button's centre sits two thirds of a width in from its side, with its
        // bottom edge on the screen edge.
        scorebuttonwidth = originalsw / 5;
        scorebuttonheight = scorebuttonwidth * 154 / 136;
        Vector3 menubuttonposition = Camera.main.ScreenToWorldPoint(new Vector3(originalsw - scorebuttonwidth * 2 / 3, 0 + scorebuttonheight / 2, firstlayer));
        Vector3 resetbuttonposition = Camera.main.ScreenToWorldPoint(new Vector3(0 + scorebuttonwidth * 2 / 3, 0 + scorebuttonheight / 2, firstlayer));
        UnityEngine.Object.Instantiate(scoreMenuPrefab, menubuttonposition, Quaternion.identity);
        // The clones are found by their prefab clone names and renamed to ScoreMenuButton and
        // ScoreResetButton. Update matches clicks on these two by those exact names, not by tag.
        ScoreMenuScaleScript scoremenuscript = (ScoreMenuScaleScript)(GameObject.Find("Menu Prefab(Clone)").GetComponent("ScoreMenuScaleScript"));
        scoremenuscript.name = "ScoreMenuButton";
        scoremenuscript.pixelx = scorebuttonwidth;
        scoremenuscript.pixely = scorebuttonheight;
        UnityEngine.Object.Instantiate(scoreResetPrefab, resetbuttonposition, Quaternion.identity);
        ScoreResetScaleScript scoreresetscript = (ScoreResetScaleScript)(GameObject.Find("Reset Prefab(Clone)").GetComponent("ScoreResetScaleScript"));
        scoreresetscript.name = "ScoreResetButton";
        scoreresetscript.pixelx = scorebuttonwidth;
        scoreresetscript.pixely = scorebuttonheight;

        //BUILD FENCE
        float trainoriginaw;
        float trainoriginah;
        float fenceoriginaw;
        float fenceoriginah;
        float fenceoffset;
        float screenoffset;

        trainoriginaw = originalsw;
        trainoriginah = trainoriginaw * 59f / 768f;
        fenceoriginaw = trainoriginaw;
        fenceoriginah = fenceoriginaw * 35f / 769f;
        // originalsw * 1024 / 768 is the height of a 768:1024 area of this width, in integer math.
        // Example: 480 gives 640, so screenoffset = 45 × 640 / 1024 = 28 and fenceoffset = (800 -
        // 640)/2 = 80.
        screenoffset = 45 * (originalsw*1024/768)/1024;
        fenceoffset = (originalsh-(originalsw*1024/768))/2;
        Vector3 trainlocation = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2, fenceoffset + screenoffset + trainoriginah / 2, thirdlayer));
        Vector3 fencelocation = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2, fenceoffset + screenoffset + fenceoriginah / 2, secondlayer));
        UnityEngine.Object.Instantiate(scoreTrainPrefab, trainlocation, Quaternion.identity);
        TrainScaleScript trainscript = (TrainScaleScript)(GameObject.Find("Train Prefab(Clone)").GetComponent("TrainScaleScript"));
        trainscript.name = "Train";
        trainscript.pixelx = trainoriginaw;
        trainscript.pixely = trainoriginah;
        UnityEngine.Object.Instantiate(scoreFencePrefab, fencelocation, Quaternion.identity);
        FenceScaleScript fencescript = (FenceScaleScript)(GameObject.Find("Fence Prefab(Clone)").GetComponent("FenceScaleScript"));
        fencescript.name = "Fence";
        fencescript.pixelx = fenceoriginaw;
        fencescript.pixely = fenceoriginah;


        //BUILD FRAME
        float frameoriginaw;
        float frameoriginah;
        // integer math: 480 × 4 / 5 = 384 wide, and 384 × 750 / 616 ≈ 467.5 tall. The frame's top
        // edge is originalsh / 50 (16 px at 800 high) below the screen top.
        frameoriginaw = originalsw*4/5;
        frameoriginah = frameoriginaw*750f/616f;
        // The frame clone is found as "Frame Prefab(Clone)", the same name the game page's frame
        // uses. The game page's objects are unloaded before this page is built.
        Vector3 framelocation = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2, originalsh-originalsh/50-frameoriginah/2, secondlayer));
        UnityEngine.Object.Instantiate(scoreFramePrefab, framelocation, Quaternion.identity);
        ScoreFrameScaleScript framescript = (ScoreFrameScaleScript)(GameObject.Find("Frame Prefab(Clone)").GetComponent("ScoreFrameScaleScript"));
        framescript.name = "Frame";
        framescript.pixelx = frameoriginaw;
        framescript.pixely = frameoriginah;

        //BUILD LEVEL
        float levelwidth;
        float levelheight;
        float levellocationh;
        Vector3[] level = new Vector3[3];
        // Example: levelwidth = 384 / 3.5 ≈ 109.7. The height factor (810 - 740)/(1710 - 1540) is
        // 70/170, giving about 45.2. The three buttons sit directly under the frame, 1.05 widths
        // apart around the centre.
        levelwidth = frameoriginaw / 3.5f;
        levelheight = levelwidth*(810-740)/(1710-1540);
        levellocationh = originalsh - originalsh / 50 - frameoriginah - levelheight/2;
        level[0] = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2 - levelwidth*1.05f, levellocationh, thirdlayer));
        level[1] = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2, levellocationh, thirdlayer));
        level[2] = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2 + levelwidth*1.05f, levellocationh, thirdlayer));
        for(int i=0;i<3;i++)
        {
            UnityEngine.Object.Instantiate(scoreLevelButtonPrefab, level[i], Quaternion.identity);
            ScoreLevelButtonScaleScript levelbuttonscript=(ScoreLevelButtonScaleScript)(GameObject.Find("ScoreLevelButton Prefab(Clone)").GetComponent("ScoreLevelButtonScaleScript"));
            levelbuttonscript.name=SettingsScript.MENU_LEVEL_PNG_NAME[i];
            levelbuttonscript.pixelx=levelwidth;
            levelbuttonscript.pixely=levelheight;
            levelbuttonscript.renderer.material.mainTextureOffset=SettingsScript.SCORE_LEVEL_PNG_OFFSET[i];
        }

        //BUILD NAME
        float smallscorewidth;
        float smallscoreheight;
        float rowoffset;
        float digitlocationh;
        float digitlocationw;
        float sideoffset;
        float digitlocationstarth;
        float leftanchor;
        float rightanchor;
        float dotwidth;
        float dotheight;
        // Example with a 384-wide frame at 480x800: cell 27.43, top band digitlocationh = 105 ×
        // 640 / 1024 = 65 (integer), sideoffset 9, row gap (467.5 - 65 - 274.3)/10 ≈ 12.8, column
        // gap (384 - 18 - 329.1)/14 ≈ 2.63. Rows start at y 719, with the left anchor at 57 and
        // the right anchor at 423.
        smallscorewidth = frameoriginaw / 14;
        smallscoreheight = smallscorewidth;
        digitlocationh = 105*(originalsw*1024/768)/1024;
        sideoffset = 15 * (originalsw * 1024 / 768) / 1024;
        // The frame height, minus the header band, holds ten square rows with ten gaps. The width,
        // minus the side offsets, holds twelve cells and fourteen gaps.
        rowoffset = (frameoriginah - digitlocationh - smallscoreheight * 10) / 10;
        digitlocationw = (frameoriginaw - sideoffset * 2 - smallscorewidth * 12) / 14;
        digitlocationstarth = originalsh - originalsh / 50 - digitlocationh;
        leftanchor = originalsw/2 - frameoriginaw/2 + sideoffset;
        dotwidth = digitlocationw * 2;
        dotheight = dotwidth;
        rightanchor = originalsw/2 + frameoriginaw/2 - sideoffset;

        // Ranks are read from keys of the form "playerTimeRecord" + gameLevel + rank and
        // "playerName" + gameLevel + rank, with rank running from 1 to 10.
        for (int i = 1; i <= 10;i++)
        {
            // A record of 1000 or more counts as an empty slot. Setting i to 10 ends the loop, so
            // no rank below the first empty slot is drawn.
            if (PlayerPrefs.GetFloat("playerTimeRecord" + gameLevel + i) < 1000)
            {
                int j = 0;
                // One letter cell per character of the stored name, laid left to right from
                // leftanchor. An empty name draws no letters, but its time is still drawn.
                for (; j < PlayerPrefs.GetString("playerName" + gameLevel + i).Length; j++)
                {
                    Vector3 digitname = Camera.main.ScreenToWorldPoint(new Vector3(leftanchor + (digitlocationw+smallscorewidth) * j + (digitlocationw+smallscorewidth/2), digitlocationstarth - (rowoffset + smallscoreheight) * (i-1) - smallscoreheight/2, firstlayer));
                    // Odd ranks (1, 3, 5, 7, 9) use the yellow letter prefab and every other rank
                    // the white one, giving alternating row colours. Apart from the prefab and the
                    // searched clone name, the cases are identical.
                    switch (i)
                    {
                        case 1:
                            UnityEngine.Object.Instantiate(scoreNameYellowPrefab, digitname, Quaternion.identity);
                            NameScaleScript nameyellowscript = (NameScaleScript)(GameObject.Find("NameYellow Prefab(Clone)").GetComponent("NameScaleScript"));
                            nameyellowscript.name = "Level" + gameLevel + "No " + i + " " + j + "digit";
                            nameyellowscript.pixelx = smallscorewidth;
                            nameyellowscript.pixely = smallscorewidth;
                            // The character's UTF-16 code minus 65 indexes SCORE_NAME_PNG_OFFSET,
                            // so every stored name character must map to an index inside that
                            // table.
                            nameyellowscript.renderer.material.mainTextureOffset = SettingsScript.SCORE_NAME_PNG_OFFSET[Convert.ToInt32(PlayerPrefs.GetString("playerName" + gameLevel + i)[j]) - 65];
                            break;
                        case 3:
                            UnityEngine.Object.Instantiate(scoreNameYellowPrefab, digitname, Quaternion.identity);
                            NameScaleScript nameyellowscript1 = (NameScaleScript)(GameObject.Find("NameYellow Prefab(Clone)").GetComponent("NameScaleScript"));
                            nameyellowscript1.name = "Level" + gameLevel + "No " +i + " " + j + "digit";
                            nameyellowscript1.pixelx = smallscorewidth;
                            nameyellowscript1.pixely = smallscorewidth;
                            nameyellowscript1.renderer.material.mainTextureOffset = SettingsScript.SCORE_NAME_PNG_OFFSET[Convert.ToInt32(PlayerPrefs.GetString("playerName" + gameLevel + i)[j]) - 65];
                            break;
                        case 5:
                            UnityEngine.Object.Instantiate(scoreNameYellowPrefab, digitname, Quaternion.identity);
                            NameScaleScript nameyellowscript2 = (NameScaleScript)(GameObject.Find("NameYellow Prefab(Clone)").GetComponent("NameScaleScript"));
                            nameyellowscript2.name = "Level" + gameLevel + "No " + i + " " + j + "digit";
                            nameyellowscript2.pixelx = smallscorewidth;
                            nameyellowscript2.pixely = smallscorewidth;
                            nameyellowscript2.renderer.material.mainTextureOffset = SettingsScript.SCORE_NAME_PNG_OFFSET[Convert.ToInt32(PlayerPrefs.GetString("playerName" + gameLevel + i)[j]) - 65];
                            break;
                        case 7:
                            UnityEngine.Object.Instantiate(scoreNameYellowPrefab, digitname, Quaternion.identity);
                            NameScaleScript nameyellowscript3 = (NameScaleScript)(GameObject.Find("NameYellow Prefab(Clone)").GetComponent("NameScaleScript"));
                            nameyellowscript3.name = "Level" + gameLevel + "No " + i  + " " + j + "digit";
                            nameyellowscript3.pixelx = smallscorewidth;
                            nameyellowscript3.pixely = smallscorewidth;
                            nameyellowscript3.renderer.material.mainTextureOffset = SettingsScript.SCORE_NAME_PNG_OFFSET[Convert.ToInt32(PlayerPrefs.GetString("playerName" + gameLevel + i)[j]) - 65];
                            break;
                        case 9:
                            UnityEngine.Object.Instantiate(scoreNameYellowPrefab, digitname, Quaternion.identity);
                            NameScaleScript nameyellowscript4 = (NameScaleScript)(GameObject.Find("NameYellow Prefab(Clone)").GetComponent("NameScaleScript"));
                            nameyellowscript4.name = "Level" + gameLevel + "No " + i + " " + j + "digit";
                            nameyellowscript4.pixelx = smallscorewidth;
                            nameyellowscript4.pixely = smallscorewidth;
                            nameyellowscript4.renderer.material.mainTextureOffset = SettingsScript.SCORE_NAME_PNG_OFFSET[Convert.ToInt32(PlayerPrefs.GetString("playerName" + gameLevel + i)[j]) - 65];
                            break;
                        default:
                            UnityEngine.Object.Instantiate(scoreNameWhitePrefab, digitname, Quaternion.identity);
                            NameScaleScript namewhitescript = (NameScaleScript)(GameObject.Find("NameWhite Prefab(Clone)").GetComponent("NameScaleScript"));
                            namewhitescript.name = "Level" + gameLevel + "No " + i  + " " + j + "digit";
                            namewhitescript.pixelx = smallscorewidth;
                            namewhitescript.pixely = smallscorewidth;
                            namewhitescript.renderer.material.mainTextureOffset = SettingsScript.SCORE_NAME_PNG_OFFSET[Convert.ToInt32(PlayerPrefs.GetString("playerName" + gameLevel + i)[j]) - 65];
                            break;
                    }
                }
                //BUILD SCORE
                int playerscore = (int)(PlayerPrefs.GetFloat("playerTimeRecord" + gameLevel + i) * 100);
                int k = 0;
                // Digits are taken from the right, one per step, and the loop ends as soon as the
                // remaining value reaches 0 or after six steps. With two decimals, a dot and three
                // integer digits this covers times up to 999.99. No leading zeros are drawn, and a
                // time under 1.00 gets no dot.
                for (k = 0; playerscore > 0 && k < 6; k++, playerscore = playerscore / 10)
                {
                    // Steps 0 and 1 draw the hundredths and tenths in the two right-most cells.
                    if (k < 2)
                    {
                        Vector3 digit = Camera.main.ScreenToWorldPoint(new Vector3(rightanchor - (digitlocationw + smallscorewidth) * k - (digitlocationw + smallscorewidth / 2), digitlocationstarth - (rowoffset + smallscoreheight) * (i - 1) - smallscoreheight / 2, firstlayer));
                        UnityEngine.Object.Instantiate(scoreDigitPrefab, digit, Quaternion.identity);
                        ScoreDigitScaleScript digitscript = (ScoreDigitScaleScript)(GameObject.Find("ScoreDigit Prefab(Clone)").GetComponent("ScoreDigitScaleScript"));
                        digitscript.name = "Level" + gameLevel + "No " + i  + " Time " + k + "digit";
                        digitscript.pixelx = smallscorewidth;
                        digitscript.pixely = smallscorewidth;
                        digitscript.renderer.material.mainTextureOffset = SettingsScript.SCORE_DIGIT_PNG_OFFSET[playerscore % 10];
                    }
                    else if (k == 2)
                    {
                        // Step 2 draws the dot instead of a digit, one dot-width left of the
                        // tenths and level with the bottom of the row.
                        Vector3 digitdot = Camera.main.ScreenToWorldPoint(new Vector3(rightanchor - (digitlocationw + smallscorewidth) * 2 - digitlocationw * 1.25f, digitlocationstarth - (rowoffset + smallscoreheight) * (i - 1) - smallscoreheight + dotheight/2, firstlayer));
                        UnityEngine.Object.Instantiate(scoreDigitDotPrefab, digitdot, Quaternion.identity);
                        ScoreDigitDotScaleScript digitdotscript = (ScoreDigitDotScaleScript)(GameObject.Find("ScoreDigitDot Prefab(Clone)").GetComponent("ScoreDigitDotScaleScript"));
                        digitdotscript.name = "Level" + gameLevel + "No " + i + " Time " + k + "digit";
                        digitdotscript.pixelx = dotwidth;
                        digitdotscript.pixely = dotheight;
                        // The multiply by 10 cancels the loop's divide by 10, so the next step
                        // reads the same units digit that this step skipped. Example: 1234 draws 4
                        // and 3, then the dot, then 2 and 1.
                        playerscore = playerscore * 10;
                    }
                    else
                    {
                        // From step 3, the cell index is k - 1 because the dot took no full cell.
                        // The extra 1.5 column gaps shift the integer digits left to make room for
                        // the dot.
                        Vector3 digit = Camera.main.ScreenToWorldPoint(new Vector3(rightanchor - (digitlocationw + smallscorewidth) * (k-1) - (digitlocationw + smallscorewidth / 2) - digitlocationw * 1.5f, digitlocationstarth - (rowoffset + smallscoreheight) * (i - 1) - smallscoreheight / 2, firstlayer));
                        UnityEngine.Object.Instantiate(scoreDigitPrefab, digit, Quaternion.identity);
                        ScoreDigitScaleScript digitscript = (ScoreDigitScaleScript)(GameObject.Find("ScoreDigit Prefab(Clone)").GetComponent("ScoreDigitScaleScript"));
                        digitscript.name = "Level" + gameLevel + "No " + i + " Time " + k + "digit";
                        digitscript.pixelx = smallscorewidth;
                        digitscript.pixely = smallscorewidth;
                        digitscript.renderer.material.mainTextureOffset = SettingsScript.SCORE_DIGIT_PNG_OFFSET[playerscore % 10];
                    }
                }
            }
            else
                i = 10;
        }

    }

    /// <summary>
    /// Redraws only the name letters and time digits, which are the objects tagged
    /// ScoreNameAndDigit, for the current gameLevel. The buttons, frame, train and fence stay in
    /// place. The layout values are recomputed with the same formulas as BuildGameScoreGui, so both
    /// methods must change together.
    /// </summary>
    public void ReBuildGameScoreGui()
    {
        // Destroy removes the old letters and digits. Every surviving clone was renamed when
        // built, so the Find calls below can only land on the clones made here.
        GameObject[] Statics = GameObject.FindGameObjectsWithTag("ScoreNameAndDigit");
        foreach (GameObject tempstatic in Statics)
        {
            UnityEngine.Object.Destroy(tempstatic);
        }
        //BUILD FRAME
        float frameoriginaw;
        float frameoriginah;
        // Only the frame's size is needed here, because the row and column positions are derived
        // from it. No frame object is created.
        frameoriginaw = originalsw * 4 / 5;
        frameoriginah = frameoriginaw * 750f / 616f;


        //BUILD NAME
        float smallscorewidth;
        float smallscoreheight;
        float rowoffset;
        float digitlocationh;
        float digitlocationw;
        float sideoffset;
        float digitlocationstarth;
        float leftanchor;
        float rightanchor;
        float dotwidth;
        float dotheight;
        smallscorewidth = frameoriginaw / 14;
        smallscoreheight = smallscorewidth;
        digitlocationh = 105 * (originalsw * 1024 / 768) / 1024;
        sideoffset = 15 * (originalsw * 1024 / 768) / 1024;
        rowoffset = (frameoriginah - digitlocationh - smallscoreheight * 10) / 10;
        digitlocationw = (frameoriginaw - sideoffset * 2 - smallscorewidth * 12) / 14;
        digitlocationstarth = originalsh - originalsh / 50 - digitlocationh;
        leftanchor = originalsw / 2 - frameoriginaw / 2 + sideoffset;
        dotwidth = digitlocationw * 2;
        dotheight = dotwidth;
        rightanchor = originalsw / 2 + frameoriginaw / 2 - sideoffset;

        // Same row and empty-slot rule as BuildGameScoreGui: ranks 1 to 10, stopping at the first
        // record of 1000 or more.
        for (int i = 1; i <= 10; i++)
        {
            if (PlayerPrefs.GetFloat("playerTimeRecord" + gameLevel + i) < 1000)
            {
                int j = 0;
                for (; j < PlayerPrefs.GetString("playerName" + gameLevel + i).Length;j++)
                {
                    Vector3 digitname = Camera.main.ScreenToWorldPoint(new Vector3(leftanchor + (digitlocationw + smallscorewidth) * j + (digitlocationw + smallscorewidth / 2), digitlocationstarth - (rowoffset + smallscoreheight) * (i - 1) - smallscoreheight / 2, firstlayer));
                    switch (i)
                    {
                        case 1:
                            UnityEngine.Object.Instantiate(scoreNameYellowPrefab, digitname, Quaternion.identity);
                            NameScaleScript nameyellowscript = (NameScaleScript)(GameObject.Find("NameYellow Prefab(Clone)").GetComponent("NameScaleScript"));
                            nameyellowscript.name = "Level" + gameLevel + "No " + i  + " " + j + "digit";
                            nameyellowscript.pixelx = smallscorewidth;
                            nameyellowscript.pixely = smallscorewidth;
                            nameyellowscript.renderer.material.mainTextureOffset = SettingsScript.SCORE_NAME_PNG_OFFSET[Convert.ToInt32(PlayerPrefs.GetString("playerName" + gameLevel + i)[j]) - 65];
                            break;
                        case 3:
                            UnityEngine.Object.Instantiate(scoreNameYellowPrefab, digitname, Quaternion.identity);
                            NameScaleScript nameyellowscript1 = (NameScaleScript)(GameObject.Find("NameYellow Prefab(Clone)").GetComponent("NameScaleScript"));
                            nameyellowscript1.name = "Level" + gameLevel + "No " +i + " " + j + "digit";
                            nameyellowscript1.pixelx = smallscorewidth;
                            nameyellowscript1.pixely = smallscorewidth;
                            nameyellowscript1.renderer.material.mainTextureOffset = SettingsScript.SCORE_NAME_PNG_OFFSET[Convert.ToInt32(PlayerPrefs.GetString("playerName" + gameLevel + i)[j]) - 65];
                            break;
                        case 5:
                            UnityEngine.Object.Instantiate(scoreNameYellowPrefab, digitname, Quaternion.identity);
                            NameScaleScript nameyellowscript2 = (NameScaleScript)(GameObject.Find("NameYellow Prefab(Clone)").GetComponent("NameScaleScript"));
                            nameyellowscript2.name = "Level" + gameLevel + "No " + i + " " + j + "digit";
                            nameyellowscript2.pixelx = smallscorewidth;
                            nameyellowscript2.pixely = smallscorewidth;
                            nameyellowscript2.renderer.material.mainTextureOffset = SettingsScript.SCORE_NAME_PNG_OFFSET[Convert.ToInt32(PlayerPrefs.GetString("playerName" + gameLevel + i)[j]) - 65];
                            break;
                        case 7:
                            UnityEngine.Object.Instantiate(scoreNameYellowPrefab, digitname, Quaternion.identity);
                            NameScaleScript nameyellowscript3 = (NameScaleScript)(GameObject.Find("NameYellow Prefab(Clone)").GetComponent("NameScaleScript"));
                            nameyellowscript3.name = "Level" + gameLevel + "No " + i + " " + j + "digit";
                            nameyellowscript3.pixelx = smallscorewidth;
                            nameyellowscript3.pixely = smallscorewidth;
                            nameyellowscript3.renderer.material.mainTextureOffset = SettingsScript.SCORE_NAME_PNG_OFFSET[Convert.ToInt32(PlayerPrefs.GetString("playerName" + gameLevel + i)[j]) - 65];
                            break;
                        case 9:
                            UnityEngine.Object.Instantiate(scoreNameYellowPrefab, digitname, Quaternion.identity);
                            NameScaleScript nameyellowscript4 = (NameScaleScript)(GameObject.Find("NameYellow Prefab(Clone)").GetComponent("NameScaleScript"));
                            nameyellowscript4.name = "Level" + gameLevel + "No " + i + " " + j + "digit";
                            nameyellowscript4.pixelx = smallscorewidth;
                            nameyellowscript4.pixely = smallscorewidth;
                            nameyellowscript4.renderer.material.mainTextureOffset = SettingsScript.SCORE_NAME_PNG_OFFSET[Convert.ToInt32(PlayerPrefs.GetString("playerName" + gameLevel + i)[j]) - 65];
                            break;
                        default:
                            UnityEngine.Object.Instantiate(scoreNameWhitePrefab, digitname, Quaternion.identity);
                            NameScaleScript namewhitescript = (NameScaleScript)(GameObject.Find("NameWhite Prefab(Clone)").GetComponent("NameScaleScript"));
                            namewhitescript.name = "Level" + gameLevel + "No " + i  + " " + j + "digit";
                            namewhitescript.pixelx = smallscorewidth;
                            namewhitescript.pixely = smallscorewidth;
                            namewhitescript.renderer.material.mainTextureOffset = SettingsScript.SCORE_NAME_PNG_OFFSET[Convert.ToInt32(PlayerPrefs.GetString("playerName" + gameLevel + i)[j]) - 65];
                            break;
                    }
                }
                //BUILD SCORE
                int playerscore = (int)(PlayerPrefs.GetFloat("playerTimeRecord" + gameLevel + i) * 100);
                int k = 0;
                for (k = 0; playerscore > 0 && k < 6; k++, playerscore = playerscore / 10)
                {
                    if (k < 2)
                    {
                        Vector3 digit = Camera.main.ScreenToWorldPoint(new Vector3(rightanchor - (digitlocationw + smallscorewidth) * k - (digitlocationw + smallscorewidth / 2), digitlocationstarth - (rowoffset + smallscoreheight) * (i - 1) - smallscoreheight / 2, firstlayer));
                        UnityEngine.Object.Instantiate(scoreDigitPrefab, digit, Quaternion.identity);
                        ScoreDigitScaleScript digitscript = (ScoreDigitScaleScript)(GameObject.Find("ScoreDigit Prefab(Clone)").GetComponent("ScoreDigitScaleScript"));
                        digitscript.name = "Level" + gameLevel + "No " + i  + " Time " + k + "digit";
                        digitscript.pixelx = smallscorewidth;
                        digitscript.pixely = smallscorewidth;
                        digitscript.renderer.material.mainTextureOffset = SettingsScript.SCORE_DIGIT_PNG_OFFSET[playerscore % 10];
                    }
                    else if (k == 2)
                    {
                        Vector3 digitdot = Camera.main.ScreenToWorldPoint(new Vector3(rightanchor - (digitlocationw + smallscorewidth) * 2 - digitlocationw * 1.25f, digitlocationstarth - (rowoffset + smallscoreheight) * (i - 1) - smallscoreheight + dotheight/2, firstlayer));
                        UnityEngine.Object.Instantiate(scoreDigitDotPrefab, digitdot, Quaternion.identity);
                        ScoreDigitDotScaleScript digitdotscript = (ScoreDigitDotScaleScript)(GameObject.Find("ScoreDigitDot Prefab(Clone)").GetComponent("ScoreDigitDotScaleScript"));
                        digitdotscript.name = "Level" + gameLevel + "No " +i + " Time " + k + "digit";
                        digitdotscript.pixelx = dotwidth;
                        digitdotscript.pixely = dotheight;
                        playerscore = playerscore * 10;
                    }
                    else
                    {
                        Vector3 digit = Camera.main.ScreenToWorldPoint(new Vector3(rightanchor - (digitlocationw + smallscorewidth) * (k-1) - (digitlocationw + smallscorewidth / 2) - digitlocationw * 1.5f, digitlocationstarth - (rowoffset + smallscoreheight) * (i - 1) - smallscoreheight / 2, firstlayer));
                        UnityEngine.Object.Instantiate(scoreDigitPrefab, digit, Quaternion.identity);
                        ScoreDigitScaleScript digitscript = (ScoreDigitScaleScript)(GameObject.Find("ScoreDigit Prefab(Clone)").GetComponent("ScoreDigitScaleScript"));
                        digitscript.name = "Level" + gameLevel + "No " +i + " Time " + k + "digit";
                        digitscript.pixelx = smallscorewidth;
                        digitscript.pixely = smallscorewidth;
                        digitscript.renderer.material.mainTextureOffset = SettingsScript.SCORE_DIGIT_PNG_OFFSET[playerscore % 10];
                    }
                }
            }
            else
                i = 10;
        }
    }

    /// <summary>
    /// Puts the translucent backdrop at depth 3 and the counter in front of it at depth 2, both
    /// centred on the screen. Both StartGamePage and ReDrawButton call it after building the board.
    /// </summary>
    public void BuildGameCounterGui()
    {
        Vector3 transparentpositionback = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2, originalsh / 2, pausebacklayer));
        Vector3 transparentpositionfront = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2, originalsh / 2, pausefrontlayer));
        UnityEngine.Object.Instantiate(pasuetransparentbgprefab, transparentpositionback, Quaternion.identity);
        UnityEngine.Object.Instantiate(counterPrefab, transparentpositionfront, Quaternion.identity);
        CounterScaleScript counterscript = (CounterScaleScript)(GameObject.Find("Counter Prefab(Clone)").GetComponent("CounterScaleScript"));
    }

    /// <summary>
    /// Advances the preview strip. Each existing display runs its own Move and has its slot number
    /// lowered by one. Then, if the count of displays is still below the length of
    /// PLAYABLE_BUTTON_PNG_OFFSET, a new display is created at slot 2 at the start size and told to
    /// scale up.
    /// </summary>
    public void UpdateFollow()
	{
        GameObject[] DisplayButtons = GameObject.FindGameObjectsWithTag("DisplayButton");
        foreach (GameObject tempDisplayButton in DisplayButtons)
        {
            DisplayScaleScript tempdisplayscript = (DisplayScaleScript)(tempDisplayButton.GetComponent("DisplayScaleScript"));
            // Move runs before positionnum is lowered, so during Move the display still carries
            // its old slot number.
            tempdisplayscript.Move();
            tempdisplayscript.positionnum = tempdisplayscript.positionnum-1;
        }
        // The count is taken after the moves, so a display that DisplayScaleScript removed during
        // Move is no longer counted, depending on when it is destroyed.
        if (GameObject.FindGameObjectsWithTag("DisplayButton").Length < (SettingsScript.PLAYABLE_BUTTON_PNG_OFFSET.Length))
        {
            // The new display is named with the current count, for example display3 when three
            // already exist, so names continue rather than reusing 0 to 2.
            int i = GameObject.FindGameObjectsWithTag("DisplayButton").Length;
            // Placed at the slot 2 position, two display steps right of the centre, on the frame
            // line saved by BuildGameGui.
            Vector3 displayposition = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2 + displayoffset * 2, originalsh - frameposition, thirdlayer));
            UnityEngine.Object.Instantiate(displayprefab, displayposition, Quaternion.identity);
            DisplayScaleScript displayscript = (DisplayScaleScript)(GameObject.Find("Display Prefab(Clone)").GetComponent("DisplayScaleScript"));
            displayscript.pixelx = displaystartsize;
            displayscript.name = "display" + i;
            displayscript.renderer.material.mainTextureOffset = gameBoard.getNextCharOffset(2);
            displayscript.positionnum = 2;
            // The new display starts at displaystartsize, and Scale(true) is called on it to grow
            // it.
            displayscript.Scale(true);
        }
    }

    /// <summary>
    /// Opens the pause overlay. It hides every playable button by turning off its renderer (the
    /// objects stay alive), adds the backdrop, puts continue at the centre and menu one tenth of
    /// the screen height below it, then sets pauseGameBoolean.
    /// </summary>
    public void PauseGame()
    {
        GameObject[] PlayableButtons = GameObject.FindGameObjectsWithTag("PlayableButton");
        foreach (GameObject tempPlayableButton in PlayableButtons)
        {
            // Only the renderers are switched off, so the buttons keep their textures and can be
            // shown again by enabling them.
            tempPlayableButton.renderer.enabled = false;
        }
        Vector3 transparentpositionback = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2, originalsh / 2, pausebacklayer));
        Vector3 transparentpositionfront = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2, originalsh / 2,pausefrontlayer));
        Vector3 pausemenupositionfront = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2, originalsh / 2-originalsh/10,pausefrontlayer));
        UnityEngine.Object.Instantiate(pasuetransparentbgprefab, transparentpositionback, Quaternion.identity);
        UnityEngine.Object.Instantiate(pausecontinueprefab, transparentpositionfront, Quaternion.identity);
        UnityEngine.Object.Instantiate(pausemenuprefab, pausemenupositionfront, Quaternion.identity);
        // Set last. Update checks this flag, so Escape does not stack a second overlay while this
        // one is open.
        pauseGameBoolean = true;
    }

    /// <summary>
    /// Restarts the current round in place. It prepares the board, replaces every playable button
    /// with a fresh random tile, replaces the displays and pause objects, adds the counter overlay
    /// again and resets the timer texture. It relies on playablebuttonnumber, playablebuttonsize
    /// and frameposition from the last BuildGameGui.
    /// </summary>
    public void ReDrawButton()
    {
        // Runs before any getNextRandomCharOffset or getNextCharOffset call below, so the new
        // tiles and displays read from the prepared board.
        gameBoard.prepare();
        GameObject[] PlayableButtons = GameObject.FindGameObjectsWithTag("PlayableButton");
        foreach (GameObject tempPlayableButton in PlayableButtons)
        {
            // Destroy removes objects only at the end of the frame. The old buttons were renamed
            // when built, so the Find below still picks the new clone.
            UnityEngine.Object.Destroy(tempPlayableButton);
        }
        Vector3 temp;
        int count = 0;
        for (int j = 0; j < playablebuttonnumber; j++)
        {
            for (int i = 0; i < playablebuttonnumber; i++)
            {
                // Same grid formula as BuildGameGui. The two must stay identical or the rebuilt
                // cells will shift.
                temp = Camera.main.ScreenToWorldPoint(new Vector3(swoffset + shoffset * i + playablebuttonsize * i + playablebuttonsize / 2, originalsh - (shoffset * 3 + playablebuttonposition + shoffset * (j + 1) + playablebuttonsize * j + playablebuttonsize / 2), secondlayer));
                UnityEngine.Object.Instantiate(playablebuttonprefab, temp, Quaternion.identity);
                PlayableButtonScaleScript playablebuttonscript = (PlayableButtonScaleScript)(GameObject.Find("Playable Prefab(Clone)").GetComponent("PlayableButtonScaleScript"));
                PlayableButtonScaleScript.cubepixelx = (int)(playablebuttonsize);
                playablebuttonscript.name = "playablebutton" + (++count);
                playablebuttonscript.renderer.material.mainTextureOffset = gameBoard.getNextRandomCharOffset();
            }
        }
        // Displays moved by UpdateFollow are all removed, and three fresh ones are built at slots
        // 0 to 2 with the usual big and small sizes.
        GameObject[] Displays = GameObject.FindGameObjectsWithTag("DisplayButton");
        foreach (GameObject tempDisplay in Displays)
        {
            UnityEngine.Object.Destroy(tempDisplay);
        }
        GameObject[] Pauses = GameObject.FindGameObjectsWithTag("PauseButton");
        foreach (GameObject tempPause in Pauses)
        {
            UnityEngine.Object.Destroy(tempPause);
        }

        //display
        for (int i = 0; i < 3; i++)
        {
            Vector3 displayposition = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2 + displayoffset * i, originalsh - frameposition, thirdlayer));
            UnityEngine.Object.Instantiate(displayprefab, displayposition, Quaternion.identity);
            DisplayScaleScript displayscript = (DisplayScaleScript)(GameObject.Find("Display Prefab(Clone)").GetComponent("DisplayScaleScript"));
            if (i == 0)
                displayscript.pixelx = displaybigsize;
            else
                displayscript.pixelx = displaysmallsize;
            displayscript.name = "display" + i;
            displayscript.renderer.material.mainTextureOffset = gameBoard.getNextCharOffset(i);
            displayscript.positionnum = i;
        }
        // The counter overlay is added after the board, like in StartGamePage.
        BuildGameCounterGui();
        TimerScript timerscript = (TimerScript)(transform.GetComponent("TimerScript"));
        // StaticTexture is called on TimerScript, while the script's enabled state is left as it
        // was.
        timerscript.StaticTexture();
    }

    /// <summary>
    /// StaticTexture runs before the script is enabled, so the timer already shows its texture on
    /// the first enabled frame.
    /// </summary>
    public void EnableTimerScripts()
    {
        TimerScript timerscript = (TimerScript)(transform.GetComponent("TimerScript"));
        timerscript.StaticTexture();
        timerscript.enabled = true;
    }
    /// <summary>
    /// Stops the timer by disabling its component. UnloadInGameAssests calls this first, so the
    /// timer stops before its objects are destroyed.
    /// </summary>
    public void DisableTimerScripts()
    {
        TimerScript timerscript = (TimerScript)(transform.GetComponent("TimerScript"));
        timerscript.enabled = false;
    }
    /// <summary>
    /// Runs on the physics step. It detects the end of a round and expires the input penalty
    /// window.
    /// </summary>
    public void FixedUpdate()
    {
        // A round counts as finished when the game page is active, no playable buttons remain,
        // timer objects still exist and name entry is not already on. Enabling
        // InputPlayerNameScript inside makes this block run only once per finish.
        if (!(GetComponent(typeof(InputPlayerNameScript)) as InputPlayerNameScript).enabled && gameState == 2 && GameObject.FindGameObjectsWithTag("PlayableButton").Length == 0 && GameObject.FindGameObjectsWithTag("Timer").Length > 0)
        {
            // Marks the game as paused so Escape cannot open the pause overlay over name entry.
            // Name entry then starts with reloaded textures and recordSaved false.
            pauseGameBoolean = true;
            (GetComponent(typeof(InputPlayerNameScript)) as InputPlayerNameScript).enabled = true;
            ((InputPlayerNameScript)(GetComponent(typeof(InputPlayerNameScript)))).ReloadTexture();
            (GetComponent(typeof(InputPlayerNameScript)) as InputPlayerNameScript).recordSaved = false;
        }
		if(penaltyTimeBoolean){
			// Uses real time, which ignores Time.timeScale. Example: a stamp at 10.00 s keeps taps
			// blocked until about 10.25 s, checked at the next fixed step after that.
			penaltyTime = ( Time.realtimeSinceStartup - penaltyTempTime);
			if(penaltyTime>0.25f){
				penaltyTime = 0;
				penaltyTimeBoolean=false;
			}
		}
    }

    /// <summary>
    /// Handles Escape and pointer input every frame. Escape acts on gameState. A left click in the
    /// editor, or the first touch's Began phase on a device, is raycast from the main camera, and
    /// the hit object's tag or name selects which script's OnClicked runs.
    /// </summary>
    public void Update()
    {

        //OPEN THE CONTINUE AND BACK TO MENU Button
        if (Input.GetKey(KeyCode.Escape))
        {
            // GetKey is true on every frame the key is held. On the menu this quits the
            // application.
            if (gameState == 0)
                Application.Quit();
            else if (gameState == 2)
            {
                // The game can be paused only once TimerScript's counterTotalTime has reached 3
                // and no pause is open. Setting pauseGameBoolean in PauseGame stops holding Escape
                // from pausing again.
                if (!((GetComponent(typeof(TimerScript)) as TimerScript).counterTotalTime < 3) && !pauseGameBoolean)
                {
                    gameBoard.pause();
                    PauseGame();
                }
            }
            else if (gameState == 3)
            {
                // Changing the state to 4 first makes the state 3 branch run only once.
                // LoadGamePage then reads 4 and returns to the menu.
                gameState = 4;
                StartCoroutine(LoadGamePage());
            }
        }

        // Editor players use the mouse. Every other platform, standalone builds included, goes
        // through the touch branch.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            if (Input.GetMouseButtonDown(0))
            {
                RaycastHit hit = new RaycastHit();
                // Only objects with colliders can be hit. The chain is checked in order, and at
                // most one OnClicked runs per press.
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
                {
                    GameObject temp = hit.transform.gameObject;
                    if (temp.tag == "OptionButton")
                    {
                        OptionButtonScaleScript optionbuttonscript = (OptionButtonScaleScript)(temp.GetComponent(typeof(OptionButtonScaleScript)));
                        optionbuttonscript.OnClicked();
                    }
                    else if (temp.tag == "PauseButton" && temp.name == "Pause Continue Prefab(Clone)")
                    {
                        PauseContinueScaleScript pausecontinuescript = (PauseContinueScaleScript)(temp.GetComponent(typeof(PauseContinueScaleScript)));
                        pausecontinuescript.OnClicked();
                    }
                    else if (temp.tag == "PauseButton" && temp.name == "Pause Menu Prefab(Clone)")
                    {
                        PauseMenuScaleScript pausemenuscript = (PauseMenuScaleScript)(temp.GetComponent(typeof(PauseMenuScaleScript)));
                        pausemenuscript.OnClicked();
                    }
                    else if (temp.tag == "PlayableButton" && !penaltyTimeBoolean)
                    {
                        // Taps on playable buttons are dropped while the penalty window from
                        // penaltyTimeBoolean is open. The other buttons still respond.
                        PlayableButtonScaleScript playablescript = (PlayableButtonScaleScript)(temp.GetComponent(typeof(PlayableButtonScaleScript)));
                        playablescript.OnClicked();
                    }else if (temp.tag == "MenuHeyzapCheckIn")
                    {
                        MenuHeyzapCheckinScaleScript heyzapCheckinScript = (MenuHeyzapCheckinScaleScript)(temp.GetComponent(typeof(MenuHeyzapCheckinScaleScript)));
                        heyzapCheckinScript.OnClicked();
                    }else if(temp.tag=="MenuButton")
                    {
                        MenuButtonScaleScript menubuttonscript = (MenuButtonScaleScript)(temp.GetComponent(typeof(MenuButtonScaleScript)));
                        menubuttonscript.OnClicked();
                    }
                    else if(temp.tag=="MenuLevel"){
                        MenuLevelScaleScript menulevelscript = (MenuLevelScaleScript)(temp.GetComponent(typeof(MenuLevelScaleScript)));
                        menulevelscript.OnClicked();
                    }else if(temp.tag=="MenuRank")
                    {
                        MenuRankScaleScript menurankscript = (MenuRankScaleScript)(temp.GetComponent(typeof(MenuRankScaleScript)));
                        menurankscript.OnClicked();
                    }else if(temp.name=="ScoreMenuButton"){
                        // The score menu and reset buttons are matched by the names given in
                        // BuildGameScoreGui, so renaming them there would break these branches.
                        ScoreMenuScaleScript scoremenuscript = (ScoreMenuScaleScript)(temp.GetComponent(typeof(ScoreMenuScaleScript)));
                        scoremenuscript.OnClicked();
                    }else if(temp.name=="ScoreResetButton"){
                        ScoreResetScaleScript scoreresetscript = (ScoreResetScaleScript)(temp.GetComponent(typeof(ScoreResetScaleScript)));
                        scoreresetscript.OnClicked();
                    }
                    else if (temp.tag == "ScoreLevelButton")
                    {
                        ScoreLevelButtonScaleScript scorelevelbuttonscript = (ScoreLevelButtonScaleScript)(temp.GetComponent(typeof(ScoreLevelButtonScaleScript)));
                        scorelevelbuttonscript.OnClicked();
                    }
                }
            }
        }
        else
        {
            // Only touch 0 is read, and only on the frame it begins, so a held finger triggers one
            // click.
            if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
            {
                RaycastHit hit = new RaycastHit();
                // Same dispatch chain as the editor branch. The two must be kept in step.
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(0).position), out hit))
                {
                    GameObject temp = hit.transform.gameObject;
                    if (temp.tag == "OptionButton")
                    {
                        OptionButtonScaleScript optionbuttonscript = (OptionButtonScaleScript)(temp.GetComponent(typeof(OptionButtonScaleScript)));
                        optionbuttonscript.OnClicked();
                    }
                    else if (temp.tag == "PauseButton" && temp.name == "Pause Continue Prefab(Clone)")
                    {
                        PauseContinueScaleScript pausecontinuescript = (PauseContinueScaleScript)(temp.GetComponent(typeof(PauseContinueScaleScript)));
                        pausecontinuescript.OnClicked();
                    }
                    else if (temp.tag == "PauseButton" && temp.name == "Pause Menu Prefab(Clone)")
                    {
                        PauseMenuScaleScript pausemenuscript = (PauseMenuScaleScript)(temp.GetComponent(typeof(PauseMenuScaleScript)));
                        pausemenuscript.OnClicked();
                    }
                    else if (temp.tag == "PlayableButton" && !penaltyTimeBoolean)
                    {
                        PlayableButtonScaleScript playablescript = (PlayableButtonScaleScript)(temp.GetComponent(typeof(PlayableButtonScaleScript)));
                        playablescript.OnClicked();
                    }else if (temp.tag == "MenuHeyzapCheckIn")
                    {
                        MenuHeyzapCheckinScaleScript heyzapCheckinScript = (MenuHeyzapCheckinScaleScript)(temp.GetComponent(typeof(MenuHeyzapCheckinScaleScript)));
                        heyzapCheckinScript.OnClicked();
                    }
                    else if(temp.tag=="MenuButton")
                    {
                        MenuButtonScaleScript menubuttonscript = (MenuButtonScaleScript)(temp.GetComponent(typeof(MenuButtonScaleScript)));
                        menubuttonscript.OnClicked();
                    }
                    else if(temp.tag=="MenuLevel"){
                        MenuLevelScaleScript menulevelscript = (MenuLevelScaleScript)(temp.GetComponent(typeof(MenuLevelScaleScript)));
                        menulevelscript.OnClicked();
                    }else if(temp.tag=="MenuRank")
                    {
                        MenuRankScaleScript menurankscript = (MenuRankScaleScript)(temp.GetComponent(typeof(MenuRankScaleScript)));
                        menurankscript.OnClicked();
                    }else if(temp.name=="ScoreMenuButton"){
                        ScoreMenuScaleScript scoremenuscript = (ScoreMenuScaleScript)(temp.GetComponent(typeof(ScoreMenuScaleScript)));
                        scoremenuscript.OnClicked();
                    }else if(temp.name=="ScoreResetButton"){
                        ScoreResetScaleScript scoreresetscript = (ScoreResetScaleScript)(temp.GetComponent(typeof(ScoreResetScaleScript)));
                        scoreresetscript.OnClicked();
                    }
                    else if (temp.tag == "ScoreLevelButton")
                    {
                        ScoreLevelButtonScaleScript scorelevelbuttonscript = (ScoreLevelButtonScaleScript)(temp.GetComponent(typeof(ScoreLevelButtonScaleScript)));
                        scorelevelbuttonscript.OnClicked();
                    }
                }
            }
        }

    }
        
    /// <summary>
    /// Starts a page change, reading gameState as the request. 0 leads to the game page, 2 and 4 to
    /// the menu, and 3 to the high-score page. Any other value, including 1 during a transition,
    /// does nothing.
    /// </summary>
    public System.Collections.IEnumerator LoadGamePage()
    {
        if (gameState == 0)
        {
            // Setting state 1 at once makes the state-keyed Escape branches ignore input and turns
            // any repeated LoadGamePage call into a no-op until the new page sets its own state.
            gameState = 1;
            // This first ChangeBgMat is paired with the one each Start*Page coroutine makes when
            // its page is ready.
            menuBgScript.ChangeBgMat();
            // Waits 0.5 seconds before the target coroutine is started.
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(StartGamePage());
        }
        else if (gameState == 2)
        {
            gameState = 1;
            menuBgScript.ChangeBgMat();
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(StartMenuPage());
        }
        else if (gameState == 3)
        {

            gameState = 1;
            menuBgScript.ChangeBgMat();
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(StartHighScorePage());
        }
        else if (gameState == 4)
        {
            gameState = 1;
            menuBgScript.ChangeBgMat();
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(StartMenuPage());
        }
    }

    /// <summary>
    /// Opens the high-score page. It sets state 3, removes the menu, collects garbage, waits 0.5
    /// seconds, reloads the score materials and builds the table for the current gameLevel.
    /// </summary>
    public System.Collections.IEnumerator StartHighScorePage()
    {
        gameState = 3;
        // Only menu objects are removed here. The game page's objects are not touched.
        UnloadMenuAssets();
        System.GC.Collect();
        yield return new WaitForSeconds(0.5f);
        // The materials must be loaded before BuildGameScoreGui, because the unload step left
        // these prefabs with null materials and clones copy whatever material the prefab has.
        ReloadScoreGameAssests();
        BuildGameScoreGui();

        menuBgScript.ChangeBgMat();
        Debug.Log("gameState = 3");
    }

    /// <summary>
    /// Returns to the menu. It clears the game and score pages, waits, loads the menu materials and
    /// rebuilds the menu. gameState becomes 0 only after the wait, so input for the menu starts
    /// once its assets are back.
    /// </summary>
    public System.Collections.IEnumerator StartMenuPage()
    {
        // Both unloads run regardless of which page is being left, so the same path serves coming
        // back from the game and from the score page.
        UnloadInGameAssests();
        UnloadScoreGameAssests();
        System.GC.Collect();
        yield return new WaitForSeconds(0.5f);
        ReloadMenuAssests();
        gameState = 0;
        pauseGameBoolean = false;
        // appStarted is already true here, so only the menu background layer is added again and
        // the static background and menuBgScript stay as they are.
        BuildBackGround();
        BuildMenuButton();
        menuBgScript.ChangeBgMat();
    }
    /// <summary>
    /// Opens the game page. It sets state 2, sizes the grid from the board, removes the menu,
    /// waits, loads the in-game materials, builds the board and counter, clears the pause flag and
    /// starts the timer.
    /// </summary>
    public System.Collections.IEnumerator StartGamePage()
    {
        gameState = 2;
        // Must come before BuildGameGui, which reads both values.
        playablebuttonnumber = gameBoard.getEdgeSize();
        // Example: an edge of 4 at 480 wide gives (480 - 20.98 - 3 × 15.63) / 4 ≈ 103.0 px per
        // cell, leaving 15.63 px gaps and 10.49 px side margins.
        playablebuttonsize = (originalsw - swoffset * 2 - shoffset * (playablebuttonnumber - 1)) / playablebuttonnumber;
        UnloadMenuAssets();
        System.GC.Collect();
        yield return new WaitForSeconds(0.5f);
        // Materials are loaded before building, for the same null-material reason as on the score
        // page.
        ReLoadInGameAssets();
        BuildGameGui();
        BuildGameCounterGui();
        pauseGameBoolean = false;
        EnableTimerScripts();
        menuBgScript.ChangeBgMat();
    }

    /// <summary>
    /// Tears down the menu. It stops the animation, destroys every object with each menu tag and
    /// clears that prefab's material, then asks Unity to free assets no longer referenced.
    /// </summary>
    public void UnloadMenuAssets()
    {
        // Null-checked because menuAnimationScript is assigned only once BuildMenuButton has run.
        if (menuAnimationScript != null)
            menuAnimationScript.enabled = false;
        GameObject[] MenuBgs = GameObject.FindGameObjectsWithTag("MenuBg");
        foreach (GameObject tempMenu in MenuBgs)
        {
            UnityEngine.Object.Destroy(tempMenu);
            // The material is cleared inside the loop, so a prefab keeps its material when no
            // object with its tag exists.
            menuBgPrefab.renderer.material = null;
        }
        MenuBgs = GameObject.FindGameObjectsWithTag("MenuButton");
        foreach (GameObject tempMenu in MenuBgs)
        {
            UnityEngine.Object.Destroy(tempMenu);
            menuButtonPrefab.renderer.material = null;
        }
        MenuBgs = GameObject.FindGameObjectsWithTag("MenuLevel");
        foreach (GameObject tempMenu in MenuBgs)
        {
            UnityEngine.Object.Destroy(tempMenu);
            menuLevelPrefab.renderer.material = null;
        }
        MenuBgs = GameObject.FindGameObjectsWithTag("MenuRank");
        foreach (GameObject tempMenu in MenuBgs)
        {
            UnityEngine.Object.Destroy(tempMenu);
            menuRankPrefab.renderer.material = null;
        }
        MenuBgs = GameObject.FindGameObjectsWithTag("MenuHeyzapCheckIn");
        foreach (GameObject tempMenu in MenuBgs)
        {
            UnityEngine.Object.Destroy(tempMenu);
            menuHeyzapCheckinPrefab.renderer.material = null;
        }
        // Runs after the prefab materials are cleared, so those materials are no longer referenced
        // and can be unloaded.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Gives the static background prefab its material from one of three tiers, following the same
    /// screen test as the other Reload methods.
    /// </summary>
    public void ReloadBgAssests()
    {
        // The HD tier needs a width of at least 640 and an aspect other than exactly 0.75, so a
        // 3:4 screen of any width falls to MID when wider than 320. Widths of 320 and below use
        // LD.
        if (Screen.width >= 640 && Camera.main.aspect != 0.75f)
            BgPrefab.renderer.material = (Material)(Resources.Load("Mats/HD/Bg/0",typeof(Material)));
        else if (Screen.width > 320)
            BgPrefab.renderer.material = (Material)(Resources.Load("Mats/MID/Bg/0", typeof(Material)));
        else
            BgPrefab.renderer.material = (Material)(Resources.Load("Mats/LD/Bg/0", typeof(Material)));
    }

    /// <summary>
    /// Gives the five menu prefabs their materials for the current tier. It must run before
    /// BuildMenuButton and BuildBackGround create clones.
    /// </summary>
    public void ReloadMenuAssests()
    {
        if (Screen.width >= 640 && Camera.main.aspect != 0.75f)
        {
            menuBgPrefab.renderer.material = (Material)(Resources.Load("Mats/HD/Menu/MenuBg Mat", typeof(Material)));
            menuLevelPrefab.renderer.material = (Material)(Resources.Load("Mats/HD/Menu/MenuLevel Mat", typeof(Material)));
            menuButtonPrefab.renderer.material = (Material)(Resources.Load("Mats/HD/Menu/MenuButton Mat", typeof(Material)));
            // The check-in material comes from the same path in every tier.
            menuHeyzapCheckinPrefab.renderer.material = (Material)(Resources.Load("Mats/HeyZap CheckIn Mat", typeof(Material)));
            menuRankPrefab.renderer.material = (Material)(Resources.Load("Mats/HD/Menu/MenuRank Mat", typeof(Material)));
        }
        else if (Screen.width > 320)
        {
            menuBgPrefab.renderer.material = (Material)(Resources.Load("Mats/MID/Menu/MenuBg Mat", typeof(Material)));
            menuLevelPrefab.renderer.material = (Material)(Resources.Load("Mats/MID/Menu/MenuLevel Mat", typeof(Material)));
            menuButtonPrefab.renderer.material = (Material)(Resources.Load("Mats/MID/Menu/MenuButton Mat", typeof(Material)));
            menuHeyzapCheckinPrefab.renderer.material = (Material)(Resources.Load("Mats/HeyZap CheckIn Mat", typeof(Material)));
            menuRankPrefab.renderer.material = (Material)(Resources.Load("Mats/MID/Menu/MenuRank Mat", typeof(Material)));
        }
        else
        {
            menuBgPrefab.renderer.material = (Material)(Resources.Load("Mats/LD/Menu/MenuBg Mat", typeof(Material)));
            menuLevelPrefab.renderer.material = (Material)(Resources.Load("Mats/LD/Menu/MenuLevel Mat", typeof(Material)));
            menuButtonPrefab.renderer.material = (Material)(Resources.Load("Mats/LD/Menu/MenuButton Mat", typeof(Material)));
            menuHeyzapCheckinPrefab.renderer.material = (Material)(Resources.Load("Mats/HeyZap CheckIn Mat", typeof(Material)));
            menuRankPrefab.renderer.material = (Material)(Resources.Load("Mats/LD/Menu/MenuRank Mat", typeof(Material)));
        }

    }

    /// <summary>
    /// Tears down the game page. It stops the timer, destroys the displays, frame, options, pause
    /// objects, playable buttons and timers, clears each related prefab's material, unloads the
    /// name entry textures, and frees unreferenced assets.
    /// </summary>
    public void UnloadInGameAssests()
    {
        // Stops the timer before its digit objects are destroyed.
        DisableTimerScripts();
        GameObject[] InGameBgs = GameObject.FindGameObjectsWithTag("DisplayButton");
        foreach (GameObject temp in InGameBgs)
        {
            UnityEngine.Object.Destroy(temp);
        }
        // Unlike UnloadMenuAssets, these materials are cleared after each loop, whether or not any
        // objects were found.
        displayprefab.renderer.material = null;
        InGameBgs = GameObject.FindGameObjectsWithTag("Frame");
        foreach (GameObject temp in InGameBgs)
        {
            UnityEngine.Object.Destroy(temp);
        }
        frameprefab.renderer.material = null;
        InGameBgs = GameObject.FindGameObjectsWithTag("OptionButton");
        foreach (GameObject temp in InGameBgs)
        {
            UnityEngine.Object.Destroy(temp);
        }
        optionbuttonprefab.renderer.material = null;
        InGameBgs = GameObject.FindGameObjectsWithTag("PauseButton");
        foreach (GameObject temp in InGameBgs)
        {
            UnityEngine.Object.Destroy(temp);
        }
        pasuetransparentbgprefab.renderer.material = null;
        pausecontinueprefab.renderer.material = null;
        pausemenuprefab.renderer.material = null;
        InGameBgs = GameObject.FindGameObjectsWithTag("PlayableButton");
        foreach (GameObject temp in InGameBgs)
        {
            UnityEngine.Object.Destroy(temp);
        }
        playablebuttonprefab.renderer.material = null;
        InGameBgs = GameObject.FindGameObjectsWithTag("Timer");
        foreach (GameObject temp in InGameBgs)
        {
            UnityEngine.Object.Destroy(temp);
        }
        timerprefab.renderer.material = null;
        timerdotprefab.renderer.material = null;
        counterPrefab.renderer.material = null;
        (gameObject.GetComponent(typeof(InputPlayerNameScript)) as InputPlayerNameScript).UnloadTexture();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Gives the ten in-game prefabs their materials for the current tier. StartGamePage calls it
    /// before BuildGameGui and BuildGameCounterGui so the new clones get these materials.
    /// </summary>
    public void ReLoadInGameAssets()
    {
        if (Screen.width >= 640 && Camera.main.aspect != 0.75f)
        {
            playablebuttonprefab.renderer.material = (Material)(Resources.Load("Mats/HD/InGame/PlayableButton Mat", typeof(Material)));
            frameprefab.renderer.material = (Material)(Resources.Load("Mats/HD/InGame/Frame Mat", typeof(Material)));
            timerprefab.renderer.material = (Material)(Resources.Load("Mats/HD/InGame/Time Digit Mat", typeof(Material)));
            timerdotprefab.renderer.material = (Material)(Resources.Load("Mats/HD/InGame/Time Dot Mat", typeof(Material)));
            optionbuttonprefab.renderer.material = (Material)(Resources.Load("Mats/HD/InGame/OptionButton Mat", typeof(Material)));
            displayprefab.renderer.material = (Material)(Resources.Load("Mats/HD/InGame/Display Mat", typeof(Material)));
            pasuetransparentbgprefab.renderer.material = (Material)(Resources.Load("Mats/HD/InGame/Pause Transparent Mat", typeof(Material)));
            pausecontinueprefab.renderer.material = (Material)(Resources.Load("Mats/HD/InGame/Pause Continue Mat", typeof(Material)));
            pausemenuprefab.renderer.material = (Material)(Resources.Load("Mats/HD/InGame/Pause Menu Mat", typeof(Material)));
            counterPrefab.renderer.material = (Material)(Resources.Load("Mats/HD/InGame/Counter Mat", typeof(Material)));

        }
        else if (Screen.width > 320)
        {
            playablebuttonprefab.renderer.material = (Material)(Resources.Load("Mats/MID/InGame/PlayableButton Mat", typeof(Material)));
            frameprefab.renderer.material = (Material)(Resources.Load("Mats/MID/InGame/Frame Mat", typeof(Material)));
            timerprefab.renderer.material = (Material)(Resources.Load("Mats/MID/InGame/Time Digit Mat", typeof(Material)));
            timerdotprefab.renderer.material = (Material)(Resources.Load("Mats/MID/InGame/Time Dot Mat", typeof(Material)));
            optionbuttonprefab.renderer.material = (Material)(Resources.Load("Mats/MID/InGame/OptionButton Mat", typeof(Material)));
            displayprefab.renderer.material = (Material)(Resources.Load("Mats/MID/InGame/Display Mat", typeof(Material)));
            pasuetransparentbgprefab.renderer.material = (Material)(Resources.Load("Mats/MID/InGame/Pause Transparent Mat", typeof(Material)));
            pausecontinueprefab.renderer.material = (Material)(Resources.Load("Mats/MID/InGame/Pause Continue Mat", typeof(Material)));
            pausemenuprefab.renderer.material = (Material)(Resources.Load("Mats/MID/InGame/Pause Menu Mat", typeof(Material)));
            counterPrefab.renderer.material = (Material)(Resources.Load("Mats/MID/InGame/Counter Mat", typeof(Material)));
        }
        else
        {
            playablebuttonprefab.renderer.material = (Material)(Resources.Load("Mats/LD/InGame/PlayableButton Mat", typeof(Material)));
            frameprefab.renderer.material = (Material)(Resources.Load("Mats/LD/InGame/Frame Mat", typeof(Material)));
            timerprefab.renderer.material = (Material)(Resources.Load("Mats/LD/InGame/Time Digit Mat", typeof(Material)));
            timerdotprefab.renderer.material = (Material)(Resources.Load("Mats/LD/InGame/Time Dot Mat", typeof(Material)));
            optionbuttonprefab.renderer.material = (Material)(Resources.Load("Mats/LD/InGame/OptionButton Mat", typeof(Material)));
            displayprefab.renderer.material = (Material)(Resources.Load("Mats/LD/InGame/Display Mat", typeof(Material)));
            pasuetransparentbgprefab.renderer.material = (Material)(Resources.Load("Mats/LD/InGame/Pause Transparent Mat", typeof(Material)));
            pausecontinueprefab.renderer.material = (Material)(Resources.Load("Mats/LD/InGame/Pause Continue Mat", typeof(Material)));
            pausemenuprefab.renderer.material = (Material)(Resources.Load("Mats/LD/InGame/Pause Menu Mat", typeof(Material)));
            counterPrefab.renderer.material = (Material)(Resources.Load("Mats/LD/InGame/Counter Mat", typeof(Material)));
        }
    }

    /// <summary>
    /// Tears down the high-score page by the tags ScoreTag, ScoreNameAndDigit and ScoreLevelButton,
    /// then clears every score prefab's material and frees unreferenced assets.
    /// </summary>
    public void UnloadScoreGameAssests()
    {
        GameObject[] score = GameObject.FindGameObjectsWithTag("ScoreTag");
        foreach (GameObject temp in score)
        {
            UnityEngine.Object.Destroy(temp);
        }
        GameObject[] scorechild = GameObject.FindGameObjectsWithTag("ScoreNameAndDigit");
        foreach(GameObject temp1 in scorechild)
        {
            UnityEngine.Object.Destroy(temp1);
        }
        GameObject[] level = GameObject.FindGameObjectsWithTag("ScoreLevelButton");
        foreach (GameObject temp2 in level)
        {
            UnityEngine.Object.Destroy(temp2);
        }
        // Cleared unconditionally, since Start calls this before the score page has ever been
        // built.
        scoreMenuPrefab.renderer.material = null;
        scoreResetPrefab.renderer.material = null;
        scoreFencePrefab.renderer.material = null;
        scoreTrainPrefab.renderer.material = null;
        scoreFramePrefab.renderer.material = null;
        scoreNameYellowPrefab.renderer.material = null;
        scoreNameWhitePrefab.renderer.material = null;
        scoreDigitPrefab.renderer.material = null;
        scoreDigitDotPrefab.renderer.material = null;
        scoreLevelButtonPrefab.renderer.material = null;
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Gives the ten score-page prefabs their materials for the current tier. StartHighScorePage
    /// calls it before BuildGameScoreGui, and ReBuildGameScoreGui relies on the letter, digit and
    /// dot materials still being set.
    /// </summary>
    public void ReloadScoreGameAssests()
    {
        if (Screen.width >= 640 && Camera.main.aspect != 0.75f)
        {
            scoreMenuPrefab.renderer.material = (Material)(Resources.Load("Mats/HD/Score/Menu Mat", typeof(Material)));
            scoreResetPrefab.renderer.material = (Material)(Resources.Load("Mats/HD/Score/Reset Mat", typeof(Material)));
            scoreFencePrefab.renderer.material = (Material)(Resources.Load("Mats/HD/Score/Fence Mat", typeof(Material)));
            scoreTrainPrefab.renderer.material = (Material)(Resources.Load("Mats/HD/Score/Train Mat", typeof(Material)));
            scoreFramePrefab.renderer.material = (Material)(Resources.Load("Mats/HD/Score/Frame Mat", typeof(Material)));
            scoreNameYellowPrefab.renderer.material = (Material)(Resources.Load("Mats/HD/Score/ScoreNameYellow Mat", typeof(Material)));
            scoreNameWhitePrefab.renderer.material = (Material)(Resources.Load("Mats/HD/Score/ScoreNameWhite Mat", typeof(Material)));
            scoreDigitPrefab.renderer.material = (Material)(Resources.Load("Mats/HD/Score/ScoreDigit Mat", typeof(Material)));
            scoreDigitDotPrefab.renderer.material = (Material)(Resources.Load("Mats/HD/Score/ScoreDigitDot Mat", typeof(Material)));
            scoreLevelButtonPrefab.renderer.material = (Material)(Resources.Load("Mats/HD/Score/ScoreLevelButton Mat", typeof(Material)));

        }
        else if (Screen.width > 320)
        {
            scoreMenuPrefab.renderer.material = (Material)(Resources.Load("Mats/MID/Score/Menu Mat", typeof(Material)));
            scoreResetPrefab.renderer.material = (Material)(Resources.Load("Mats/MID/Score/Reset Mat", typeof(Material)));
            scoreFencePrefab.renderer.material = (Material)(Resources.Load("Mats/MID/Score/Fence Mat", typeof(Material)));
            scoreTrainPrefab.renderer.material = (Material)(Resources.Load("Mats/MID/Score/Train Mat", typeof(Material)));
            scoreFramePrefab.renderer.material = (Material)(Resources.Load("Mats/MID/Score/Frame Mat", typeof(Material)));
            scoreNameYellowPrefab.renderer.material = (Material)(Resources.Load("Mats/MID/Score/ScoreNameYellow Mat", typeof(Material)));
            scoreNameWhitePrefab.renderer.material = (Material)(Resources.Load("Mats/MID/Score/ScoreNameWhite Mat", typeof(Material)));
            scoreDigitPrefab.renderer.material = (Material)(Resources.Load("Mats/MID/Score/ScoreDigit Mat", typeof(Material)));
            scoreDigitDotPrefab.renderer.material = (Material)(Resources.Load("Mats/MID/Score/ScoreDigitDot Mat", typeof(Material)));
            scoreLevelButtonPrefab.renderer.material = (Material)(Resources.Load("Mats/MID/Score/ScoreLevelButton Mat", typeof(Material)));
        }
        else
        {
            scoreMenuPrefab.renderer.material = (Material)(Resources.Load("Mats/LD/Score/Menu Mat", typeof(Material)));
            scoreResetPrefab.renderer.material = (Material)(Resources.Load("Mats/LD/Score/Reset Mat", typeof(Material)));
            scoreFencePrefab.renderer.material = (Material)(Resources.Load("Mats/LD/Score/Fence Mat", typeof(Material)));
            scoreTrainPrefab.renderer.material = (Material)(Resources.Load("Mats/LD/Score/Train Mat", typeof(Material)));
            scoreFramePrefab.renderer.material = (Material)(Resources.Load("Mats/LD/Score/Frame Mat", typeof(Material)));
            scoreNameYellowPrefab.renderer.material = (Material)(Resources.Load("Mats/LD/Score/ScoreNameYellow Mat", typeof(Material)));
            scoreNameWhitePrefab.renderer.material = (Material)(Resources.Load("Mats/LD/Score/ScoreNameWhite Mat", typeof(Material)));
            scoreDigitPrefab.renderer.material = (Material)(Resources.Load("Mats/LD/Score/ScoreDigit Mat", typeof(Material)));
            scoreDigitDotPrefab.renderer.material = (Material)(Resources.Load("Mats/LD/Score/ScoreDigitDot Mat", typeof(Material)));
            scoreLevelButtonPrefab.renderer.material = (Material)(Resources.Load("Mats/LD/Score/ScoreLevelButton Mat", typeof(Material)));
        }
    }
}
