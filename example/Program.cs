// The start: a console host that plays the engine's part. It makes the start scene (a Canvas, the
// main camera and the GameController with its inspector values) and fills in the one piece of
// prefab content the stand-in cannot make, SelectNode's level slots. Then it reads commands from
// standard input, one a line:
//   click NAME           taps the active object of that name
//   event NAME METHOD    delivers an animation clip's event (EndEvent, Event1, Event2) to it
//   wait SECONDS         steps that much game time
// After each command it prints the log lines it caused and the frames and nodes open.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static GameObject canvas;

    static void Main()
    {
        canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(1280, 720);
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        FillSelectNode();
        var go = new GameObject("GameController");
        go.SetActive(false);
        var game = go.AddComponent<GameController>();
        game.adsMode = AdsMode.GoogleMobileAds;
        game.isAds = true;
        game.androidName.AddRange(new[] { "com.example.othergame1", "com.example.othergame2" });
        Run("start", () => go.SetActive(true));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0) Run(line, () => Command(words));
        }
    }

    static void Command(string[] words)
    {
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
            default:
                throw new ArgumentException("unknown command: " + words[0]);
        }
    }

    static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) throw new ArgumentException("no active object named " + name);
        return go;
    }

    /// <summary>Runs a command and a frame, then prints what they logged and what is open.</summary>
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

    /// <summary>A slot (a SelectItem with its child Select) for each level row, ten to a page, and the page dots.</summary>
    static void FillSelectNode()
    {
        var node = Resources.Load<GameObject>("Prefabs/Node/SelectNode").GetComponent<SelectNode>();
        int count = JArray.Parse(Resources.Load<TextAsset>("Config/Level").text).Count;
        for (int i = 0; i < count; i++)
        {
            var item = new GameObject("SelectItem");
            item.transform.SetParent(node.levelPanel.content, false);
            item.transform.localPosition = new Vector3(1280 * (i / 10) + 200 * (i % 5), -200 * (i % 10 / 5));
            new GameObject("Select").transform.SetParent(item.transform, false);
            item.AddComponent<Image>();
            node.levelItemList.Add(item.AddComponent<SelectItem>());
        }
        for (int page = 0; page * 10 < count; page++)
        {
            var dot = new GameObject("Page" + page);
            dot.transform.SetParent(node.transform, false);
            dot.SetActive(false);
            node.selectIconList.Add(dot);
            node.levelPanelList.Add(-1280 * page);
        }
    }
}
