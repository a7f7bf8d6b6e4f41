// A plain stand-in for the Unity engine and Unity Ads, not Unity itself: only the members that the
// scripts in src/Assets/Scripts call, plus what the example and the tests use to play the editor's part:
// Engine (scenes and frames), Input.Press and Input.Release, Animator.stopped, PlayerPrefs.DeleteAll
// and Advertisement.shown and ready. The placeholder ad service is ready unless a test says otherwise, and
// only counts the ads it shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }

        public static Vector3 operator *(Vector3 v, float f)
        {
            return new Vector3(v.x * f, v.y * f, v.z * f);
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;

        public void Translate(Vector3 v)
        {
            position = new Vector3(position.x + v.x, position.y + v.y, position.z + v.z);
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Animator : Component
    {
        public bool stopped;

        public void Stop()
        {
            stopped = true;
        }
    }

    public class GameObject
    {
        internal static List<GameObject> live = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string name;
        public Transform transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            live.Add(this);
        }

        public static GameObject Find(string name)
        {
            return live.Find(o => o.name == name);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Each frame lasts a fixed 1/60 s times timeScale in this stub, unlike Unity, where
        /// deltaTime is the measured time of the last frame scaled by timeScale.
        /// </summary>
        public static float deltaTime { get { return timeScale / 60f; } }
    }

    public enum KeyCode { Space, A, D }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 in this stub, unlike Unity, where it is the current screen or window width
        /// in pixels.
        /// </summary>
        public static int width = 800;
    }

    public static class Input
    {
        static HashSet<KeyCode> down = new HashSet<KeyCode>();
        static HashSet<KeyCode> up = new HashSet<KeyCode>();
        public static Touch[] touches = new Touch[0];

        public static bool GetKeyDown(string name)
        {
            return GetKeyDown(Enum.Parse<KeyCode>(name, true));
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }

        public static void Press(KeyCode key)
        {
            down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            up.Add(key);
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the life of the process, unlike Unity, which saves
        /// PlayerPrefs to disk between runs.
        /// </summary>
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Engine
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        internal static string next;

        public static void Frame()
        {
            List<MonoBehaviour> behaviours = FindAll<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                Call(behaviour, "Update");
            }
            Input.EndFrame();
            Load();
        }

        public static void Load()
        {
            if (next == null)
            {
                return;
            }
            GameObject.live.Clear();
            scene = next;
            next = null;
            scenes[scene]();
        }

        public static IEnumerable<T> FindAll<T>()
        {
            return GameObject.live.SelectMany(o => o.components).OfType<T>();
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null)
            {
                info.Invoke(behaviour, null);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name)
        {
            Engine.next = name;
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static int shown;
        public static bool ready = true;
        /// <summary>
        /// Always false in this stub, unlike Unity Ads, where it is true while an ad is playing.
        /// </summary>
        public static bool isShowing { get { return false; } }

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show()
        {
            shown++;
        }
    }
}
