// Stand-in for the Unity engine: the player loop. The example and the tests run frames through it;
// it calls the scripts' life-cycle methods by name, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal class Invoke
        {
            public MonoBehaviour target;
            public string method;
            public float next;
            public float rate;
        }

        internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        static readonly List<GameObject> destroyQueue = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string pendingScene;

        // The objects of the scene, for the example and the tests to look up.
        public static IReadOnlyList<GameObject> Objects => sceneObjects;

        // What the scripts threw during frames; the engine logs them and goes on.
        public static readonly List<Exception> exceptions = new List<Exception>();

        // Empties the scene, the registered prefabs, the input and the clock.
        public static void Reset()
        {
            foreach (GameObject o in sceneObjects) o.destroyed = true;
            sceneObjects.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            exceptions.Clear();
            pendingScene = null;
            Resources.prefabs.Clear();
            Input.Clear();
            Time.time = 0;
            SceneManager.activeName = "";
            AudioSource.played.Clear();
            Application.quitRequested = false;
        }

        // Takes a built hierarchy out of the scene, so that it can serve as a prefab.
        public static GameObject MakePrefab(GameObject root)
        {
            SetInScene(root, false);
            return root;
        }

        // One frame: the clock, Start, Update, due invokes, OnMouseDown, then removals and a scene load.
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            List<Component> live = LiveBehaviours();
            foreach (Component c in live)
            {
                if (!c.started && Alive(c))
                {
                    c.started = true;
                    Call(c, "Start");
                }
            }
            foreach (Component c in live)
                if (c.started && Alive(c)) Call(c, "Update");
            foreach (Invoke i in invokes.ToList())
            {
                while (i.next <= Time.time && !i.target.destroyed && !i.target.gameObject.markedForDestroy)
                {
                    Call(i.target, i.method);
                    i.next += i.rate > 0 ? i.rate : float.PositiveInfinity;
                }
            }
            invokes.RemoveAll(i => i.target.destroyed || float.IsPositiveInfinity(i.next));
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 point = Camera.main != null ? Camera.main.ScreenToWorldPoint(Input.mousePosition) : Input.mousePosition;
                // Every collider at the point gets OnMouseDown here, overlapping ones included;
                // Unity sends it only to the object whose collider the pointer hits first.
                foreach (Collider2D hit in Physics2D.OverlapPointAll(point))
                    foreach (Component c in hit.gameObject.components.ToList())
                        Call(c, "OnMouseDown");
            }
            Removals();
            Input.EndFrame();
            if (pendingScene != null) LoadPending();
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        static bool Alive(Component c) => !c.destroyed && c.gameObject.activeInHierarchy && !(c is Behaviour b && !b.enabled);

        static List<Component> LiveBehaviours()
            => sceneObjects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components).Where(c => c is MonoBehaviour).ToList();

        internal static void MarkDestroy(GameObject go)
        {
            if (go.markedForDestroy) return;
            go.markedForDestroy = true;
            destroyQueue.Add(go);
        }

        static void Removals()
        {
            while (destroyQueue.Count > 0)
            {
                GameObject go = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                Remove(go);
            }
        }

        static void Remove(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
            if (go.inScene)
                foreach (Component c in go.components.ToList()) Call(c, "OnDestroy");
            go.transform.parent?.children.Remove(go.transform);
            go.destroyed = true;
            go.transform.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            sceneObjects.Remove(go);
        }

        static void LoadPending()
        {
            string name = pendingScene;
            pendingScene = null;
            while (sceneObjects.Count > 0)
            {
                foreach (GameObject o in sceneObjects.Where(o => o.transform.parent is null).ToList()) MarkDestroy(o);
                Removals();
            }
            invokes.Clear();
            SceneManager.activeName = name;
            SceneManager.RaiseLoaded(name);
        }

        internal static void SetInScene(GameObject go, bool inScene)
        {
            if (go.inScene != inScene)
            {
                go.inScene = inScene;
                if (inScene) sceneObjects.Add(go);
                else sceneObjects.Remove(go);
            }
            foreach (Transform child in go.transform.children) SetInScene(child.gameObject, inScene);
        }

        // Calls a life-cycle method by name, private ones included; what it throws is logged.
        internal static void Call(Component c, string method)
        {
            MethodInfo m = Find(c.GetType(), method);
            if (m == null) return;
            try
            {
                m.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                exceptions.Add(e.InnerException);
                Debug.LogException(e.InnerException);
            }
        }

        static MethodInfo Find(Type type, string method)
        {
            if (methods.TryGetValue((type, method), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                found = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (found != null) break;
            }
            methods[(type, method)] = found;
            return found;
        }

        // Copies a hierarchy: every component's fields, lists as new lists, references into the
        // original pointing at the copies; then Awake on the copies.
        internal static GameObject Clone(GameObject original, Vector3? position)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneObject(original, null, map);
            copy.name = original.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            foreach (Object o in map.Values.ToList())
                if (o is Component c && !(c is Transform)) Call(c, "Awake");
            return copy;
        }

        static GameObject CloneObject(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            map[original.transform] = copy.transform;
            if (parent is not null) copy.transform.SetParent(parent, false);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                Component n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = copy;
                copy.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in original.transform.children) CloneObject(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Private fields are copied too unless marked NonSerialized. Unity's
                    // Instantiate copies only serialized fields, public ones and those marked
                    // SerializeField, and leaves other private fields as a new instance has them.
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    f.SetValue(to, Map(f.GetValue(from), map));
                }
            }
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            // Only List<T> gets a new collection. Arrays and other collections stay shared between
            // original and copy, whereas Unity's Instantiate gives the copy its own serialized
            // arrays.
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Map(item, map));
                return copy;
            }
            return value;
        }
    }
}
