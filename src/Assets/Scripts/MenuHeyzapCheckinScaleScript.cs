/*
 * Scales the check-in button at Start from the static pixel size over Screen.height/10, finds the
 * MasterScript on the GameMaster object once, and calls HeyzapLib.checkin when clicked.
 */
using UnityEngine;

public class MenuHeyzapCheckinScaleScript : MonoBehaviour {
	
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
		
		if(masterScript == null)
			masterScript = (MasterScript) GameObject.Find("GameMaster").GetComponent("MasterScript");
	}
	
	public void OnClicked ()
	{
		HeyzapLib.checkin();
	}
}
