// Stand-in for the engine's host side (frame loop, copies, assets) behind the UnityEngine API, not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine;

// What the engine does around the game's scripts; for tests and the example, not for the game.
public static class Host
{
    const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    internal static readonly List<GameObject> objects = new();
    internal static readonly List<Behaviour> behaviours = new();
    internal static readonly Dictionary<string, Object> assets = new();
    internal static readonly Dictionary<(string, Type), Object> loaded = new();
    internal static HashSet<KeyCode> keysDown = new(), keysPressed = new();
    static readonly List<Coroutine> routines = new();
    static int frame;
    static bool endPhase;
    static string dataPath;

    public static event Action Resetting;

    public static string PersistentDataPath
    {
        get => dataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Application.identifier);
        set => dataPath = value;
    }

    // Scene load, time, keys, Start, Update, coroutines (InvokeRepeating too), end-of-frame coroutines.
    public static void Frame(float deltaTime = 1f / 60f)
    {
        SceneManager.Apply();
        frame++;
        Time.time += deltaTime;
        Time.deltaTime = deltaTime;
        keysDown = keysPressed;
        keysPressed = new();
        behaviours.RemoveAll(b => b.destroyed);
        // Only Start and Update run each frame, with Awake and OnDestroy called elsewhere; unlike
        // Unity, OnEnable, OnDisable, FixedUpdate and LateUpdate are never called.
        var now = behaviours.ToArray();
        foreach (var b in now)
            if (Runs(b) && !b.started)
            {
                b.started = true;
                Call(b, "Start");
            }
        foreach (var b in now)
            if (Runs(b) && b.started)
                Call(b, "Update");
        Resume();
        endPhase = true;
        Resume();
        endPhase = false;
    }

    public static void Frames(int count, float deltaTime = 1f / 60f)
    {
        for (var i = 0; i < count; i++)
            Frame(deltaTime);
    }

    // The key is down (Input.GetKeyDown) during the next frame.
    public static void PressKey(KeyCode key) => keysPressed.Add(key);

    public static void AddAsset(string path, Object obj) => assets[path] = obj;

    // A blank prefab outside the scene, null Object fields filled with blanks; registered at path.
    public static T Prefab<T>(string path) where T : Component
    {
        var c = NewAsset(Path.GetFileName(path), null).AddComponent<T>();
        Fill(c, 4);
        AddAsset(path, c.gameObject);
        return c;
    }

    // Forgets all objects, assets, coroutines, loads, keys, handlers; time 0; raises Resetting.
    public static void Reset()
    {
        foreach (var o in objects.ToArray<Object>().Concat(assets.Values).Concat(loaded.Values))
            Destroy(o);
        behaviours.Clear();
        routines.Clear();
        assets.Clear();
        loaded.Clear();
        keysDown.Clear();
        keysPressed.Clear();
        Time.time = Time.deltaTime = 0;
        frame = 0;
        endPhase = false;
        SceneManager.Reset();
        dataPath = null;
        Input.multiTouchEnabled = true;
        Resetting?.Invoke();
    }

    internal static IEnumerable<GameObject> SceneObjects() => objects.Where(g => g.Live);

    static bool Runs(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.Live;

    // Calls a parameterless method by name, any access.
    static void Call(Component target, string name)
    {
        MethodInfo m = null;
        for (var t = target.GetType(); m == null && t != null; t = t.BaseType)
            m = t.GetMethod(name, Declared, null, Type.EmptyTypes, null);
        m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    internal static void Awake(Component c)
    {
        if (c.awoken || !c.gameObject.Live)
            return;
        c.awoken = true;
        Call(c, "Awake");
    }

    // Awake for not yet awoken components of a subtree live in the scene.
    internal static void Wake(GameObject g)
    {
        if (!g.Live)
            return;
        foreach (var c in g.comps.ToArray())
            Awake(c);
        foreach (var child in g.transform.children.ToArray())
            Wake(child.gameObject);
    }

    static void OnDestroy(Component c)
    {
        if (c.awoken)
            Call(c, "OnDestroy");
    }

    internal static void Destroy(Object obj)
    {
        if (obj is null || obj.destroyed || obj is Transform)
            return;
        obj.destroyed = true;
        if (obj is Component c)
        {
            c.gameObject.comps.Remove(c);
            OnDestroy(c);
        }
        if (obj is not GameObject g)
            return;
        foreach (var child in g.transform.children.ToArray())
            Destroy(child.gameObject);
        foreach (var comp in g.comps)
        {
            comp.destroyed = true;
            OnDestroy(comp);
        }
        g.transform.parent?.children.Remove(g.transform);
        objects.Remove(g);
    }

    internal static Coroutine Start(MonoBehaviour owner, IEnumerator steps)
    {
        var r = new Coroutine { owner = owner, steps = steps };
        routines.Add(r);
        Step(r);
        return r;
    }

    // InvokeRepeating: a call on the first frame at or after next, then every rate seconds.
    internal static IEnumerator Repeating(MonoBehaviour target, string method, float next, float rate)
    {
        for (; ; next += rate)
        {
            do
                yield return null;
            while (Time.time < next);
            Call(target, method);
        }
    }

    static void Step(Coroutine r)
    {
        if (r.owner.destroyed || !r.steps.MoveNext())
        {
            routines.Remove(r);
            return;
        }
        var y = r.steps.Current;
        r.end = y is WaitForEndOfFrame;
        r.frame = frame + (r.end && !endPhase ? 0 : 1);
        r.until = y is WaitForSeconds w ? Time.time + w.seconds : float.MinValue;
    }

    static void Resume()
    {
        // Coroutines stop only when their owner is destroyed; unlike Unity, deactivating the
        // owner's GameObject leaves them running.
        foreach (var r in routines.ToArray())
            if (r.owner.destroyed || r.end == endPhase && frame >= r.frame && Time.time >= r.until)
                Step(r);
    }

    // Instantiate: a deep copy of the tree, inner references remapped, then Awake.
    internal static T Copy<T>(T original, Transform parent) where T : Object
    {
        var src = original as GameObject ?? (original as Component)?.gameObject;
        if (src == null)
            throw new ArgumentException("Instantiate: null, or not a GameObject or Component");
        var map = new Dictionary<Object, Object>();
        var made = new List<(Component, Component)>();
        Clone(src, parent, map, made).name = src.name + "(Clone)";
        foreach (var (from, to) in made)
            CopyFields(from, to, map, 0);
        foreach (var (_, to) in made)
            Awake(to);
        return (T)map[original];
    }

    static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> made)
    {
        var g = new GameObject(src.name) { active = src.active };
        g.transform.SetParent(parent, false);
        g.transform.localPosition = src.transform.localPosition;
        g.transform.localScale = src.transform.localScale;
        map[src] = g;
        map[src.transform] = g.transform;
        foreach (var c in src.comps.Skip(1))
        {
            map[c] = g.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            made.Add((c, (Component)map[c]));
        }
        foreach (var child in src.transform.children)
            Clone(child.gameObject, g.transform, map, made);
        return g;
    }

    // Instance fields (also inherited): public or [SerializeField], not [NonSerialized], not delegates.
    static IEnumerable<FieldInfo> Serialized(Type type)
    {
        for (var t = type; t != null; t = t.BaseType)
            foreach (var f in t.GetFields(Declared))
                if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false)
                    && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                    yield return f;
    }

    static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
    {
        // Each UnityEvent field of the copy starts as a new empty event, so listeners on the
        // original are lost; Unity copies an event's serialized persistent listeners.
        foreach (var f in Serialized(from.GetType()))
            f.SetValue(to, typeof(UnityEventBase).IsAssignableFrom(f.FieldType)
                ? Activator.CreateInstance(f.FieldType, true) : Remap(f.GetValue(from), map, depth));
    }

    // Objects of the tree become their copies; arrays, lists, the game's [Serializable] classes are copied.
    static object Remap(object value, Dictionary<Object, Object> map, int depth)
    {
        if (value is Object o)
            return map.TryGetValue(o, out var copy) ? copy : o;
        if (value is Array a)
        {
            var array = (Array)a.Clone();
            for (var i = 0; i < array.Length; i++)
                array.SetValue(Remap(array.GetValue(i), map, depth), i);
            return array;
        }
        var t = value?.GetType();
        if (value is IList list && t.IsGenericType)
        {
            var items = (IList)Activator.CreateInstance(t);
            foreach (var item in list)
                items.Add(Remap(item, map, depth));
            return items;
        }
        // Any other value comes back as is, so a class instance here, such as one not marked
        // [Serializable], ends up shared by original and copy; Unity does not serialize such a
        // field, so its copy keeps the field's initial value.
        if (t == null || !t.IsClass || depth > 7 || t.Assembly == typeof(object).Assembly || !t.IsDefined(typeof(SerializableAttribute), false))
            return value;
        var made = Activator.CreateInstance(t, true);
        CopyFields(value, made, map, depth + 1);
        return made;
    }

    internal static GameObject NewAsset(string name, Transform parent)
    {
        var g = new GameObject(name) { asset = parent is null };
        g.transform.SetParent(parent, false);
        return g;
    }

    // Blanks for null Object fields: child objects for GameObjects and components.
    static void Fill(Component c, int depth)
    {
        foreach (var f in Serialized(c.GetType()))
        {
            var t = f.FieldType;
            if (!typeof(Object).IsAssignableFrom(t) || t.IsAbstract || (Object)f.GetValue(c) != null)
                continue;
            var name = f.Name.StartsWith("<") ? f.Name.Substring(1, f.Name.IndexOf('>') - 1) : f.Name;
            Object value;
            if (t == typeof(GameObject) || t.IsSubclassOf(typeof(Component)))
            {
                var g = NewAsset(name, c.transform);
                var part = t == typeof(GameObject) ? null : g.GetComponent(t) ?? g.AddComponent(t);
                if (part != null && depth > 1)
                    Fill(part, depth - 1);
                value = (Object)part ?? g;
            }
            else
                value = (Object)Activator.CreateInstance(t, true);
            value.name = name;
            f.SetValue(c, value);
        }
    }
}
