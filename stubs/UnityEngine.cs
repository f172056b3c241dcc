// Stand-in for the Unity engine: only what the scripts in src/, the example and the tests use.
// Engine is the host's side of it: it steps frames and starts the player afresh.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Facebook.Unity;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
    {
        internal bool destroyed;

        internal virtual bool Dead => destroyed;

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.Dead, bNull = b is null || b.Dead;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T FindObjectOfType<T>() where T : Object =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        /// <summary>
        /// Only a GameObject is accepted here. Unity also takes a component and keeps its object;
        /// passing a component to this stub throws InvalidCastException.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;
    }
#pragma warning restore CS0660, CS0661

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;
        public string name;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        internal bool Kept => keep || transform.parent is not null && transform.parent.gameObject.Kept;

        public void SetActive(bool value)
        {
            active = value;
            Engine.Refresh();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Refresh();
            return component;
        }

        public void SendMessage(string methodName, object value)
        {
            var receivers = components.Where(c => Engine.Method(c, methodName) != null).ToList();
            if (receivers.Count == 0)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
            foreach (var component in receivers)
                Engine.Send(component, methodName, value);
        }
    }

    public class Component : Object
    {
        internal bool awake, live, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        internal override bool Dead => gameObject.destroyed;
    }

    public class Transform : Component
    {
        public Transform parent;
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// This returns nothing, while Unity returns a Coroutine. The first step runs at once, as
        /// in Unity, and later steps wait for the frames that Engine.Run plays.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (live)
                Engine.Resume(this, routine);
            else
                Debug.LogError("Coroutine couldn't be started because " + gameObject.name + " is inactive or destroyed");
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Sprite : Object
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);

        /// <summary>
        /// Only the type name and the message are written. Unity's console also keeps the stack
        /// trace.
        /// </summary>
        public static void LogException(Exception exception) => LogError(exception.GetType().Name + ": " + exception.Message);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Prefs live only in memory for the life of the process. Unity saves PlayerPrefs to disk
        /// between runs.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static void SetString(string key, string value) => prefs[key] = value;

        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;

        public static void SetInt(string key, int value) => prefs[key] = value;

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;

        internal static void DeleteAll() => prefs.Clear();
    }

    public static class Application
    {
        /// <summary>
        /// This only logs the address. Unity opens it in the browser or in the matching app.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Social
    {
        /// <summary>
        /// This is null until a platform is activated and again after Engine.Reset, so localUser
        /// and the calls below throw NullReferenceException. Unity's Social.Active starts as a
        /// built-in platform.
        /// </summary>
        public static ISocialPlatform Active { get; set; }

        public static ILocalUser localUser => Active.localUser;

        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();

        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);

        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
    }

    /// <summary>
    /// The player loop: the script messages, coroutines and frames, as Unity runs them.
    /// </summary>
    public static class Engine
    {
        public const int FramesPerSecond = 30;
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> waiting = new List<(MonoBehaviour, IEnumerator, float)>();
        static int frame;

        static IEnumerable<Component> Components => GameObject.all.SelectMany(g => g.components).ToList();

        /// <summary>
        /// Plays frame by frame through the given seconds: each frame runs the Starts due, then
        /// resumes the coroutines whose wait has passed. Run(0) plays the current frame only.
        /// </summary>
        public static void Run(float seconds)
        {
            int last = frame + Math.Max(0, (int)Math.Round(seconds * FramesPerSecond));
            for (; frame <= last; frame++)
            {
                Time.time = (float)frame / FramesPerSecond;
                foreach (var c in Components)
                    if (c.live && !c.started)
                    {
                        c.started = true;
                        Send(c, "Start");
                    }
                foreach (var w in waiting.Where(w => w.at <= Time.time + 1e-4f).ToList())
                    if (waiting.Remove(w))
                        Resume(w.owner, w.routine);
            }
            frame = last;
        }

        /// <summary>
        /// Sends a message, such as OnApplicationPause, to every enabled script that has it.
        /// </summary>
        public static void Broadcast(string methodName, object value)
        {
            foreach (var c in Components.Where(c => c.live))
                Send(c, methodName, value);
        }

        /// <summary>
        /// A fresh start of the player: no objects, no prefs, the clock at zero, no SDK initialised.
        /// </summary>
        public static void Reset()
        {
            GameObject.all.ForEach(g => g.destroyed = true);
            GameObject.all.Clear();
            waiting.Clear();
            PlayerPrefs.DeleteAll();
            Time.time = frame = 0;
            Social.Active = null;
            FB.IsInitialized = false;
            FB.ActivateAppCount = 0;
            Advertisement.gameId = null;
            Advertisement.nextResult = ShowResult.Finished;
            OneSignal.appId = null;
            OneSignal.notificationReceived = null;
            OneSignal.notificationOpened = null;
        }

        // Awake and OnEnable for scripts whose object became active, OnDisable for those whose
        // object went inactive or was destroyed; a disabled script's coroutines stop.
        internal static void Refresh()
        {
            foreach (var c in Components)
            {
                bool on = c.gameObject.activeInHierarchy;
                if (on && !c.awake)
                {
                    c.awake = true;
                    Send(c, "Awake");
                    on = c.gameObject.activeInHierarchy;
                }
                if (on && !c.live)
                {
                    c.live = true;
                    Send(c, "OnEnable");
                }
                else if (!on && c.live)
                {
                    c.live = false;
                    waiting.RemoveAll(w => ReferenceEquals(w.owner, c));
                    Send(c, "OnDisable");
                }
            }
        }

        internal static void Unload()
        {
            var gone = GameObject.all.Where(g => !g.Kept).ToList();
            gone.ForEach(g => g.destroyed = true);
            Refresh();
            GameObject.all.RemoveAll(g => g.destroyed);
        }

        internal static MethodInfo Method(Component c, string name) => c.GetType().GetMethod(name, AnyInstance);

        // An exception inside a script is logged and the engine goes on.
        internal static void Send(Component c, string name, params object[] args)
        {
            var method = Method(c, name);
            try
            {
                method?.Invoke(c, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                    waiting.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Destroys every object not passed to DontDestroyOnLoad; scenes themselves are not built here.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            // Unity finishes loading after the current frame and builds the new scene's objects.
            // Here the old objects are destroyed and disabled before LoadScene returns.
            Engine.Unload();
            Debug.Log("Loaded scene " + sceneName);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportProgress(string achievementID, double progress, Action<bool> callback);

        void ReportScore(long score, string board, Action<bool> callback);

        void ShowAchievementsUI();

        void ShowLeaderboardUI();
    }

    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
    }
}
