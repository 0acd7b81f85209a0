/*
 * Sizes the pause-menu button to a third of the screen width; a click starts MasterScript's
 * LoadGamePage coroutine.
 */
using UnityEngine;

public class PauseMenuScaleScript : MonoBehaviour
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
		
		
		pixelx = originalsw * 1 / 3 ;
		// Integer math keeps a 512:199 shape: width 640 gives pixelx 213 and pixely 82.
		pixely = pixelx * 199 / 512 ;
		
		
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
		var  master = (MasterScript) GameObject.Find("GameMaster").GetComponent("MasterScript");

		master .StartCoroutine_Auto(master .LoadGamePage());
	}
}
