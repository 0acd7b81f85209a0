/*
 * Scales the reset button and, at Start, finds GameRecordScript and MasterScript on the GameMaster
 * object. A click clears the saved records through ResetPlayerPrefs and then rebuilds the score
 * GUI.
 */
using UnityEngine;

public class ScoreResetScaleScript : MonoBehaviour {
	
	public float pixelx;
	public float pixely;
	float scalex;
	float scaley;
	
	int originalsh;
	int originalsw;
	float screenratio;
	
	GameRecordScript gameRecordScript;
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
		
		if(gameRecordScript == null)
			gameRecordScript = (GameRecordScript) GameObject.Find("GameMaster").GetComponent("GameRecordScript");
		if(masterScript == null)
			masterScript = (MasterScript) GameObject.Find("GameMaster").GetComponent("MasterScript");
	}
	
	public void OnClicked ()
	{
		Debug.Log("OnClicked()");
		// The reset runs before the rebuild, so the score GUI is rebuilt only after the records
		// are cleared.
		gameRecordScript.ResetPlayerPrefs();
		masterScript.ReBuildGameScoreGui();
	}
}
