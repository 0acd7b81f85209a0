/*
 * Draws a pulsing image button in the top-left corner, inset on both axes by an offset read in
 * Start from the MasterScript on the GameMaster object; clicking it logs a message and opens a
 * donation web page.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DonationScript : MonoBehaviour {
    public int sW;
    public int sH;
    public Texture2D donateImage;
    public float originalWidth;
    public float originalHeight;
    public float width;
    public float height;
    public float multiplier = 1;
    public float multiplierRatio = 1 ;
    public System.Type customGUISkin = typeof(GUISkin);
    [NonSerialized]
    private static MasterScript masterScript;
    public float offSet = 0;
    // Use this for initialization
    public virtual void Start () {
        sW=Screen.width;
        sH=Screen.height;
        // Integer arithmetic runs before the float assignment, so a 720-pixel-wide screen gives
        // 380*720/1080 = 253, not 253.33; the height then keeps the 380:117 shape, about 77.9.
        originalWidth = 380 * sW / 1080;
        originalHeight = 117 * originalWidth / 380;
        multiplierRatio = 0.0015f;

        if (masterScript == null) masterScript = (MasterScript)GameObject.Find("GameMaster").GetComponent("MasterScript");
                
            offSet = masterScript.shoffset;
    }


    public virtual void OnGUI () {
        // Stepped only on Repaint, one of several OnGUI calls per frame; flipping the sign at
        // either bound keeps the multiplier between 1 and about 1.1.
        if (Event.current.type == EventType.Repaint) {
            multiplier += multiplierRatio;
            if (multiplier >= 1.1f || multiplier <= 1) multiplierRatio= -1 * multiplierRatio;
        }
        width = originalWidth*multiplier;
        height = originalHeight*multiplier;
        if(GUI.Button(new Rect(offSet, offSet, width, height), donateImage, "border"))
        {
                    Debug.Log("Clicked the button with an image");
                    Application.OpenURL("https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business=DONATION_ACCOUNT_ID&lc=AU&item_name=Donation&item_number=support%20for%20his%20application%20and%20game&currency_code=USD&bn=PP%2dDonationsBF%3abtn_donateCC_LG%2egif%3aNonHosted");
        }
        
    }
}
