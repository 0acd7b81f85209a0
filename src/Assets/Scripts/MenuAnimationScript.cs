/*
 * Slides the main menu's level and rank buttons out and back, and scrolls the menu background
 * texture. Start computes a per-step offset once, shared by all instances, from the GameMaster
 * button offsets. LoadGameObject gathers the tagged buttons and the background and points the
 * offsets outward. LevelAnimation and RankAnimation arm step counters, and FixedUpdate moves the
 * buttons one step per call. When a run ends it flips the offset sign, so the next run moves the
 * buttons back.
 */
using UnityEngine;

public class MenuAnimationScript : MonoBehaviour {
	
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
	/// <summary>
	/// 0.02 / 0.2 gives 0.1, the share of the full offset moved per fixed step; 1/0.1 gives the 10
	/// steps of a run.
	/// </summary>
	static readonly float animateCount = animateRate/animateTime;
	
	int stepCounter = 0; 
	int rankStepCounter = 0;
	
	/// <summary>
	/// A zero vector means not yet computed; because these fields are static, only the first Start
	/// to run fills them.
	/// </summary>
	static Vector3 offsetRangeInVector3 = new Vector3(0, 0, 0);
	static float tempxrange;
	static float tempyrange;
	static float ranktempxrange;
	static float ranktempyrange;
	
	public GameObject[] MenuLevelGameObject;
	public GameObject[] MenuRankGameObject;
	public GameObject MenuBgGameObject; 
	public float bgSpeed;
	
	
	
	// Use this for initialization
	public void Start () {
		originalsw = Screen.width;
	 	originalsh = Screen.height;
		
		if(masterScript == null)
			masterScript = (MasterScript) GameObject.Find("GameMaster").GetComponent("MasterScript");
		
		if (offsetRangeInVector3 == new Vector3(0, 0, 0))
		{
			offsetRangeInVector3 = Camera.main.ScreenToWorldPoint(new Vector3(
				(originalsw/2 + masterScript.buttonwoffset*3/4),
				(originalsh/2 + masterScript.buttonhoffset),
				0));
			tempxrange = offsetRangeInVector3.x*animateCount;
			tempyrange = offsetRangeInVector3.y*animateCount;
			ranktempxrange = tempxrange;
			ranktempyrange = tempyrange;
		}
	}
	
	public void LoadGameObject()
	{
		MenuLevelGameObject = GameObject.FindGameObjectsWithTag("MenuLevel");
		MenuRankGameObject = GameObject.FindGameObjectsWithTag("MenuRank");
		MenuBgGameObject = GameObject.Find("Menu Bg Prefab(Clone)");
	
		// Forcing the y step positive makes the next run move outward, even if an earlier run left
		// the sign flipped.
		if(!(tempyrange >= 0))
		{
			tempyrange = -tempyrange;
			tempxrange = -tempxrange;
		}
		if(!(ranktempyrange >= 0))
		{
			ranktempyrange = -ranktempyrange;
			ranktempxrange = -ranktempxrange;
		}
	}
	
	public void LevelAnimation()
	{
		// A call while a run is in progress is ignored, since the counter is only re-armed once it
		// reaches zero.
		if (stepCounter == 0)
			stepCounter = (int) (1/animateCount);
	}
	
	public void RankAnimation()
	{
		if (rankStepCounter == 0)
			rankStepCounter = (int) (1/animateCount);
	}
	
	public void FixedUpdate ()
	{
		if (stepCounter > 0)
		{
			// Each button's motion is picked by its index in the found array: index 2 moves in x,
			// index 1 diagonally, index 0 in y.
			for (int i = 0; i < MenuLevelGameObject.Length; i++) {
				
				if (i == 2)
				{
					Vector3 position = MenuLevelGameObject[i].transform.position;
					position.x = position.x + tempxrange;
					MenuLevelGameObject[i].transform.position = position;
				}
				if (i == 1)
				{
					Vector3 position = MenuLevelGameObject[i].transform.position;
					position.x = position.x + tempxrange*2/3;
					position.y = position.y + tempyrange*5/8;
					MenuLevelGameObject[i].transform.position = position;
				}
				if (i == 0)
				{
					Vector3 position = MenuLevelGameObject[i].transform.position;
					position.y = position.y + tempyrange;
					MenuLevelGameObject[i].transform.position = position;
				}
			}
			stepCounter--;
			//draw back
			if (stepCounter == 0)
			{
				tempyrange = -tempyrange;
				tempxrange = -tempxrange;
			}
		}
		
		if (rankStepCounter > 0)
		{
			for (int i = 0; i < MenuRankGameObject.Length; i++) {
				
				if (i == 1)
				{
					Vector3 position = MenuRankGameObject[i].transform.position;
					position.y = position.y + ranktempyrange*3/4;
					MenuRankGameObject[i].transform.position = position;
				}
				if (i == 0)
				{
					Vector3 position = MenuRankGameObject[i].transform.position;
					position.y = position.y + ranktempyrange*2/5;
					position.x = position.x + ranktempxrange*3/4;
					MenuRankGameObject[i].transform.position = position;
				}
			}
			rankStepCounter--;
			//draw back
			if (rankStepCounter == 0)
			{
				ranktempyrange = -ranktempyrange;
				ranktempxrange = -ranktempxrange;
			}
		}
		
		// The background scrolls on every fixed step, so LoadGameObject must set MenuBgGameObject
		// before the first FixedUpdate.
		bgSpeed += 0.0005f;
		MenuBgGameObject.renderer.material.mainTextureOffset = new Vector2 (bgSpeed, 0);
	}


}
