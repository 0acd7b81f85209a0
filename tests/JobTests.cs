/*
 * Plays the game through Player as a user would, one test per feature: each test taps scene
 * objects by name, clicks pixels, types, presses back and waits whole frames, then checks objects
 * found by name or tag, their textures and texture offsets, the PlayerPrefs record table and the
 * calls written to log. The menu is already showing when a test begins, and master is the
 * GameMaster's MasterScript. Record keys join a level number and a row with nothing between, so
 * level 2 row 1 is playerName21 and row 10 is playerName210; level 2 is Button4's table and level
 * 3 is Button9's.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job, run through the player as a user runs it.
public class JobTests : Scene
{
    [Fact]
    public void StartShowsTheMenuWithTenRecordsPerGridAndLoadsHeyzap()
    {
        foreach (var name in new[] { "ButtonStart", "ButtonSound", "ButtonHighScore", "ButtonMoreApp", "Button4", "Button9", "Button16", "RankGlobal", "RankLocal", "HeyzapCheckIn", "Menu Bg Prefab(Clone)" })
            Assert.NotNull(GameObject.Find(name));
        // Every one of the thirty rows of levels 2 to 4 starts as the default record, name PLAYER
        // and time 1000.
        for (int level = 2; level <= 4; level++)
            for (int row = 1; row <= 10; row++)
            {
                Assert.Equal("PLAYER", PlayerPrefs.GetString("playerName" + level + row));
                Assert.Equal(1000f, PlayerPrefs.GetFloat("playerTimeRecord" + level + row));
            }
        // Removing carriage returns lets the three calls be matched as consecutive lines whatever
        // line ending the console writes.
        Assert.Contains("HeyzapLib.load(False, YOUR_APP_STORE_ID)\nHeyzapLib.enableAds()\nHeyzapLib.showAd()", log.ToString().Replace("\r", ""));
    }

    [Fact]
    public void ButtonStartSlidesTheLevelButtonsOutAndBack()
    {
        var start = GameObject.Find("Button4").transform.position;
        // The first tap on ButtonStart slides the level buttons away; 0.5 s is 25 frames, enough
        // for Button4 to end more than one world unit above its start and Button16 more than one
        // unit right of Button4's start. A second tap brings Button4 back to its start height,
        // equal to three decimals.
        Player.Tap("ButtonStart");
        Player.Wait(0.5f);
        Assert.True(GameObject.Find("Button4").transform.position.y > start.y + 1);
        Assert.True(GameObject.Find("Button16").transform.position.x > start.x + 1);
        Player.Tap("ButtonStart");
        Player.Wait(0.5f);
        Assert.Equal(start.y, GameObject.Find("Button4").transform.position.y, 3);
    }

    [Fact]
    public void LevelButtonLoadsThenOpensTheGamePageWithItsGridAndCountdown()
    {
        Player.Tap("ButtonStart");
        Player.Wait(0.5f);
        // Tapping a level button switches the background texture in that same frame, before the
        // game page appears; on the 480 by 800 screen the MID art is used.
        Player.Tap("Button9");
        Assert.Equal("Png/MID/Bg/1", GameObject.Find("Bg Prefab(Clone)").renderer.material.mainTexture.name);
        // After 1.1 s (55 frames) the game page is up: the countdown counter, the four option
        // buttons in this order, six Timer-tagged objects and nine playable buttons carrying the
        // first nine letters. Both sides are sorted by y then x, because only the set of offsets
        // matters, not which cell each letter lands in.
        Player.Wait(1.1f);
        Assert.NotNull(GameObject.Find("Counter Prefab(Clone)"));
        Assert.Equal(new[] { "ButtonHome", "ButtonRestart", "ButtonPause", "ButtonSound" }, Tagged("OptionButton").Select(o => o.name));
        Assert.Equal(6, Tagged("Timer").Length);
        Assert.NotNull(GameObject.Find("TimerDigitDot"));
        Assert.Equal(Enumerable.Range(0, 9).Select(Letter).OrderBy(v => v.y).ThenBy(v => v.x),
            Tagged("PlayableButton").Select(b => b.renderer.material.mainTextureOffset).OrderBy(v => v.y).ThenBy(v => v.x));
        // The three display slots show the first three letters, and the clock reads 0 while the
        // countdown runs.
        for (int i = 0; i < 3; i++)
            Assert.Equal(Letter(i), Offset("display" + i));
        Assert.Equal(0f, MasterScript.gameBoard.getGameTime());
        // Four seconds later the counter is gone and more than half a second of play has been
        // timed, so the countdown ends within 3.5 s; TimerDigit2 then shows the digit offset at
        // index 1.
        Player.Wait(4);
        Assert.Null(GameObject.Find("Counter Prefab(Clone)"));
        Assert.True(MasterScript.gameBoard.getGameTime() > 0.5f);
        Assert.Equal(SettingsScript.TIMER_PNG_OFFSET[1], Offset("TimerDigit2"));
    }

    [Fact]
    public void RightLetterMovesOnAndWrongLetterPlaysTheOtherSoundAndLocksTaps()
    {
        OpenLevel("Button4");
        // a keeps the button that shows the first letter, so that after the right tap the test can
        // see the same button now carrying one of letters 4 to 7, the next group of the four-cell
        // grid, while a display slot has moved on to letter 3.
        var a = Tagged("PlayableButton").First(b => b.renderer.material.mainTextureOffset == Letter(0));
        TapLetter(0);
        Assert.Contains("PlayClipAtPoint(right", log.ToString());
        Assert.Contains(a.renderer.material.mainTextureOffset, Enumerable.Range(4, 4).Select(Letter));
        Assert.Contains(Tagged("DisplayButton"), d => d.renderer.material.mainTextureOffset == Letter(3));

        // Letter 2 is out of turn, so the wrong sound plays; the right letter 1 tapped straight
        // after is still refused, and only after a 1 s wait does tapping it move the next letter
        // on to 2.
        TapLetter(2);
        Assert.Contains("PlayClipAtPoint(wrong", log.ToString());
        TapLetter(1);
        Assert.Equal(Letter(1), MasterScript.gameBoard.getNextCharOffset());
        Player.Wait(1);
        TapLetter(1);
        Assert.Equal(Letter(2), MasterScript.gameBoard.getNextCharOffset());
    }

    [Fact]
    public void AfterZTheClockStopsAndTheResultDialogShowsTheTime()
    {
        OpenLevel("Button16");
        // With the Button16 grid, PlayRound(0) plays the round to its end. The time read
        // afterwards must not change over a further second, the letters are gone and the name
        // dialog script is enabled. Show reports GUI rects in click coordinates with a bottom-left
        // origin, so the printed y of 317.5 for a 60-high button is 800 - 317.5 - 60 = 422.5 from
        // the top in the script's own rect; its text is the time rounded to two decimals.
        PlayRound(0);
        var time = MasterScript.gameBoard.getGameTime();
        Player.Wait(1);
        Assert.Equal(time, MasterScript.gameBoard.getGameTime());
        Assert.Empty(Tagged("PlayableButton"));
        Assert.True(((InputPlayerNameScript)master.GetComponent("InputPlayerNameScript")).enabled);
        Assert.Contains("Button (150, 317.5, 180, 60) " + Mathf.Round(time * 100) / 100, Player.Show());
    }

    [Fact]
    public void SaveSortsTheRecordIntoTheTableAndSendsItToHeyzap()
    {
        // Row 1 of level 2 is preset to 5 s by FAST, a time the round played here does not beat,
        // so the new record goes to row 2 below it and the default rows move down, leaving row 10
        // as PLAYER.
        PlayerPrefs.SetFloat("playerTimeRecord21", 5);
        PlayerPrefs.SetString("playerName21", "FAST");
        OpenLevel("Button4");
        PlayRound(0.3f);
        var time = Mathf.Round(MasterScript.gameBoard.getGameTime() * 100) / 100;
        // The typed text ab1c is saved as ABC, with the digit dropped and the letters upper-cased;
        // Click(150, 220) lands on the dialog's save button.
        Player.Type("ab1c");
        Player.Click(150, 220);
        Assert.Equal("FAST", PlayerPrefs.GetString("playerName21"));
        Assert.Equal("ABC", PlayerPrefs.GetString("playerName22"));
        Assert.Equal(time, PlayerPrefs.GetFloat("playerTimeRecord22"));
        Assert.Equal("PLAYER", PlayerPrefs.GetString("playerName210"));
        // The submitted score carries the rounded time twice, and two achievements are unlocked
        // while a third is not.
        var text = log.ToString();
        Assert.Contains("HeyzapLib.submitScore(" + time + ", Your Time is " + time + ", hAp)", text);
        Assert.Contains("HeyzapLib.unlockAchievement(WpR)", text);
        Assert.Contains("HeyzapLib.unlockAchievement(Wp8)", text);
        Assert.DoesNotContain("Wp9", text);
        Assert.Contains("HeyzapLib.showAchievements()", text);

        // After saving, the dialog drops its text field but keeps the InputMenu art, and a second
        // click at the same point returns to the menu within 1.2 s.
        var dialog = Player.Show();
        Assert.DoesNotContain("TextField", dialog);
        Assert.Contains("Png/MID/InputMenu", dialog);
        Player.Click(150, 220);
        Player.Wait(1.2f);
        Assert.NotNull(GameObject.Find("ButtonStart"));
    }

    [Fact]
    public void NotFasterOffersMenuAndRetryAndRetryDealsANewRound()
    {
        // Row 10, the slowest place in the level 2 table, is preset to 0.1 s, which the round here
        // does not beat, so the dialog shows no name field. Click(330, 220) is its retry: the
        // dialog closes and a new four-letter round starts with a fresh countdown and the clock at
        // 0; after 3.5 s the first letter counts again.
        PlayerPrefs.SetFloat("playerTimeRecord210", 0.1f);
        OpenLevel("Button4");
        PlayRound(0);
        var dialog = Player.Show();
        Assert.DoesNotContain("TextField", dialog);
        Assert.Contains("Png/MID/InputMenu", dialog);
        Player.Click(330, 220);
        Assert.False(((InputPlayerNameScript)master.GetComponent("InputPlayerNameScript")).enabled);
        Assert.NotNull(GameObject.Find("Counter Prefab(Clone)"));
        Assert.Equal(0f, MasterScript.gameBoard.getGameTime());
        Assert.Equal(4, Tagged("PlayableButton").Length);
        Player.Wait(3.5f);
        TapLetter(0);
        Assert.Equal(Letter(1), MasterScript.gameBoard.getNextCharOffset());
    }

    [Fact]
    public void PauseStopsTheClockAndHidesTheLettersUntilContinueAndItsMenuGoesHome()
    {
        OpenLevel("Button4");
        // Pausing freezes the clock and hides every letter's renderer; the continue object resumes
        // both, one further second adds more than 0.9 s, and every PauseButton-tagged object is
        // then gone.
        Player.Tap("ButtonPause");
        var time = MasterScript.gameBoard.getGameTime();
        Player.Wait(1);
        Assert.Equal(time, MasterScript.gameBoard.getGameTime());
        Assert.All(Tagged("PlayableButton"), b => Assert.False(b.renderer.enabled));
        Player.Tap("Pause Continue Prefab(Clone)");
        Player.Wait(1);
        Assert.True(MasterScript.gameBoard.getGameTime() > time + 0.9f);
        Assert.All(Tagged("PlayableButton"), b => Assert.True(b.renderer.enabled));
        Assert.Empty(Tagged("PauseButton"));

        // Back during play opens the pause overlay again, and its menu object returns to the menu,
        // game state 0.
        Player.Back();
        Assert.NotNull(GameObject.Find("Pause Continue Prefab(Clone)"));
        Player.Tap("Pause Menu Prefab(Clone)");
        Player.Wait(1.2f);
        Assert.Equal(0, master.gameState);
        Assert.NotNull(GameObject.Find("ButtonStart"));
    }

    [Fact]
    public void RestartDealsAgainWithANewCountdownAndTheClockFromZero()
    {
        OpenLevel("Button4");
        // Restart after one right tap deals a fresh round: counter back, clock at 0, the first
        // letter expected again and shown on a button; after 3.5 s the countdown is over and the
        // clock runs.
        TapLetter(0);
        Player.Tap("ButtonRestart");
        Assert.NotNull(GameObject.Find("Counter Prefab(Clone)"));
        Assert.Equal(0f, MasterScript.gameBoard.getGameTime());
        Assert.Equal(Letter(0), MasterScript.gameBoard.getNextCharOffset());
        Assert.Contains(Tagged("PlayableButton"), b => b.renderer.material.mainTextureOffset == Letter(0));
        Player.Wait(3.5f);
        Assert.True(MasterScript.gameBoard.getGameTime() > 0);
    }

    [Fact]
    public void HomeGoesBackToTheMenu()
    {
        OpenLevel("Button4");
        // Home clears the option and playable buttons and shows the menu within 1.2 s.
        Player.Tap("ButtonHome");
        Player.Wait(1.2f);
        Assert.Equal(0, master.gameState);
        Assert.Empty(Tagged("OptionButton"));
        Assert.Empty(Tagged("PlayableButton"));
        Assert.NotNull(GameObject.Find("ButtonStart"));
    }

    [Fact]
    public void SoundMutesAndUnmutesOnTheMenuAndInTheGame()
    {
        // Muting on the menu sets the volume to 0 and picks offset 4 of the menu option art; the
        // mute carries into the game, shown with offset 4 of the game option art, and tapping
        // there unmutes to volume 1 with offset 3.
        Player.Tap("ButtonSound");
        Assert.Equal(0f, master.audio.volume);
        Assert.Equal(SettingsScript.MENU_OPTION_PNG_OFFSET[4], Offset("ButtonSound"));
        OpenLevel("Button4");
        Assert.Equal(SettingsScript.GAME_OPTION_PNG_OFFSET[4], Offset("ButtonSound"));
        Player.Tap("ButtonSound");
        Assert.Equal(1f, master.audio.volume);
        Assert.Equal(SettingsScript.GAME_OPTION_PNG_OFFSET[3], Offset("ButtonSound"));
    }

    [Fact]
    public void HighScorePageShowsEachLevelsTableAndResetClearsThem()
    {
        // Level 2 gets ANN at 9.5 s, BO at 9.75 s and JO in rows 3 to 10 at 13 to 20 s; level 3
        // gets CY at 20 s. Objects are named LevelLNo R Kdigit for the Kth character of row R's
        // name and LevelLNo R Time Kdigit for its time.
        PlayerPrefs.SetFloat("playerTimeRecord21", 9.5f);
        PlayerPrefs.SetString("playerName21", "ANN");
        PlayerPrefs.SetFloat("playerTimeRecord22", 9.75f);
        PlayerPrefs.SetString("playerName22", "BO");
        for (int row = 3; row <= 10; row++)
        {
            PlayerPrefs.SetFloat("playerTimeRecord2" + row, 10 + row);
            PlayerPrefs.SetString("playerName2" + row, "JO");
        }
        PlayerPrefs.SetFloat("playerTimeRecord31", 20);
        PlayerPrefs.SetString("playerName31", "CY");
        // The menu needs 0.5 s to slide out and the score page 1.2 s to build, reaching game state
        // 3.
        Player.Tap("ButtonHighScore");
        Player.Wait(0.5f);
        Player.Tap("RankLocal");
        Player.Wait(1.2f);
        Assert.Equal(3, master.gameState);
        foreach (var name in new[] { "Train", "Fence", "Frame", "ScoreMenuButton", "ScoreResetButton", "Button4", "Button9", "Button16" })
            Assert.NotNull(GameObject.Find(name));
        // Character 1 of ANN is N, the letter at index 13 counting A as 0; row 1 uses the yellow
        // name material and the others white, and BO has no character 2.
        Assert.Equal(SettingsScript.SCORE_NAME_PNG_OFFSET[13], Offset("Level2No 1 1digit"));
        Assert.Equal("Mats/MID/Score/ScoreNameYellow Mat", GameObject.Find("Level2No 1 0digit").renderer.sharedMaterial.name);
        Assert.Equal("Mats/MID/Score/ScoreNameWhite Mat", GameObject.Find("Level2No 2 0digit").renderer.sharedMaterial.name);
        Assert.Null(GameObject.Find("Level2No 2 2digit"));
        Assert.Equal("Mats/MID/Score/ScoreNameWhite Mat", GameObject.Find("Level2No 10 1digit").renderer.sharedMaterial.name);
        Assert.NotNull(GameObject.Find("Level2No 10 Time 3digit"));

        // Button9 swaps in the level 3 table within one frame, removing level 2's objects, and
        // Button4 brings them back.
        Player.Tap("Button9");
        Player.Wait(0);
        Assert.Null(GameObject.Find("Level2No 1 0digit"));
        Assert.NotNull(GameObject.Find("Level3No 1 1digit"));
        Player.Tap("Button4");
        Player.Wait(0);
        Assert.NotNull(GameObject.Find("Level2No 10 1digit"));

        // Reset removes every name and digit object and restores the defaults in the tables,
        // checked here in levels 2 and 3; the menu button then clears every ScoreTag object.
        Player.Tap("ScoreResetButton");
        Player.Wait(0);
        Assert.Empty(Tagged("ScoreNameAndDigit"));
        Assert.Equal("PLAYER", PlayerPrefs.GetString("playerName21"));
        Assert.Equal(1000f, PlayerPrefs.GetFloat("playerTimeRecord31"));

        Player.Tap("ScoreMenuButton");
        Player.Wait(1.2f);
        Assert.Equal(0, master.gameState);
        Assert.Empty(Tagged("ScoreTag"));
    }

    [Fact]
    public void BackOnTheHighScorePageReturnsToTheMenu()
    {
        Player.Tap("ButtonHighScore");
        Player.Wait(0.5f);
        Player.Tap("RankLocal");
        Player.Wait(1.2f);
        // Back on the score page leads to the menu as the menu button does.
        Player.Back();
        Player.Wait(1.2f);
        Assert.Equal(0, master.gameState);
        Assert.NotNull(GameObject.Find("ButtonStart"));
    }

    [Fact]
    public void RankGlobalCheckInAndMoreAppCallHeyzap()
    {
        Player.Tap("ButtonHighScore");
        Player.Wait(0.5f);
        // Each Tap runs one frame, so the three calls are logged in tap order without waits
        // between them.
        Player.Tap("RankGlobal");
        Player.Tap("HeyzapCheckIn");
        Player.Tap("ButtonMoreApp");
        Assert.EndsWith("HeyzapLib.showLeaderboards()\nHeyzapLib.checkin()\nHeyzapLib.showAd()\n", log.ToString().Replace("\r", ""));
    }

    [Fact]
    public void DonateButtonOpensThePayPalPage()
    {
        // Pixel (50, 770) is near the top-left corner of the 480 by 800 screen, since the origin
        // is bottom-left, and that is where the donate button sits.
        Player.Click(50, 770);
        Assert.Contains("Application.OpenURL(https://www.paypal.com/cgi-bin/webscr?cmd=_donations", log.ToString());
    }

    [Fact]
    public void BackOnTheMenuQuits()
    {
        // Back on the menu logs Application.Quit as the last line.
        Player.Back();
        Assert.EndsWith("Application.Quit()", log.ToString().Trim());
    }

    [Fact]
    public void LargeScreenUsesTheHDArtOnEveryPage()
    {
        // Reloading at 720 by 1280 switches the menu, game and score pages to the HD materials and
        // textures; the one-second wait lets the new scene's scripts start and build the menu.
        master = Player.Load(720, 1280, RuntimePlatform.Android, null);
        Player.Wait(1);
        Assert.Equal("Mats/HD/Menu/MenuButton Mat", GameObject.Find("ButtonStart").renderer.sharedMaterial.name);
        OpenLevel("Button4");
        Assert.Equal("Mats/HD/InGame/PlayableButton Mat", Tagged("PlayableButton")[0].renderer.sharedMaterial.name);
        Assert.Equal("Png/HD/Bg/2", GameObject.Find("Bg Prefab(Clone)").renderer.material.mainTexture.name);
        Player.Tap("ButtonHome");
        Player.Wait(1.2f);
        Player.Tap("ButtonHighScore");
        Player.Wait(0.5f);
        Player.Tap("RankLocal");
        Player.Wait(1.2f);
        Assert.Equal("Mats/HD/Score/Train Mat", GameObject.Find("Train").renderer.sharedMaterial.name);
    }
}
