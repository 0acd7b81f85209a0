/*
 * Stretches the attached background to fill the screen and picks its texture by screen size and
 * game state. Start sets the scale and finds the MasterScript on GameMaster. ChangeBgMat reads
 * gameState from that MasterScript, so Start must run first.
 */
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
		// Makes ten world units span the screen height. At 1024x768, screenratio is 76.8 and
		// pixely is 1821 after integer division, giving a scale of 13.33 by 23.71.
		screenratio = originalsh/10f;
		pixelx = originalsw;
		pixely = pixelx*1366/768;
		scalex = pixelx/screenratio;
		scaley = pixely/screenratio;
		Vector3 scale = transform.localScale;
		scale.x = scalex;
		scale.y = scaley;
		transform.localScale = scale;
		if (masterScript == null) masterScript = (MasterScript)GameObject.Find("GameMaster").GetComponent("MasterScript");
	}
	public    virtual    void  ChangeBgMat (){
		// HD needs a width of at least 640 and an aspect other than exactly 0.75. Widths above 320
		// get MID, and the rest get LD.
		if (Screen.width >= 640 && Camera.main.aspect != 0.75f) gameObject.renderer.material.mainTexture = (Texture2D)Resources.Load("Png/HD/Bg/" + masterScript.gameState,typeof(Texture2D)); else if (Screen.width > 320) gameObject.renderer.material.mainTexture = (Texture2D)Resources.Load("Png/MID/Bg/" + masterScript.gameState,typeof(Texture2D)); else gameObject.renderer.material.mainTexture = (Texture2D)Resources.Load("Png/LD/Bg/" + masterScript.gameState,typeof(Texture2D));
		if (masterScript.gameState == 1) {
			Vector3 position = transform.position;
			position.z = masterScript.loadlayer;
			transform.position = position;
		} else {
			Vector3 position = transform.position;
			position.z = masterScript.backgroundlayer;
			transform.position = position;
		}
	}
}
