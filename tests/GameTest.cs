using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps singletons, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as its start scene does, on the stand-in engine, with saves in a folder of the
/// tests' own, and plays it through taps, drags and clip events. The scene data that a real prefab
/// holds (level slots, scene names, list items, an Animator where a script fetches one) is filled
/// into the kept placeholder prefabs before the game loads them.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter stdout = Console.Out;
    static readonly HashSet<int> filledLevels = new HashSet<int>();

    static GameTest()
    {
        EngineHost.DataPath = Path.Combine(Path.GetTempPath(), "puzzle-game-tests");
        FillPrefabs();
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

    protected static GameObject Prefab(string path) { return Resources.Load<GameObject>("Prefabs/" + path); }

    static GameObject Child(Transform parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.AddComponent<Image>();
        return go;
    }

    static void FillPrefabs()
    {
        var select = Prefab("Node/SelectNode").GetComponent<SelectNode>();
        for (int i = 0; i < 30; i++)
        {
            GameObject item = Child(select.levelPanel.content, "SelectItem");
            Child(item.transform, "Select");
            select.levelItemList.Add(item.AddComponent<SelectItem>());
        }
        for (int page = 0; page < 3; page++)
        {
            GameObject dot = Child(select.transform, "Page" + page);
            dot.SetActive(false);
            select.selectIconList.Add(dot);
            select.levelPanelList.Add(-1280 * page);
        }
        Prefab("Frame/MenuFrame").GetComponent<MenuFrame>().prefab.goods.gameObject.AddComponent<Animator>();
        var hint = Prefab("Node/HintNode").GetComponent<HintNode>();
        GameObject hintItem = Child(hint.grid, "HintItem");
        hint.hintItems.Add(hintItem.AddComponent<HintItem>());
        hint.hintItems[0].image = hintItem.GetComponent<Image>();
        hint.hintItems[0].text = hintItem.AddComponent<Text>();
        Prefab("Node/MenuNode").GetComponent<MenuNode>().btnList.Add(Child(Prefab("Node/MenuNode").transform, "0"));
        GameObject effect = Prefab("Effect/ClickEffects");
        effect.AddComponent<AlternateAnimation>().ObjectFrames.AddRange(new[] { Child(effect.transform, "f0"), Child(effect.transform, "f1") });
    }

    /// <summary>Scene names of Lv_N: field d_x is dN_x (its pieces d_x1 … share it), field sw_x is swN_x.</summary>
    static void FillLevel(int level)
    {
        if (!filledLevels.Add(level)) return;
        GameObject frame = Prefab("Frame/Lv_" + level);
        var fields = frame.transform.Cast<Transform>().Select(t => t.name).ToList();
        foreach (Transform t in frame.transform)
        {
            if (t.name.StartsWith("sw_")) t.name = "sw" + level + t.name.Substring(2);
            if (!t.name.StartsWith("d_")) continue;
            string item = t.name.TrimEnd("0123456789".ToCharArray());
            t.name = "d" + level + (fields.Contains(item) ? item : t.name).Substring(1);
        }
        frame.GetComponent<LevelFrame>().isMove = true;
    }

    protected static GameController StartGame(AdsMode adsMode = AdsMode.GoogleMobileAds, bool isAds = true)
    {
        var canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(1280, 720);
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        var go = new GameObject("GameController");
        go.SetActive(false);
        var game = go.AddComponent<GameController>();
        game.adsMode = adsMode;
        game.isAds = isAds;
        game.androidName.Add("com.example.other");
        go.SetActive(true);
        EngineHost.Step();
        return game;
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
        FillLevel(level);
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

    static IEnumerable<Transform> Tree(Transform t)
    {
        return new[] { t }.Concat(t.Cast<Transform>().SelectMany(Tree));
    }

    /// <summary>
    /// Drags the item from the bar onto the level's object of that name whose collider is on (one is
    /// made where the level has none), as the physics engine reports the overlap.
    /// </summary>
    protected static void Use(string item, string zone)
    {
        MenuGoodsItem slot = MenuFrame.Instance.FindGoods(item);
        Assert.True(slot != null, "no " + item + " in the bar");
        Transform frame = FrameManager.Instance.CurrentFrame.transform;
        Transform target = Tree(frame).FirstOrDefault(t => t.name == zone && (t.GetComponent<BoxCollider2D>() == null || t.GetComponent<BoxCollider2D>().enabled));
        if (target == null) target = Child(frame, zone).transform;
        var collider = target.GetComponent<BoxCollider2D>() ?? target.gameObject.AddComponent<BoxCollider2D>();
        EngineHost.Drag(slot.gameObject, slot.transform.position + new Vector3(0, 2),
            () => slot.goods.gameObject.SendMessage("OnTriggerEnter2D", collider));
    }

    /// <summary>Plays a script: intro, tap X, end X, ev1 X, ev2 X (clip events), use ITEM ZONE, wait S, hide X Y … (scene data).</summary>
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
                case "use": Use(w[1], w[2]); break;
                case "wait": EngineHost.Step(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
                case "hide": foreach (Transform t in Tree(FrameManager.Instance.CurrentFrame.transform).Where(t => w.Contains(t.name))) t.gameObject.SetActive(false); break;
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
