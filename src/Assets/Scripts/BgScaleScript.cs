using UnityEngine;

[System.Serializable]
public class BgScaleScript : MonoBehaviour {
	private int pixelx;
	private int pixely;
	private float scalex;
	private float scaley;
	private int originalsh;
	private int originalsw;
	private float screenratio;
	public Material[] BgMat;
	private MasterScript masterScript;
	public virtual void  Start (){
		originalsh = Screen.height;
		originalsw = Screen.width;
		screenratio = originalsh/10f;
		pixelx = originalsw;
		pixely = pixelx*1366/768;
		scalex = pixelx/screenratio;
		scaley = pixely/screenratio;
		Vector3 _Local1 = transform.localScale;
		_Local1.x = scalex;
		transform.localScale = _Local1;
		Vector3 _Local2 = transform.localScale;
		_Local2.y = scaley;
		transform.localScale = _Local2;
		if (masterScript == null) masterScript = (MasterScript)GameObject.Find("GameMaster").GetComponent("MasterScript");
	}
	public    virtual    void  ChangeBgMat (){
		if (Screen.width >= 640 && Camera.main.aspect != 0.75f) gameObject.renderer.material.mainTexture = (Texture2D)Resources.Load("Png/HD/Bg/" + masterScript.gameState,typeof(Texture2D)); else if (Screen.width > 320) gameObject.renderer.material.mainTexture = (Texture2D)Resources.Load("Png/MID/Bg/" + masterScript.gameState,typeof(Texture2D)); else gameObject.renderer.material.mainTexture = (Texture2D)Resources.Load("Png/LD/Bg/" + masterScript.gameState,typeof(Texture2D));
		if (masterScript.gameState == 1) {
			Vector3 _Local1 = transform.position;
			_Local1.z = masterScript.loadlayer;
			transform.position = _Local1;
		} else {
			Vector3 _Local2 = transform.position;
			_Local2.z = masterScript.backgroundlayer;
			transform.position = _Local2;
		}
	}
}
