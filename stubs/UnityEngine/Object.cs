// Stand-in for the engine's UnityEngine object model (Object, GameObject, Component, ...), not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    public virtual string name { get; set; }

    // A destroyed object compares equal to null, as in the engine.
    public static bool operator ==(Object a, Object b)
    {
        bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
        return an || bn ? an && bn : ReferenceEquals(a, b);
    }

    public static bool operator !=(Object a, Object b) => !(a == b);
    public static implicit operator bool(Object o) => !(o is null || o.destroyed);

    public static T Instantiate<T>(T original) where T : Object => Host.Copy(original, null);
    public static T Instantiate<T>(T original, Transform parent) where T : Object => Host.Copy(original, parent);
    /// <summary>
    /// worldPositionStays is ignored, so the copy always keeps its local position under parent; in
    /// Unity, true keeps the original's world position instead.
    /// </summary>
    public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        => Host.Copy(original, parent);
    /// <summary>
    /// Destroy acts at once here, as DestroyImmediate does; Unity delays Destroy until after the
    /// current Update loop.
    /// </summary>
    public static void Destroy(Object obj) => Host.Destroy(obj);
    public static void DestroyImmediate(Object obj) => Host.Destroy(obj);
    public static T[] FindObjectsOfType<T>() where T : Object
        => Host.SceneObjects().SelectMany(g => g.comps).OfType<T>().ToArray();

    public static void DontDestroyOnLoad(Object target)
    {
        var g = target is Component c ? c.gameObject : target as GameObject;
        if (g != null)
            g.transform.Root.gameObject.keep = true;
    }
}

public sealed class GameObject : Object
{
    internal readonly List<Component> comps = new();
    internal bool active = true, asset, keep;

    public GameObject() : this("New Game Object") { }

    public GameObject(string name)
    {
        this.name = name;
        Host.objects.Add(this);
        // Each GameObject here gets a RectTransform; Unity gives a new GameObject a plain
        // Transform.
        Attach(new RectTransform());
    }

    public Transform transform => (Transform)comps[0];
    public bool activeSelf => active;
    public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
    // Active in the scene (not in a prefab asset): its lifecycle runs.
    internal bool Live => !destroyed && activeInHierarchy && !transform.Root.gameObject.asset;

    public void SetActive(bool value)
    {
        active = value;
        Host.Wake(this);
    }

    public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
    internal Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);
    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type componentType)
    {
        foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            if (GetComponent(r.type) == null)
                AddComponent(r.type);
        var c = Attach((Component)Activator.CreateInstance(componentType, true));
        Host.Awake(c);
        return c;
    }

    internal Component Attach(Component c)
    {
        c.go = this;
        comps.Add(c);
        if (c is Behaviour b)
            Host.behaviours.Add(b);
        return c;
    }

    public T[] GetComponentsInChildren<T>() => Tree().SelectMany(g => g.comps.OfType<T>()).ToArray();

    // Itself and its descendants, active ones only.
    IEnumerable<GameObject> Tree()
        => activeInHierarchy ? transform.children.SelectMany(t => t.gameObject.Tree()).Prepend(this) : Enumerable.Empty<GameObject>();

    public static GameObject Find(string name) => Host.SceneObjects().FirstOrDefault(g => g.name == name);
}

public class Component : Object
{
    internal GameObject go;
    internal bool awoken;

    public GameObject gameObject => go;
    public Transform transform => go.transform;
    public override string name { get => go.name; set => go.name = value; }
    public T GetComponent<T>() => go.GetComponent<T>();
    public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
}

public class Behaviour : Component
{
    [SerializeField] bool m_Enabled = true;
    internal bool started;

    public bool enabled { get => m_Enabled; set => m_Enabled = value; }
}

public class MonoBehaviour : Behaviour
{
    public Coroutine StartCoroutine(IEnumerator routine) => Host.Start(this, routine);

    public void InvokeRepeating(string methodName, float time, float repeatRate)
        => StartCoroutine(Host.Repeating(this, methodName, Time.time + time, repeatRate));
}

public class Transform : Component
{
    Transform up;
    internal readonly List<Transform> children = new();

    public Vector3 localPosition { get; set; }
    public Vector3 localScale { get; set; } = Vector3.one;
    public Vector3 position
    {
        // World position is only the sum of local positions up the chain; unlike Unity, parent
        // scale and rotation play no part.
        get => up is null ? localPosition : up.position + localPosition;
        set => localPosition = up is null ? value : value - up.position;
    }
    public Transform parent { get => up; set => SetParent(value, true); }
    public int childCount => children.Count;
    internal Transform Root => up is null ? this : up.Root;

    public Transform GetChild(int index) => children[index];
    public void SetParent(Transform parent) => SetParent(parent, true);

    public void SetParent(Transform parent, bool worldPositionStays)
    {
        var world = position;
        up?.children.Remove(this);
        up = parent;
        parent?.children.Add(this);
        if (worldPositionStays)
            position = world;
        Host.Wake(gameObject);
    }
}

public class RectTransform : Transform { }

public sealed class SerializeField : Attribute { }

public sealed class HideInInspector : Attribute { }

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class RequireComponent : Attribute
{
    internal readonly Type type;

    public RequireComponent(Type requiredComponent) => type = requiredComponent;
}
