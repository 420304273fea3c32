// Stand-in for the engine's UnityEngine.SceneManagement API, not the real engine.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name { get; internal set; }
}

public enum LoadSceneMode { Single, Additive }

public static class SceneManager
{
    internal static string active = "", pending;

    public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

    // Applied at the start of the next Host.Frame.
    public static void LoadScene(string sceneName) => pending = sceneName;

    public static Scene GetActiveScene() => new Scene { name = active };

    internal static void Apply()
    {
        if (pending == null)
            return;
        foreach (var g in Host.objects.ToArray())
            if (g.transform.parent is null && !g.asset && !g.keep)
                Host.Destroy(g);
        active = pending;
        pending = null;
        // The new scene starts empty: no objects are loaded for its name, unlike Unity.
        sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
    }

    internal static void Reset()
    {
        active = "";
        pending = null;
        sceneLoaded = null;
    }
}
