/*
 * Scales a level button on the score screen and, on click, matches its name against the same
 * MENU_LEVEL_PNG_NAME entries as the menu's level buttons. It only sets the master's gameLevel, 2
 * to 4 for entries 0 to 2, and then rebuilds the score GUI in place without loading a page.
 * masterScript is looked up per instance.
 */
using UnityEngine;

public class ScoreLevelButtonScaleScript : MonoBehaviour {
	
	public float pixelx;
	public float pixely;
	float scalex;
	float scaley;
	
	int originalsh;
	int originalsw;
	float screenratio;
	
	MasterScript masterScript;
	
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
		
		if(masterScript == null)
			masterScript = (MasterScript) GameObject.Find("GameMaster").GetComponent("MasterScript");
	}
	
	public void OnClicked ()
	{
		if (name == SettingsScript.MENU_LEVEL_PNG_NAME[0])
		{
			masterScript.gameLevel = 2;
			masterScript.ReBuildGameScoreGui();
			
		} else if (name == SettingsScript.MENU_LEVEL_PNG_NAME[1])
		{
			masterScript.gameLevel = 3;
			masterScript.ReBuildGameScoreGui();
			
		} else if (name == SettingsScript.MENU_LEVEL_PNG_NAME[2])
		{
			masterScript.gameLevel = 4;
			masterScript.ReBuildGameScoreGui();
		}
	}
}
