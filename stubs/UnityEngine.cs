// Stand-in for the Unity 4 engine, with only what the scripts call; Player runs the frames.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name = string.Empty;
        internal bool destroyed, kept;
        internal float destroyAt;

        public static implicit operator bool(Object obj) { return obj != null && !obj.destroyed; }
        public static void DontDestroyOnLoad(Object target) { target.kept = true; }
        public static Object FindObjectOfType(System.Type type) { return Player.objects.SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType); }

        /// <summary>
        /// Unity defers destruction to the end of the frame; here a zero delay destroys at once,
        /// removes the object and calls OnDestroy.
        /// </summary>
        public static void Destroy(GameObject obj, float seconds = 0)
        {
            if (seconds > 0)
                obj.destroyAt = Player.time + seconds;
            else if (obj)
            {
                obj.destroyed = true;
                Player.objects.Remove(obj);
                foreach (Component component in obj.components)
                    Player.Call(component, "OnDestroy");
            }
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform = new Transform();
        public bool activeSelf = true;

        public GameObject(string name = "") { this.name = name; Player.objects.Add(this); }
        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
        public static GameObject Find(string name) { return Player.objects.Find(g => g.name == name && g.activeSelf); }

        /// <summary>
        /// Unity's default SendMessage logs an error when no component has the method; here such
        /// components are skipped silently.
        /// </summary>
        public void SendMessage(string methodName, params object[] value)
        {
            foreach (Component component in components.ToArray())
                Player.Call(component, methodName, value);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            // Unity adds a ParticleSystemRenderer with each ParticleSystem; this stub adds a plain
            // Renderer.
            if (component is ParticleSystem)
                AddComponent<Renderer>();
            Player.Call(component, "Awake");
            Player.Call(component, "OnEnable");
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;

        public Transform transform { get { return gameObject.transform; } }
        public ParticleSystem particleSystem { get { return gameObject.GetComponent<ParticleSystem>(); } }
        public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }

        bool Holds(Transform t) { return t != null && (t == transform || Holds(t.parent)); }

        /// <summary>
        /// Unity skips inactive objects here by default; this stub ignores activeSelf and includes
        /// them.
        /// </summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return Player.objects.Where(g => Holds(g.transform)).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public class MonoBehaviour : Component { }
    public class Renderer : Component { public string sortingLayerName = "Default"; public int sortingOrder; }
    public class TrailRenderer : Renderer { public float startWidth = 1, endWidth = 1; }
    public class ParticleEmitter : Component { public float minSize = 1, maxSize = 1; }
    public class AudioClip : Object { }
    public class ExecuteInEditMode : System.Attribute { }

    public class Transform { public Transform parent; public Vector3 localScale = new Vector3(1, 1, 1); }

    public struct Vector3 { public float x, y, z; public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; } }

    public class AudioSource : Component { public AudioClip clip; public bool loop, isPlaying; public void Play() { isPlaying = true; } }

    public class ParticleSystem : Component
    {
        public float startSize = 1, startSpeed = 5;
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static int seed { set { generator = new System.Random(value); } }
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    public static class Application
    {
        public static string loadedLevelName = string.Empty;
        public static void OpenURL(string url) { System.Console.WriteLine("Open " + url); }

        /// <summary>
        /// Unity loads the named scene at the end of the frame; here nothing is loaded, and only
        /// objects not kept are destroyed.
        /// </summary>
        public static void LoadLevel(string name)
        {
            foreach (GameObject g in Player.objects.Where(o => !o.kept).ToArray())
                Object.Destroy(g);
            loadedLevelName = name;
        }
    }

    public static class Player
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static float time;

        // Start once on each new component, Update on each, then the destroys due.
        public static void Frame(float seconds)
        {
            time += seconds;
            Component[] all = objects.SelectMany(g => g.components).ToArray();
            foreach (Component component in all.Where(c => !c.started))
            {
                component.started = true;
                Call(component, "Start");
            }
            foreach (Component component in all)
                Call(component, "Update");
            foreach (GameObject g in objects.Where(o => o.destroyAt > 0 && o.destroyAt <= time).ToArray())
                Object.Destroy(g);
        }

        internal static void Call(Component component, string methodName, params object[] value)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(component, value);
        }
    }
}
