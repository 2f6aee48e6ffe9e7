// Stand-in only, not part of the Unity engine: the host's part that the example and the tests
// play. It steps frames, taps objects, drags them, delivers animation clip events and clears the
// scene between runs.
using System;
using System.IO;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class EngineHost
    {
        const float FrameTime = 1f / 60;
        /// <summary>What Application.persistentDataPath answers; set it before the game first reads it.</summary>
        public static string DataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PuzzleGame");

        /// <summary>Runs the frames of that much time, at least one.</summary>
        public static void Step(float seconds = 0)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames; i++) Scene.Frame(FrameTime);
        }

        /// <summary>
        /// A tap on an active object: the pointer is over it and the button goes down for one frame,
        /// and the click reaches the first object up the hierarchy that handles clicks.
        /// </summary>
        public static void Tap(GameObject go)
        {
            if (!go.activeInHierarchy) throw new InvalidOperationException(go.name + " is not active: it cannot be tapped");
            Input.mousePosition = go.transform.position;
            Input.pointerTarget = go;
            Input.down = true;
            var data = new PointerEventData(EventSystem.current) { position = Input.mousePosition };
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerClickHandler);
            Step();
            Input.down = false;
        }

        /// <summary>Drags the object from where it is to a world point; beforeDrop runs over the target.</summary>
        public static void Drag(GameObject go, Vector3 to, Action beforeDrop = null)
        {
            Vector3 from = go.transform.position;
            var data = new PointerEventData(EventSystem.current) { position = from };
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.beginDragHandler);
            Step();
            foreach (var point in new[] { Vector3.Lerp(from, to, 0.5f), to })
            {
                data.position = point;
                ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.dragHandler);
                Step();
            }
            if (beforeDrop != null) beforeDrop();
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.endDragHandler);
            Step();
        }

        /// <summary>
        /// A clip's event, as the animation system sends it: only once a clip was started, or while
        /// the default state plays, while the object and its Animator run.
        /// </summary>
        public static void AnimationEvent(GameObject go, string methodName)
        {
            var animator = go.GetComponent<Animator>();
            if (!go.activeInHierarchy || animator == null || !animator.enabled || !(animator.played || animator.playsOnShow))
                throw new InvalidOperationException(go.name + " is not playing a clip: no clip event reaches it");
            go.SendMessage(methodName);
        }

        /// <summary>Destroys every object of the scene and forgets the player prefs, as a new start of the game.</summary>
        public static void Reset()
        {
            for (int i = 0; i < 10 && Scene.objects.Count > 0; i++)
                foreach (var go in Scene.objects.Where(g => g.transform.parent == null).ToList()) Object.Destroy(go);
            Scene.routines.Clear();
            Scene.invokes.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Input.down = false;
            Input.pointerTarget = null;
        }
    }
}
