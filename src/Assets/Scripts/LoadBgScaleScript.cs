/*
 * Scales the attached object the same way BgScaleScript.Start does: x becomes width divided by
 * height/10, and y uses width*1366/768 in integer math.
 */
using UnityEngine;

[System.Serializable]
public class LoadBgScaleScript : MonoBehaviour {
	public int pixelx;
	public int pixely;
	private float scalex;
	private float scaley;
	private int originalsh;
	private int originalsw;
	private float screenratio;
	public virtual void  Start (){
		originalsh = Screen.height;
		originalsw = Screen.width;
		screenratio = originalsh/10f;
		pixelx = originalsw;
		pixely = pixelx* 1366 / 768;
		scalex = pixelx/screenratio;
		scaley = pixely/screenratio;
		Vector3 scale = transform.localScale;
		scale.x = scalex;
		scale.y = scaley;
		transform.localScale = scale;
	}
}
