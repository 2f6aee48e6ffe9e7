// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour): only the members the game, the example and the tests call. The life cycle is
// driven by Scene (Scene.cs); there is no renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        // A destroyed object equals null, as in the engine.
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        /// <summary>A deep copy of the hierarchy; references into the copied hierarchy point at the copies.</summary>
        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            // Only a GameObject or a component can be copied here; any other Object fails this
            // cast, while Unity also instantiates assets such as ScriptableObjects.
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Serialization.Clone(source, parent, map);
            // The copy keeps the source's name here; Unity appends "(Clone)" to the name of an
            // instantiated object.
            return (T)map[original];
        }

        /// <summary>
        /// Destruction takes effect at once here, so the object equals null right after this call;
        /// Unity delays it until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj) { Scene.Destroy(obj); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool inScene;
        internal bool dying;
        string objectTag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            components.Add(new RectTransform { go = this });
            this.inScene = inScene;
            if (inScene) Scene.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is taken as a tag here, unlike Unity, which throws when the tag is not
        /// defined in the project.
        /// </summary>
        public string tag { get { return objectTag; } set { objectTag = value; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            Scene.ActivityChanged(this, was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        /// <summary>Adds the components named by [RequireComponent] first.</summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            Component c = Create(type);
            if (inScene) Scene.Awaken(c);
            return c;
        }
        internal Component Create(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            Serialization.InitEmpty(c);
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        /// <summary>The active object of that name, the most recently made first.</summary>
        public static GameObject Find(string name)
        {
            return Scene.objects.LastOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        /// <summary>Calls the method of that name on every script of this object that has one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no script handles is ignored here; Unity's SendMessage by default
            // logs an error when it finds no receiver.
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                Scene.Call(mb, methodName, value);
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                Scene.EnabledChanged(this);
            }
        }
        public bool isActiveAndEnabled { get { return m_Enabled && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnabled;

        /// <summary>Runs the routine to its first yield now; the frames resume it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return Scene.StartCoroutine(this, routine); }
        public void StopAllCoroutines() { Scene.routines.RemoveAll(r => r.owner == this); }
        public void Invoke(string methodName, float time)
        {
            Scene.invokes.Add(new Scene.Invocation { owner = this, method = methodName, at = Time.time + time });
        }
        public void CancelInvoke(string methodName)
        {
            Scene.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        [SerializeField] Vector3 m_LocalPosition;
        [SerializeField] Vector3 m_LocalScale = Vector3.one;
        [SerializeField] Vector3 m_LocalEulerAngles;

        public Transform parent { get { return parentTransform; } }
        public void SetParent(Transform p) { SetParent(p, true); }
        /// <summary>A scene object put under a prefab asset becomes part of that asset.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position, scale = lossyScale;
            bool was = go.activeInHierarchy;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
                localScale = p == null ? scale : Divide(scale, p.lossyScale);
            }
            if (p != null && !p.go.inScene && go.inScene) Scene.ToAsset(go);
            else Scene.ActivityChanged(go, was);
        }
        public void SetAsLastSibling()
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }
        /// <summary>A child by name, or by a path of names joined with '/'.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        /// <summary>
        /// Iterates a copy of the children, so reparenting or destroying them inside a foreach does
        /// not disturb the loop; Unity's enumerator walks the live children by index.
        /// </summary>
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        /// <summary>There is no rotation in the hierarchy's positions: world = parent + parent scale * local.</summary>
        public Vector3 position
        {
            get { return parent == null ? m_LocalPosition : parent.position + Vector3.Scale(parent.lossyScale, m_LocalPosition); }
            set { m_LocalPosition = parent == null ? value : Divide(value - parent.position, parent.lossyScale); }
        }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
        public Vector3 lossyScale { get { return parent == null ? m_LocalScale : Vector3.Scale(parent.lossyScale, m_LocalScale); } }
        /// <summary>Angles read back in 0..360, as the engine reports them.</summary>
        public Vector3 localEulerAngles
        {
            get { return m_LocalEulerAngles; }
            set { m_LocalEulerAngles = new Vector3(Mathf.Repeat(value.x, 360), Mathf.Repeat(value.y, 360), Mathf.Repeat(value.z, 360)); }
        }
        public Quaternion rotation
        {
            get
            {
                Vector3 e = parent == null ? m_LocalEulerAngles : parent.rotation.eulerAngles + m_LocalEulerAngles;
                return new Quaternion { eulerAngles = new Vector3(Mathf.Repeat(e.x, 360), Mathf.Repeat(e.y, 360), Mathf.Repeat(e.z, 360)) };
            }
        }

        static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        }
    }

    /// <summary>Every transform here is a RectTransform.</summary>
    public sealed class RectTransform : Transform
    {
        [SerializeField] Vector2 m_SizeDelta = new Vector2(100, 100);
        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
    }
}
