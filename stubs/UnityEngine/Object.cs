// Stand-in for the Unity engine (not Unity): objects, components and their messages, as ../shared/engine.md describes.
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
        internal bool destroyed;

        // A destroyed object, like a missing one, compares equal to null.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? (b && ReferenceEquals(a, b)) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object x ? this == x : (o == null && !this);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static void Destroy(Object o) => Destroy(o, 0);
        public static void Destroy(Object o, float seconds) { if (o) World.Destroy(o, seconds); }
        /// <summary>
        /// The rotation is ignored, and the cast means a component throws InvalidCastException.
        /// Unity applies the rotation and, given a component, clones its object.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => World.Instantiate((GameObject)original, position);
        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public void SendMessage(string method, object value = null) => gameObject.SendMessage(method, value);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here: changing it calls no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public static void print(object message) => Console.WriteLine(message);
        public void StartCoroutine(string method) => World.StartCoroutine(this, method, (IEnumerator)World.Call(this, method, null, true));
        public void StartCoroutine(IEnumerator routine) => World.StartCoroutine(this, null, routine);
        public void StopCoroutine(string method) => World.StopCoroutine(this, method);
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, awake, kept, removed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            World.objects.Add(this);
            awake = !World.loading;
        }

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == active) return;
            bool before = activeInHierarchy;
            if (!value) World.Disable(this);
            active = value;
            if (value && !before && activeInHierarchy) World.Enable(this);
        }

        internal void Attach(Component c) { c.gameObject = this; components.Add(c); }

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
        public T GetComponentInChildren<T>()
        {
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children)
            {
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }
        public T GetComponentInParent<T>() => GetComponent<T>() ?? (transform.parent == null ? default : transform.parent.gameObject.GetComponentInParent<T>());

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            if (awake && activeInHierarchy && c is MonoBehaviour mb) World.Wake(mb);
            return c;
        }

        /// <summary>Calls the method, public or private, on every script of this object that has it.</summary>
        public void SendMessage(string method, object value = null)
        {
            bool any = false;
            foreach (var mb in GetComponents<MonoBehaviour>())
                if (World.Has(mb, method)) { any = true; World.Call(mb, method, value); }
            if (!any) World.Error("SendMessage " + method + " has no receiver on " + name + "!");
        }

        internal void SendTrigger(Collider2D other)
        {
            foreach (var mb in GetComponents<MonoBehaviour>())
                if (World.Has(mb, "OnTriggerEnter2D")) World.Call(mb, "OnTriggerEnter2D", other);
        }

        static IEnumerable<GameObject> Findable => World.objects.Where(o => !o.removed && o.activeInHierarchy);
        /// <summary>
        /// Matches the whole name only; Unity also accepts a path with slashes through the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Findable.FirstOrDefault(o => o.name == name);
        /// <summary>
        /// An undefined tag gives null here, whereas Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Findable.FirstOrDefault(o => o.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Findable.Where(o => o.tag == tag).ToArray();
    }

    /// <summary>World position; children follow their parent's moves. A parent's rotation and scale are not applied.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Vector3 angles;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        /// <summary>
        /// Moves in world space; Unity's Translate by default moves along the object's own
        /// rotation.
        /// </summary>
        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
        public void Translate(Vector3 v) => position += v;
        public void Rotate(float x, float y, float z) => angles += new Vector3(x, y, z);
        public void Rotate(Vector3 v) => angles += v;
    }
}
