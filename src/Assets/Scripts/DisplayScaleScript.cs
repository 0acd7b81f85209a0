/*
 * Sizes a display object as a square from a pixel width, with the screen height counting as 10
 * scale units, and animates it leftward and through size changes in ten-step runs. Move and Scale
 * only load the step counters and sizes; FixedUpdate, or MoveAnimation and ScaleAnimation, which
 * cancel themselves by name through CancelInvoke, then spend one step per call. The static fields
 * are shared by every instance, so the step distance and the left limit come from whichever Start
 * set them.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DisplayScaleScript : MonoBehaviour {
    [NonSerialized]
    private static readonly float animateCount = 0.1f;
    public float pixelx;
    public int positionnum;
    private float scale;
    private int originalsh;
    private int originalsw;
    private float screenratio;
    [NonSerialized]
    private static MasterScript masterScript;
    [NonSerialized]
    private const float animateRate = 0.02f;
    [NonSerialized]
    private const float animateTime = 0.2f;
    [NonSerialized]
    private static Vector3 lastDisplayPos;
    [NonSerialized]
    private static Vector3 offsetRangeInVector3;
    private float rangeseccounter = 0;
    private float scaleseccounter = 0;
    [NonSerialized]
    private static float temprange = 0;
    private float stepsize;

    // Use this for initialization
    public virtual void Start () {

        originalsh = Screen.height;
        originalsw = Screen.width;
        screenratio = originalsh / 10f;

        scale = pixelx / screenratio;

        var tempvector = transform.localScale;
        tempvector.x = scale;
        tempvector.y = scale;
        transform.localScale = tempvector;

        if (masterScript == null) masterScript = (MasterScript)GameObject.Find("GameMaster").GetComponent("MasterScript");
       

        // Computed only while still the zero vector, so the first instance to start sets it and
        // later ones reuse it; each move step is a tenth of the world x of the point displayoffset
        // pixels right of screen centre.
        if (offsetRangeInVector3 == new Vector3(0,0,0))
        {
            
            offsetRangeInVector3 = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2 + masterScript.displayoffset, 0, 0));
            temprange = offsetRangeInVector3.x * animateCount;
        }
         // Reset by every instance's Start; FixedUpdate moves only while x is at or right of this
         // point, twice displayoffset left of centre.
         lastDisplayPos = Camera.main.ScreenToWorldPoint(new Vector3(originalsw / 2 - masterScript.displayoffset*2, 0, 0));
        
    }

     public virtual void Scale(bool isScale2Large){
        // stepsize is a tenth of the gap between the two master sizes, so ten steps cross it;
        // 1/0.1 adds ten steps, and a second call before they run out adds ten more.
        if (isScale2Large) stepsize = (masterScript.displaysmallsize-masterScript.displaystartsize)* animateCount;
        else stepsize = -(masterScript.displaysmallsize-masterScript.displaystartsize)* animateCount;
        scaleseccounter+=  1/animateCount;
    }

    public virtual void ScaleAnimation(){
        pixelx += stepsize;
        scale = pixelx / screenratio;

        var tempvector = transform.localScale;
        tempvector.x = scale;
        tempvector.y = scale;
        transform.localScale = tempvector;
        scaleseccounter -= 1;
        if(scaleseccounter <= 0){
            CancelInvoke("ScaleAnimation");
            if (stepsize < 0) Destroy(gameObject);
        } 
    }

    public virtual void Move(){
            rangeseccounter+=  1/animateCount;

           // Positions 2, 0 and -1 snap to the small size and 1 to the big size; -2 starts a
           // shrink, and any other value only moves.
           if (positionnum == 2 || positionnum == 0 || positionnum == -1)
        {
            pixelx = masterScript.displaysmallsize;
            scale = pixelx / screenratio;

            var tempvector = transform.localScale;
            tempvector.x = scale;
            tempvector.y = scale;
            transform.localScale = tempvector;
        }
        else if (positionnum == 1)
        {
            pixelx = masterScript.displaybigsize;
            scale = pixelx / screenratio;
            var tempvector = transform.localScale;
            tempvector.x = scale;
            tempvector.y = scale;
            transform.localScale = tempvector;
        }
        else if(positionnum == -2) Scale(false);
    }

    public virtual void MoveAnimation(){
        var newtempvector = transform.position;
        newtempvector.x = transform.position.x-temprange;
        transform.position = newtempvector;
        rangeseccounter -= 1;
       
        if(rangeseccounter <= 0 || transform.position.x > lastDisplayPos.x){
            CancelInvoke("MoveAnimation");
        }
    }

    public virtual void FixedUpdate(){
        if (rangeseccounter>0 && transform.position.x >= lastDisplayPos.x)
        {
            var newtempvector = transform.position;
            newtempvector.x = transform.position.x-temprange;
            transform.position = newtempvector;
            rangeseccounter -= 1;
        }
        if(scaleseccounter > 0){
            pixelx += stepsize;
            scale = pixelx / screenratio;

            var tempvector = transform.localScale;
            tempvector.x = scale;
            tempvector.y = scale;
            transform.localScale = tempvector;
            scaleseccounter -= 1;
        }else if(stepsize < 0) Destroy(gameObject);
    }
}
