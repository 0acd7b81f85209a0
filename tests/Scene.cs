using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads a fresh scene through the player, with empty PlayerPrefs, and reads what the game printed.
// The engine logs a script's exception and goes on, as Unity does: a test fails on one.
public abstract class Scene : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    protected MasterScript master;

    protected Scene()
    {
        // Set before the load so output printed during startup is caught.
        Console.SetOut(log);
        master = Player.Load(480, 800, RuntimePlatform.Android, null);
        Player.Wait(1);
    }

    public void Dispose()
    {
        // Any exception the engine logged during the test fails it here.
        Assert.DoesNotContain("Exception", log.ToString());
    }

    protected static Vector2 Letter(int index)
    {
        return SettingsScript.PLAYABLE_BUTTON_PNG_OFFSET[index];
    }

    protected static Vector2 Offset(string name)
    {
        return GameObject.Find(name).renderer.material.mainTextureOffset;
    }

    protected static GameObject[] Tagged(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag);
    }

    // From the menu to the game page of a level button, the countdown over.
    protected void OpenLevel(string button)
    {
        Player.Tap("ButtonStart");
        Player.Wait(0.5f);
        Player.Tap(button);
        // Covers the countdown before the letters can be tapped.
        Player.Wait(5);
    }

    protected void TapLetter(int index)
    {
        // Letters sit at random places, so a button is found by its texture offset, not by name.
        Player.Tap(Tagged("PlayableButton").First(b => b.renderer.material.mainTextureOffset == Letter(index)).name);
    }

    // Taps A to Z, waiting between the taps; the result dialog opens on the next frame.
    protected void PlayRound(float wait)
    {
        for (int i = 0; i < 26; i++)
        {
            TapLetter(i);
            Player.Wait(wait);
        }
        Player.Wait(0.1f);
    }
}
