// Stand-in for the Unity engine (the host of src/): objects, components and the frame loop as Unity runs
// them, with no rendering and no sound output. Only what src/, the example and the tests use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        /// <summary>
        /// Unity waits until the end of the frame, calls OnDisable first and destroys child objects
        /// too; this stub acts at once, sends only OnDestroy and leaves children alone.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject go)
            {
                foreach (Component c in go.components.ToArray())
                {
                    Destroy(c);
                }
                GameObject.all.Remove(go);
            }
            else if (o is Component c && !c.destroyed)
            {
                c.gameObject.components.Remove(c);
                c.Send("OnDestroy");
            }
            o.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();

        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public static GameObject Find(string name)
        {
            // Unity skips objects under an inactive parent and accepts a path; this stub checks
            // only the object's own flag and matches the whole name.
            return all.FirstOrDefault(go => go.activeSelf && go.name == name);
        }

        /// <summary>
        /// On an active object Awake and OnEnable run at once; on an inactive one they wait for SetActive(true).
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>(true))
            {
                if (!components.Any(required.type.IsInstanceOfType))
                {
                    AddComponent(required.type);
                }
            }
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeSelf)
            {
                component.Wake();
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Children keep their own state here; in Unity, deactivating a parent deactivates
        /// everything below it.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            foreach (Component component in components.ToArray())
            {
                if (value)
                {
                    component.Wake();
                }
                else if ((component as Behaviour)?.enabled == true)
                {
                    component.Send("OnDisable");
                }
            }
        }
    }

    public class Component : Object
    {
        internal bool awoken;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (gameObject.activeSelf && (this as Behaviour)?.enabled != false)
            {
                Send("OnEnable");
            }
        }

        /// <summary>
        /// Calls the message method of that name, private ones too, where the component has one.
        /// </summary>
        internal void Send(string message)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// This is a plain reference: unlike in Unity, a child's position does not follow its
        /// parent, and the parent keeps no list of children.
        /// </summary>
        public Transform parent;
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                if (awoken && gameObject.activeSelf)
                {
                    Send(value ? "OnEnable" : "OnDisable");
                }
            }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;

        /// <summary>
        /// Runs the routine to its next yield, unless it waits for a coroutine that has not ended.
        /// </summary>
        internal void Step()
        {
            // Unity also stops a coroutine when its object is deactivated; here only a destroyed
            // owner ends it.
            if (!owner)
            {
                done = true;
            }
            else if (!(routine.Current is Coroutine awaited) || awaited.done)
            {
                done = !routine.MoveNext();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal static List<Coroutine> running = new List<Coroutine>();
        internal bool started;

        /// <summary>
        /// Not destroyed, enabled, on an active object: Unity calls its Start and Update.
        /// </summary>
        internal bool Runs => this && enabled && gameObject.activeSelf;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            coroutine.Step();
            if (!coroutine.done)
            {
                running.Add(coroutine);
            }
            return coroutine;
        }
    }

    /// <summary>
    /// The host's side of the loop: the example and the tests call Frame once a frame.
    /// </summary>
    public static class Engine
    {
        public static void Frame(float deltaTime, params KeyCode[] pressed)
        {
            Input.Press(pressed);
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;

            List<MonoBehaviour> scripts = GameObject.all.Where(go => go.activeSelf).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.started && script.Runs)
                {
                    script.started = true;
                    script.Send("Start");
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script.started && script.Runs)
                {
                    script.Send("Update");
                }
            }
            foreach (Coroutine coroutine in MonoBehaviour.running.ToArray())
            {
                coroutine.Step();
            }
            MonoBehaviour.running.RemoveAll(coroutine => coroutine.done);
        }

        /// <summary>
        /// Destroys every object, as leaving a scene does.
        /// </summary>
        public static void Unload()
        {
            foreach (GameObject go in GameObject.all.ToArray())
            {
                Object.Destroy(go);
            }
            MonoBehaviour.running.Clear();
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message, Object context = null)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed here; Unity reports the real screen or window size.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public enum KeyCode
    {
        C, V, X, Escape
    }

    /// <summary>
    /// A key pressed in a frame is down in that frame and up in the next.
    /// </summary>
    public static class Input
    {
        static HashSet<KeyCode> down = new HashSet<KeyCode>();
        static HashSet<KeyCode> up = new HashSet<KeyCode>();

        /// <summary>
        /// Unlike in Unity, a key listed in consecutive frames is down in each of them, and is also
        /// up in each frame after the first.
        /// </summary>
        internal static void Press(KeyCode[] keys)
        {
            up = down;
            down = new HashSet<KeyCode>(keys);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// An int from min to max, max excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    /// <summary>
    /// Values kept across starts in a file beside the program.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly string path = System.IO.Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static readonly Dictionary<string, int> values = System.IO.File.Exists(path)
            ? System.IO.File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        /// <summary>
        /// Unity also saves when the application quits; here, values set after the last Save are
        /// lost when the program ends.
        /// </summary>
        public static void Save()
        {
            System.IO.File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}

namespace UnityEngine.UI
{
    // LevelList.cs and Layer.cs import this namespace and use nothing of it.
    internal static class Empty
    {
    }
}

namespace UnityEngine.SceneManagement
{
    internal static class Empty
    {
    }
}
