// Stand-in for the Unity engine (namespace UnityEngine), not a rebuilt engine: only the members that src/ calls,
// plus the host's part in Engine: one scene of objects, frames on scaled time with the due Invoke calls and
// coroutine steps, messages sent by name, and a record of what the game asked of the stand-ins.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        public static readonly List<string> Asked = new List<string>();
        static readonly List<(MonoBehaviour behaviour, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(MonoBehaviour behaviour, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static double clock;

        /// <summary>Records and prints what the game asked of a stand-in (a URL, a level, a sound, an ad).</summary>
        public static void Ask(string what)
        {
            Asked.Add(what);
            Console.WriteLine("asked: " + what);
        }

        /// <summary>Empties the scene and sets time, PlayerPrefs, input and audio back to a new start.</summary>
        public static void Reset()
        {
            scene.Clear();
            Asked.Clear();
            invokes.Clear();
            routines.Clear();
            clock = 0;
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            PlayerPrefs.ints.Clear();
            Input.keysHeld.Clear();
            AudioListener.pause = false;
            AudioListener.volume = 1;
        }

        /// <summary>
        /// Runs frames for a span of real time: Start once before a behaviour's first Update, Update for each active,
        /// enabled behaviour, then the due Invoke calls and coroutine steps, all on scaled time.
        /// </summary>
        public static void Run(float seconds, float frame = 0.02f)
        {
            for (int n = (int)Math.Round(seconds / frame); n > 0; n--)
            {
                Time.deltaTime = frame * Time.timeScale;
                clock += Time.deltaTime;
                Time.time = (float)clock;
                var live = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
                foreach (var b in live.Where(b => !b.started).ToList())
                {
                    b.started = true;
                    Call(b, "Start");
                }
                foreach (var b in live.Where(b => b.isActiveAndEnabled))
                    Call(b, "Update");
                int due;
                while ((due = invokes.FindIndex(i => i.at <= clock + 1e-6)) >= 0)
                {
                    var (behaviour, method, _) = invokes[due];
                    invokes.RemoveAt(due);
                    if (behaviour)
                        Call(behaviour, method);
                }
                foreach (var r in routines.Where(r => r.at <= clock + 1e-6).ToList())
                {
                    routines.Remove(r);
                    if (r.behaviour && r.behaviour.gameObject.activeInHierarchy)
                        Step(r.behaviour, r.routine);
                }
            }
        }

        internal static void Later(MonoBehaviour behaviour, string method, float delay) => invokes.Add((behaviour, method, clock + delay));

        internal static void Step(MonoBehaviour behaviour, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((behaviour, routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        /// <summary>Calls a method, private too, by name on one component, as the engine calls its messages.</summary>
        internal static void Call(Component component, string method, object arg = null)
        {
            var m = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            // DoNotWrapExceptions lets an exception leave Run unwrapped and stop it, whereas Unity
            // logs an exception thrown in a message and carries on. A method the component lacks
            // is skipped silently.
            if (m != null)
                m.Invoke(m.IsStatic ? null : component, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>
        /// Destruction takes effect at once, whereas Unity destroys an object at the end of the
        /// current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            var g = (GameObject)obj;
            foreach (var child in g.transform.children.ToList())
                Destroy(child.gameObject);
            g.destroyed = true;
            g.components.ForEach(x => x.destroyed = true);
            g.transform.parent = null;
            Engine.scene.Remove(g);
        }

        /// <summary>
        /// Only the name is copied. The clone is always a bare GameObject with no components or
        /// children, unlike Unity, which clones the whole object.
        /// </summary>
        public static Object Instantiate(Object original) => new GameObject(original.name + "(Clone)");

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        /// <summary>Registers the object in the scene; typeof(RectTransform) among the components makes it a UI object.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Engine.scene.Add(this);
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            transform.name = name;
            this.components.Add(transform);
            foreach (var type in components.Where(t => t != typeof(RectTransform)))
                AddComponent(type);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only deactivation sends OnDisable, and only to this object's behaviours. Unity also
        /// sends OnEnable on activation and reaches the children as well.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active && !value)
                SendMessage("OnDisable");
            active = value;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds a component and calls its Awake.</summary>
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            // Awake runs at once even on an inactive object, whereas Unity defers it until the
            // object first becomes active.
            Engine.Call(c, "Awake");
            return c;
        }

        /// <summary>Calls the method on each behaviour of this object: contacts and button presses come this way.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A missing method is skipped without notice, whereas Unity's default logs an error
            // when no receiver exists.
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(b, methodName, value);
        }

        /// <summary>
        /// Only whole names are compared, whereas Unity also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.Later(this, methodName, time);

        /// <summary>Runs the routine up to its first yield now; the frames resume it when its wait is over.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
    }

    /// <summary>A world position is the parent's plus the local one: parents neither rotate nor scale here.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 eulerAngles { get => localEulerAngles; set => localEulerAngles = value; }
        public Quaternion rotation { get => new Quaternion { eulerAngles = localEulerAngles }; set => localEulerAngles = value.eulerAngles; }

        /// <summary>
        /// Only direct children are searched, by exact name, whereas Unity also follows a path.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Both add to the local values. Rotate sums Euler angles instead of composing rotations,
        /// and Translate ignores the object's own axes, which Unity uses by default.
        /// </summary>
        public void Rotate(Vector3 eulers) => localEulerAngles += eulers;
        public void Translate(Vector3 translation) => localPosition += translation;
    }

    public class RectTransform : Transform { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    /// <summary>Kept as Euler angles.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static float Max(float a, float b) => Math.Max(a, b);
        public static float Repeat(float t, float length) => t - MathF.Floor(t / length) * length;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Resources
    {
        /// <summary>The game's resources are not here: each path loads a blank placeholder, kept out of the scene.</summary>
        public static Object Load(string path)
        {
            var placeholder = new GameObject(path);
            Engine.scene.Remove(placeholder);
            return placeholder;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory only and are not saved across runs as Unity does.
        /// </summary>
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Application
    {
        public static void OpenURL(string url) => Engine.Ask("OpenURL " + url);
        public static void Quit() => Engine.Ask("Quit");

        /// <summary>Destroys every object that DontDestroyOnLoad did not keep.</summary>
        public static void LoadLevel(string name)
        {
            // Objects are destroyed at once and no new scene is built, whereas Unity switches
            // scenes at the end of the frame and loads the named level's objects.
            Engine.Ask("LoadLevel " + name);
            foreach (var g in Engine.scene.Where(g => g.transform.parent == null && !g.kept).ToList())
                Object.Destroy(g);
        }
    }

    public enum ScreenOrientation { LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>The keys held down, set by the host.</summary>
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public void Play() => Engine.Ask("AudioSource.Play " + name);
    }

    public class Animation : Behaviour
    {
        public void Play(string animation) => Engine.Ask("Animation.Play " + animation + " on " + name);
    }

    public class ParticleSystem : Component
    {
        public void Play() => Engine.Ask("ParticleSystem.Play " + name);
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial = new Material();
        /// <summary>
        /// This returns the shared material itself, whereas Unity gives the renderer its own copy
        /// on first access.
        /// </summary>
        public Material material => sharedMaterial;
        public int sortingOrder;
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var v) ? v : new Vector2(0, 0);
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SerializeField : Attribute { }
}
