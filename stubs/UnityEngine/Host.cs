// A plain stand-in for the Unity engine, not the engine: the host side that tests and the example
// call to play the engine's part (scenes, frames, prefabs, clicks). Every member here is host-only.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static Scene active = new Scene("", -1);
        internal static Scene? pending;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Host-only: forgets every object, scene, pref, input and report.</summary>
        public static void Reset()
        {
            objects.Clear(); behaviours.Clear(); destroyQueue.Clear(); scenes.Clear();
            active = new Scene("", -1); pending = null;
            PlayerPrefs.DeleteAll(); Input.Clear(); Social.Clear(); GUI.labels.Clear();
            Application.quitRequested = false; Random.InitState(0);
            Screen.width = 1280; Screen.height = 720;
        }

        /// <summary>Host-only: registers a scene in build order with the builder that creates its objects.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        internal static Scene Resolve(string name) { int i = scenes.FindIndex(s => s.name == name); return new Scene(name, i); }
        internal static Scene Resolve(int index) => new Scene(index >= 0 && index < scenes.Count ? scenes[index].name : "", index);

        /// <summary>Host-only: the active scene's name, or the one waiting to load.</summary>
        public static string SceneName => (pending ?? active).name;

        /// <summary>Host-only: keeps an object outside the scene (not found, not run, not hit) for Instantiate.</summary>
        public static GameObject Prefab(GameObject g) { MarkPrefab(g.transform); return g; }
        static void MarkPrefab(Transform t) { t.gameObject.isPrefab = true; foreach (var c in t.Children) MarkPrefab(c); }

        /// <summary>The scene's active objects, in creation order: what Find, Camera.main and physics see.</summary>
        internal static IEnumerable<GameObject> InScene()
        {
            foreach (var g in objects.ToArray()) if (!g.isPrefab && g.activeInHierarchy) yield return g;
        }

        /// <summary>Host-only: clicks a button, only where it is interactable and active.</summary>
        public static bool Click(Button b)
        {
            if (b == null || !b.interactable || !b.gameObject.activeInHierarchy) return false;
            b.onClick.Invoke();
            return true;
        }

        /// <summary>Host-only: runs frames: a pending load, Start, FixedUpdate, physics, Update, LateUpdate, OnPostRender, OnGUI, Destroy.
        /// steps 0 runs a frame with no physics step, as a frame rate above the physics rate does.</summary>
        public static void Frame(int count = 1, int steps = 1)
        {
            for (int n = 0; n < count; n++)
            {
                if (pending != null) LoadPending();
                GUI.labels.Clear();
                Run("Start");
                // Unlike Unity, a frame here sends no collision, trigger, OnEnable or OnDisable
                // messages, and OnGUI runs once per frame rather than once per GUI event.
                for (int s = 0; s < steps; s++) { Run("FixedUpdate"); Physics.Step(Time.fixedDeltaTime); }
                Run("Update");
                Run("LateUpdate");
                Run("OnPostRender", b => b.GetComponent<Camera>() != null);
                Run("OnGUI");
                foreach (var o in destroyQueue.ToArray()) Remove(o);
                destroyQueue.Clear();
                Input.EndFrame();
            }
        }

        static void LoadPending()
        {
            Scene next = pending.Value;
            pending = null;
            foreach (var g in objects.ToArray()) if (!g.isPrefab) Remove(g);
            active = next;
            if (next.buildIndex >= 0 && next.buildIndex < scenes.Count && scenes[next.buildIndex].name == next.name)
                scenes[next.buildIndex].build();
        }

        static void Run(string message, Func<Behaviour, bool> filter = null)
        {
            for (int i = 0; i < behaviours.Count; i++)
            {
                var b = behaviours[i];
                if (!b.enabled || b.destroyed || b.gameObject.isPrefab || !b.gameObject.activeInHierarchy) continue;
                if (filter != null && !filter(b)) continue;
                if (!b.started) { b.started = true; Call(b, "Start"); }
                if (message != "Start") Call(b, message);
            }
        }

        internal static void Awake(MonoBehaviour m)
        {
            if (m.awoken || m.gameObject.isPrefab) return;
            m.awoken = true;
            Call(m, "Awake");
        }

        internal static void AwakeAll(GameObject g)
        {
            foreach (var c in g.components.ToArray()) if (c is MonoBehaviour m) Awake(m);
            foreach (var t in g.transform.Children.ToArray()) if (t.gameObject.activeSelf) AwakeAll(t.gameObject);
        }

        static void Call(Behaviour b, string message)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                for (var t = b.GetType(); t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[key] = method;
            }
            if (method == null) return;
            try { method.Invoke(b, null); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        static void Remove(Object o)
        {
            if (o is GameObject g)
            {
                foreach (var t in g.transform.Children.ToArray()) Remove(t.gameObject);
                foreach (var c in g.components) { c.destroyed = true; if (c is Behaviour b) behaviours.Remove(b); }
                g.destroyed = true;
                objects.Remove(g);
                g.transform.parent?.Children.Remove(g.transform);
            }
            else if (o is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c is Behaviour b) behaviours.Remove(b);
            }
            else o.destroyed = true;
        }

        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<object, object>();
            var copy = CopyTree(original, map);
            copy.name = original.name + "(Clone)";
            foreach (var c in copy.GetComponentsAll()) Remap(c, map);
            if (copy.activeInHierarchy) AwakeAll(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var dst = new GameObject(src.name);
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.SetActiveSilently(src.activeSelf);
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.eulerAngles = src.transform.eulerAngles;
            dst.transform.localScale = src.transform.localScale;
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                // Each component is copied field by field, so lists and other plain reference
                // fields stay shared with the original, whereas Unity's Instantiate gives the copy
                // its own copies of serialized fields.
                var copy = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
                copy.gameObject = dst;
                if (copy is Behaviour b) { b.awoken = false; b.started = false; behaviours.Add(b); }
                if (copy is IClonable k) k.AfterClone();
                dst.components.Add(copy);
                map[c] = copy;
            }
            foreach (var t in src.transform.Children)
            {
                var child = CopyTree(t.gameObject, map);
                child.transform.parent = dst.transform;
                child.transform.localPosition = t.localPosition;
            }
            return dst;
        }

        static void Remap(Component c, Dictionary<object, object> map)
        {
            if (!(c is MonoBehaviour)) return;
            for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(c);
                    if (v is Object && map.TryGetValue(v, out var mapped)) f.SetValue(c, mapped);
                }
        }
    }

    internal interface IClonable { void AfterClone(); }
}
