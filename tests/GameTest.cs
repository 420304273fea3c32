using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SolsaVia;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh world for each test: the engine stand-in reset, a save folder of the test's own, and the
/// objects that the game's prefabs and scenes would hold, built blank by Host.
/// </summary>
public abstract class GameTest : System.IDisposable
{
    private readonly string m_SaveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + System.Guid.NewGuid().ToString("N"));

    /// <summary>What the engine instantiates when a scene of that name loads.</summary>
    protected readonly Dictionary<string, GameObject> Scenes = new Dictionary<string, GameObject>();

    protected GameTest()
    {
        NewWorld();
    }

    public void Dispose()
    {
        Host.Reset();
        if (Directory.Exists(m_SaveFolder))
        {
            Directory.Delete(m_SaveFolder, true);
        }
    }

    /// <summary>The world as a new run of the program finds it: only the save folder stays.</summary>
    protected void NewWorld()
    {
        Host.Reset();
        Host.PersistentDataPath = m_SaveFolder;
        EXADSManager.Init(null);
        EXAnalysis.Init(null);
        Host.Prefab<GameUI>("UI/GameUI").TipBtn.gameObject.AddComponent<Image>();
        Host.Prefab<BagPanel>("UI/BagPanel");
        Host.Prefab<GameWinPanel>("UI/GameWinPanel");
        Host.Prefab<GameLosePanel>("UI/GameLosePanel");
        Host.Prefab<BagItemPanel>("UI/BagItemPanel");
        Host.Prefab<TipPanel>("UI/TipPanel");
        Host.Prefab<SetUpPanel>("UI/SetUpPanel");
        Host.Prefab<AnswerPanel>("UI/AnswerPanel");
        Host.Prefab<GuidePanel>("UI/GuidePanel");
        Host.Prefab<Level1Panel>("UI/Level1Panel");
        Host.Prefab<Level2Panel>("UI/Level2Panel");
        Host.Prefab<Level3Panel>("UI/Level3Panel");
        Host.Prefab<AchievementCard>("AchievementLayout");
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (Scenes.ContainsKey(scene.name))
            {
                Object.Instantiate(Scenes[scene.name]);
            }
        };
    }

    /// <summary>The launch scene's two objects, then frames until its scene load is applied.</summary>
    protected static void StartGame()
    {
        new GameObject("Launch").AddComponent<Launch>();
        new GameObject("LaunchScene").AddComponent<LaunchScene>();
        Host.Frames(2);
    }

    protected static void LoadLevel(string levelID)
    {
        SXSingleton<LevelManager>.SP.EnterLevel(levelID);
        Host.Frame();
    }

    /// <summary>The stage scene with its numbered level button prefab.</summary>
    protected static GameObject StageScene()
    {
        CardStageScene scene = Host.Prefab<CardStageScene>("Scenes/StageScene");
        typeof(CardStageScene).GetField("m_ItemPrefab", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(scene, Host.Prefab<NumStageItem>("Stage/NumStageItem"));
        return scene.gameObject;
    }

    /// <summary>Ads set up as EXPluginSDKUtil would with a decoded config, and a main camera.</summary>
    protected static void WatchAds()
    {
        SXAdsToEXAdsAdpater adapter = new SXAdsToEXAdsAdpater();
        adapter.Init("test ads config", 1f / SXDirector.SP.UIScale, true);
        EXADSManager.Init(adapter);
        Object.DontDestroyOnLoad(new GameObject("Main Camera").AddComponent<Camera>().gameObject);
    }

    protected static EXUserDataManager UserData
    {
        get { return SXSingleton<EXUserDataManager>.SP; }
    }

    protected string SavedJson
    {
        get { return File.ReadAllText(Path.Combine(m_SaveFolder, Application.identifier, "UserData.solsavia")); }
    }

    protected static string ActiveScene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    protected static void Send(string tag, params object[] args)
    {
        SXEventManager.SP.ExecuteEvent(tag, args);
    }

    protected static List<object[]> Listen(string tag)
    {
        List<object[]> received = new List<object[]>();
        SXEventManager.SP.AddEvent(tag, (t, args) => received.Add(args), null);
        return received;
    }

    protected static T Find<T>() where T : Object
    {
        return Object.FindObjectsOfType<T>().Single();
    }

    protected static bool IsPlaying(AudioClip clip)
    {
        return Object.FindObjectsOfType<AudioSource>().Any(source => source.isPlaying && source.clip == clip);
    }

    /// <summary>A field that the inspector would show, read as the engine does.</summary>
    protected static T Field<T>(object target, string name)
    {
        for (System.Type type = target.GetType(); ; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (field != null)
            {
                return (T)field.GetValue(target);
            }
        }
    }
}
