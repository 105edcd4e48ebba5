// Stand-in for the Unity engine (namespace UnityEngine): not Unity, which no registry serves and which is not rebuilt.
// It holds only the members that the game's scripts call, the setters that the host (the example) uses, and the
// frame loop that Unity runs: Engine.Frame, one call a frame of 0.02 s.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            // Takes effect at once here, while Unity waits until the current frame's update loop
            // ends; a Component passed in is only flagged and stays on its GameObject, which Unity
            // would take it off.
            obj.destroyed = true;
            Engine.objects.Remove(obj as GameObject);
        }

        // copies a GameObject with its components into the scene
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject copies here, since a component gives a null source and fails; each
            // component is copied field by field, so its references still point where the
            // original's do, whereas Unity points references inside the copied object at the copy.
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
            copy.components.Clear();
            copy.components.AddRange(source.components.Select(c => c.CopyTo(copy)));
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(o => o.name == name);

        /// <summary>
        /// Gives an empty array for a tag no object has; Unity throws if the tag is not defined in
        /// its tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = new Quaternion { w = 1 };
    }

    public class MonoBehaviour : Component { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public Vector2 position => transform.position;
    }

    public class Collider2D : Component { }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
    }

    public class GUIText : Component
    {
        public string text = "";
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider.gameObject;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        // a critically damped spring toward target that gets there in about smoothTime seconds, solved over Time.deltaTime
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            float omega = 2 / smoothTime, dt = Time.deltaTime, decay = (float)Math.Exp(-omega * dt);
            Vector3 offset = current - target;
            Vector3 push = (currentVelocity + offset * omega) * dt;
            currentVelocity = (currentVelocity - push * omega) * decay;
            return target + (offset + push) * decay;
        }

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        // rotates about z, then x, then y, by the angles in degrees
        public static Quaternion Euler(Vector3 euler) => About(0, 1, 0, euler.y) * About(1, 0, 0, euler.x) * About(0, 0, 1, euler.z);

        static Quaternion About(float ax, float ay, float az, float degrees)
        {
            float sin = (float)Math.Sin(degrees * Math.PI / 360);
            return new Quaternion { x = ax * sin, y = ay * sin, z = az * sin, w = (float)Math.Cos(degrees * Math.PI / 360) };
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion
        {
            x = a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            y = a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            z = a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            w = a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z,
        };
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color green => new Color(0, 1, 0, 1);

        public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
    }

    public static class Time
    {
        internal static double levelTime;
        public static float timeScale = 1;
        /// <summary>
        /// One fixed step per frame here, frameTime times timeScale, unlike Unity's, which follows
        /// the real frame time.
        /// </summary>
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad => (float)levelTime;
    }

    public static class Input
    {
        public static bool touching; // set by the host: a finger is on the screen, at mousePosition
        public static Vector3 mousePosition;

        public static bool GetMouseButton(int button) => button == 0 && touching;
    }

    public static class Screen
    {
        public static int width, height; // set by the host
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; } = "";

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Time.levelTime = 0;
            Engine.Clear();
        }
    }

    // kept as key=value lines in PlayerPrefs.txt in the working folder
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static readonly Dictionary<string, string> values = System.IO.File.Exists(File)
            ? System.IO.File.ReadAllLines(File).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static void SetInt(string key, int value) => values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static void SetFloat(string key, float value) => values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static int GetInt(string key) => values.TryGetValue(key, out string text) && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out string text) && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
        public static void Save() => System.IO.File.WriteAllLines(File, values.Select(pair => pair.Key + "=" + pair.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        // max is left out
        public static int Range(int min, int max) => source.Next(min, max);
    }

    public static class Social
    {
        /// <summary>
        /// Null until set, so localUser throws until then; Unity supplies a default platform.
        /// </summary>
        public static ISocialPlatform Active;
        public static ILocalUser localUser => Active.localUser;
    }

    // What Unity itself runs: the objects of the loaded scene, and the frame loop.
    public static class Engine
    {
        public const float frameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly HashSet<(Collider2D, Collider2D)> overlapping = new HashSet<(Collider2D, Collider2D)>();

        internal static List<GameObject> Active() => objects.Where(o => o.activeSelf).ToList();

        static List<T> Live<T>() where T : Component => Active().SelectMany(o => o.components.OfType<T>()).ToList();

        internal static void Clear()
        {
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            started.Clear();
            overlapping.Clear();
        }

        /// <summary>
        /// Unity also calls Awake, OnEnable and LateUpdate, which are never called here, and may
        /// run no FixedUpdate or several in a frame, where this runs exactly one unless timeScale
        /// is zero.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = frameTime * Time.timeScale;
            Time.levelTime += Time.deltaTime;
            foreach (MonoBehaviour script in Live<MonoBehaviour>())
                if (started.Add(script)) Call(script, "Start");
            if (Time.timeScale != 0)
                foreach (MonoBehaviour script in Live<MonoBehaviour>()) Call(script, "FixedUpdate");
            foreach (Rigidbody2D body in Live<Rigidbody2D>().Where(b => !b.isKinematic))
                body.transform.position += (Vector3)body.velocity * Time.deltaTime;
            Collide();
            foreach (MonoBehaviour script in Live<MonoBehaviour>()) Call(script, "Update");
        }

        // OnCollisionEnter2D to both objects when their boxes begin to overlap and one of them moves by physics
        static void Collide()
        {
            List<Collider2D> colliders = Live<Collider2D>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject.destroyed || b.gameObject.destroyed) continue;
                    if (!Overlap(a.transform, b.transform) || !Dynamic(a) && !Dynamic(b)) overlapping.Remove((a, b));
                    else if (overlapping.Add((a, b)))
                    {
                        Hit(a, b);
                        Hit(b, a);
                    }
                }
        }

        static bool Dynamic(Component c) => c.GetComponent<Rigidbody2D>() is Rigidbody2D body && !body.isKinematic;

        /// <summary>
        /// Boxes come from scale alone, ignoring rotation, and overlapping bodies pass through each
        /// other, where Unity's physics uses the collider's own shape and pushes them apart.
        /// </summary>
        static bool Overlap(Transform a, Transform b) =>
            Math.Abs(a.position.x - b.position.x) * 2 < a.localScale.x + b.localScale.x
            && Math.Abs(a.position.y - b.position.y) * 2 < a.localScale.y + b.localScale.y;

        static void Hit(Collider2D self, Collider2D other)
        {
            foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                Call(script, "OnCollisionEnter2D", new Collision2D { collider = other });
        }

        // the scripts' own methods, private ones too, as Unity calls them
        static void Call(MonoBehaviour script, string method, params object[] args)
        {
            if (script.gameObject.destroyed) return;
            MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            found?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, found.GetParameters().Length == 0 ? null : args, null);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }

    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}
