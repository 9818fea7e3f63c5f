// Stand-in for the host side of Unity's player: not Unity's API, and never called by the game's
// scripts. The example and the tests call it to do what the player and the editor do: run
// frames, hold assets under their paths, load an empty scene, set a serialized field.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class UnityHost
{
    internal static readonly List<GameObject> Objects = new List<GameObject>();
    private static readonly List<Object> DestroyQueue = new List<Object>();

    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    /// <summary>
    /// One frame of the given length: Start on behaviours that have not started, then Update,
    /// then LateUpdate on the active ones, then what Destroy marked goes (OnDestroy called).
    /// </summary>
    public static void RunFrame(float seconds)
    {
        Time.unscaledDeltaTime = seconds;
        Time.deltaTime = seconds * Time.timeScale;
        Time.time += Time.deltaTime;

        var behaviours = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
        foreach (var b in behaviours.Where(b => !b.started && b.gameObject.activeInHierarchy))
        {
            b.started = true;
            Send(b, "Start");
        }
        foreach (var message in new[] { "Update", "LateUpdate" })
            foreach (var b in behaviours.Where(b => b.started && b.gameObject.activeInHierarchy))
                Send(b, message);

        while (DestroyQueue.Count > 0)
        {
            var obj = DestroyQueue[0];
            DestroyQueue.RemoveAt(0);
            DestroyNow(obj);
        }
    }

    /// <summary>
    /// Resources.Load(path) returns the asset from now on. A prefab is a GameObject built inactive:
    /// it leaves the scene and only its clones run.
    /// </summary>
    public static void AddAsset(string path, Object asset)
    {
        Resources.Assets[path] = asset;
        if (asset is GameObject prefab)
            foreach (var t in Descendants(prefab))
                Objects.Remove(t.gameObject);
    }

    /// <summary>As loading a new scene: every root object not kept by DontDestroyOnLoad goes.</summary>
    public static void UnloadScene()
    {
        foreach (var go in Objects.ToArray())
            if (go.transform.parent == null && !go.keptOnLoad)
                DestroyNow(go);
    }

    /// <summary>The inspector's part: sets a field of a component, whatever its access level.</summary>
    public static void SetField(Object target, string field, object value)
    {
        for (var type = target.GetType(); type != null; type = type.BaseType)
        {
            var f = type.GetField(field, Members);
            if (f != null)
            {
                f.SetValue(target, value);
                return;
            }
        }
        throw new ArgumentException("No field " + field + " in " + target.GetType());
    }

    private static IEnumerable<Transform> Descendants(GameObject go)
    {
        yield return go.transform;
        foreach (Transform child in go.transform)
            foreach (var t in Descendants(child.gameObject))
                yield return t;
    }

    internal static void QueueDestroy(Object obj)
    {
        if (obj && !DestroyQueue.Contains(obj))
            DestroyQueue.Add(obj);
    }

    private static void DestroyNow(Object obj)
    {
        if (!obj)
            return;
        if (obj is Component c)
        {
            Finish(c);
            c.gameObject.components.Remove(c);
            return;
        }

        var go = (GameObject)obj;
        foreach (Transform child in go.transform)
            DestroyNow(child.gameObject);
        foreach (var component in go.components.ToArray())
            Finish(component);
        if (go.transform.parent != null)
            go.transform.parent.children.Remove(go.transform);
        go.destroyed = true;
        Objects.Remove(go);
    }

    private static void Finish(Component c)
    {
        if (c.awoken)
            Send(c, "OnDestroy");
        c.destroyed = true;
    }

    internal static void Awaken(GameObject go)
    {
        if (!go.activeInHierarchy)
            return;
        foreach (var c in go.components.ToArray())
            Awaken(c);
        foreach (Transform child in go.transform)
            Awaken(child.gameObject);
    }

    internal static void Awaken(Component c)
    {
        if (c.awoken)
            return;
        c.awoken = true;
        Send(c, "Awake");
    }

    /// <summary>Calls a message by name; an exception is logged and the frame goes on, as in Unity.</summary>
    private static void Send(Component c, string message)
    {
        if (!(c is MonoBehaviour))
            return;
        for (var type = c.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
        {
            var m = type.GetMethod(message, Members, null, Type.EmptyTypes, null);
            if (m == null)
                continue;
            try
            {
                m.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return;
        }
    }

    /// <summary>
    /// A clone of the object, its children and each component's serialized fields (public or
    /// [SerializeField]); references into the cloned tree point at the clone. It stands at the
    /// root and awakes if active.
    /// </summary>
    internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
    {
        var map = new Dictionary<Object, Object>();
        var root = CloneTree(original, null, map);
        root.name = original.name + "(Clone)";
        root.transform.localPosition = position;
        root.transform.localRotation = rotation;
        foreach (var pair in map)
            if (pair.Key is Component && !(pair.Key is Transform))
                CopyFields(pair.Key, pair.Value, map);
        Awaken(root);
        return root;
    }

    private static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
    {
        var clone = new GameObject(original.name) { active = original.active };
        var t = clone.transform;
        var o = original.transform;
        t.parent = parent;
        t.localPosition = o.localPosition;
        t.localRotation = o.localRotation;
        t.localScale = o.localScale;
        map[original] = clone;
        map[o] = t;
        foreach (var c in original.components.Where(c => !(c is Transform)))
        {
            var copy = (Component)Activator.CreateInstance(c.GetType(), true);
            copy.gameObject = clone;
            clone.components.Add(copy);
            map[c] = copy;
        }
        foreach (Transform child in o)
            CloneTree(child.gameObject, t, map);
        return clone;
    }

    private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
    {
        for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
            foreach (var f in type.GetFields(Members))
                if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                    f.SetValue(to, Remap(f.GetValue(from), map));
    }

    private static object Remap(object value, Dictionary<Object, Object> map)
    {
        if (value is Object o)
            return map.TryGetValue(o, out var clone) ? clone : o;
        if (value is Array a)
        {
            var copy = (Array)a.Clone();
            for (var i = 0; i < a.Length; i++)
                copy.SetValue(Remap(a.GetValue(i), map), i);
            return copy;
        }
        return value;
    }
}
