/*
 * Scales the background to the full screen width and a height 1366/768 times that, with the screen
 * height counting as 10 scale units.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GameBgScaleScript : MonoBehaviour {
    public int pixelx;
    public int pixely;
    private float scalex;
    private float scaley;
    private int originalsh;
    private int originalsw;
    private float screenratio;
    // Use this for initialization
    public virtual void Start () {

        originalsh = Screen.height;
        originalsw = Screen.width; 
        screenratio = originalsh / 10f; // because cube scale only goes to 10
        pixelx = originalsw;
        // Integer math: 720 wide gives 1280 tall, so a 1280-high screen gets a scale of 5.625 by
        // 10.
        pixely = pixelx*1366/768;
        scalex = pixelx / screenratio;
        scaley = pixely / screenratio;
        var tempvector = transform.localScale;
        tempvector.x = scalex;
        tempvector.y = scaley;
        transform.localScale = tempvector;


        
    }
}
