// Stand-in for the Unity player, the host's part: it sets the screen and platform, loads the scene (GameMaster and
// the prefabs, written here as code since there is no Unity scene file), runs the engine stand-in's frame loop and
// turns the commands read from standard input into taps, clicks, the back key and typed text.
//   dotnet run --project Game.csproj -- [WIDTHxHEIGHT] [PLATFORM]
// Commands: tap NAME, click X Y, type TEXT, back, wait SECONDS, show.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class Player
{
    public static void Main(string[] args)
    {
        int width = 480, height = 800;
        var platform = RuntimePlatform.Android;
        foreach (var arg in args)
        {
            var size = arg.Split('x');
            if (size.Length == 2)
            {
                width = int.Parse(size[0]);
                height = int.Parse(size[1]);
            }
            else
                platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), arg);
        }
        Load(width, height, platform, Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
        string line;
        while (!Engine.quitting && (line = Console.ReadLine()) != null)
            Run(line);
    }

    // Loads the scene: Camera.main, the GameMaster and the prefabs. prefsFile keeps the PlayerPrefs; null starts them empty.
    public static MasterScript Load(int width, int height, RuntimePlatform platform, string prefsFile)
    {
        Engine.Reset();
        // Screen.width, Screen.height and Application.platform are plain settable fields in this
        // stub, whereas in Unity they are read-only and come from the device or window.
        Screen.width = width;
        Screen.height = height;
        Application.platform = platform;
        PlayerPrefs.Open(prefsFile);
        Camera.main = new GameObject("Main Camera").AddComponent<Camera>();

        var gameMaster = new GameObject("GameMaster");
        gameMaster.AddComponent<AudioSource>();
        var master = gameMaster.AddComponent<MasterScript>();
        master.playablebuttonprefab = Prefab<PlayableButtonScaleScript>("Playable Prefab", "PlayableButton");
        master.frameprefab = Prefab<FrameScaleScript>("Frame Prefab", "Frame");
        master.timerprefab = Prefab<TimerScaleScript>("Timer Prefab", "Timer");
        master.timerdotprefab = Prefab<TimerDotScaleScript>("Timer Dot Prefab", "Timer");
        master.optionbuttonprefab = Prefab<OptionButtonScaleScript>("Option Prefab", "OptionButton");
        master.displayprefab = Prefab<DisplayScaleScript>("Display Prefab", "DisplayButton");
        master.pasuetransparentbgprefab = Prefab<PauseBgScaleScript>("Pause Bg Prefab", "PauseButton");
        master.pausecontinueprefab = Prefab<PauseContinueScaleScript>("Pause Continue Prefab", "PauseButton");
        master.pausemenuprefab = Prefab<PauseMenuScaleScript>("Pause Menu Prefab", "PauseButton");
        master.counterPrefab = Prefab<CounterScaleScript>("Counter Prefab", "Untagged");
        master.BgPrefab = Prefab<BgScaleScript>("Bg Prefab", "Untagged");
        master.menuBgPrefab = Prefab<MenuBgScaleScript>("Menu Bg Prefab", "MenuBg");
        master.menuButtonPrefab = Prefab<MenuButtonScaleScript>("Menu Button Prefab", "MenuButton");
        master.menuLevelPrefab = Prefab<MenuLevelScaleScript>("Menu Level Prefab", "MenuLevel");
        master.menuRankPrefab = Prefab<MenuRankScaleScript>("Menu Rank Prefab", "MenuRank");
        master.menuHeyzapCheckinPrefab = Prefab<MenuHeyzapCheckinScaleScript>("Menu Heyzap Checkin Prefab", "MenuHeyzapCheckIn");
        master.scoreMenuPrefab = Prefab<ScoreMenuScaleScript>("Menu Prefab", "ScoreTag");
        master.scoreResetPrefab = Prefab<ScoreResetScaleScript>("Reset Prefab", "ScoreTag");
        master.scoreFencePrefab = Prefab<FenceScaleScript>("Fence Prefab", "ScoreTag");
        master.scoreTrainPrefab = Prefab<TrainScaleScript>("Train Prefab", "ScoreTag");
        master.scoreFramePrefab = Prefab<ScoreFrameScaleScript>("Frame Prefab", "ScoreTag");
        master.scoreNameYellowPrefab = Prefab<NameScaleScript>("NameYellow Prefab", "ScoreNameAndDigit");
        master.scoreNameWhitePrefab = Prefab<NameScaleScript>("NameWhite Prefab", "ScoreNameAndDigit");
        master.scoreDigitPrefab = Prefab<ScoreDigitScaleScript>("ScoreDigit Prefab", "ScoreNameAndDigit");
        master.scoreDigitDotPrefab = Prefab<ScoreDigitDotScaleScript>("ScoreDigitDot Prefab", "ScoreNameAndDigit");
        master.scoreLevelButtonPrefab = Prefab<ScoreLevelButtonScaleScript>("ScoreLevelButton Prefab", "ScoreLevelButton");
        master.soundeffect = new[] { new AudioClip { name = "right" }, new AudioClip { name = "wrong" } };

        gameMaster.AddComponent<GameRecordScript>();
        var input = gameMaster.AddComponent<InputPlayerNameScript>();
        input.enabled = false;
        input.fontSize = new Font[5];
        for (int i = 0; i < input.fontSize.Length; i++)
            input.fontSize[i] = new Font { name = "font" + i };
        input.player_Name = "";
        gameMaster.AddComponent<TimerScript>().enabled = false;
        gameMaster.AddComponent<MenuAnimationScript>().enabled = false;
        gameMaster.AddComponent<DonationScript>().donateImage = new Texture2D { name = "donateImage" };
        return master;
    }

    // A unit quad with a renderer, outside the scene.
    static GameObject Prefab<T>(string name, string tag) where T : Component, new()
    {
        var prefab = new GameObject(name, false);
        prefab.tag = tag;
        prefab.AddComponent<Renderer>();
        prefab.AddComponent<T>();
        return prefab;
    }

    public static void Run(string command)
    {
        var words = command.Trim().Split(new[] { ' ' }, 2);
        var rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "tap": Tap(rest); break;
            case "click":
                var xy = rest.Split(' ');
                Click(Number(xy[0]), Number(xy[1]));
                break;
            case "type": Type(rest); break;
            case "back": Back(); break;
            case "wait": Wait(Number(rest)); break;
            case "show": Console.Write(Show()); break;
            case "": break;
            default:
                Console.WriteLine("unknown command: " + command + " (tap NAME, click X Y, type TEXT, back, wait SECONDS, show)");
                break;
        }
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    // Lets the game run, one frame at least.
    public static void Wait(float seconds)
    {
        // The clock here moves a fixed Engine.FrameTime of 0.02 s a frame, unlike Unity, whose
        // frames vary in length, so a wait becomes a frame count: 0.5 s gives 25 frames, 1.1 s
        // gives 55, and 0 still runs one frame so that a click, back key or typed text is handled.
        // The loop stops early once a script has asked to quit.
        var frames = Math.Max(1, (int)Math.Round(seconds / Engine.FrameTime));
        for (int i = 0; i < frames && !Engine.quitting; i++)
            Engine.Frame();
    }

    // A click at the screen centre of the scene object: it lands on whatever is in front there.
    public static void Tap(string name)
    {
        var target = GameObject.Find(name);
        if (target == null)
        {
            Console.WriteLine("tap: no scene object " + name);
            Wait(0);
            return;
        }
        var centre = ToScreen(target.transform.position);
        Click(centre.x, centre.y);
    }

    // The pixel of a world point: the inverse of Camera.ScreenToWorldPoint.
    static Vector2 ToScreen(Vector3 world)
    {
        return new Vector2(world.x * Screen.height / 10 + Screen.width / 2f, world.y * Screen.height / 10 + Screen.height / 2f);
    }

    // A click at pixel (x, y), origin bottom-left.
    public static void Click(float x, float y)
    {
        Input.click = new Vector2(x, y);
        Wait(0);
    }

    public static void Back()
    {
        Input.back = true;
        Wait(0);
    }

    // Text for the next text field.
    public static void Type(string text)
    {
        GUI.typed = text;
        Wait(0);
    }

    // The visible scene objects and the GUI controls of the last frame, rects in click coordinates.
    public static string Show()
    {
        Wait(0);
        var text = new StringBuilder();
        text.AppendLine("objects: name [tag] rect (x, y, width, height) material texture offset");
        foreach (var go in Engine.scene)
        {
            var renderer = go.renderer;
            if (renderer == null || !renderer.enabled)
                continue;
            Vector3 p = go.transform.position, s = go.transform.localScale;
            var corner = ToScreen(new Vector3(p.x - s.x / 2, p.y - s.y / 2, 0));
            var material = renderer.sharedMaterial;
            text.AppendLine(string.Format(CultureInfo.InvariantCulture, "  {0} [{1}] ({2:0.#}, {3:0.#}, {4:0.#}, {5:0.#}) {6} {7} {8}", go.name, go.tag,
                corner.x, corner.y,
                s.x * Screen.height / 10, s.y * Screen.height / 10, material == null ? "-" : material.name,
                material == null || material.mainTexture == null ? "-" : material.mainTexture.name, material == null ? "-" : material.mainTextureOffset.ToString()));
        }
        text.AppendLine("gui: kind rect (x, y, width, height) text");
        foreach (var control in GUI.controls)
        {
            var r = control.rect;
            text.AppendLine(string.Format(CultureInfo.InvariantCulture, "  {0} ({1:0.#}, {2:0.#}, {3:0.#}, {4:0.#}) {5}", control.kind, r.x, Screen.height - r.y - r.height, r.width, r.height, control.text));
        }
        return text.ToString();
    }
}
