using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps singletons, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the start (example/), which fills in the scene content, on the stand-in
/// engine with saves in a folder of the tests' own, and plays it through taps, drags and clip events.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter stdout = Console.Out;

    static GameTest()
    {
        EngineHost.DataPath = Path.Combine(Path.GetTempPath(), "puzzle-game-tests");
    }

    protected GameTest()
    {
        EngineHost.Reset();
        if (Directory.Exists(EngineHost.DataPath)) Directory.Delete(EngineHost.DataPath, true);
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Console.SetOut(log);
    }

    public void Dispose()
    {
        EngineHost.Reset();
        Console.SetOut(stdout);
    }

    protected static GameController StartGame(AdsMode adsMode = AdsMode.GoogleMobileAds, bool isAds = true)
    {
        return Program.StartGame(adsMode, isAds);
    }

    /// <summary>A new start of the game that keeps the saves.</summary>
    protected static void Restart()
    {
        EngineHost.Reset();
        StartGame();
    }

    /// <summary>Opens a level as the level select and the end screen do.</summary>
    protected static LevelFrame OpenLevel(int level)
    {
        FrameManager.Instance.OpenFrame(UtilPath.frameLv + level, true, delegate
        {
            FrameManager.Instance.CurrentFrame.ksAnim.Play();
        });
        EngineHost.Step();
        return FrameManager.Instance.CurrentFrame;
    }

    protected static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        Assert.True(go != null, "no active object " + name);
        return go;
    }

    protected static T Open<T>() where T : Component { return Find(typeof(T).Name).GetComponent<T>(); }

    protected static void Tap(string name) { EngineHost.Tap(Find(name)); }

    protected static void Event(string name, string method = "EndEvent")
    {
        EngineHost.AnimationEvent(Find(name), method);
        EngineHost.Step();
    }

    /// <summary>The opening animation, then the bar's transition.</summary>
    protected static void Intro()
    {
        Event("ksAnim");
        Event("gcAnim", "Event1");
        Event("gcAnim");
    }

    /// <summary>Plays a script: intro, tap X, end X, ev1 X, ev2 X (clip events), use ITEM ZONE (the start's drag), wait S.</summary>
    protected static void Play(string script)
    {
        foreach (string command in script.Split(';'))
        {
            string[] w = command.Trim().Split(' ');
            switch (w[0])
            {
                case "intro": Intro(); break;
                case "tap": Tap(w[1]); break;
                case "end": Event(w[1]); break;
                case "ev1": Event(w[1], "Event1"); break;
                case "ev2": Event(w[1], "Event2"); break;
                case "use": Program.Command("drag", w[1], w[2]); break;
                case "wait": EngineHost.Step(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
                default: throw new ArgumentException(command);
            }
        }
    }

    /// <summary>The result icon the end screen shows (cg a win, sb a fail).</summary>
    protected static string OverIcon()
    {
        return Open<OverNode>().icon.transform.Cast<Transform>().Last(t => t.gameObject.activeSelf).name;
    }
}
