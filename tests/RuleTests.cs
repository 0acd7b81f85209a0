/*
 * Checks the rules beneath the jobs, mostly by calling the game's classes directly: how GameBoard
 * deals letters and times a round, how GameRecordScript sorts a new record into the table, how a
 * typed name is filtered, which art set a screen size selects, how a high-score row lays out its
 * digits, and that the editor platform makes no Heyzap calls. Clock checks still advance the
 * engine through Player.Wait, since the board's time only moves as frames run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the jobs rest on.
public class RuleTests : Scene
{
    [Fact]
    public void EachLevelDealsItsGridAndKeepsTheNextLettersOnTheBoard()
    {
        var board = new GameBoard();
        // For each level the grid is square and its size comes from GAME_LEVEL. The 26 letters are
        // dealt in blocks of one grid: with 4 cells, deals 0 to 3 are letters 0 to 3 in some
        // order, then 4 to 7, and the last block holds only letters 24 and 25; with 9 cells the
        // last block is 18 to 25. A 27th deal gives (-1, -1).
        foreach (var level in new[] { GameBoard.GameLevel.LEVEL_1, GameBoard.GameLevel.LEVEL_2, GameBoard.GameLevel.LEVEL_3 })
        {
            board.setGameLevel(level);
            int grid = board.getNumOfGrid(), edge = board.getEdgeSize();
            Assert.Equal(edge * edge, grid);
            Assert.Equal(SettingsScript.GAME_LEVEL[(int)level], grid);
            var dealt = Enumerable.Range(0, 26).Select(i => board.getNextRandomCharOffset()).ToList();
            for (int start = 0; start < 26; start += grid)
            {
                var group = Enumerable.Range(start, System.Math.Min(grid, 26 - start)).Select(Letter);
                Assert.Equal(group.OrderBy(v => v.x).ThenBy(v => v.y), dealt.Skip(start).Take(grid).OrderBy(v => v.x).ThenBy(v => v.y));
            }
            Assert.Equal(new Vector2(-1, -1), board.getNextRandomCharOffset());
        }
    }

    [Fact]
    public void OnlyTheNextLetterCountsAndZStopsTheClock()
    {
        // Only the next letter counts: letter 1 before letter 0 is refused and letter 0 twice
        // counts once. getNextCharOffset(2) looks two past the next letter, so with letter 1 due
        // it gives letter 3. After the last letter the next offset is (-1, -1), and start no
        // longer moves the clock.
        var board = new GameBoard();
        board.prepare();
        board.start();
        Assert.False(board.isClickedCorrectButton(Letter(1)));
        Assert.True(board.isClickedCorrectButton(Letter(0)));
        Assert.False(board.isClickedCorrectButton(Letter(0)));
        Assert.Equal(Letter(3), board.getNextCharOffset(2));
        for (int i = 1; i < 26; i++)
            Assert.True(board.isClickedCorrectButton(Letter(i)));
        Assert.Equal(new Vector2(-1, -1), board.getNextCharOffset());
        var time = board.getGameTime();
        board.start();
        Player.Wait(1);
        Assert.Equal(time, board.getGameTime());
    }

    [Fact]
    public void TheClockPausesAndResumesWhereItStopped()
    {
        // One second is 50 frames of 0.02 s, so the paused time is 1 to three decimals; it holds
        // over two more seconds, reaches 1.5 after half a second more once resumed, and prepare
        // sets it back to 0.
        var board = new GameBoard();
        board.prepare();
        Assert.Equal(0f, board.getGameTime());
        board.start();
        Player.Wait(1);
        board.pause();
        var paused = board.getGameTime();
        Assert.Equal(1f, paused, 3);
        Player.Wait(2);
        Assert.Equal(paused, board.getGameTime());
        board.start();
        Player.Wait(0.5f);
        Assert.Equal(1.5f, board.getGameTime(), 3);
        board.prepare();
        Assert.Equal(0f, board.getGameTime());
    }

    [Fact]
    public void ANewRecordMovesUpToItsPlaceBelowEqualTimes()
    {
        // Level 3 holds 5 s in row 1 and OLD at 8 s in row 2, with NEW at 8 s in row 10.
        // UpdatePlayerPrefs moves NEW up to row 3, under the equal OLD, shifts the default PLAYER
        // row to row 4, puts 1000 back in row 10 and leaves level 2 alone.
        master.gameLevel = 3;
        PlayerPrefs.SetFloat("playerTimeRecord31", 5);
        PlayerPrefs.SetFloat("playerTimeRecord32", 8);
        PlayerPrefs.SetString("playerName32", "OLD");
        PlayerPrefs.SetFloat("playerTimeRecord310", 8);
        PlayerPrefs.SetString("playerName310", "NEW");
        ((GameRecordScript)master.GetComponent("GameRecordScript")).UpdatePlayerPrefs();
        Assert.Equal(new[] { 5f, 8f, 8f, 1000f }, Enumerable.Range(1, 4).Select(i => PlayerPrefs.GetFloat("playerTimeRecord3" + i)));
        Assert.Equal(new[] { "OLD", "NEW", "PLAYER" }, Enumerable.Range(2, 3).Select(i => PlayerPrefs.GetString("playerName3" + i)));
        Assert.Equal(1000f, PlayerPrefs.GetFloat("playerTimeRecord310"));
        Assert.Equal(1000f, PlayerPrefs.GetFloat("playerTimeRecord21"));
    }

    [Fact]
    public void TheNameKeepsOnlyLettersUpperCasedOfTheFirstSixCharacters()
    {
        // The result ABCDE fits keeping the first six characters ab1cde, dropping the digit and
        // upper-casing the rest.
        OpenLevel("Button4");
        PlayRound(0);
        Player.Type("ab1cdefgh");
        Player.Click(150, 220);
        Assert.Equal("ABCDE", PlayerPrefs.GetString("playerName21"));
    }

    [Theory]
    [InlineData(720, 1280, "HD")]
    [InlineData(768, 1024, "MID")]
    [InlineData(480, 800, "MID")]
    [InlineData(320, 480, "LD")]
    public void TheScreenSizePicksTheArt(int width, int height, string set)
    {
        // Both 768 by 1024 and 480 by 800 give MID, 720 by 1280 gives HD and 320 by 480 gives LD,
        // for the menu button, the first background and the name dialog's save texture;
        // ReloadTexture is called directly because the dialog is not opened here.
        master = Player.Load(width, height, RuntimePlatform.Android, null);
        Player.Wait(1);
        Assert.Equal("Mats/" + set + "/Menu/MenuButton Mat", GameObject.Find("ButtonStart").renderer.sharedMaterial.name);
        Assert.Equal("Mats/" + set + "/Bg/0", GameObject.Find("Bg Prefab(Clone)").renderer.sharedMaterial.name);
        var input = (InputPlayerNameScript)master.GetComponent("InputPlayerNameScript");
        input.ReloadTexture();
        Assert.Equal("Png/" + set + "/InputSave", input.saveButtonTexture.name);
    }

    [Fact]
    public void AHighScoreRowShowsTheTimeDigitsAroundTheDot()
    {
        // The level 4 page is built directly by setting game state 3 and starting LoadGamePage.
        // For 12.34 the time objects count from the right: 0 shows 4, 1 shows 3, 2 is the dot, 3
        // shows 2, 4 shows 1, and there is no 5. Name characters count from the left, so character
        // 0 of ZED uses index 25, Z; row 2 keeps the default record and draws no name.
        PlayerPrefs.SetFloat("playerTimeRecord41", 12.34f);
        PlayerPrefs.SetString("playerName41", "ZED");
        master.gameLevel = 4;
        master.gameState = 3;
        master.StartCoroutine(master.LoadGamePage());
        Player.Wait(1.2f);
        Assert.Equal(new[] { 4, 3, 2, 1 }.Select(d => SettingsScript.SCORE_DIGIT_PNG_OFFSET[d]),
            new[] { 0, 1, 3, 4 }.Select(k => Offset("Level4No 1 Time " + k + "digit")));
        Assert.NotNull(GameObject.Find("Level4No 1 Time 2digit").GetComponent("ScoreDigitDotScaleScript"));
        Assert.Null(GameObject.Find("Level4No 1 Time 5digit"));
        Assert.Equal(SettingsScript.SCORE_NAME_PNG_OFFSET[25], Offset("Level4No 1 0digit"));
        Assert.Null(GameObject.Find("Level4No 2 0digit"));
    }

    [Fact]
    public void InTheEditorTheMouseTapsAndNoHeyzapAdsShow()
    {
        // The log is cleared first so only this editor load counts; after tapping ButtonMoreApp
        // and opening level Button4 the game reaches state 2 without any HeyzapLib call.
        log.GetStringBuilder().Clear();
        master = Player.Load(480, 800, RuntimePlatform.WindowsEditor, null);
        Player.Wait(1);
        Player.Tap("ButtonMoreApp");
        Player.Tap("ButtonStart");
        Player.Wait(0.5f);
        Player.Tap("Button4");
        Player.Wait(1.2f);
        Assert.Equal(2, master.gameState);
        Assert.DoesNotContain("HeyzapLib", log.ToString());
    }
}
