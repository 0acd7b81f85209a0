/*
 * Sizes the continue button to half the screen width. A click ends the pause: board buttons
 * reappear, every PauseButton-tagged object is destroyed, the pause flag clears and the board
 * restarts.
 */
using UnityEngine;

public class PauseContinueScaleScript : MonoBehaviour
{
	public int pixelx;
	public int pixely;

	
	private float scalex;
	private float scaley;


	private int originalsh;
	private int originalsw;

	
	private float screenratio;
	
	public virtual void Start( )
	{
		originalsh  = Screen.height;
		originalsw  = Screen.width;


		pixelx = originalsw / 2;
		// Integer math keeps a 1024:222 shape: width 640 gives pixelx 320 and pixely 69.
		pixely = pixelx * 222 / 1024;
		

		screenratio = originalsh / 10f;
		
		scalex      = pixelx / screenratio;
		scaley      = pixely / screenratio;
		
		var localScale = transform .localScale;
		localScale .x = scalex;
		localScale .y = scaley;
		transform .localScale = localScale;
	}
	
	public virtual void OnClicked( )
	{
		var buttons = GameObject.FindGameObjectsWithTag("PlayableButton");
		foreach (var button in buttons)
		{
			button .renderer  .enabled = true;
		}
		
		var pauseObject = GameObject.FindGameObjectsWithTag("PauseButton");
		foreach (var pauseDestroy in pauseObject)
		{
			Destroy (pauseDestroy);
		}
		
		((MasterScript)GameObject . Find("GameMaster").GetComponent(typeof(MasterScript))) .pauseGameBoolean = false;
		MasterScript.gameBoard .start();
	}
}
