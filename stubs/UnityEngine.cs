// Stand-in for the Unity engine and the Unity Ads service: only the members that src/ and Program.cs call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
    }

    public class Transform
    {
        public Vector3 position;
        public Transform parent;
        public void SetParent(Transform p) { parent = p; }
    }

    public class GameObject
    {
        public static List<GameObject> scene = new List<GameObject>();
        public Transform transform = new Transform();
        public string tag;
        public bool activeSelf = true;
        public List<Component> components = new List<Component>();
        bool started;

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public void SendMessage(string method, object value = null)
        {
            // Here a component without the method is skipped silently. Unity's SendMessage by
            // default logs an error when no receiver has the method.
            foreach (var c in components)
                c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, value == null ? null : new[] { value });
        }

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (var g in scene.ToList().Where(g => g.activeSelf))
            {
                if (!g.started) g.SendMessage("Start");
                g.started = true;
                g.SendMessage("Update");
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        /// <summary>
        /// The object leaves the scene at once. Unity delays destruction until the end of the
        /// frame.
        /// </summary>
        public static void Destroy(GameObject g) { GameObject.scene.Remove(g); }

        public static GameObject Instantiate(GameObject original)
        {
            var g = new GameObject { tag = original.tag };
            g.transform.position = original.transform.position;
            foreach (var c in original.components)
            {
                var copy = (Component)c.MemberwiseClone();
                copy.gameObject = g;
                g.components.Add(copy);
            }
            GameObject.scene.Add(g);
            return g;
        }

        /// <summary>
        /// Inactive objects are searched too. Unity's FindObjectOfType skips inactive objects by
        /// default.
        /// </summary>
        public static T FindObjectOfType<T>() => GameObject.scene.SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public class MonoBehaviour : Component { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public void MovePosition(Vector3 position) { transform.position = position; }
    }

    public class Animator
    {
        public float speed = 1;
        public HashSet<string> triggers = new HashSet<string>();
        public void SetTrigger(string name) { triggers.Add(name); }
        public void ResetTrigger(string name) { triggers.Remove(name); }
    }

    public class AudioSource
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class Collision { public GameObject gameObject; }

    public enum KeyCode { Space }
    public enum TouchPhase { Stationary }

    public struct Touch { public TouchPhase phase; }

    public static class Input
    {
        public static KeyCode? down;
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static bool GetKeyDown(KeyCode key) => down == key;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Time { public static float deltaTime; }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
    }

    public static class Application
    {
        public static event System.Action quitting;
        public static void Quit() { quitting?.Invoke(); }
    }
}

namespace UnityEngine.UI
{
    public class Text { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static System.Action<int> build;
        public static void LoadScene(int index)
        {
            GameObject.scene.Clear();
            build(index);
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>
        /// Always true here. Unity Ads reports whether an ad has actually loaded.
        /// </summary>
        public static bool IsReady() => true;
        public static void Show() { Debug.Log("Ad shown"); }
    }
}
