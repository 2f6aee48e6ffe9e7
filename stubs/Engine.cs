// Stand-in for the rest of the Unity engine that the game calls: time, input, application,
// player prefs, log, assets, audio and animation components (which play nothing), cameras,
// colliders, attributes, yield instructions and the Android bridge (whose calls are written).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        internal static float time { get; set; }
        internal static float realtimeSinceStartup { get; set; }
        public static float timeScale = 1;
    }

    public static class Input
    {
        internal static bool down;
        internal static GameObject pointerTarget;
        public static Vector3 mousePosition { get; internal set; }
        public static bool multiTouchEnabled { get; set; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
    }

    public static class Screen
    {
        public static int width { get { return 1080; } }
        public static float dpi { get { return 480; } }
    }

    public enum SystemLanguage { Chinese, English, Japanese, Korean, ChineseSimplified, ChineseTraditional, Unknown }

    public static class Application
    {
        public static int targetFrameRate { get; set; }
        public static bool runInBackground { get; set; }
        public static string persistentDataPath { get { return EngineHost.DataPath; } }
        /// <summary>From the process's UI culture.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                switch (c.TwoLetterISOLanguageName)
                {
                    case "en": return SystemLanguage.English;
                    case "ja": return SystemLanguage.Japanese;
                    case "ko": return SystemLanguage.Korean;
                    case "zh":
                        if (c.Name.Contains("Hant") || c.Name.EndsWith("TW") || c.Name.EndsWith("HK")) return SystemLanguage.ChineseTraditional;
                        return c.Name.Contains("Hans") || c.Name.EndsWith("CN") ? SystemLanguage.ChineseSimplified : SystemLanguage.Chinese;
                    default: return SystemLanguage.Unknown;
                }
            }
        }
        /// <summary>This host has no browser: the address goes to the console.</summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static bool HasKey(string key) { return ints.ContainsKey(key); }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    /// <summary>Plays nothing: there is no sound device.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public float volume = 1;
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
    }

    /// <summary>
    /// Plays nothing: there are no clips. It records that a clip was started, and the clip's events
    /// come from EngineHost.AnimationEvent.
    /// </summary>
    public class Animator : Behaviour
    {
        internal bool played;
        /// <summary>Whether its controller's default state plays a clip whenever its object is shown; the scene content sets it.</summary>
        public bool playsOnShow;
        public void SetBool(string name, bool value) { }
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { played = true; }
    }

    public class Canvas : Behaviour { }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (var go in Scene.objects)
                {
                    var cam = go.GetComponent<Camera>();
                    if (go.tag == "MainCamera" && cam != null && cam.isActiveAndEnabled) return cam;
                }
                return null;
            }
        }
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }

    /// <summary>There is no camera projection here: a screen point is a world point.</summary>
    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 scale = rect.lossyScale, d = (Vector3)screenPoint - rect.position;
            localPoint = new Vector2(scale.x == 0 ? 0 : d.x / scale.x, scale.y == 0 ? 0 : d.y / scale.y);
            return true;
        }
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
            return true;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        public float time;
        public WaitForSecondsRealtime(float time) { this.time = time; }
    }

    /// <summary>
    /// Stand-in for Android's Java objects: there is no Java VM and no Android activity here. A
    /// static field is an object of that name, and a call on it writes one line, shows nothing and
    /// answers nothing.
    /// </summary>
    public class AndroidJavaObject
    {
        readonly string name;
        public AndroidJavaObject(string name) { this.name = name; }
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject { return (T)new AndroidJavaObject(fieldName); }
        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine(name + ".Call: " + methodName + (args.Length > 0 ? " " + string.Join(", ", args) : ""));
        }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
