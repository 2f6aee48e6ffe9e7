// Stand-in for the Unity engine's player loop: the scene's objects, the life cycle messages
// (Awake, OnEnable, Start, Update, OnDisable, OnDestroy), coroutines and Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    internal static class Scene
    {
        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal object wait;
            internal int frame, phase;
            internal float until;
        }
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float at;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int frame, phase;

        /// <summary>Calls a message method of the script, if it has one; its exception is the caller's.</summary>
        internal static void Call(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = Method(mb.GetType(), name, arg != null);
            if (m == null) return;
            try
            {
                m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        static MethodInfo Method(Type type, string name, bool withArg)
        {
            string key = type.FullName + "." + name + withArg;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == (withArg ? 1 : 0));
            methods[key] = found;
            return found;
        }

        internal static void Awaken(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null) return;
            behaviours.Add(mb);
            if (!mb.go.activeInHierarchy) return;
            Awake(mb);
            Enable(mb);
        }

        static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            Call(mb, "Awake");
        }

        static void Enable(MonoBehaviour mb)
        {
            if (mb.onEnabled || !mb.isActiveAndEnabled || mb.destroyed) return;
            mb.onEnabled = true;
            Call(mb, "OnEnable");
        }

        static void Disable(MonoBehaviour mb)
        {
            if (!mb.onEnabled) return;
            mb.onEnabled = false;
            Call(mb, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour b)
        {
            var mb = b as MonoBehaviour;
            if (mb == null || !mb.go.inScene || !mb.go.activeInHierarchy) return;
            if (mb.enabled) Enable(mb); else Disable(mb);
        }

        /// <summary>After SetActive or a change of parent: wakes, enables or disables the scripts below.</summary>
        internal static void ActivityChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (!go.inScene || now == was) return;
            Visit(go, now);
        }

        static void Visit(GameObject go, bool now)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (now)
                {
                    Awake(mb);
                    Enable(mb);
                }
                else
                {
                    Disable(mb);
                    mb.StopAllCoroutines();
                }
            }
            foreach (var child in go.transform.children.ToList())
                if (child.go.activeSelf) Visit(child.go, now);
        }

        internal static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (var child in go.transform.children.ToList())
                foreach (var g in Tree(child.go)) yield return g;
        }

        /// <summary>An instantiated hierarchy joins the scene: its active scripts wake.</summary>
        internal static void Adopt(GameObject root)
        {
            foreach (var g in Tree(root))
            {
                g.inScene = true;
                objects.Add(g);
                behaviours.AddRange(g.components.OfType<MonoBehaviour>());
            }
            if (root.activeInHierarchy) Visit(root, true);
        }

        internal static void ToAsset(GameObject root)
        {
            foreach (var g in Tree(root))
            {
                g.inScene = false;
                objects.Remove(g);
                foreach (var mb in g.components.OfType<MonoBehaviour>()) behaviours.Remove(mb);
            }
        }

        internal static void Destroy(Object obj)
        {
            var go = obj as GameObject;
            var c = obj as Component;
            // Destroying a Transform is silently ignored here; Unity refuses it with an error
            // message.
            if (obj == null || (go != null && go.dying) || c is Transform) return;
            if (c != null)
            {
                var mb = c as MonoBehaviour;
                if (mb != null) End(mb);
                c.go.components.Remove(c);
                c.destroyed = true;
                return;
            }
            var tree = Tree(go).ToList();
            foreach (var g in tree) g.dying = true;
            foreach (var g in tree)
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToList()) End(mb);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            go.transform.parentTransform = null;
            foreach (var g in tree)
            {
                g.destroyed = true;
                foreach (var comp in g.components) comp.destroyed = true;
                objects.Remove(g);
            }
        }

        static void End(MonoBehaviour mb)
        {
            Disable(mb);
            if (mb.awoken) Call(mb, "OnDestroy");
            behaviours.Remove(mb);
            routines.RemoveAll(r => r.owner == mb);
            invokes.RemoveAll(i => i.owner == mb);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Advance(r);
            return new Coroutine();
        }

        static void Advance(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.wait = r.body.Current;
            r.frame = frame;
            r.phase = phase;
            var realtime = r.wait as WaitForSecondsRealtime;
            if (realtime != null) r.until = Time.realtimeSinceStartup + realtime.time;
        }

        static bool Ready(Routine r, bool endOfFrame)
        {
            if (r.wait is WaitForEndOfFrame) return endOfFrame && r.phase < phase;
            // Any yielded value other than WaitForEndOfFrame or WaitForSecondsRealtime, a
            // Coroutine included, resumes the routine on the next frame here. Unity holds a
            // routine that yields a Coroutine until that one finishes.
            if (endOfFrame || r.frame >= frame) return false;
            var realtime = r.wait as WaitForSecondsRealtime;
            return realtime == null || Time.realtimeSinceStartup >= r.until;
        }

        static void Resume(bool endOfFrame)
        {
            phase++;
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && Ready(r, endOfFrame)) Advance(r);
        }

        /// <summary>One frame: Start, Update, coroutines, Invoke timers, then the end of the frame.</summary>
        internal static void Frame(float step)
        {
            frame++;
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            // Real time advances only by the step given to each frame, not by the wall clock that
            // Unity's realtimeSinceStartup follows, so WaitForSecondsRealtime counts these steps.
            Time.realtimeSinceStartup += step;
            var live = behaviours.ToList();
            foreach (var mb in live)
            {
                if (mb.destroyed || mb.started || !mb.isActiveAndEnabled) continue;
                mb.started = true;
                Call(mb, "Start");
            }
            // Only Start and Update are sent each frame; Unity also sends FixedUpdate and
            // LateUpdate, which no script receives here.
            foreach (var mb in live)
                if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) Call(mb, "Update");
            Resume(false);
            foreach (var i in invokes.ToList())
            {
                if (!invokes.Contains(i) || Time.time < i.at) continue;
                invokes.Remove(i);
                Call(i.owner, i.method);
            }
            Resume(true);
        }
    }
}
