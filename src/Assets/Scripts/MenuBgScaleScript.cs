/*
 * Stretches the menu background to the screen width, with height fixed at width×1366/768,
 * overwriting any inspector pixel sizes; a 768×1024 screen gives scale 7.5 by about 13.3.
 */
using UnityEngine;

public class MenuBgScaleScript : MonoBehaviour {
	
	public float pixelx;
	public float pixely;
	float scalex;
	float scaley;
	
	int originalsh;
	int originalsw;
	float screenratio;
	
	
	
	// Use this for initialization
	public void Start () {
	 	originalsh = Screen.height;
		originalsw = Screen.width;
		
		screenratio = originalsh/10f;
		
		pixelx = originalsw;
		pixely = pixelx*1366/768;
		
		scalex = pixelx/screenratio;
		scaley = pixely/screenratio;
		Vector3 scale = transform.localScale;
		scale.x = scalex;
		scale.y = scaley;
		transform.localScale = scale;
	}
}
