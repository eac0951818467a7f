// Stand-in for the Unity engine (not Unity's code): objects, game objects, components, transforms and coroutines,
// with only the members that the game's scripts and the example host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        [NonSerialized] internal readonly int id = ++count;
        string _name = "";
        [NonSerialized] internal bool destroyed;
        public virtual string name { get => _name; set => _name = value; }
        internal virtual bool Dead => destroyed;

        static bool IsNull(Object o) => o is null || o.Dead;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object o) { if (!IsNull(o)) Engine.destroyQueue.Add(o); }
        public static void DestroyObject(Object o) => Destroy(o);

        // Deep copy of the object (or of a component's object) with its children and components; references that point
        // inside the copy are remapped; the copy joins the scene and wakes at once.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = Clone(src, map);
            foreach (var (from, to) in map.Where(p => p.Key is Component).ToList()) Engine.CopyFields(from, to, map);
            copy.name = src.name + "(Clone)";
            // The rotation argument is ignored here; Unity applies it to the copy.
            copy.transform.localPosition = position;
            Engine.roots.Add(copy.transform);
            Engine.Wake(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name, false) { active = src.active };
            map[src] = g;
            map[src.transform] = g.transform;
            foreach (var c in src.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = g;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (var child in src.transform.children) Clone(child.gameObject, map).transform.SetParent(g.transform, false);
            return g;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            // Every game object gets a RectTransform here, where Unity gives a plain Transform
            // unless the object is a UI element.
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            if (inScene) Engine.roots.Add(transform);
        }

        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t is not null; t = t.parent)
                if (t.gameObject.activeInHierarchy && t.GetComponent<T>() is T c) return c;
            return default;
        }

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => Engine.Tree(this, true).SelectMany(g => g.components.OfType<T>()).ToArray();

        public static GameObject Find(string name) => Engine.Objects().FirstOrDefault(g => g.name == name);
    }

    public class Component : Object
    {
        [field: NonSerialized] public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool Dead => destroyed || gameObject.destroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub: setting it sends no OnEnable or OnDisable, unlike Unity's
        /// enabled property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName), methodName);
        public void StopCoroutine(string methodName) { foreach (var c in Engine.coroutines.Where(c => c.owner == this && c.method == methodName)) c.done = true; }
        public void StopAllCoroutines() { foreach (var c in Engine.coroutines.Where(c => c.owner == this)) c.done = true; }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal bool done;
        internal int frame;
        internal double until;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform _parent;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Transform parent => _parent;
        public int childCount => children.Count;
        /// <summary>
        /// Always identity in this stub, whereas Unity returns the transform's real rotation.
        /// </summary>
        public Quaternion rotation => Quaternion.identity;

        public Vector3 position
        {
            // Adds parent positions only, ignoring the parent rotation and scale that Unity
            // applies.
            get => _parent is null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent is null ? value : value - _parent.position;
        }

        List<Transform> Siblings => _parent?.children ?? Engine.roots;

        public void SetParent(Transform p, bool worldPositionStays)
        {
            var world = position;
            Siblings.Remove(this);
            _parent = p;
            Siblings.Add(this);
            if (worldPositionStays) position = world;
        }

        public Transform GetChild(int index) => children[index];
        public int GetSiblingIndex() => Siblings.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            var s = Siblings;
            s.Remove(this);
            s.Insert(Math.Clamp(index, 0, s.Count), this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        /// <summary>
        /// Centred as if the pivot were always in the middle; Unity's rect follows the pivot.
        /// </summary>
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
    }
}
