// Stand-in for the Unity engine: a plain engine with no renderer, holding only what the game's
// scripts call. Host does the host program's part: it builds a script's object with its fields
// filled as a scene would, steps frames (Awake, Start, Update, coroutines, invokes, tweens) and
// hands scene loads on to whoever runs the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Copies the original's object and children under parent; public fields that point inside the
        /// copied tree point at the copies.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var map = new Dictionary<object, object>();
            GameObject copy = ((original as GameObject) ?? ((Component)(object)original).gameObject).Copy(map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                foreach (var f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object v = f.GetValue(pair.Key);
                    if (v != null && map.ContainsKey(v))
                        v = map[v];
                    // Only public fields of these kinds are copied. Unity also clones serialized
                    // private fields, lists and arrays, which here keep the new instance's
                    // defaults.
                    if (v == null || v is string || v is Object || v.GetType().IsValueType)
                        f.SetValue(pair.Value, v);
                }
            copy.transform.parent = parent;
            return (T)map[original];
        }
    }

    public class GameObject : Object
    {
        public string name;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            // Every object gets a RectTransform here. In Unity, new GameObject gets a plain
            // Transform, so GetRectTransform returns null there.
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            if (inScene)
                Host.roots.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null ? Host.roots.Contains(this) : transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Wake();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Wake();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Awake runs once, when the object is first active in the scene.
        internal void Wake()
        {
            if (!activeInHierarchy)
                return;
            foreach (var b in components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (Transform child in transform.children.ToList())
                child.gameObject.Wake();
        }

        internal GameObject Copy(Dictionary<object, object> map)
        {
            var copy = new GameObject(name, false) { activeSelf = activeSelf };
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (var c in components.Where(c => !(c is Transform)))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = copy;
                copy.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in transform.children)
                child.gameObject.Copy(map).transform.parent = copy.transform;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTran;

        public Transform parent
        {
            get { return parentTran; }
            set
            {
                parentTran?.children.Remove(this);
                // Setting parent to null drops the object from the roots list, unlike Unity, where
                // it becomes a scene root.
                Host.roots.Remove(gameObject);
                parentTran = value;
                value?.children.Add(this);
                gameObject.Wake();
            }
        }

        /// <summary>
        /// Direct children only; Unity's Find also takes slash-separated paths.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);

        public void SetSiblingIndex(int index)
        {
            // A root object throws here, while Unity also orders root objects.
            parentTran.children.Remove(this);
            parentTran.children.Insert(index, this);
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        List<(IEnumerator routine, double at, int frame)> routines = new List<(IEnumerator, double, int)>();
        List<(string method, double at, float rate)> invokes = new List<(string, double, float)>();

        public void StartCoroutine(IEnumerator routine) => Resume(routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => invokes.Add((methodName, Host.time + time, repeatRate));

        public bool IsInvoking(string methodName) => invokes.Any(i => i.method == methodName);

        public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);

        void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, Host.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), Host.frame));
        }

        internal void RunFrame()
        {
            foreach (var i in invokes.Where(i => i.at <= Host.time).ToList())
            {
                int k = invokes.IndexOf(i);
                if (k < 0)
                    continue;
                invokes[k] = (i.method, i.at + i.rate, i.rate);
                Call(i.method);
            }
            foreach (var r in routines.Where(r => r.at <= Host.time && r.frame < Host.frame).ToList())
            {
                routines.Remove(r);
                Resume(r.routine);
            }
        }

        internal void Call(string method)
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m != null)
                {
                    m.Invoke(this, null);
                    return;
                }
            }
        }
    }

    public class Sprite : Object { }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class SpaceAttribute : Attribute { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed value, whereas Unity reports the real screen height.
        /// </summary>
        public static int height = 1920;
    }

    public static class Time
    {
        public static float time => (float)Host.time;
    }

    public static class Resources
    {
        /// <summary>
        /// Builds a prefab from the script type named by the path's last part.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            // A name with no matching type throws here, unlike Unity, which returns null for a
            // missing resource.
            Type type = typeof(Resources).Assembly.GetTypes().First(t => t.Name == path.Split('/').Last());
            return Host.Make(type, type.Name, false).gameObject as T;
        }
    }

    /// <summary>
    /// The host program's part of the engine.
    /// </summary>
    public static class Host
    {
        public static readonly List<GameObject> roots = new List<GameObject>();
        public static Action<string> sceneLoading;
        internal static double time;
        internal static int frame;

        /// <summary>
        /// Builds a script's object as a root of the scene.
        /// </summary>
        public static T Build<T>() where T : MonoBehaviour => (T)Make(typeof(T), typeof(T).Name, true);

        // Each public GameObject or Component field gets a child named after the field; a field of a
        // script type gets a prefab built the same way and kept out of the scene.
        internal static MonoBehaviour Make(Type type, string name, bool inScene)
        {
            var go = new GameObject(name, false);
            var mb = (MonoBehaviour)go.AddComponent(type);
            foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (typeof(MonoBehaviour).IsAssignableFrom(f.FieldType))
                    f.SetValue(mb, Make(f.FieldType, f.Name, false));
                else if (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType))
                {
                    var child = new GameObject(f.Name, false);
                    child.transform.parent = go.transform;
                    f.SetValue(mb, f.FieldType == typeof(GameObject) ? child : typeof(Transform).IsAssignableFrom(f.FieldType) ? child.transform : child.AddComponent(f.FieldType));
                }
            }
            if (inScene)
            {
                roots.Add(go);
                go.Wake();
            }
            return mb;
        }

        /// <summary>
        /// One frame of 0.02 s: Start where not yet run, Update, then invokes, coroutines and tweens.
        /// </summary>
        public static void Step()
        {
            time += 0.02;
            frame++;
            var behaviours = Active(roots).ToList();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in behaviours)
                b.Call("Update");
            // Coroutines of an inactive object wait and resume when it is active again, whereas
            // Unity stops them when the object is deactivated.
            foreach (var b in behaviours.Where(b => b.gameObject.activeInHierarchy))
                b.RunFrame();
            DG.Tweening.Tweener.StepAll(0.02f);
        }

        static IEnumerable<MonoBehaviour> Active(IEnumerable<GameObject> list)
        {
            return list.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()
                .Concat(Active(g.transform.children.Select(c => c.gameObject))));
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action calls;
        public void AddListener(Action call) { calls += call; }
        public void Invoke() { calls?.Invoke(); }
    }

    public class UnityEvent<T0>
    {
        Action<T0> calls;
        public void AddListener(Action<T0> call) { calls += call; }
        public void Invoke(T0 arg) { calls?.Invoke(arg); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount = 1;
    }

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;
    }

    public class Toggle : Component
    {
        bool value = true;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        // Setting another value fires onValueChanged.
        public bool isOn
        {
            get { return value; }
            set
            {
                if (this.value == value)
                    return;
                this.value = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The hook runs at once, inside the caller, whereas Unity finishes the load in a later
        /// frame and unloads the old scene itself.
        /// </summary>
        public static void LoadScene(string sceneName) => Host.sceneLoading?.Invoke(sceneName);
    }
}
