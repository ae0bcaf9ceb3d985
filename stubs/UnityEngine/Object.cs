// A plain stand-in for the Unity engine, not the engine: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the members the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; } = "";

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object other) => other is Object o ? this == o : other is null && !this;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) { if (!(obj is null)) Host.destroyQueue.Add(obj); }

        public static GameObject Instantiate(GameObject original) => Host.Clone(original);
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Host.Clone(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        bool active = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal void SetActiveSilently(bool value) => active = value;
        internal IEnumerable<Component> GetComponentsAll()
        {
            foreach (var c in components) yield return c;
            foreach (var t in transform.Children) foreach (var c in t.gameObject.GetComponentsAll()) yield return c;
        }

        /// <summary>
        /// Activation only sends Awake; unlike Unity, no OnEnable or OnDisable runs, and
        /// deactivating sends nothing.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (activeInHierarchy) Host.AwakeAll(this);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in components) if (c is T t && !c.destroyed) return t;
            return null;
        }

        /// <summary>
        /// Unlike Unity, no OnEnable follows the Awake call.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b) Host.behaviours.Add(b);
            if (activeInHierarchy && c is MonoBehaviour m) Host.Awake(m);
            return c;
        }

        /// <summary>Active objects only, by name.</summary>
        public static GameObject Find(string name)
        {
            foreach (var g in Host.InScene())
                if (g.name == name) return g;
            return null;
        }
    }

    public class Component : Object
    {
        GameObject owner;
        public GameObject gameObject { get => owner; internal set => owner = value; }
        public Transform transform => owner.transform;
        public new string name { get => owner.name; set => owner.name = value; }
        public T GetComponent<T>() where T : class => owner.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Transform : Component
    {
        Transform parentT;
        readonly List<Transform> children = new List<Transform>();
        Vector3 euler;
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>A child's world position is its parent's plus its localPosition; parent rotation and scale are not applied.</summary>
        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.position + localPosition;
            set => localPosition = parentT == null ? value : value - parentT.position;
        }
        public Vector3 eulerAngles
        {
            get => euler;
            set => euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }
        public Quaternion rotation { get => Quaternion.Euler(euler); set => eulerAngles = value.eulerAngles; }
        static float Wrap(float a) { a %= 360f; if (a < 0) a += 360f; return a >= 360f ? 0 : a; }

        public Transform parent
        {
            get => parentT;
            set
            {
                Vector3 world = position;
                parentT?.children.Remove(this);
                parentT = value;
                parentT?.children.Add(this);
                position = world;
            }
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        internal List<Transform> Children => children;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        /// <summary>
        /// Moves in world space and ignores rotation, whereas Unity's Translate moves along the
        /// object's own axes by default.
        /// </summary>
        public void Translate(Vector3 translation) => position += translation;
    }
}
