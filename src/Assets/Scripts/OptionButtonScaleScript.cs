/*
 * Sizes an option button from a shared pixel width and routes its clicks by object name to
 * MasterScript, ignoring every click while the name-entry panel is enabled.
 */
using UnityEngine;

public class OptionButtonScaleScript : MonoBehaviour
{
	/// <summary>
	/// Shared by every instance and read only in Start, so it must be set before these buttons
	/// start.
	/// </summary>
	public static int pixelx;

	
	private float scale;

	private int originalsh;
	private int originalsw;

	private float screenratio;
	

	private static MasterScript          masterScript;

	private static InputPlayerNameScript inputPlayerNameScript;
	
	
	public virtual void Start( )
	{
		originalsh  = Screen.height;
		originalsw  = Screen.width;

		// Scale is pixels over a tenth of screen height: on a 960-pixel-high screen, pixelx 192
		// gives scale 2.
		screenratio = originalsh / 10f;

		scale       = pixelx / screenratio;
		
		var localScale = transform .localScale;
		localScale .x = scale;
		localScale .y = scale;
		transform .localScale = localScale;
		
		// Both references are static, so the first instance to start fills them for all the
		// others.
		if (masterScript == null)	        masterScript = (MasterScript) GameObject.Find("GameMaster" ) .GetComponent("MasterScript");
		if (inputPlayerNameScript == null)  inputPlayerNameScript = (InputPlayerNameScript) GameObject.Find("GameMaster") .GetComponent("InputPlayerNameScript");
	}
	
	public virtual void OnClicked( )
	{
		// Names 0 to 3 of GAME_OPTION_PNG_NAME select LoadGamePage, ReDrawButton, pausing, and the
		// sound toggle.
		if (name == SettingsScript.GAME_OPTION_PNG_NAME [0] && inputPlayerNameScript .enabled == false)			masterScript  .StartCoroutine_Auto(masterScript  .LoadGamePage());
		else if(name == SettingsScript.GAME_OPTION_PNG_NAME [1] && inputPlayerNameScript .enabled == false)		masterScript  .ReDrawButton();
		else if(name == SettingsScript.GAME_OPTION_PNG_NAME [2] && inputPlayerNameScript .enabled == false)		
		{
			MasterScript  .gameBoard .pause();
			masterScript  .PauseGame();
			
		}else if (name == SettingsScript.GAME_OPTION_PNG_NAME [3] && inputPlayerNameScript .enabled == false)
		{
			// Toggles master audio between 0 and 1, showing texture offset 3 when sound is on and
			// offset 4 when muted.
			if (masterScript  .gameObject .audio .volume == 0)
			{
				masterScript  .gameObject .audio .volume = 1;
				GameObject.Find(SettingsScript.GAME_OPTION_PNG_NAME [3]) .renderer .material .mainTextureOffset = SettingsScript.GAME_OPTION_PNG_OFFSET [3];
			}
			else
			{
				masterScript  .gameObject .audio .volume = 0;
				GameObject.Find(SettingsScript.GAME_OPTION_PNG_NAME [3]) .renderer .material .mainTextureOffset = SettingsScript.GAME_OPTION_PNG_OFFSET [4];
			}
			
		}
	}
}
