// Stand-in for the Unity engine (UnityEngine), not Unity itself: objects, components and their
// callbacks, with only the members that the game's scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>A destroyed object counts as null and as false, as in Unity.</summary>
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return !a || !b ? !a && !b : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>
        /// Unity delays destruction until the end of the frame, and it also destroys a component
        /// passed to Destroy. Here only a GameObject is destroyed, and at once.
        /// </summary>
        public static void Destroy(Object obj) { (obj as GameObject)?.DestroyTree(); }
        public static void DestroyImmediate(Object obj) { Destroy(obj); }
        public static void DestroyObject(Object obj) { Destroy(obj); }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
            Refresh();
        }

        /// <summary>Runs Awake, OnEnable or OnDisable wherever the object and its children changed state.</summary>
        internal void Refresh()
        {
            foreach (Behaviour b in components.OfType<Behaviour>().ToArray()) b.Refresh();
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Refresh();
        }

        /// <summary>Fills public string fields left null with "", as Unity's serializer leaves scene objects.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (f.FieldType == typeof(string) && f.GetValue(c) == null) f.SetValue(c, string.Empty);
            components.Add(c);
            (c as Behaviour)?.Refresh();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (!c.destroyed && c is T found) return found;
            return default(T);
        }

        public void SendMessage(string methodName) { Send(methodName, new object[0]); }
        public void SendMessage(string methodName, object value) { Send(methodName, new[] { value }); }

        void Send(string methodName, object[] args)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                MethodInfo m = Component.FindMethod(c.GetType(), methodName, args.Length);
                if (m == null) continue;
                received = true;
                Component.Invoke(m, c, args);
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>Finds an active object by name or by the end of its path.</summary>
        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(g => g.activeInHierarchy && ("/" + g.Path()).EndsWith("/" + name));
        }

        string Path() { return transform.parent == null ? name : transform.parent.gameObject.Path() + "/" + name; }

        internal void DestroyTree()
        {
            if (destroyed) return;
            foreach (Behaviour b in components.OfType<Behaviour>().ToArray()) b.Destroyed();
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
            foreach (Component c in components) c.destroyed = true;
            destroyed = true;
            if (transform.parent != null) transform.parent.children.Remove(transform);
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

        /// <summary>The most derived method of that name and arity, of any access.</summary>
        internal static MethodInfo FindMethod(Type type, string name, int arity)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == arity);
                if (m != null) return m;
            }
            return null;
        }

        /// <summary>As in Unity, an exception in a script is logged and the engine goes on.</summary>
        internal static void Invoke(MethodInfo m, object target, object[] args)
        {
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        internal Transform() { }

        public Transform parent { get; private set; }
        public int childCount { get { return children.Count; } }

        /// <summary>
        /// Unity's SetParent keeps the world position by default by changing the local values; this
        /// stub leaves localPosition and localScale as they were.
        /// </summary>
        public void SetParent(Transform p)
        {
            if (parent != null) parent.children.Remove(this);
            parent = p;
            if (p != null) p.children.Add(this);
            gameObject.Refresh();
        }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Finds a child by path, inactive ones too.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
    }

    public class Behaviour : Component
    {
        bool awoken;
        internal bool live, started;

        internal void Refresh()
        {
            if (destroyed) return;
            if (!awoken && gameObject.activeInHierarchy)
            {
                awoken = true;
                Call("Awake");
            }
            bool on = gameObject.activeInHierarchy;
            if (on && !live)
            {
                live = true;
                Call("OnEnable");
            }
            else if (!on && live)
            {
                live = false;
                Call("OnDisable");
            }
        }

        internal void Destroyed()
        {
            if (live) Call("OnDisable");
            live = false;
            if (awoken) Call("OnDestroy");
        }

        internal void Call(string method)
        {
            MethodInfo m = FindMethod(GetType(), method, 0);
            if (m != null) Invoke(m, this, null);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Unity's print goes to Debug.Log; this stub writes straight to standard output.
        /// </summary>
        public static void print(object message) { Console.WriteLine(message); }
    }
}
