/*
 * Stretches the train strip to the screen width, with height width×59/768. FixedUpdate then
 * scrolls its texture from offset -2 up to 3 and wraps back to -2.
 */
using UnityEngine;

public class TrainScaleScript : MonoBehaviour {
	
	public float pixelx;
	public float pixely;
	float scalex;
	float scaley;
	
	int originalsh;
	int originalsw;
	float screenratio;
	
	float bgSpeed;
	
	// Use this for initialization
	public void Start () {
	 	originalsh = Screen.height;
		originalsw = Screen.width;
		
		screenratio = originalsh/10f;
		
		pixelx = originalsw;
		pixely = pixelx*59/768;
		
		scalex = pixelx/screenratio;
		scaley = pixely/screenratio;
		Vector3 scale = transform.localScale;
		scale.x = scalex;
		scale.y = scaley;
		transform.localScale = scale;
		
		bgSpeed = -2 ;
	}
	
	public void FixedUpdate ()
	{
		bgSpeed += 0.015f;
		// At 0.015 per step, one pass from -2 to 3 takes about 334 fixed steps.
		if (bgSpeed < 3) 		
			renderer.material.mainTextureOffset = new Vector2 (bgSpeed, 0);
		else 
			bgSpeed = -2;
	}
}
