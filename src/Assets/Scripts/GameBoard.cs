using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GameBoard {
	[System.Serializable]
	public enum GameLevel {
		LEVEL_1,
		LEVEL_2,
		LEVEL_3
	}
	
	/// <summary>
	/// Holds indices into PLAYABLE_BUTTON_PNG_OFFSET; prepare fills it and getNextRandomCharOffset
	/// pops from it.
	/// </summary>
	private readonly Array mGameBoardArray;
	/// <summary>
	/// Index of the next button the player must click; reaching the table length ends the game.
	/// </summary>
	private int mNextCharCode;
	private GameLevel mGameLevel;
	private float mStartTime;
	private float mPauseTime;
	private bool mIsPaused;
	
	public GameBoard (){
		mGameBoardArray = new Array();
		mGameLevel = GameLevel.LEVEL_1;
		mIsPaused = true;
	}
	
	/// <summary>
	/// Once every button has been clicked this does nothing, until prepare resets the counter.
	/// </summary>
	public virtual void  start (){
		if (mNextCharCode < SettingsScript.PLAYABLE_BUTTON_PNG_OFFSET.Length) {
			mStartTime = Time.realtimeSinceStartup;
			mIsPaused = false;
		}
	}
	
	public virtual void  pause (){
		// Banks the total time so far, so getGameTime returns it while paused and start resumes
		// from it.
		mPauseTime = getGameTime();
		mIsPaused = true;
	}
	
	public virtual float  getGameTime (){
		// While running, real time since start plus the time banked at the last pause.
		return mIsPaused ? mPauseTime : Time.realtimeSinceStartup - mStartTime + mPauseTime;
	}
	
	public virtual void  prepare (){
		mGameBoardArray.Clear();
		
		mNextCharCode = 0;
		mStartTime = 0;
		mPauseTime = 0;
		mIsPaused = true;
		
		var i = 0;
		
		var randomTable = new Array();
		for (i = 0; i < SettingsScript.PLAYABLE_BUTTON_PNG_OFFSET.Length; i++) {
			randomTable.push(i);
		}
		
		// Draws in batches of the level's grid size, or fewer for the last batch; each draw
		// removes a random remaining index, so every index is dealt once.
		while (0 < randomTable.length) {
			i = 0;
			if (randomTable.length >= SettingsScript.GAME_LEVEL[(int)mGameLevel])
				i = SettingsScript.GAME_LEVEL[(int)mGameLevel];
			else
				i = randomTable.length;
			for (; i > 0; i--) {
				var v = Random.Range(0, i);
				mGameBoardArray.Push(randomTable[v]);
				randomTable.RemoveAt(v);
			}
		}
		// After reversing, Pop returns indices in the order they were drawn.
		mGameBoardArray.Reverse();
	}
	
	public virtual void  setGameLevel (GameLevel gameLevel){
		this.mGameLevel = gameLevel;
		prepare();
	}
	
	public virtual int  getNextCharCode (){
		return mNextCharCode;
	}
	
	public virtual Vector2  getNextCharOffset (){
		return getNextCharOffset(0);
	}
	
	public virtual Vector2  getNextCharOffset (int position){
		var charCode = mNextCharCode + position;
		if (0 <= charCode && charCode < SettingsScript.PLAYABLE_BUTTON_PNG_OFFSET.Length) {
			return SettingsScript.PLAYABLE_BUTTON_PNG_OFFSET[charCode];
		}
		// (-1,-1) marks a position outside the table.
		return new Vector2(-1,-1);
	}
	
	public virtual bool  isClickedCorrectButton (Vector2 clickedPngOffset){
		var isCorrectButton = this.getNextCharOffset() == clickedPngOffset;
		if (isCorrectButton) {
			mNextCharCode++;
			// The last correct click freezes the timer at the finishing time.
			if (mNextCharCode >= SettingsScript.PLAYABLE_BUTTON_PNG_OFFSET.Length) {
				pause();
			}
		}
		return isCorrectButton;
	}
	
	public virtual Vector2  getNextRandomCharOffset (){
		if (mGameBoardArray.length == 0) return new Vector2(-1,-1);
		var charCode = (int)mGameBoardArray.Pop();
		return SettingsScript.PLAYABLE_BUTTON_PNG_OFFSET[charCode];
	}
	
	public virtual int  getNumOfGrid (){
		return SettingsScript.GAME_LEVEL[(int)mGameLevel];
	}
	
	public virtual int  getEdgeSize (){
		// LEVEL_1 gives 2, LEVEL_3 gives 4.
		return (int)mGameLevel + 2;
	}
}
