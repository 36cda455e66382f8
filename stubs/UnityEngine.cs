// Stand-in for the Unity engine and for the Android activity with its ad SDK: only what src/ and
// example/ call. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in a static dictionary only for the life of the process, unlike Unity, which
        /// stores PlayerPrefs on disk across runs.
        /// </summary>
        static Dictionary<string, int> values = new();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public class WaitForSeconds { public float seconds; public WaitForSeconds(float seconds) => this.seconds = seconds; }

    public class GameObject
    {
        public static List<GameObject> All = new();
        public string name, tag;
        public bool activeSelf = true;
        public Transform transform;
        List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            All.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public static GameObject Find(string name) => All.Find(o => o.name == name && o.activeInHierarchy);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        internal List<T> GetComponents<T>() => components.OfType<T>().ToList();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Deactivating never sends OnDisable in this stub, unlike Unity, which calls it on every
        /// enabled behaviour that goes inactive.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) Enable();
            if (!value) PlayerLoop.routines.RemoveAll(r => r.owner != null && !r.owner.gameObject.activeInHierarchy);
        }

        void Enable()
        {
            foreach (var behaviour in GetComponents<MonoBehaviour>())
                if (activeInHierarchy) behaviour.Enable();
            foreach (var child in transform.children.ToList())
                if (child.gameObject.activeInHierarchy) child.gameObject.Enable();
        }

        public void SendMessage(string methodName, object value) => GetComponents<MonoBehaviour>().ForEach(b => b.Receive(methodName, value));
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// Deactivates and removes the object at once, unlike Unity, where Destroy takes effect
        /// after the current frame's Update.
        /// </summary>
        public static void Destroy(GameObject obj) { obj.SetActive(false); GameObject.All.Remove(obj); }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new();
        /// <summary>
        /// A field here, so writing position.x sticks, unlike Unity, where position is a property
        /// and member writes are not allowed.
        /// </summary>
        public Vector3 position;
        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// The old parent keeps the child in its list, unlike Unity, which moves the child.
        /// </summary>
        public void SetParent(Transform value) { parent = value; value?.children.Add(this); }
    }

    public class Collider : Component { }

    public class MonoBehaviour : Component
    {
        bool awake;
        internal bool started;

        internal void Enable()
        {
            if (!awake) { awake = true; Receive("Awake"); }
            Receive("OnEnable");
        }

        internal void Receive(string methodName, params object[] args) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

        public void StartCoroutine(IEnumerator routine)
        {
            // An inactive object silently runs nothing, unlike Unity, which logs an error for that
            // call.
            if (gameObject.activeInHierarchy) PlayerLoop.Step(new PlayerLoop.Routine { owner = this, routine = routine });
        }

        public void Invoke(string methodName, float time) => PlayerLoop.Step(new PlayerLoop.Routine { routine = Later(methodName, time) });

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Receive(methodName);
        }

        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>
    /// Runs frames of 0.1 s of game time, counted exactly and with no real waiting.
    /// </summary>
    public static class PlayerLoop
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator routine; public long due; }
        internal static List<Routine> routines = new();
        static long frame;

        public static void Run(float seconds)
        {
            for (long n = (long)Math.Round(seconds * 10); n > 0; n--)
            {
                frame++;
                var live = GameObject.All.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
                foreach (var behaviour in live.Where(b => !b.started)) { behaviour.started = true; behaviour.Receive("Start"); }
                foreach (var behaviour in live.Where(b => b.gameObject.activeInHierarchy)) behaviour.Receive("Update");
                foreach (var routine in routines.Where(r => r.due <= frame).ToList())
                    if (routines.Contains(routine)) Step(routine);
            }
        }

        internal static void Step(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.routine.MoveNext()) return;
            routine.due = frame + (long)Math.Round(((WaitForSeconds)routine.routine.Current).seconds * 10);
            routines.Add(routine);
        }
    }

    public class AndroidJavaClass
    {
        public AndroidJavaClass(string className) { }
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject();
    }

    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("Android: " + methodName + "(" + string.Join(", ", args) + ")");
            if (methodName == "ShowVideo") GameObject.Find("AndroidTool").SendMessage("VideoFinished", args[0]);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Button : Component { public UnityEvent onClick = new(); }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action listeners;
        public void AddListener(Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}
