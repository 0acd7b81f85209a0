/*
 * Scales a menu option button from the shared static pixel size and handles its click by comparing
 * the object's name with SettingsScript.MENU_OPTION_PNG_NAME. Entries 0 and 2 start the level and
 * rank slide animations on the master's MenuAnimationScript, entry 1 toggles sound, and entry 3
 * shows an ad on mobile.
 */
using UnityEngine;

public class MenuButtonScaleScript : MonoBehaviour {
	
	public static int pixelx;
	public static int pixely;
	float scalex;
	float scaley;
	
	int originalsh;
	int originalsw;
	float screenratio;
	
	static MasterScript masterScript;
	
	// Use this for initialization
	public void Start () {
	 	originalsh = Screen.height;
		originalsw = Screen.width;
		
		screenratio = originalsh/10f;
		
		scalex = pixelx/screenratio;
		scaley = pixely/screenratio;
		Vector3 scale = transform.localScale;
		scale.x = scalex;
		scale.y = scaley;
		transform.localScale = scale;
		
		// The static reference is looked up on the GameMaster object only once for all buttons.
		if(masterScript == null)
			masterScript = (MasterScript) GameObject.Find("GameMaster").GetComponent("MasterScript");
	}
	
	public void OnClicked ()
	{
		if (name == SettingsScript.MENU_OPTION_PNG_NAME[0])
		{
			masterScript.menuAnimationScript.LevelAnimation();
		} else if (name == SettingsScript.MENU_OPTION_PNG_NAME[1])
		{
			// Any positive volume is muted to 0 and shows texture offset 4; a volume of 0 is
			// restored to 1 and shows offset 1.
			if (masterScript.audio.volume > 0)
			{
				masterScript.audio.volume = 0;
				GameObject.Find(SettingsScript.MENU_OPTION_PNG_NAME[1]).renderer.material.mainTextureOffset = SettingsScript.MENU_OPTION_PNG_OFFSET[4];
			} else 
			{
				masterScript.audio.volume = 1;
				GameObject.Find(SettingsScript.MENU_OPTION_PNG_NAME[1]).renderer.material.mainTextureOffset = SettingsScript.MENU_OPTION_PNG_OFFSET[1];
			}
		} else if (name == SettingsScript.MENU_OPTION_PNG_NAME[2])
		{
			masterScript.menuAnimationScript.RankAnimation();
		} else if (name == SettingsScript.MENU_OPTION_PNG_NAME[3])
		{
			if (masterScript.playingOnMobile)
				HeyzapLib.showAd();
		}
	}
}
