/*
 * Draws the end-of-round panel with Unity's immediate-mode GUI: a frame, the elapsed board time
 * rounded to hundredths, and either a name field with save and retry buttons or menu and retry
 * buttons. The choice depends on whether that time beats the stored tenth-place record. Start
 * measures the screen once and CalculateFont turns that size into every rectangle and a font
 * index, so a later resize is not picked up. Saving writes the record, refreshes GameRecordScript
 * on the same object and posts the score and achievements; retry and menu disable this component
 * and hand control to MasterScript.
 */
using UnityEngine;

public class InputPlayerNameScript : MonoBehaviour
{
	public    string player_Name;

	public float time;


	/// <summary>
	/// OnGUI reads entries fontIndex and fontIndex + 1, so with fontIndex reaching 3 the array
	/// needs at least five fonts.
	/// </summary>
	public    Font[] fontSize;
	

	/// <summary>
	/// Screen size captured once in Start; all layout comes from these values, not from the live
	/// Screen size.
	/// </summary>
	private float originalSw;
	private float originalSh;

	
	private int fontIndex;


	private float fontBorderWidth;

	private float fontBorderHeight;


	private float playerNameWidth;

	private float playerNameHeight;


	private float buttonWidth;

	private float buttonHeight;


	private float timeWidth;

	private float timeHeight;


	private Rect  fontBorderRect;
	
	private Rect  playerNameRect;

	private Rect  saveButtonRect;

	private Rect  retryButtonRect;

	private Rect  retryButtonRect_Middle;

	private Rect  timeRect;

	/// <summary>
	/// Set when the save button is pressed, switching OnGUI to the menu branch; only Start clears
	/// it in this class.
	/// </summary>
	public    bool recordSaved;
	public Texture2D frameTexture;
	public Texture2D saveButtonTexture;
	public Texture2D menuButtonTexture;
	public Texture2D retryButtonTexture;
	private MasterScript masterScript;
	
	public virtual void Start( )
	{
		// Requires a scene object named GameMaster that carries a MasterScript component.
		if (masterScript == null)	masterScript = (MasterScript) GameObject.Find("GameMaster").GetComponent("MasterScript");
		
		originalSw = Screen.width;
		originalSh = Screen.height;
		
		// Must follow the size capture above, since every rectangle is computed from originalSw
		// and originalSh.
		CalculateFont();

		recordSaved = false;
	}
	
	/// <summary>
	/// Width 640 or more picks HD unless the camera aspect is exactly 768/1024, width above 320
	/// picks MID, and anything smaller picks LD. For example, a 768x1024 portrait screen gets MID
	/// despite its width.
	/// </summary>
	public virtual void ReloadTexture( )
	{
		if (Screen.width >= 640 && Camera .main  .aspect != 768.0F / 1024)
		{
			frameTexture	 	=  (Texture2D) Resources.Load("Png/HD/InputFrame", typeof(Texture2D));
			saveButtonTexture	=  (Texture2D) Resources.Load("Png/HD/InputSave", typeof(Texture2D));
			menuButtonTexture	=  (Texture2D) Resources.Load("Png/HD/InputMenu", typeof(Texture2D));
			retryButtonTexture	=  (Texture2D) Resources.Load("Png/HD/InputRetry", typeof(Texture2D));
		}
		else  if (Screen.width > 320)
		{
			frameTexture	 	=  (Texture2D) Resources .Load("Png/MID/InputFrame", typeof(Texture2D));
			saveButtonTexture	=  (Texture2D) Resources .Load("Png/MID/InputSave", typeof(Texture2D));
			menuButtonTexture	=  (Texture2D) Resources .Load("Png/MID/InputMenu", typeof(Texture2D));
			retryButtonTexture	=  (Texture2D) Resources .Load("Png/MID/InputRetry", typeof(Texture2D));
		}
		else
		{
			frameTexture	 	=  (Texture2D) Resources.Load("Png/LD/InputFrame", typeof(Texture2D));
			saveButtonTexture	=  (Texture2D) Resources.Load("Png/LD/InputSave", typeof(Texture2D));
			menuButtonTexture	=  (Texture2D) Resources.Load("Png/LD/InputMenu", typeof(Texture2D));
			retryButtonTexture	=  (Texture2D) Resources.Load("Png/LD/InputRetry", typeof(Texture2D));
		}
	}
	
	/// <summary>
	/// The fields stay null until ReloadTexture fills them again.
	/// </summary>
	public virtual void UnloadTexture( )
	{
		frameTexture		= null;
		saveButtonTexture 	= null;
		menuButtonTexture 	= null;
		retryButtonTexture 	= null;
	}
	
	
	/// <summary>
	/// For a 640x960 screen the frame is 480x320 with its top at y 480, the time label is 240x80 at
	/// y 510, the name field is 360x60 at y 600, and the buttons are 180x60 at y 690. Save starts
	/// at x 110 and retry at x 350, leaving a 60-pixel gap centred on x 320. fontIndex becomes 2
	/// because 480 lies between 300 and 600.
	/// </summary>
	public virtual void CalculateFont( )
	{
		// ------

		fontBorderWidth				= originalSw * 3 / 4;
		fontBorderHeight			= fontBorderWidth * 2 / 3;
		
		playerNameWidth 			= fontBorderWidth * 3 / 4;
		playerNameHeight 			= fontBorderWidth * 1 / 8;

		buttonWidth 				= fontBorderWidth * 3 / 8;
		buttonHeight 				= playerNameHeight;

		timeWidth					= fontBorderWidth * 1 / 2;
		timeHeight					= fontBorderHeight * 1 / 4;

		// ------

		fontBorderRect			= new Rect(originalSw / 2 - fontBorderWidth / 2, 
		                                   originalSh / 2,
		                                   fontBorderWidth, 
		                                   fontBorderHeight);
		
		timeRect				= new Rect(originalSw / 2 - timeWidth / 2, 
		                                   originalSh / 2 + playerNameHeight / 2,
		                                   timeWidth, 
		                                   timeHeight);
		
		playerNameRect	 		= new Rect(originalSw / 2 - playerNameWidth / 2, 
		                                   originalSh / 2 + playerNameHeight * 2,
		                                   playerNameWidth, 
		                                   playerNameHeight);
		
		saveButtonRect			= new Rect(originalSw / 2 - buttonWidth - buttonWidth * 1 / 6, 
		                                   originalSh / 2 + playerNameHeight * 3.5F,
		                                   buttonWidth, 
		                                   buttonHeight);
		
		retryButtonRect			= new Rect(originalSw / 2 + buttonWidth * 1 / 6, 
		                                   originalSh / 2 + playerNameHeight * 3.5F,
		                                   buttonWidth, 
		                                   buttonHeight);
		
		retryButtonRect_Middle	= new Rect(originalSw / 2 - buttonWidth / 2, 
		                                   originalSh / 2 + playerNameHeight * 3.5F,
		                                   buttonWidth, 
		                                   buttonHeight);
		 
		// ------

		if      (fontBorderWidth >= 600) 	fontIndex = 3;
		else if (fontBorderWidth >= 300)	fontIndex = 2;
		else if (fontBorderWidth >= 200)	fontIndex = 1;
		else 								fontIndex = 0;
	}
	
	/// <summary>
	/// Every time shown or compared is rounded to two decimals, e.g. 12.347 becomes Round(1234.7) =
	/// 1235, then 12.35.
	/// </summary>
	public virtual void OnGUI( )
	{
		GUI.skin.textField.font = fontSize[fontIndex];
		GUI.skin.label    .font = fontSize[fontIndex + 1];
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		
		GUI.DrawTexture(new Rect(fontBorderRect), frameTexture);
		
		// A button drawn in label style serves as a plain time display; its click result is
		// ignored.
		GUI.Button(new Rect(timeRect),
		           "" + (Mathf.Round(MasterScript.gameBoard.getGameTime() * 100) / 100),
		           GUI.skin.label);
		
		// The record key joins gameLevel and 10, so level 2 reads playerTimeRecord210. A missing
		// key makes GetFloat return 0, which no positive time is below, so the form appears only
		// when a larger record is stored.
		if (recordSaved == false && Mathf.Round(MasterScript.gameBoard .getGameTime() * 100) / 100 < PlayerPrefs .GetFloat("playerTimeRecord" + masterScript .gameLevel + "" + 10 ))
		{
			//輸入玩家名
			player_Name					= GUI.TextField(new Rect(playerNameRect), player_Name, 6);
			
			//存玩家記錄
			if (GUI.Button(new Rect(saveButtonRect) , saveButtonTexture , GUI.skin.label))
			{
				//存新玩家記錄
				PlayerPrefs  .SetFloat ("playerTimeRecord" + masterScript .gameLevel + "" + 10 , Mathf.Round(MasterScript .gameBoard .getGameTime () * 100) / 100);
				// Upper-cases the name and strips everything outside A-Z, so input "ab1c" is
				// stored as "ABC"; the text field already limits it to six characters.
				PlayerPrefs  .SetString("playerName" + masterScript .gameLevel + "" + 10 , System .Text .RegularExpressions .Regex.Replace(player_Name.ToUpper() , @"[^A-Z]" , string .Empty));

				((GameRecordScript) gameObject .GetComponent(typeof(GameRecordScript))) .UpdatePlayerPrefs();
				
				// The stored record now equals this time, so the else-if branch would also match
				// on the next pass.
				recordSaved = true;
				
				HeyzapLib  .submitScore (("" + (Mathf .Round(MasterScript .gameBoard .getGameTime () * 100) / 100)) , ("Your Time is " + ("" + (Mathf .Round(MasterScript .gameBoard .getGameTime () * 100) / 100))) , SettingsScript.HEYZAP_LEVEL_ID [masterScript .gameLevel ]);
				// The threshold checks are independent, so 9.5 s on level 2 passes the 15 and 10
				// limits and unlocks both, but not the 7 one.
				if (masterScript .gameLevel == 2)
				{
					if (Mathf .Round(MasterScript .gameBoard .getGameTime () * 100) / 100 < 15)	HeyzapLib  .unlockAchievement ("WpR");
                    if (Mathf .Round(MasterScript .gameBoard .getGameTime () * 100) / 100 < 10)	HeyzapLib  .unlockAchievement ("Wp8");
                    if (Mathf .Round(MasterScript .gameBoard .getGameTime () * 100) / 100 < 7)	HeyzapLib  .unlockAchievement ("Wp9");
				}
				else if (masterScript .gameLevel == 3)
				{
					if (Mathf .Round(MasterScript .gameBoard .getGameTime () * 100) / 100 < 16)	HeyzapLib .unlockAchievement ("Wrd");
                    if (Mathf .Round(MasterScript .gameBoard .getGameTime () * 100) / 100 < 11)	HeyzapLib .unlockAchievement ("WrQ");
                    if (Mathf .Round(MasterScript .gameBoard .getGameTime () * 100) / 100 < 8)	HeyzapLib .unlockAchievement ("Wrc");
				}
				else
				{
					if (Mathf .Round(MasterScript .gameBoard .getGameTime () * 100) / 100 < 17)	HeyzapLib .unlockAchievement ("Wrm");
                    if (Mathf .Round(MasterScript .gameBoard .getGameTime () * 100) / 100 < 12)	HeyzapLib .unlockAchievement ("WrD");
                    if (Mathf .Round(MasterScript .gameBoard .getGameTime () * 100) / 100 < 9)	HeyzapLib  .unlockAchievement ("WsR");    
				}
				HeyzapLib  .showAchievements ();
			}
		
			//重來
			if (GUI .Button(new Rect(retryButtonRect), retryButtonTexture , GUI.skin.label))
			{
				// Releases the panel textures, stops this component's OnGUI, then has MasterScript
				// redraw the board buttons and clear its pause flag.
				UnloadTexture();

				this  .enabled = false;
				masterScript  .ReDrawButton();
				masterScript  .pauseGameBoolean = false;
			}
		}
		else if (recordSaved == true || Mathf .Round(MasterScript .gameBoard .getGameTime () * 100) / 100 >= PlayerPrefs .GetFloat("playerTimeRecord" + masterScript .gameLevel + "" + 10 ))
		{
			// In this branch the save rectangle holds the menu button, which starts MasterScript's
			// LoadGamePage coroutine.
			if (GUI.Button(new Rect(saveButtonRect), menuButtonTexture , GUI.skin.label))
			{
				this  .enabled = false;
				masterScript  .StartCoroutine_Auto(masterScript .LoadGamePage());
			}
				
			//重來
			if (GUI .Button(new Rect(retryButtonRect), retryButtonTexture , GUI.skin.label))
			{
				UnloadTexture();

				this  .enabled = false;
				masterScript  .ReDrawButton();
				masterScript  .pauseGameBoolean = false;
			}
		}
	}
}
