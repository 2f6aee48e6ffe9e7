// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems):
// only the members the game, the example and the tests call. Nothing is drawn; a tap on a Button or
// a Toggle works as in the engine.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke() { foreach (var call in calls.ToList()) call(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke(T0 arg0) { foreach (var call in calls.ToList()) call(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    /// <summary>Raycasts find the object the host's pointer is over.</summary>
    public class EventSystem
    {
        static readonly EventSystem system = new EventSystem();
        /// <summary>
        /// This is always the same instance here; Unity's EventSystem.current is null while no
        /// EventSystem is in the scene.
        /// </summary>
        public static EventSystem current { get { return system; } }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            // The pointer's position is ignored and the only possible hit is Input.pointerTarget;
            // Unity raycasts at eventData.position and can report several objects, nearest first.
            GameObject target = Input.pointerTarget;
            if (target != null && target.activeInHierarchy) raycastResults.Add(new RaycastResult { gameObject = target });
        }
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static EventFunction<IPointerClickHandler> pointerClickHandler { get { return (h, d) => h.OnPointerClick((PointerEventData)d); } }
        public static EventFunction<IBeginDragHandler> beginDragHandler { get { return (h, d) => h.OnBeginDrag((PointerEventData)d); } }
        public static EventFunction<IDragHandler> dragHandler { get { return (h, d) => h.OnDrag((PointerEventData)d); } }
        public static EventFunction<IEndDragHandler> endDragHandler { get { return (h, d) => h.OnEndDrag((PointerEventData)d); } }

        /// <summary>Calls every enabled handler of the object; false when it has none.</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            var handlers = target.components.OfType<T>().Where(h => !(h is Behaviour) || ((Behaviour)(object)h).isActiveAndEnabled).ToList();
            foreach (var h in handlers) functor(h, eventData);
            return handlers.Count > 0;
        }

        /// <summary>The first object from root up its parents that handles the event gets it.</summary>
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            for (Transform t = root.transform; t != null; t = t.parent)
                if (Execute(t.gameObject, eventData, callbackFunction)) return t.gameObject;
            return null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] float m_FillAmount = 1;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
        /// <summary>Nothing is drawn here, so a sprite has no pixel size to take.</summary>
        public void SetNativeSize() { }
    }

    public class Text : Behaviour
    {
        [SerializeField] string m_Text = "";
        public string text { get { return m_Text; } set { m_Text = value; } }
    }

    public class Button : Behaviour, IPointerClickHandler
    {
        [SerializeField] bool m_Interactable = true;
        readonly UnityEvent m_OnClick = new UnityEvent();
        public UnityEvent onClick { get { return m_OnClick; } }
        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable) onClick.Invoke();
        }
    }

    public class Toggle : Behaviour, IPointerClickHandler
    {
        [SerializeField] bool m_IsOn;
        readonly UnityEvent<bool> m_OnValueChanged = new UnityEvent<bool>();
        public UnityEvent<bool> onValueChanged { get { return m_OnValueChanged; } }
        /// <summary>A change of value calls the listeners.</summary>
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                onValueChanged.Invoke(value);
            }
        }
        public void OnPointerClick(PointerEventData eventData)
        {
            // Here a click flips the value whenever the toggle is active and enabled; Unity's
            // Toggle also ignores clicks while it is not interactable.
            if (isActiveAndEnabled) isOn = !isOn;
        }
    }

    public class Slider : Behaviour
    {
        [SerializeField] float m_Value;
        readonly UnityEvent<float> m_OnValueChanged = new UnityEvent<float>();
        public UnityEvent<float> onValueChanged { get { return m_OnValueChanged; } }
        /// <summary>Kept in 0..1; a change of value calls the listeners.</summary>
        public float value
        {
            get { return m_Value; }
            set
            {
                // The range is fixed at 0..1 here, while Unity clamps to minValue..maxValue, 0 and
                // 1 by default, and can round to whole numbers.
                value = Mathf.Clamp01(value);
                if (m_Value == value) return;
                m_Value = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content;
    }
}
