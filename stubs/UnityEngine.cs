// Plain stand-in for Unity's engine (UnityEngine, UnityEngine.UI): what src/ and the other
// stand-ins call, and the host's frame step. No rendering, no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        /// <summary>
        /// Only null counts as false here, while Unity also treats a destroyed object as false.
        /// </summary>
        public static implicit operator bool(Object o) { return o != null; }
    }

    public class Material : Object { }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Only sets the flag; no OnEnable or OnDisable runs, unlike Unity.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) { return all.Find(g => g.name == name && g.activeInHierarchy); }

        public void SendMessage(string methodName, object value)
        {
            // A message nobody handles is ignored here, while Unity by default logs an error for
            // it.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Host.Call(b, methodName, value);
        }
    }

    public class Transform : Component
    {
        Transform up;
        List<Transform> children = new List<Transform>();
        public Vector3 position, eulerAngles;

        public Transform parent
        {
            get { return up; }
            // Unlike Unity, the old parent keeps the child in its list, and a null parent throws.
            set { up = value; value.children.Add(this); }
        }

        public Transform root { get { return up == null ? this : up.root; } }
        public Transform GetChild(int index) { return children[index]; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public enum RigidbodyConstraints { None, FreezeRotation }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Animator : Component
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.GetValueOrDefault(name); }
    }

    public class Animation : Component
    {
        string clip;
        public void Play(string animation) { clip = animation; }
        /// <summary>
        /// A clip here counts as playing until another is played, while Unity stops a non-looping
        /// clip at its end.
        /// </summary>
        public bool IsPlaying(string name) { return clip == name; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        List<(IEnumerator e, int frame, double due)> routines = new List<(IEnumerator, int, double)>();

        public static void print(object message) { Console.WriteLine(message); }
        public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Host.Call(this, methodName)); }
        public void StopAllCoroutines() { routines.Clear(); }

        // Runs the coroutine up to its next yield and keeps it until its wait is over.
        public void StartCoroutine(IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            routines.Add((routine, Host.frame, Host.time + (wait == null ? 0 : wait.seconds)));
        }

        internal void Resume()
        {
            foreach (var r in routines.ToArray())
                if (r.frame < Host.frame && Host.time + 1e-5 >= r.due && routines.Remove(r)) StartCoroutine(r.e);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Always 0.02 s scaled, where Unity's deltaTime follows the real frame time.
        /// </summary>
        public static float deltaTime { get { return 0.02f * timeScale; } }
    }

    public static class Mathf
    {
        public static float Clamp01(float value) { return Math.Clamp(value, 0f, 1f); }
    }

    public static class Application
    {
        public static string openedURL;
        public static void OpenURL(string url) { openedURL = url; Console.WriteLine("OpenURL " + url); }
    }

    // Keeps what the last OnGUI pass drew; Button is true in the pass after the host sets clicked to its text.
    public static class GUILayout
    {
        public static List<string> drawn = new List<string>();
        public static string clicked;
        public static void Label(string text) { drawn.Add(text); }
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }

        public static bool Button(string text)
        {
            drawn.Add(text);
            if (clicked != text) return false;
            clicked = null;
            return true;
        }
    }

    // The host's part: one frame of 0.02 s scaled by Time.timeScale, and a cleared scene.
    public static class Host
    {
        public static int frame;
        public static double time;

        public static void Step()
        {
            frame++;
            List<MonoBehaviour> fresh;
            while ((fresh = Scripts().FindAll(b => !b.started)).Count > 0)
                foreach (MonoBehaviour b in fresh) { b.started = true; Call(b, "Start"); }
            Each(b => Call(b, "FixedUpdate"));
            Each(b => Call(b, "Update"));
            time += 0.02 * Time.timeScale;
            Each(b => b.Resume());
            GUILayout.drawn.Clear();
            Each(b => Call(b, "OnGUI"));
        }

        public static void Clear()
        {
            GameObject.all.Clear();
            time = 0;
            Time.timeScale = 1;
        }

        static List<MonoBehaviour> Scripts()
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        }

        // Skips a script whose object an earlier one hid in this pass.
        static void Each(Action<MonoBehaviour> run)
        {
            foreach (MonoBehaviour b in Scripts()) if (b.gameObject.activeInHierarchy) run(b);
        }

        internal static object Call(object target, string name, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m == null ? null : m.Invoke(target, args);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill = 1;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }
}
