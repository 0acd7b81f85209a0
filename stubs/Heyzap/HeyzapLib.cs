// Stand-in for the Heyzap SDK (ads, leaderboards, achievements, check-in), which can't be had here:
// each call prints its name and arguments.
using System;

/// <summary>
/// Calls only print: no ad or screen appears, and no score, check-in or achievement is sent.
/// </summary>
public static class HeyzapLib
{
    public static void load(bool showInstallSplash, string iosAppStoreId)
    {
        Print("load", showInstallSplash, iosAppStoreId);
    }

    public static void enableAds()
    {
        Print("enableAds");
    }

    public static void showAd()
    {
        Print("showAd");
    }

    public static void checkin()
    {
        Print("checkin");
    }

    public static void showLeaderboards()
    {
        Print("showLeaderboards");
    }

    public static void submitScore(string score, string displayScore, string levelId)
    {
        Print("submitScore", score, displayScore, levelId);
    }

    public static void unlockAchievement(string achievementId)
    {
        Print("unlockAchievement", achievementId);
    }

    public static void showAchievements()
    {
        Print("showAchievements");
    }

    static void Print(string call, params object[] args)
    {
        Console.WriteLine("HeyzapLib." + call + "(" + string.Join(", ", args) + ")");
    }
}
