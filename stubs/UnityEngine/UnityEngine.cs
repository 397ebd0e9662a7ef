// Stand-in for the Unity engine (UnityEngine): the members these scripts call, and the small part of
// Unity's player loop they rest on (Awake, Start, Update, coroutines, key presses, scene loads),
// driven by a host through PlayerLoop. It draws, plays and saves nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public enum KeyCode
    {
        Escape
    }

    public class Component
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
        internal bool awake;

        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.Step(routine);
        }
    }

    public class GameObject
    {
        public string name;
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            PlayerLoop.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return active; }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            if (component is MonoBehaviour)
            {
                PlayerLoop.behaviours.Add((MonoBehaviour)component);
            }
            return component;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    /// <summary>
    /// Kept in memory for the run; a missing key reads as 0.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            ints.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    /// <summary>
    /// identifier and companyName are the player settings a build would hold; the host sets them.
    /// OpenURL prints the address it would hand to the system.
    /// </summary>
    public static class Application
    {
        public static int loadedLevel;
        public static string identifier;
        public static string companyName;

        public static void OpenURL(string url)
        {
            Console.WriteLine("Opens " + url);
        }

        public static void Quit()
        {
            PlayerLoop.quit = true;
        }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return PlayerLoop.pressed == key;
        }
    }

    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// The host's hooks: Begin hands in the number of scenes and the code that builds scene i, and
    /// loads scene 0 on a fresh run; PressKey holds a key down for the next frame; RunFrame runs one
    /// frame of the given length; Find gives a live behaviour of a type; quit is set by
    /// Application.Quit.
    /// </summary>
    public static class PlayerLoop
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static KeyCode? pressed;
        internal static int sceneCount;
        internal static int sceneToLoad;
        private static readonly List<KeyValuePair<IEnumerator, double>> routines = new List<KeyValuePair<IEnumerator, double>>();
        private static Action<int> buildScene;
        private static double time;

        public static void Begin(int scenes, Action<int> builder)
        {
            sceneCount = scenes;
            buildScene = builder;
            PlayerPrefs.ints.Clear();
            Time.timeScale = 1f;
            AudioListener.pause = false;
            quit = false;
            pressed = null;
            sceneToLoad = 0;
            Load();
        }

        public static void PressKey(KeyCode key)
        {
            pressed = key;
        }

        public static MonoBehaviour Find(Type type)
        {
            return behaviours.Find(type.IsInstanceOfType);
        }

        /// <summary>
        /// New behaviours wake, then start, then every behaviour on an active object updates; then
        /// the coroutines whose wait is over resume, and a scene asked for loads at the end.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            time += deltaTime * Time.timeScale;
            List<MonoBehaviour> all = new List<MonoBehaviour>(behaviours);
            List<MonoBehaviour> starting = all.FindAll(b => !b.awake);
            foreach (MonoBehaviour behaviour in starting)
            {
                behaviour.awake = true;
                Call(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in starting)
            {
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in all)
            {
                if (behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (KeyValuePair<IEnumerator, double> routine in routines.ToArray())
            {
                // The small margin keeps a wait of whole seconds from missing its frame by rounding.
                if (time + 1e-6 >= routine.Value)
                {
                    routines.Remove(routine);
                    Step(routine.Key);
                }
            }
            pressed = null;
            if (sceneToLoad >= 0)
            {
                Load();
            }
        }

        internal static void Step(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                routines.Add(new KeyValuePair<IEnumerator, double>(routine, time + (wait == null ? 0 : wait.seconds)));
            }
        }

        private static void Call(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(behaviour, null);
            }
        }

        private static void Load()
        {
            objects.Clear();
            behaviours.Clear();
            routines.Clear();
            Application.loadedLevel = sceneToLoad;
            sceneToLoad = -1;
            buildScene(Application.loadedLevel);
        }
    }
}
