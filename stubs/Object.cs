// Stand-in for the Unity engine (UnityEngine), not Unity: only the members the game's scripts call.
// StandIn.Player runs these objects the way the Unity player does.
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void Destroy(Object obj) { Player.Destroy(obj); }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is ignored in this stub, unlike Unity, which gives the copy
            // that rotation.
            return Player.Instantiate(original, position);
        }

        public static void DontDestroyOnLoad(Object target) { Player.Keep(target); }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, prefab, kept;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform in this stub, unlike Unity, where a new GameObject
            // gets a plain Transform.
            transform = new RectTransform();
            Attach(transform);
            Player.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;

        public static GameObject Find(string name) { return Player.Find(name, 1); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            Player.Wake(this);
            return c;
        }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Player.Wake(this);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;

        public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }

        internal Component CopyTo(GameObject copy)
        {
            // All fields are copied, private ones too, unlike Unity, which copies only serialized
            // fields and leaves the rest at their initial values.
            Component c = (Component)MemberwiseClone();
            if (c is MonoBehaviour m) m.awoken = m.started = false;
            copy.Attach(c);
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartCoroutine(this, routine); }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal long frame, at;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        // Rotation and scale are not modelled: the world position is the sum of the local ones.
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        // Keeps the world position, as Unity does.
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
