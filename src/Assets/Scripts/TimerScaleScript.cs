/*
 * Scales the timer once in Start from static pixel sizes shared by all instances, dividing by a
 * tenth of screen height.
 */
using UnityEngine;

public class TimerScaleScript : MonoBehaviour
{
	public static int pixelx;
	public static int pixely;

	
	private float scalex;
	private float scaley;

	private int originalsh;
	private int originalsw;

	
	private float screenratio;
	
	
	public virtual void Start( )
	{
		originalsh  = Screen.height;
		originalsw  = Screen.width;
		
		screenratio = originalsh / 10f;
		
		// On a 960-pixel-high screen, pixelx 96 gives scale 1.
		scalex      = pixelx / screenratio;
		scaley      = pixely / screenratio;
		
		var localScale = transform .localScale;
		localScale .x = scalex;
		localScale .y = scaley;
		transform .localScale = localScale;
	}
	
	public virtual void Update( )
	{

	}
}
