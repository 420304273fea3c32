// The host example: does the engine's part of starting the game. It creates the launch scene's two
// objects, runs frames until the first scene load is applied, and prints the scene that loaded.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static int Main()
    {
        string loaded = null;
        SceneManager.sceneLoaded += (scene, mode) => loaded = scene.name;

        new GameObject("Launch").AddComponent<Launch>();
        new GameObject("LaunchScene").AddComponent<LaunchScene>();

        for (int frame = 0; frame < 600 && loaded == null; frame++)
        {
            Host.Frame();
        }
        System.Console.WriteLine(loaded == null ? "no scene loaded" : "Loaded scene: " + loaded);
        return loaded == null ? 1 : 0;
    }
}
