// Stand-in for Unity's engine (UnityEngine): objects, GameObjects and components.
// Not Unity's code; a plain replacement so that the scripts build and run without Unity.
// What the engine does with them (messages, frames, cloning, destroying) is in UnityHost.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>False for null and for an object destroyed at the end of an earlier frame.</summary>
        public static implicit operator bool(Object obj) { return !ReferenceEquals(obj, null) && !obj.destroyed; }

        public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>Clones a GameObject with its children, components and their serialized fields.</summary>
        public static Object Instantiate(Object original)
        {
            var go = Prototype(original);
            return UnityHost.Clone(go, go.transform.position, go.transform.rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return UnityHost.Clone(Prototype(original), position, rotation);
        }

        private static GameObject Prototype(Object original)
        {
            if (!original)
                throw new ArgumentException("The Object you want to instantiate is null.");
            return (GameObject)original;
        }

        /// <summary>The object goes at the end of the current frame.</summary>
        public static void Destroy(Object obj)
        {
            UnityHost.QueueDestroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var t = target is Component c ? c.transform : ((GameObject)target).transform;
            while (t.parent != null)
                t = t.parent;
            t.gameObject.keptOnLoad = true;
        }

        /// <summary>Components of active objects only, as in Unity.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return UnityHost.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool keptOnLoad;
        private readonly Transform _transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            _transform.gameObject = this;
            components.Add(_transform);
            UnityHost.Objects.Add(this);
        }

        public Transform transform { get { return _transform; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>Becoming active awakes the components that have not been awoken yet.</summary>
        public void SetActive(bool value)
        {
            active = value;
            UnityHost.Awaken(this);
        }

        /// <summary>Awake runs at once on an active object, else when it first becomes active.</summary>
        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy)
                UnityHost.Awaken(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>This object and its descendants, skipping inactive ones as Unity does by default.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        private void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy)
                return;
            found.AddRange(components.OfType<T>());
            foreach (Transform child in _transform)
                child.gameObject.Collect(found);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
    }

    /// <summary>
    /// Its messages (Awake, Start, Update, LateUpdate, OnDestroy) are found by name whatever their
    /// access level and called by UnityHost.
    /// </summary>
    public class MonoBehaviour : Component
    {
    }

    /// <summary>Marks a non-public field that the editor sets and Instantiate copies.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
