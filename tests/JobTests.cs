using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests : Scene
{
    [Fact]
    public void StartShowsTheMenuWithTenRecordsPerGridAndLoadsHeyzap()
    {
        foreach (var name in new[] { "ButtonStart", "ButtonSound", "ButtonHighScore", "ButtonMoreApp", "Button4", "Button9", "Button16", "RankGlobal", "RankLocal", "HeyzapCheckIn", "Menu Bg Prefab(Clone)" })
            Assert.NotNull(GameObject.Find(name));
        for (int level = 2; level <= 4; level++)
            for (int row = 1; row <= 10; row++)
            {
                Assert.Equal("PLAYER", PlayerPrefs.GetString("playerName" + level + row));
                Assert.Equal(1000f, PlayerPrefs.GetFloat("playerTimeRecord" + level + row));
            }
        Assert.Contains("HeyzapLib.load(False, YOUR_APP_STORE_ID)\nHeyzapLib.enableAds()\nHeyzapLib.showAd()", log.ToString().Replace("\r", ""));
    }
}
