// Stand-in for the engine's UnityEngine value types, statics, assets and built-in components, not the real engine.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) { this.x = x; this.y = y; }

    public static Vector2 zero => new Vector2(0, 0);
    public void Set(float newX, float newY) { x = newX; y = newY; }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 one => new Vector3(1, 1, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

    public static Color white => new Color(1, 1, 1);
    public static Color gray => new Color(.5f, .5f, .5f);
    public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
    public static bool operator !=(Color x, Color y) => !(x == y);
}

public static class Mathf
{
    public static int CeilToInt(float f) => (int)Math.Ceiling(f);
    public static int RoundToInt(float f) => (int)Math.Round(f);
    public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
    public static float Clamp01(float value) => Clamp(value, 0f, 1f);
}

public static class Time
{
    public static float time { get; internal set; }
    public static float deltaTime { get; internal set; }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message?.ToString() ?? "Null");
}

public enum KeyCode { None = 0, Escape = 27 }

public static class Input
{
    public static bool multiTouchEnabled { get; set; } = true;
    public static bool GetKeyDown(KeyCode key) => Host.keysDown.Contains(key);
}

public enum RuntimePlatform { OSXPlayer, WindowsPlayer, Android, LinuxPlayer }

public enum SystemLanguage { Chinese, English, ChineseSimplified, ChineseTraditional }

public static class Application
{
    public static string identifier => "local.puzzlegame";
    public static RuntimePlatform platform => OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
        : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
    public static string persistentDataPath => Directory.CreateDirectory(Host.PersistentDataPath).FullName;
    /// <summary>
    /// Only ChineseSimplified or English comes back here, picked by whether the UI culture's
    /// language is zh; Unity reports the device language from its full list of languages.
    /// </summary>
    public static SystemLanguage systemLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh"
        ? SystemLanguage.ChineseSimplified : SystemLanguage.English;

    /// <summary>
    /// Quit only writes a log line here, while in a Unity player it closes the application.
    /// </summary>
    public static void Quit() => Debug.Log("Application.Quit()");
}

public sealed class TextAsset : Object
{
    readonly byte[] raw;

    public TextAsset(string text) => this.text = text ?? "";
    internal TextAsset(string text, byte[] bytes) : this(text) => raw = bytes;

    public string text { get; }
    public byte[] bytes => raw ?? Encoding.UTF8.GetBytes(text);
}

public sealed class Sprite : Object { }

public sealed class AudioClip : Object { }

public class Material : Object
{
    public Vector2 mainTextureOffset { get; set; }
}

public sealed class Coroutine
{
    internal MonoBehaviour owner;
    internal IEnumerator steps;
    internal int frame;
    internal bool end;
    internal float until;
}

public sealed class WaitForSeconds
{
    internal readonly float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public sealed class WaitForEndOfFrame { }

public static class Resources
{
    // A Host.AddAsset one, else from a file Resources/path.* beside the program; cached.
    public static T Load<T>(string path) where T : Object
    {
        var type = typeof(T);
        if (Host.assets.TryGetValue(path, out var asset))
            return asset is GameObject g && typeof(Component).IsAssignableFrom(type) ? g.GetComponent<T>() : asset as T;
        if (Host.loaded.TryGetValue((path, type), out var hit))
            return (T)hit;
        var dir = Path.GetDirectoryName(Path.Combine(AppContext.BaseDirectory, "Resources", path));
        var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Min(StringComparer.Ordinal) : null;
        if (file == null || type.IsAbstract || type == typeof(GameObject) || type.IsSubclassOf(typeof(Component)))
            return null;
        var obj = type == typeof(TextAsset) ? new TextAsset(File.ReadAllText(file), File.ReadAllBytes(file))
            : (Object)Activator.CreateInstance(type, true);
        obj.name = Path.GetFileName(path);
        return (T)(Host.loaded[(path, type)] = obj);
    }
}

public class Camera : Behaviour
{
    public static Camera main => Host.behaviours.OfType<Camera>().FirstOrDefault(c => !c.destroyed && c.enabled && c.gameObject.Live);

    /// <summary>
    /// Returns the position unchanged, where Unity projects it through the camera into screen
    /// pixels.
    /// </summary>
    public Vector3 WorldToScreenPoint(Vector3 position) => position;
}

public class Renderer : Component
{
    [SerializeField] Material m_Material;
    bool own;

    // The renderer's own copy of the shared material, made on first use.
    public Material material
    {
        get => own ? m_Material : material = new Material { name = m_Material?.name, mainTextureOffset = m_Material?.mainTextureOffset ?? default };
        set { m_Material = value; own = true; }
    }
}

public class AudioSource : Behaviour
{
    [SerializeField] float m_Volume = 1f;

    [field: SerializeField] public AudioClip clip { get; set; }
    [field: SerializeField] public bool loop { get; set; }
    public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
    public bool isPlaying { get; private set; }

    /// <summary>
    /// Play only sets a flag and makes no sound, so isPlaying stays true until Stop; in Unity it
    /// turns false by itself when a clip that does not loop ends.
    /// </summary>
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}
