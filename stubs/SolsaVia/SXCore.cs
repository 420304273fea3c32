// Replacement of the studio's framework (SolsaVia), written here from what the game calls: singletons,
// events, execute handlers, save files, audio, timers, encryption.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SolsaVia
{
    /// <summary>A lazily created single instance; the world's reset forgets it.</summary>
    public class SXSingleton<T> where T : class, new()
    {
        private static T s_Instance;

        static SXSingleton()
        {
            Host.Resetting += () => s_Instance = null;
        }

        public static T SP
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new T();
                }
                return s_Instance;
            }
        }
    }

    public delegate void SXEventHandler(string tag, object[] args);

    public class SXEventManager : SXSingleton<SXEventManager>
    {
        private readonly Dictionary<string, List<SXEventHandler>> m_Handlers = new Dictionary<string, List<SXEventHandler>>();

        public void AddEvent(string tag, SXEventHandler handler, object owner)
        {
            List<SXEventHandler> handlers;
            if (!m_Handlers.TryGetValue(tag, out handlers))
            {
                handlers = new List<SXEventHandler>();
                m_Handlers.Add(tag, handlers);
            }
            handlers.Add(handler);
        }

        /// <summary>Calls every handler of the tag in the order they were added.</summary>
        public void ExecuteEvent(string tag, params object[] args)
        {
            List<SXEventHandler> handlers;
            if (m_Handlers.TryGetValue(tag, out handlers))
            {
                foreach (SXEventHandler handler in handlers.ToArray())
                {
                    handler(tag, args);
                }
            }
        }
    }

    public class SXExecuteMgr
    {
        private Action[] m_Handlers;

        public void Init(int count)
        {
            m_Handlers = new Action[count];
        }

        public void RegisterHandler(int tag, Action handler)
        {
            m_Handlers[tag] = handler;
        }

        public void ExecuteHandler(int tag)
        {
            m_Handlers[tag]?.Invoke();
        }
    }

    /// <summary>Plain text files by name in a folder under Application.persistentDataPath.</summary>
    public class SXSaveData : SXSingleton<SXSaveData>
    {
        private string m_Folder;

        public void Init(string identifier)
        {
            m_Folder = Path.Combine(Application.persistentDataPath, identifier);
            Directory.CreateDirectory(m_Folder);
        }

        public bool isExists(string name)
        {
            return File.Exists(Path.Combine(m_Folder, name));
        }

        public string ReadData(string name)
        {
            return File.ReadAllText(Path.Combine(m_Folder, name));
        }

        public void WriteData(string name, string data)
        {
            File.WriteAllText(Path.Combine(m_Folder, name), data);
        }
    }

    /// <summary>Music and sound sources on one object kept across scenes; volumes are 0..100.</summary>
    public class SXAudioManager : SXSingleton<SXAudioManager>
    {
        private readonly AudioSource m_Music;
        private readonly AudioSource m_Sound;
        private int m_MusicVolume = 100;
        private int m_SoundVolume = 100;

        public SXAudioManager()
        {
            GameObject go = new GameObject("SXAudioManager");
            GameObject.DontDestroyOnLoad(go);
            m_Music = go.AddComponent<AudioSource>();
            m_Sound = go.AddComponent<AudioSource>();
        }

        public int MusicVolume
        {
            get { return m_MusicVolume; }
            set
            {
                m_MusicVolume = value;
                m_Music.volume = value / 100f;
            }
        }

        public int SoundVolume
        {
            get { return m_SoundVolume; }
            set
            {
                m_SoundVolume = value;
                m_Sound.volume = value / 100f;
            }
        }

        public void PlayMusic(string name)
        {
            m_Music.clip = Resources.Load<AudioClip>("Audio/" + name);
            m_Music.loop = true;
            m_Music.Play();
        }

        public void StopMusic(string name)
        {
            if (m_Music.clip != null && m_Music.clip.name == name)
            {
                m_Music.Stop();
            }
        }

        public void PlaySound(AudioClip clip, bool loop)
        {
            m_Sound.clip = clip;
            m_Sound.loop = loop;
            m_Sound.Play();
        }
    }

    /// <summary>
    /// Timers ticked each frame by SXDirector: a handler first runs interval seconds after delay, then every
    /// interval, repeat times in all; timers due in the same frame run by priority, highest first.
    /// </summary>
    public class SXSchedule : SXSingleton<SXSchedule>
    {
        private class Timer
        {
            public Action<float> Handler;
            public object Target;
            public float Interval;
            public int Repeat;
            public int Priority;
            public bool Paused;
            public float NextTime;
            public float Elapsed;
        }

        private readonly List<Timer> m_Timers = new List<Timer>();

        public SXSchedule()
        {
            // The director ticks the timers, so it has to exist once a timer does.
            SXDirector director = SXDirector.SP;
        }

        public void AddScheduleTimer(Action<float> handler, object target, float delay, float interval, int repeat, int priority, bool paused)
        {
            m_Timers.Add(new Timer { Handler = handler, Target = target, Interval = interval, Repeat = repeat, Priority = priority, Paused = paused, NextTime = delay + interval });
        }

        public void PauseShcedule(Action<float> handler, object target)
        {
            m_Timers.FindAll(t => t.Handler == handler && t.Target == target).ForEach(t => t.Paused = true);
        }

        public void ResumeShcedule(Action<float> handler, object target)
        {
            m_Timers.FindAll(t => t.Handler == handler && t.Target == target).ForEach(t => t.Paused = false);
        }

        public void Update(float dt)
        {
            List<Timer> due = new List<Timer>();
            foreach (Timer timer in m_Timers)
            {
                if (!timer.Paused)
                {
                    timer.Elapsed += dt;
                    if (timer.Elapsed >= timer.NextTime)
                    {
                        due.Add(timer);
                    }
                }
            }
            due.Sort((x, y) => y.Priority.CompareTo(x.Priority));
            foreach (Timer timer in due)
            {
                timer.NextTime += timer.Interval;
                if (--timer.Repeat <= 0)
                {
                    m_Timers.Remove(timer);
                }
                timer.Handler(timer.Interval);
            }
        }
    }

    public static class SXEncrypt
    {
        /// <summary>The decoder is not part of this replacement: the encrypted configs are not shipped.</summary>
        public static string DecryptToString(byte[] data, byte[] key)
        {
            throw new NotSupportedException("SXEncrypt: no decoder here");
        }
    }
}
