/*
 * Holds constants for the rest of the game: key and object-name strings, level sizes, and tables
 * of texture offsets, each choosing one cell of a sprite sheet laid out as a grid. An offset is a
 * fraction of the sheet, with x moving along a row and y choosing the row; the three MENU offset
 * tables each match their name table in length, so one index selects both the cell and the image
 * name.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SettingsScript : MonoBehaviour {
    [NonSerialized]
    public const string TIMER_OBJECT_PREFIX = "TimerDigit";
    [NonSerialized]
    public const int TIMER_MINIMAL_DIGIT_SCALE = 100;
    [NonSerialized]
    public const int TIMER_NUM_OF_DIGITS = 5;

    [NonSerialized]
    public const string playerName = "playerName";
    [NonSerialized]
    public const string playerTimeRecord = "playerTimeRecord";
    
    /// <summary>
    /// Three levels, in the same order as MENU_LEVEL_PNG_NAME and MENU_LEVEL_PNG_OFFSET: index 1 is
    /// 9, matching Button9.
    /// </summary>
    [NonSerialized]
    public static readonly int[] GAME_LEVEL = new int[] {4, 9, 16};
    [NonSerialized]
    public static readonly string[] HEYZAP_LEVEL_ID = new string[] {string.Empty, string.Empty, "hAp", "hAK", "hAo"};

    /// <summary>
    /// Ten cells in a 5x2 grid, 0.2 wide and 0.5 high: index i sits at x = (i % 5) * 0.2, with y =
    /// 0.5 for i of 5 or more, so index 7 is (0.4, 0.5).
    /// </summary>
    [NonSerialized]
    public static readonly Vector2[] TIMER_PNG_OFFSET = new Vector2[] {new Vector2(0.00f, 0.00f), new Vector2(0.20f, 0.00f), new Vector2(0.40f, 0.00f), new Vector2(0.60f, 0.00f), new Vector2(0.80f, 0.00f),
                                                                       new Vector2(0.00f, 0.50f), new Vector2(0.20f, 0.50f), new Vector2(0.40f, 0.50f), new Vector2(0.60f, 0.50f), new Vector2(0.80f, 0.50f)};

    /// <summary>
    /// Quarter-width and half-height steps; the five entries match the five names in
    /// MENU_OPTION_PNG_NAME, so index 2 uses (0.75, 0.5) for ButtonHighScore.
    /// </summary>
    [NonSerialized]
    public static readonly Vector2[] MENU_OPTION_PNG_OFFSET = {new Vector2(0.00f, 0.50f), new Vector2(0.25f, 0.50f), new Vector2(0.75f, 0.50f), new Vector2(0.00f, 0.00f), new Vector2(0.50f, 0.50f)};
    [NonSerialized]
    public static readonly Vector2[] MENU_LEVEL_PNG_OFFSET = {new Vector2(0.00f, 0.50f), new Vector2(0.50f, 0.50f), new Vector2(0.00f, 0.00f)};                                                           
    /// <summary>
    /// Both rank cells sit in the lower row at y = 0, in the left and right halves.
    /// </summary>
    [NonSerialized]
    public static readonly Vector2[] MENU_RANK_PNG_OFFSET = {new Vector2(0.00f, 0.00f), new Vector2(0.50f, 0.00f)};
    [NonSerialized]
	public static readonly string[] MENU_OPTION_PNG_NAME = {"ButtonStart", "ButtonSound", "ButtonHighScore", "ButtonMoreApp", "HeyzapCheckIn"};
    [NonSerialized]
    public static readonly string[] MENU_LEVEL_PNG_NAME = {"Button4", "Button9", "Button16"};
    [NonSerialized]
    public static readonly string[] MENU_RANK_PNG_NAME = {"RankGlobal", "RankLocal"};

    /// <summary>
    /// One row at y = 0 on a 0.2-wide grid; the order does not follow x, so index 3 is the leftmost
    /// cell at 0.0.
    /// </summary>
    [NonSerialized]
    public static readonly Vector2[] GAME_OPTION_PNG_OFFSET = {new Vector2(0.80f, 0.00f), new Vector2(0.60f, 0.00f), new Vector2(0.40f, 0.00f), new Vector2(0.00f, 0.00f), new Vector2(0.20f, 0.00f)};                                                          
    [NonSerialized]
    public static readonly string[] GAME_OPTION_PNG_NAME = {"ButtonHome", "ButtonRestart", "ButtonPause", "ButtonSound"};

    /// <summary>
    /// 26 cells on an 8-column grid, 0.125 wide and 0.25 high, filled from y = 0.75 down: index i
    /// is at x = (i % 8) * 0.125, y = 0.75 - (i / 8) * 0.25, so index 25 is (0.125, 0.0).
    /// </summary>
    [NonSerialized]
    public static readonly Vector2[] PLAYABLE_BUTTON_PNG_OFFSET = {new Vector2(0.000f, 0.750f), new Vector2(0.125f, 0.750f), new Vector2(0.250f, 0.750f), new Vector2(0.375f, 0.750f), new Vector2(0.500f, 0.750f), new Vector2(0.625f, 0.750f), new Vector2(0.750f, 0.750f), new Vector2(0.875f, 0.750f),
                                                                    new Vector2(0.000f, 0.500f), new Vector2(0.125f, 0.500f), new Vector2(0.250f, 0.500f), new Vector2(0.375f, 0.500f), new Vector2(0.500f, 0.500f), new Vector2(0.625f, 0.500f), new Vector2(0.750f, 0.500f), new Vector2(0.875f, 0.500f),
                                                                    new Vector2(0.000f, 0.250f), new Vector2(0.125f, 0.250f), new Vector2(0.250f, 0.250f), new Vector2(0.375f, 0.250f), new Vector2(0.500f, 0.250f), new Vector2(0.625f, 0.250f), new Vector2(0.750f, 0.250f), new Vector2(0.875f, 0.250f),
                                                                    new Vector2(0.000f, 0.000f), new Vector2(0.125f, 0.000f)};

    /// <summary>
    /// Same 26-cell layout as PLAYABLE_BUTTON_PNG_OFFSET.
    /// </summary>
    [NonSerialized]
    public static readonly Vector2[] SCORE_NAME_PNG_OFFSET = {new Vector2(0.000f, 0.750f), new Vector2(0.125f, 0.750f), new Vector2(0.250f, 0.750f), new Vector2(0.375f, 0.750f), new Vector2(0.500f, 0.750f), new Vector2(0.625f, 0.750f), new Vector2(0.750f, 0.750f), new Vector2(0.875f, 0.750f),
                                                             new Vector2(0.000f, 0.500f), new Vector2(0.125f, 0.500f), new Vector2(0.250f, 0.500f), new Vector2(0.375f, 0.500f), new Vector2(0.500f, 0.500f), new Vector2(0.625f, 0.500f), new Vector2(0.750f, 0.500f), new Vector2(0.875f, 0.500f),
                                                             new Vector2(0.000f, 0.250f), new Vector2(0.125f, 0.250f), new Vector2(0.250f, 0.250f), new Vector2(0.375f, 0.250f), new Vector2(0.500f, 0.250f), new Vector2(0.625f, 0.250f), new Vector2(0.750f, 0.250f), new Vector2(0.875f, 0.250f),
                                                             new Vector2(0.000f, 0.000f), new Vector2(0.125f, 0.000f)};
    [NonSerialized]
    public static readonly Vector2[] SCORE_LEVEL_PNG_OFFSET = {new Vector2(0.00f, 0.50f), new Vector2(0.50f, 0.50f), new Vector2(0.00f, 0.00f)};
    /// <summary>
    /// Same 5x2 layout as TIMER_PNG_OFFSET.
    /// </summary>
    [NonSerialized]
    public static readonly Vector2[] SCORE_DIGIT_PNG_OFFSET = {new Vector2(0.00f, 0.00f), new Vector2(0.20f, 0.00f), new Vector2(0.40f, 0.00f), new Vector2(0.60f, 0.00f), new Vector2(0.80f, 0.00f),
                                                               new Vector2(0.00f, 0.50f), new Vector2(0.20f, 0.50f), new Vector2(0.40f, 0.50f), new Vector2(0.60f, 0.50f), new Vector2(0.80f, 0.50f)};
                                                              
    /// <summary>
    /// 25 cells in a 5x5 grid of 0.2 steps, starting at y = 0.8: index i is at x = (i % 5) * 0.2, y
    /// = 0.8 - (i / 5) * 0.2, so index 7 is (0.4, 0.6) and index 24 is (0.8, 0.0).
    /// </summary>
    [NonSerialized]
    public static readonly Vector2[] COUNTER_PNG_OFFSET = {new Vector2(0.00f, 0.80f), new Vector2(0.20f, 0.80f), new Vector2(0.40f, 0.80f), new Vector2(0.60f, 0.80f), new Vector2(0.80f, 0.80f),
                                                           new Vector2(0.00f, 0.60f), new Vector2(0.20f, 0.60f), new Vector2(0.40f, 0.60f), new Vector2(0.60f, 0.60f), new Vector2(0.80f, 0.60f), 
                                                           new Vector2(0.00f, 0.40f), new Vector2(0.20f, 0.40f), new Vector2(0.40f, 0.40f), new Vector2(0.60f, 0.40f), new Vector2(0.80f, 0.40f),
                                                           new Vector2(0.00f, 0.20f), new Vector2(0.20f, 0.20f), new Vector2(0.40f, 0.20f), new Vector2(0.60f, 0.20f), new Vector2(0.80f, 0.20f), 
                                                           new Vector2(0.00f, 0.00f), new Vector2(0.20f, 0.00f), new Vector2(0.40f, 0.00f), new Vector2(0.60f, 0.00f), new Vector2(0.80f, 0.00f)};
}
