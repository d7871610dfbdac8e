// Stand-in for the Unity engine: the members that the scripts call, and the little of the engine's
// part that a host needs to play them. No physics, sound or display.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static T FindObjectOfType<T>() => GameObject.Active().Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        /// <summary>
        /// Removes the object at once, so scripts later in the same frame no longer see it. Unity
        /// destroys it only after the current Update loop.
        /// </summary>
        public static void Destroy(GameObject o) => GameObject.all.Remove(o);
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal static IEnumerable<GameObject> Active() => all.Where(o => o.activeSelf);
        List<Component> components = new List<Component>();
        public string name, tag;
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() => GetComponent<T>() ?? all.Where(o => o.transform.parent == transform)
            .Select(o => o.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        /// <summary>
        /// Any string serves as a tag here, while Unity throws for a tag not defined in the
        /// project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Active().FirstOrDefault(o => o.tag == tag);

        public void SendMessage(string methodName, object value)
        {
            foreach (var c in components)
            {
                Call(c, methodName, value);
            }
        }

        /// <summary>
        /// A component without the method is skipped silently. Unity's SendMessage by default logs
        /// an error when no component has it.
        /// </summary>
        static void Call(Component c, string methodName, params object[] values) => c.GetType()
            .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, values);

        // One frame: Start once, then FixedUpdate and Update, on the enabled scripts of the active objects.
        public static void Step(float deltaTime, IEnumerable<KeyCode> keys)
        {
            Time.deltaTime = deltaTime;
            Input.before = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            var scripts = Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            // FixedUpdate runs once per frame with the frame's deltaTime, while Unity runs it on
            // its own fixed time step.
            foreach (var methodName in new[] { "Start", "FixedUpdate", "Update" })
            {
                foreach (var s in scripts.Where(s => s.enabled && all.Contains(s.gameObject) && (methodName != "Start" || !s.started)))
                {
                    s.started = true;
                    Call(s, methodName);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position, eulerAngles;
        public Transform parent;
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 up => new Vector3(0, 1, 0);

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float d = Distance(current, target);
            return d <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / d);
        }
    }

    public record struct Color(float r, float g)
    {
        public static Color red => new Color(1, 0);
        public static Color green => new Color(0, 1);
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    public class Rigidbody2D : Component
    {
        public Vector3 force;
        public void AddForce(Vector3 f) => force = force + f;
    }

    public class AudioClip : Object
    {
        public string name;
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine(clip.name);
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public enum KeyCode { A, Space, RightArrow, LeftArrow }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = held;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color;
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The host hands in the builder of each scene: scenes are not written.
        public static Action[] scenes;

        public static void LoadScene(int sceneBuildIndex)
        {
            GameObject.all.Clear();
            // Builds the scene at once, while Unity loads it in the next frame.
            scenes[sceneBuildIndex]();
        }
    }
}
