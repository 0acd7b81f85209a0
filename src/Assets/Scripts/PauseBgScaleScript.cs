/*
 * Stretches the pause background over the whole screen by scaling width and height in units of a
 * tenth of screen height; clicks are only logged.
 */
using UnityEngine;

public class PauseBgScaleScript : MonoBehaviour
{
	public int cubepixelx;
	public int cubepixely;

	
	private float cubescalex;
	private float cubescaley;


	private int originalsh;
	private int originalsw;

	
	private float cubescreenratio;
	
	public virtual void Start( )
	{
		originalsh  = Screen.height;
		originalsw  = Screen.width;
		
		cubescreenratio = originalsh / 10f;
		
		// On a 640x960 screen the ratio is 96, giving x 6.67 and y exactly 10.
		cubescalex  = originalsw / cubescreenratio;
		cubescaley  = originalsh / cubescreenratio;
		
		var localScale = transform .localScale;
		localScale .x = cubescalex;
		localScale .y = cubescaley;
		transform .localScale = localScale;
	}
	
	public virtual void OnClicked( )
	{
		Debug .Log("OnClicked");
	}
}
