/*
 * Runs a three-second start countdown, then shows the board's elapsed time on a row of digit
 * objects. StaticTexture finds the digits, the counter and the pause background, then starts the
 * countdown. FixedUpdate animates the counter by texture offset, starts the board and destroys the
 * counter objects at three seconds, then writes each digit from the game time. Timing uses
 * realtimeSinceStartup, so Time.timeScale does not affect it.
 */
using UnityEngine;

public class TimerScript : MonoBehaviour
{
	private readonly    GameObject[] timerDigits;

	private GameObject counterGameObject;
	private GameObject counterBgGameObject;
	
	private bool  counterBoolean;
	
	private int   counterTexture;
	
	private float counterTempTime;
	private float counterTime;

	private float counterTotalTempTime;
	public  float counterTotalTime;
	
	private MasterScript masterScript;

	public TimerScript ()
	{
		timerDigits = new GameObject[SettingsScript.TIMER_NUM_OF_DIGITS];
	}

	public virtual void Start( )
	{
	}

	/// <summary>
	/// FixedUpdate writes every timerDigits entry on each tick, so it depends on this method having
	/// filled them by name, as TIMER_OBJECT_PREFIX plus the index.
	/// </summary>
	public virtual void StaticTexture( )
	{
		for (var index = 0; index < SettingsScript.TIMER_NUM_OF_DIGITS; index++)
		{
			timerDigits[index] = GameObject.Find(SettingsScript.TIMER_OBJECT_PREFIX + index);
		}
		
		if (masterScript == null)	masterScript = (MasterScript) GameObject.Find("GameMaster").GetComponent("MasterScript");
		
		counterGameObject   = GameObject.Find("Counter Prefab(Clone)");
		counterBgGameObject = GameObject.Find("Pause Bg Prefab(Clone)");
		
		StartCounter();
	}
	
	public virtual void StartCounter( )
	{
		// counterTempTime paces frame updates and is reset after each one, while
		// counterTotalTempTime fixes the countdown start.
		counterBoolean      = true;
		counterTempTime     = Time.realtimeSinceStartup;
		counterTotalTempTime= counterTempTime;
		counterTexture      = 0;
	}
	
	public virtual void  FixedUpdate( )
	{
		//倒數讀秒
		if (counterBoolean)
		{
			counterTime 		= Time.realtimeSinceStartup - counterTempTime;
			counterTotalTime	= Time.realtimeSinceStartup - counterTotalTempTime;
			
			// Updates only when more than 0.01 s of real time has passed since the last update.
			if (counterTime > 0.01F)
			{
				if      (counterTotalTime <   0.9F)		counterGameObject.renderer.material.mainTextureOffset = SettingsScript.COUNTER_PNG_OFFSET[0];
				else if (counterTotalTime >=  0.9F && 
				         counterTotalTime <=  1.1F)	{
					// In the 0.9–1.1 s and 1.9–2.1 s windows the index grows by one per update and
					// is not reset between windows. With a 0.02 s fixed step, each window gives
					// about ten frames: 0 to 10, then 10 to 20.
					counterGameObject.renderer.material.mainTextureOffset = SettingsScript.COUNTER_PNG_OFFSET[counterTexture];
					counterTexture++;	
				}
				else if (counterTotalTime >   1.1F && 
				         counterTotalTime <   1.9F)		counterGameObject.renderer.material.mainTextureOffset = SettingsScript.COUNTER_PNG_OFFSET[10];
				else if (counterTotalTime >=  1.9F && 
				         counterTotalTime <=  2.1F)	{
					counterGameObject.renderer.material.mainTextureOffset = SettingsScript.COUNTER_PNG_OFFSET[counterTexture];
					counterTexture++;	
				}
				else if (counterTotalTime >   2.1F &&
				         counterTotalTime <   3.0F)		counterGameObject.renderer.material.mainTextureOffset = SettingsScript.COUNTER_PNG_OFFSET[20];
				else
				{
					// counterTotalTime stops updating here and stays at 3 or more, which keeps the
					// digit branch below active.
					MasterScript.gameBoard .start();
					counterBoolean = false;
					
					Destroy(counterGameObject);
					Destroy(counterBgGameObject);
				}
				
				counterTempTime = Time.realtimeSinceStartup;
			}
		}
		
		//開始記時
		if (counterBoolean == false && counterTotalTime >= 3)
		{
			//000.00
			var now = (int) (MasterScript.gameBoard .getGameTime() * SettingsScript.TIMER_MINIMAL_DIGIT_SCALE);
			// Fills digits from the last index back, taking now % 10 each time. With five digits
			// and a scale of 100, 12.34 s gives 1234 and shows 0,1,2,3,4; digits that do not fit
			// are dropped.
			for (var i = SettingsScript.TIMER_NUM_OF_DIGITS - 1; i >=  0; i--)
			{
				timerDigits[i].renderer.material.mainTextureOffset 
					= SettingsScript.TIMER_PNG_OFFSET[Mathf .FloorToInt(now % 10)];
				now /= 10;
			}
		}
		else
		{
			// Until the countdown finishes, every digit shows offset 0.
			for (var i = SettingsScript.TIMER_NUM_OF_DIGITS - 1; i >= 0; i--)
			{
				timerDigits[i].renderer.material.mainTextureOffset 
					= SettingsScript.TIMER_PNG_OFFSET[0];
			}
		}
	}
}
