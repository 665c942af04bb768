// Stand-in for the Unity engine (UnityEngine): only the members the game's scripts call, and a
// plain engine loop that the host drives (Engine): scenes, frames, coroutines, 2D box contacts
// and PlayerPrefs kept in a text file. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            // Only GameObjects can be destroyed here: a Component is cast to GameObject and the
            // cast throws, whereas Unity's Destroy removes just that component.
            Engine.doomed.Add(new KeyValuePair<GameObject, float>((GameObject)obj, Engine.time + t));
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject original is copied; Unity's Instantiate also takes a component,
            // clones its object and returns the copy's matching component.
            GameObject copy = Engine.Copy(original as GameObject, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Awake(copy);
            return copy as T;
        }

        // A destroyed object equals null, as Unity's == says.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal readonly List<Component> components = new List<Component>();
        readonly Transform self;

        public GameObject(string name)
        {
            this.name = name;
            self = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (self.parent == null || self.parent.gameObject.activeInHierarchy); }
        }

        public Transform transform
        {
            get { return Alive().self; }
        }

        public void SetActive(bool value)
        {
            Alive().activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake is sent here, unlike Unity, which calls Awake as the component is added to
            // an active object; scenes get theirs from Engine.Load after building.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return Alive().components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return Alive().components.OfType<T>().ToArray();
        }

        GameObject Alive()
        {
            if (destroyed)
                throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            return this;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Routine { owner = this, steps = routine });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    // Children move with their parent; rotation stays each object's own.
    public class Transform : Component
    {
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localPosition;
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // The parent's position is added as it is, with no parent rotation or scale, unlike
            // Unity's world position.
            get { return up == null ? localPosition : up.position + localPosition; }
            set { localPosition = up == null ? value : value - up.position; }
        }

        public Transform parent
        {
            get { return up; }
            set
            {
                Vector3 world = position;
                if (up != null)
                    up.children.Remove(this);
                up = value;
                if (up != null)
                    up.children.Add(this);
                position = world;
            }
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0f);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            // Angles are kept as given, so Euler(0, 0, -10).eulerAngles.z is -10 here, where Unity
            // normalises it to 350.
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }

    public static class Random
    {
        static readonly System.Random numbers = new System.Random();

        public static int Range(int min, int max)
        {
            return numbers.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)numbers.NextDouble() * (max - min);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime
        {
            // A fixed sixtieth of a second per frame, scaled; Unity measures the real time since
            // the last frame.
            get { return timeScale / 60f; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Values live in memory and in the text file the host names, one "key=value" a line.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        public static int GetInt(string key)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        public static void Load(string path)
        {
            file = path;
            values.Clear();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] pair = line.Split('=');
                    values[pair[0]] = int.Parse(pair[1]);
                }
            }
        }

        public static void Save()
        {
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public enum TouchPhase
    {
        Began
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>
        /// A settable field, so the host's tilt command can set it; Unity's acceleration is
        /// read-only and comes from the device.
        /// </summary>
        public static Vector3 acceleration;
        public static Touch[] touches = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080, where Unity reports the real screen width.
        /// </summary>
        public static int width = 1080;
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            // Only raises quitting and returns; Unity also shuts the player down.
            if (quitting != null)
                quitting();
        }
    }

    public class AudioSource : Component
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Only sets the flag: nothing plays, and isPlaying stays true until Stop, whereas
            // Unity clears it when a clip that does not loop ends.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Material
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    // A box of the given size around its object.
    public class Collider2D : Component
    {
        public bool isTrigger;
        /// <summary>
        /// Size lives on Collider2D here; in Unity it belongs to BoxCollider2D.
        /// </summary>
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // The host's side: it registers a builder per scene and runs the frames.
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float at;
        }

        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<GameObject, float>> doomed = new List<KeyValuePair<GameObject, float>>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static string pending;
        public static string scene;
        internal static float time;

        public static IEnumerable<GameObject> sceneObjects
        {
            get { return objects; }
        }

        public static void AddScene(string name, Action build)
        {
            builders[name] = build;
        }

        // Takes a built object and its children out of the scene, as a prefab asset.
        public static void Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (Transform child in prefab.transform.children)
                Prefab(child.gameObject);
        }

        // Runs one frame; true when it ended by loading a scene.
        public static bool Frame()
        {
            List<MonoBehaviour> fresh;
            while ((fresh = Active<MonoBehaviour>().Where(s => !s.started).ToList()).Count > 0)
            {
                foreach (MonoBehaviour script in fresh)
                {
                    script.started = true;
                    Send(script, "Start");
                }
            }
            foreach (MonoBehaviour script in Active<MonoBehaviour>())
            {
                if (script.started && !script.destroyed && script.gameObject.activeInHierarchy)
                    Send(script, "Update");
            }
            time += Time.deltaTime;
            foreach (Routine routine in routines.ToList())
            {
                if (routine.at <= time)
                {
                    routines.Remove(routine);
                    if (!routine.owner.destroyed)
                        Resume(routine);
                }
            }
            // Contacts are checked once a frame, after Update and coroutines, and need no
            // Rigidbody2D; Unity's physics runs in fixed steps before Update and reports contacts
            // only when a Rigidbody2D is involved.
            Contacts();
            foreach (KeyValuePair<GameObject, float> entry in doomed.ToList())
            {
                if (entry.Value <= time)
                {
                    doomed.Remove(entry);
                    Kill(entry.Key);
                }
            }
            if (pending == null)
                return false;
            Load();
            return true;
        }

        public static void Report(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static void Resume(Routine routine)
        {
            try
            {
                if (routine.steps.MoveNext())
                {
                    WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
                    routine.at = time + (wait != null ? wait.seconds : 0f);
                    routines.Add(routine);
                }
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        internal static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            copy.tag = original.tag;
            copy.activeSelf = original.activeSelf;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component component in original.components)
            {
                if (component is Transform)
                    continue;
                Component clone = (Component)Activator.CreateInstance(component.GetType());
                // Fields are copied as they are, so a field that refers to an object inside the
                // original still refers to that object; Unity's Instantiate points such references
                // at the matching parts of the copy.
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(clone, field.GetValue(component));
                }
                Renderer renderer = clone as Renderer;
                if (renderer != null)
                    renderer.material = new Material { color = renderer.material.color };
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in original.transform.children.ToList())
                Copy(child.gameObject, copy.transform);
            return copy;
        }

        internal static void Awake(GameObject gameObject)
        {
            foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
                Send(script, "Awake");
            foreach (Transform child in gameObject.transform.children.ToList())
                Awake(child.gameObject);
        }

        // The components of type T on the objects active in the scene.
        static List<T> Active<T>()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        // Calls a script's message by name, private ones too; what it throws is printed.
        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            string key = script.GetType().FullName + "." + message;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = method;
            }
            if (method == null)
                return;
            try
            {
                method.Invoke(script, args);
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 p = a.transform.position;
            Vector3 q = b.transform.position;
            return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y;
        }

        static void Contacts()
        {
            touching.RemoveWhere(pair => pair.Item1.destroyed || pair.Item2.destroyed);
            List<Collider2D> colliders = Active<Collider2D>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    Tuple<Collider2D, Collider2D> pair = Tuple.Create(a, b);
                    if (!Overlap(a, b))
                        touching.Remove(pair);
                    else if (touching.Add(pair))
                        Touch(a, b);
                }
            }
        }

        static void Touch(Collider2D a, Collider2D b)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            // Solid boxes only get the message and are never pushed apart, unlike Unity's physics.
            foreach (MonoBehaviour script in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                Send(script, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? (object)b : new Collision2D { gameObject = b.gameObject });
            foreach (MonoBehaviour script in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                Send(script, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? (object)a : new Collision2D { gameObject = a.gameObject });
        }

        static void Kill(GameObject gameObject)
        {
            if (gameObject.destroyed)
                return;
            foreach (Transform child in gameObject.transform.children.ToList())
                Kill(child.gameObject);
            foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>())
                Send(script, "OnDestroy");
            gameObject.transform.parent = null;
            gameObject.destroyed = true;
            foreach (Component component in gameObject.components)
                component.destroyed = true;
            objects.Remove(gameObject);
        }

        static void Load()
        {
            string name = pending;
            pending = null;
            foreach (GameObject gameObject in objects.ToList())
                Kill(gameObject);
            doomed.Clear();
            routines.Clear();
            touching.Clear();
            scene = name;
            builders[name]();
            foreach (GameObject gameObject in objects.Where(o => o.transform.parent == null).ToList())
                Awake(gameObject);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // Stand-in for Unity's SceneManager: the load takes effect at the end of the frame.
    public class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.pending = sceneName;
        }
    }
}
