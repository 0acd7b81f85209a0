/*
 * Sizes each playable button from a shared pixel width and judges a tap by passing the button's
 * current texture offset to the board.
 */
using UnityEngine;

public class PlayableButtonScaleScript : MonoBehaviour
{
	/// <summary>
	/// Shared by every instance and used for both axes, so each button is square.
	/// </summary>
	public static int cubepixelx;

	
	private float cubescalex;
	private float cubescalez;


	private int originalsh;
	private int originalsw;

	
	private float cubescreenratio;

	private static MasterScript masterScript;

	
	public virtual void Start( )
	{
		originalsh  = Screen.height;
		originalsw  = Screen.width;
		
		cubescreenratio = originalsh / 10f;
		
		cubescalex  = cubepixelx / cubescreenratio;
		cubescalez  = cubepixelx / cubescreenratio;
		
		var localScale = transform   .localScale;
		localScale .x = cubescalex;
		localScale .y = cubescalez;
		transform   .localScale = localScale;
		
		if (masterScript == null) 	masterScript = (MasterScript) GameObject.Find("GameMaster").GetComponent("MasterScript");
	}
	
	public virtual void OnClicked( )
	{
		var texOffsetPlayable = gameObject .renderer .material .mainTextureOffset;

		//只要是按正確的button -->
		if (MasterScript .gameBoard .isClickedCorrectButton(texOffsetPlayable))
		{
			var next = MasterScript .gameBoard .getNextRandomCharOffset();
			
			if (next .x >= 0)   renderer.material.mainTextureOffset = next;
			else				Destroy(gameObject);
			
			// The sound volume is picked per level from MasterScript's table.
			AudioSource .PlayClipAtPoint(masterScript .soundeffect[0] , transform .position , masterScript.soundEffectVolume [masterScript.gameLevel]);
			
			masterScript.UpdateFollow();
		}
		else
		{
			AudioSource.PlayClipAtPoint(masterScript .soundeffect [1] , transform.position , masterScript.soundEffectVolumePlayableWrong [masterScript.gameLevel]);

			// A wrong tap sets MasterScript's penalty flag and records the real time it began.
			masterScript .penaltyTimeBoolean = true;

			masterScript .penaltyTempTime    = Time .realtimeSinceStartup;

		}
	}
}
