// Stand-in for the Unity engine: objects, components and the transform hierarchy, written from
// what the scripts call. It renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public class Object
    {
        string _name = "";
        internal bool destroyed;

        public virtual string name { get => _name; set => _name = value; }

        // A destroyed object equals null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        /// <summary>
        /// This stub ignores the rotation argument; Unity applies it to the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Instantiate(original, (Vector3?)position);

        static T Instantiate<T>(T original, Vector3? position) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            // A component fails this cast in the stub; Unity would clone its whole GameObject and
            // return the copy's component.
            GameObject copy = EngineLoop.Clone((GameObject)(Object)original, position);
            return (T)(Object)copy;
        }

        // Removes the object, with its children, at the end of the frame.
        public static void Destroy(Object obj)
        {
            // This stub destroys a component's whole GameObject; Unity's Destroy on a component
            // removes only that component.
            if (obj is GameObject go) EngineLoop.MarkDestroy(go);
            else if (obj is Component c) EngineLoop.MarkDestroy(c.gameObject);
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        bool _activeSelf = true;
        internal bool inScene;
        internal bool markedForDestroy;
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            inScene = true;
            EngineLoop.sceneObjects.Add(this);
        }

        public bool activeSelf => _activeSelf;
        public bool active { get => activeSelf; set => SetActive(value); }
        public bool activeInHierarchy => _activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => _activeSelf = value;

        public T GetComponent<T>()
        {
            if (transform is T self) return self;
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return default;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            if (transform is T self) found.Add(self);
            foreach (Component c in components)
                if (c is T t && !c.destroyed) found.Add(t);
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (inScene) EngineLoop.Call(c, "Awake");
            return c;
        }

        /// <summary>
        /// An undefined tag gives an empty array in this stub, unlike Unity, which throws a
        /// UnityException.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
            => EngineLoop.sceneObjects.Where(o => !o.destroyed && o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool started;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Calls the named method after time seconds, then every repeatRate seconds, until the object is gone.
        public void InvokeRepeating(string methodName, float time, float repeatRate)
            => EngineLoop.invokes.Add(new EngineLoop.Invoke { target = this, method = methodName, next = Time.time + time, rate = repeatRate });
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get => _parent; set => SetParent(value); }
        public int childCount => children.Count;

        // A child's position follows its parent's.
        public Vector3 position
        {
            // This stub leaves out parent scale and rotation; Unity applies both.
            get => _parent is null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent is null ? value : value - _parent.position;
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
            if (p is not null) EngineLoop.SetInScene(gameObject, p.gameObject.inScene);
        }
    }
}
