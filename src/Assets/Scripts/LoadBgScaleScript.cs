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
		Vector3 _Local1 = transform.localScale;
		_Local1.x = scalex;
		transform.localScale = _Local1;
		Vector3 _Local2 = transform.localScale;
		_Local2.y = scaley;
		transform.localScale = _Local2;
	}
}
