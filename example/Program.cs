// The start: a console host that plays the engine's part. It fills the scene content into the
// placeholder prefabs (SceneContent), makes the start scene (a Canvas, the main camera and the
// GameController with its inspector values) and reads commands from standard input, one a line:
//   click NAME           taps the active object of that name
//   event NAME METHOD    delivers an animation clip's event (EndEvent, Event1, Event2) to it
//   wait SECONDS         steps that much game time
//   drag ITEM TARGET     drags the bar's item onto the active object TARGET and drops it there
//   slide NAME VALUE     moves the slider to VALUE (0 to 1)
//   look NAME            prints what the object shows
// A NAME may go on with a path below that object (Item0/goodsNum). After each command it prints
// the log lines it caused and the frames and nodes open. Arguments: the ads mode (GoogleMobileAds,
// the default, or GDT) and noads for a game without ads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static readonly string[] androidName = { "com.example.othergame1", "com.example.othergame2" };
    static readonly Dictionary<string, int> argumentCounts = new Dictionary<string, int>
    {
        { "click", 1 }, { "event", 2 }, { "wait", 1 }, { "drag", 2 }, { "slide", 2 }, { "look", 1 },
    };
    static GameObject canvas;

    public static void Main(string[] args)
    {
        AdsMode adsMode = AdsMode.GoogleMobileAds;
        bool isAds = true;
        foreach (string arg in args)
        {
            if (arg == "noads") isAds = false;
            else if (!Enum.TryParse(arg, out adsMode))
            {
                Console.WriteLine("unknown argument: " + arg + " (the ads mode GoogleMobileAds or GDT, and noads)");
                return;
            }
        }
        Run("start " + adsMode + (isAds ? "" : " noads"), () => StartGame(adsMode, isAds));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0) Run(line, () => Command(words));
        }
    }

    /// <summary>Makes the start scene with the GameController's inspector values and runs its first frame.</summary>
    public static GameController StartGame(AdsMode adsMode, bool isAds)
    {
        SceneContent.Fill(androidName.Length);
        canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(1280, 720);
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        var go = new GameObject("GameController");
        go.SetActive(false);
        var game = go.AddComponent<GameController>();
        game.adsMode = adsMode;
        game.isAds = isAds;
        game.androidName.AddRange(androidName);
        go.SetActive(true);
        EngineHost.Step();
        return game;
    }

    public static void Command(params string[] words)
    {
        int count;
        if (!argumentCounts.TryGetValue(words[0], out count) || words.Length != count + 1)
            throw new ArgumentException("unknown command: " + string.Join(" ", words) + " (click NAME, event NAME METHOD, wait SECONDS, drag ITEM TARGET, slide NAME VALUE, look NAME)");
        switch (words[0])
        {
            case "click":
                EngineHost.Tap(Find(words[1]));
                break;
            case "event":
                EngineHost.AnimationEvent(Find(words[1]), words[2]);
                break;
            case "wait":
                EngineHost.Step(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "drag":
                Drag(words[1], words[2]);
                break;
            case "slide":
                Slider slider = Find(words[1]).GetComponent<Slider>();
                if (slider == null) throw new ArgumentException(words[1] + " is not a slider");
                slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
                break;
            case "look":
                Console.WriteLine(Look(Find(words[1])));
                break;
        }
    }

    /// <summary>The active object of that name, or the object at a path below it.</summary>
    static GameObject Find(string path)
    {
        string[] parts = path.Split(new[] { '/' }, 2);
        GameObject go = GameObject.Find(parts[0]);
        Transform t = go == null ? null : parts.Length == 1 ? go.transform : go.transform.Find(parts[1]);
        if (t == null || !t.gameObject.activeInHierarchy) throw new ArgumentException("no active object named " + path);
        return t.gameObject;
    }

    static IEnumerable<Transform> Tree(Transform t)
    {
        return new[] { t }.Concat(t.Cast<Transform>().SelectMany(Tree));
    }

    /// <summary>
    /// Drags the bar's item upward and drops it; over the target, the physics engine reports the
    /// overlap with the target's collider (one whose collider is on, where several share the name).
    /// </summary>
    static void Drag(string item, string target)
    {
        MenuGoodsItem slot = MenuFrame.Instance == null ? null : MenuFrame.Instance.FindGoods(item);
        if (slot == null || !slot.gameObject.activeInHierarchy) throw new ArgumentException("no item " + item + " in the bar");
        var targets = Tree(canvas.transform).Where(t => t.name == target && t.gameObject.activeInHierarchy).ToList();
        if (targets.Count == 0) throw new ArgumentException("no active object named " + target);
        Collider2D collider = targets.Select(t => t.GetComponent<Collider2D>()).FirstOrDefault(c => c != null && c.enabled);
        EngineHost.Drag(slot.gameObject, slot.transform.position + new Vector3(0, 2), delegate
        {
            if (collider != null) slot.goods.gameObject.SendMessage("OnTriggerEnter2D", collider);
        });
    }

    /// <summary>What the object shows: its text, sprite, colour where not white, a toggle's or slider's value, its active children.</summary>
    static string Look(GameObject go)
    {
        var parts = new List<string>();
        var text = go.GetComponent<Text>();
        if (text != null) parts.Add("text \"" + text.text + "\"");
        var image = go.GetComponent<Image>();
        if (image != null && image.sprite != null) parts.Add("sprite " + image.sprite.name);
        if (image != null && image.color != Color.white) parts.Add("colour " + image.color);
        var toggle = go.GetComponent<Toggle>();
        if (toggle != null) parts.Add("isOn " + toggle.isOn);
        var slider = go.GetComponent<Slider>();
        if (slider != null) parts.Add("value " + slider.value.ToString(CultureInfo.InvariantCulture));
        var children = go.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToList();
        if (children.Count > 0) parts.Add("children " + string.Join(", ", children));
        return go.name + ": " + string.Join("; ", parts);
    }

    /// <summary>
    /// Runs a command and a frame, then prints what they logged and what is open. A command the
    /// host cannot carry out prints one line.
    /// </summary>
    static void Run(string command, Action action)
    {
        TextWriter stdout = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
            EngineHost.Step();
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidOperationException)
        {
            log.WriteLine(e.Message);
        }
        catch (Exception e)
        {
            log.WriteLine("Exception: " + e);
        }
        finally
        {
            Console.SetOut(stdout);
        }
        Console.WriteLine("> " + command);
        foreach (string logLine in log.ToString().Split('\n').Where(l => l.Trim().Length > 0))
            Console.WriteLine("  " + logLine.TrimEnd());
        var open = canvas.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name);
        Console.WriteLine("  open: " + string.Join(", ", open));
    }
}
