// Stand-in for the Unity engine's object model and player loop (it is not here): objects in a
// scene with parents and children, Awake/OnEnable/Start/FixedUpdate/Update, Invoke timers,
// SendMessage, Instantiate, and scenes that a host builds in code and registers by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// The rotation argument is ignored here, since this Transform keeps no rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            bool live = Engine.live;
            Engine.live = false;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(original, null, map);
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            f.SetValue(pair.Value, Remap(f.GetValue(from), map));
            copy.transform.position = position;
            Engine.live = live;
            if (copy.activeInHierarchy) Engine.Activated(copy);
            return copy;
        }

        static GameObject Clone(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var c = new GameObject(parent == null ? g.name + "(Clone)" : g.name) { tag = g.tag };
            c.SetActive(g.activeSelf);
            c.transform.parent = parent;
            c.transform.localPosition = g.transform.localPosition;
            c.transform.localScale = g.transform.localScale;
            map[g] = c;
            map[g.transform] = c.transform;
            foreach (Component k in g.components.Where(k => !(k is Transform)))
                map[k] = c.AddComponent(k.GetType());
            foreach (Transform child in g.transform.children)
                Clone(child.gameObject, c.transform, map);
            return c;
        }

        // References to the original's own parts point to the copy's; assets and others stay.
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            return value;
        }

        /// <summary>
        /// Unity destroys at the end of the frame, calls OnDisable and OnDestroy, and also removes
        /// components. This stub instead removes a GameObject and everything under it at once,
        /// calls nothing, and ignores any other Object.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g)
            {
                g.transform.parent = null;
                Engine.Objects.RemoveAll(o => o.IsUnder(g));
            }
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; }
        public List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Unlike Unity, deactivating calls no OnDisable here. Only a change to active in the
        /// hierarchy runs Awake and OnEnable.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) Engine.Activated(this);
        }

        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        // Calls the named method on each script of this object; a text value is converted to the
        // method's parameter type, as a scene's button wiring or the phone would pass it.
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == (value == null ? 0 : 1));
                if (m == null) continue;
                received = true;
                Engine.Call(b, m, value == null ? null : new[] { value is string s ? Convert.ChangeType(s, m.GetParameters()[0].ParameterType) : value });
            }
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        internal bool IsUnder(GameObject root) => this == root || (transform.parent != null && transform.parent.gameObject.IsUnder(root));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    // Rotation is not kept: every object faces the same way, so local and world axes agree.
    public class Transform : Component
    {
        Transform up;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get => up;
            set
            {
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get => up == null ? localPosition : up.position + localPosition;
            set => localPosition = up == null ? value : value - up.position;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        public static void print(object message) => Debug.Log(message);
    }

    // The player loop that the host drives: one call of Frame is one frame.
    public static class Engine
    {
        public static List<GameObject> Objects = new List<GameObject>();
        internal static List<(MonoBehaviour b, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static bool live = true;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pending;

        public static void Register(string scene, Action build) => scenes[scene] = build;

        internal static void Load(string scene) => pending = scene;

        // Runs one frame with the given keys held down.
        public static void Frame(params KeyCode[] held)
        {
            // Here FixedUpdate runs exactly once a frame, before Update. Unity runs it zero or
            // more times on its own fixed step.
            if (pending != null) Swap();
            keys.UnionWith(held);
            var all = Objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in all)
                if (!b.started && Alive(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (string step in new[] { "FixedUpdate", "Update" })
                foreach (var b in all)
                    if (b.started && Alive(b)) Call(b, step);
            Time.time += Time.deltaTime;
            foreach (var i in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (Objects.Contains(i.b.gameObject)) Call(i.b, i.method);
            }
            keys.Clear();
        }

        static bool Alive(MonoBehaviour b) => b.gameObject.activeInHierarchy && Objects.Contains(b.gameObject);

        static void Swap()
        {
            string scene = pending;
            pending = null;
            Objects.Clear();
            invokes.Clear();
            live = false;
            scenes[scene]();
            live = true;
            foreach (GameObject g in Objects.Where(g => g.transform.parent == null && g.activeSelf).ToList())
                Activated(g);
        }

        internal static void Activated(GameObject g)
        {
            if (!live) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                Call(b, "OnEnable");
            }
            foreach (Transform child in g.transform.children.ToList())
                if (child.gameObject.activeSelf) Activated(child.gameObject);
        }

        static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (m != null) Call(b, m, null);
        }

        // As in the engine, an error in one script is logged and the frame goes on.
        internal static void Call(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }
}
