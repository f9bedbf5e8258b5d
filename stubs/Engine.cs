// Stand-in for the Unity engine, which can't be had here: the members of UnityEngine,
// UnityEngine.UI and UnityEngine.SceneManagement that the scripts, the example and the tests call,
// with a plain player loop and scene loading (Host). It renders nothing; scenes are built by the
// host in code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly HashSet<Object> Kept = new HashSet<Object>();

        public static void DontDestroyOnLoad(Object target)
        {
            Kept.Add(target);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (var gameObject in SceneManagement.SceneManager.Objects.Where(o => o.activeSelf))
            {
                if (gameObject is T match)
                {
                    found.Add(match);
                }
                found.AddRange(gameObject.Components.OfType<T>());
            }
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        public string name;
        internal readonly List<Component> Components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            SceneManagement.SceneManager.Objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            Components.Add(component);
            Host.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return Components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Started;
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            _bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return _bools.TryGetValue(name, out var value) && value;
        }
    }

    public enum KeyCode
    {
        Delete,
        L,
        P
    }

    public static class Input
    {
        internal static HashSet<KeyCode> Pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> Down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return Down.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Application
    {
        // The page's address in a browser build; empty elsewhere. The host sets it.
        public static string absoluteURL = "";

        public static void OpenURL(string url)
        {
            Debug.Log("Opening " + url);
        }

        public static void LoadLevel(int index)
        {
            SceneManagement.SceneManager.LoadScene(index);
        }
    }

    // The host's side of the engine: it builds the scenes, presses keys and runs the frames.
    public static class Host
    {
        // Builds the objects of the scene with this index; called by each scene load.
        public static Action<int> BuildScene;

        // Presses a key: Input.GetKeyDown answers true for it during the next frame.
        public static void Press(KeyCode key)
        {
            Input.Pressed.Add(key);
        }

        // One frame: Start once, then Update, on each enabled behaviour of the active objects.
        public static void Frame()
        {
            Input.Down = Input.Pressed;
            Input.Pressed = new HashSet<KeyCode>();
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled))
            {
                if (!behaviour.Started)
                {
                    behaviour.Started = true;
                    Call(behaviour, "Start");
                }
                Call(behaviour, "Update");
            }
            Input.Down.Clear();
        }

        // Clears every object, key, the time scale and the cursor, as a new run of the game would.
        public static void Reset()
        {
            SceneManagement.SceneManager.Objects.Clear();
            Object.Kept.Clear();
            Input.Pressed.Clear();
            Time.timeScale = 1;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Application.absoluteURL = "";
        }

        // Calls a script's message method, private ones too, if it has one; an exception it throws
        // is logged.
        public static void Call(Component component, string method)
        {
            var message = component.GetType().GetMethod(method,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try
            {
                message?.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";

        public bool IsActive()
        {
            return enabled && gameObject.activeSelf;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        private static int _activeScene;

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = _activeScene };
        }

        // Destroys every object not kept by DontDestroyOnLoad, then has the host build the scene.
        public static void LoadScene(int sceneBuildIndex)
        {
            Objects.RemoveAll(o => !Object.Kept.Contains(o));
            _activeScene = sceneBuildIndex;
            Host.BuildScene?.Invoke(sceneBuildIndex);
        }
    }
}
