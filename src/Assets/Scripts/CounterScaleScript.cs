/*
 * Sets the object's x and y scale so it is square and half the screen wide, with the screen height
 * counting as 10 scale units; OnClicked only logs.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CounterScaleScript : MonoBehaviour {
    public int pixelx;
    public int pixely;
    private float scalex;
    private float scaley;
    private int originalsh;
    private int originalsw;
    private float cubescreenratio;
    // Use this for initialization
    public virtual void Start () {
        originalsh = Screen.height;
        originalsw = Screen.width;
        
        cubescreenratio = originalsh / 10f; // because cube scale only goes to 10

        pixelx = originalsw / 2;
        pixely = pixelx;

        // On a 1080x1920 screen, pixelx is 540 and the ratio is 192, giving a scale of 2.8125.
        scalex = pixelx / cubescreenratio;
        scaley = pixely / cubescreenratio;

        var tempvector = transform.localScale;

        tempvector.x = scalex;
        tempvector.y = scaley;
        transform.localScale = tempvector;
        
    }

    public virtual void OnClicked () {
            Debug.Log("OnClicked");
    }
}
