/*
 * Scales the object's x and y from the static pixel sizes shared by all instances, with the screen
 * height counting as 10 scale units.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FrameScaleScript : MonoBehaviour {
    [NonSerialized]
    public static int pixelx;
    [NonSerialized]
    public static int pixely;
    private float scalex;
    private float scaley;
    private int originalsh;
    private int originalsw;
    private float screenratio;

    // Use this for initialization
    public virtual void Start () {

        originalsh = Screen.height;
        originalsw = Screen.width;
        screenratio = originalsh / 10f;

        // Start reads whatever the statics hold at that moment; left at 0, they make the scale 0.
        scalex = pixelx / screenratio;
        scaley = pixely / screenratio;
        var tempvector = transform.localScale;
        tempvector.x = scalex;
        tempvector.y = scaley;
        transform.localScale = tempvector;
    }
    
    // Update is called once per frame
    public virtual void Update () {
        
    }
}
