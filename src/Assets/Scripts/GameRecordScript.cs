/*
 * Keeps a best-times table in PlayerPrefs with ten ranks for each of levels 2 to 4. Keys join
 * prefix, level and rank, so level 3 rank 10 is "playerTimeRecord310". Start fills in missing
 * entries, and UpdatePlayerPrefs reorders the level named by MasterScript.gameLevel.
 */
using UnityEngine;

[System.Serializable]
public class GameRecordScript : MonoBehaviour {
	float originalsw;
	float originalsh;
	float framew;
	float frameh;
	public MasterScript masterScript;
	public virtual void  Start (){
		if (masterScript == null) masterScript = (MasterScript)GameObject.Find("GameMaster").GetComponent("MasterScript");
		InitializePlayerPrefs();
		originalsw = Screen.width;
		originalsh = Screen.height;
		framew = originalsw*4/5;
	}
	/// <summary>
	/// Unset keys read as an empty string and 0, so only missing entries get PLAYER and 1000, and
	/// stored records are kept.
	/// </summary>
	public virtual void  InitializePlayerPrefs (){
		var i = 0;
		var j = 0;
		for (i=1; i<=10; i++) {
			for (j=2; j<=4; j++) {
				if (PlayerPrefs.GetString("playerName"+j+i).Length == 0){
					PlayerPrefs.SetString("playerName"+j+i,"PLAYER");
				}
			}
		}
		for (i=1; i<=10; i++) {
			for (j=2; j<=4; j++) {
				if (PlayerPrefs.GetFloat("playerTimeRecord"+j+i) == 0) {
					PlayerPrefs.SetFloat("playerTimeRecord"+j+i,1000f);
				}
			}
		}
	}
	/// <summary>
	/// GetString returns an empty string rather than null, and a boxed float is never null, so all
	/// 30 slots are overwritten.
	/// </summary>
	public virtual void  ResetPlayerPrefs (){
		var i = 0;
		var j = 0;
		for (i=1; i<=10; i++) {
			for (j=2; j<=4; j++) {
				if (PlayerPrefs.GetString("playerName"+j+i) != null) {
					PlayerPrefs.SetString("playerName"+j+i,"PLAYER");
				}
			}
		}
		for (i=1; i<=10; i++) {
			for (j=2; j<=4; j++) {
				if ((object)PlayerPrefs.GetFloat("playerTimeRecord"+j+i) != null) {
					PlayerPrefs.SetFloat("playerTimeRecord"+j+i,1000f);
				}
			}
		}
	}
	public virtual void  UpdatePlayerPrefs (){
		PlayerPrefs.SetString("temppp","temp");
		PlayerPrefs.SetFloat("temppptime",0f);
		masterScript=(MasterScript)GameObject.Find("GameMaster").GetComponent("MasterScript");
		var i = 0;
		for (i=10; i>=1; i--) {
			// Walks up from rank 10, swapping a pair through the temp keys while the lower rank's
			// time is smaller. The else sets i to 1, so the decrement ends the loop at the first
			// ordered pair. For example, times 50, 60, 40 at ranks 8 to 10 become 40, 50, 60.
			if (PlayerPrefs.GetFloat("playerTimeRecord"+masterScript.gameLevel+i)<PlayerPrefs.GetFloat("playerTimeRecord"+masterScript.gameLevel+(i-1))){
				PlayerPrefs.SetString("temppp",PlayerPrefs.GetString("playerName"+masterScript.gameLevel+i));
				PlayerPrefs.SetFloat("temppptime",PlayerPrefs.GetFloat("playerTimeRecord"+masterScript.gameLevel+i));
				PlayerPrefs.SetString("playerName"+masterScript.gameLevel+i,PlayerPrefs.GetString("playerName"+masterScript.gameLevel+(i-1)));
				PlayerPrefs.SetFloat("playerTimeRecord"+masterScript.gameLevel+i,PlayerPrefs.GetFloat("playerTimeRecord"+masterScript.gameLevel+(i-1)));
				PlayerPrefs.SetString("playerName"+masterScript.gameLevel+(i-1),PlayerPrefs.GetString("temppp"));
				PlayerPrefs.SetFloat("playerTimeRecord"+masterScript.gameLevel+(i-1),PlayerPrefs.GetFloat("temppptime"));
			}else{i=1;}
		}
	}
}
