/*
 * Scales each level button from the static pixel size and, on click, picks a game level by the
 * object's name and starts loading the game page through MasterScript. Start also fills a per-step
 * offset shared by every instance from the button offsets. It is computed only while the static
 * vector is still zero.
 */
using UnityEngine;

public class MenuLevelScaleScript : MonoBehaviour {
	
	public static int pixelx;
	public static int pixely;
	float scalex;
	float scaley;
	
	int originalsh;
	int originalsw;
	float screenratio;
	
	static MasterScript masterScript;
	
	private const float animateRate = 0.02f;
	private const float animateTime = 0.2f; 
	static readonly float animateCount = animateRate/animateTime;
	
	int stepCounter = 0; 
	
	static Vector3 offsetRangeInVector3 = new Vector3(0, 0, 0);
	static float tempxrange;
	static float tempyrange;

	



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
		
		
		if (offsetRangeInVector3 == new Vector3(0, 0, 0))
		{
			offsetRangeInVector3 = Camera.main.ScreenToWorldPoint(new Vector3(
				(originalsw/2 + masterScript.buttonwoffset),
				(originalsh/2 + masterScript.buttonhoffset),
				0));
			// With animateCount 0.1, each step is a tenth of the world-space offset; unlike
			// MenuAnimationScript, the x offset here has no 3/4 factor.
			tempxrange = offsetRangeInVector3.x*animateCount;
			tempyrange = offsetRangeInVector3.y*animateCount;
		}
	}

	
	public void OnClicked ()
	{
		if (name == SettingsScript.MENU_LEVEL_PNG_NAME[0])
		{
			// Level buttons 0 to 2 map to GameLevel LEVEL_1 to LEVEL_3 and to gameLevel 2 to 4.
			// The coroutine is started on masterScript, so it runs on the master's object rather
			// than on this button.
			MasterScript.gameBoard.setGameLevel(GameBoard.GameLevel.LEVEL_1);
			masterScript.gameLevel = 2;
			masterScript.StartCoroutine(masterScript.LoadGamePage());
			
		} else if (name == SettingsScript.MENU_LEVEL_PNG_NAME[1])
		{
			MasterScript.gameBoard.setGameLevel(GameBoard.GameLevel.LEVEL_2);
			masterScript.gameLevel = 3;
			masterScript.StartCoroutine(masterScript.LoadGamePage());
			
		} else if (name == SettingsScript.MENU_LEVEL_PNG_NAME[2])
		{
			MasterScript.gameBoard.setGameLevel(GameBoard.GameLevel.LEVEL_3);
			masterScript.gameLevel = 4;
			masterScript.StartCoroutine(masterScript.LoadGamePage());
		}
	}
}
