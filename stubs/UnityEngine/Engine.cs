// Stand-in for the Unity engine's player loop. Not part of Unity's API: the host program (the
// start) registers scenes, runs frames with Step and passes on input through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation { internal MonoBehaviour owner; internal string method; internal float due; }

        /// <summary>Frames a second of game time.</summary>
        public const int FrameRate = 30;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building;
        internal static long frame;
        internal static string activeScene = "", sceneToLoad;

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Destroys every object and clears the clock, as a fresh start of the program.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) Kill(go);
            objects.Clear(); toDestroy.Clear(); invokes.Clear(); coroutines.Clear(); keys.Clear();
            Time.time = Time.timeSinceLevelLoad = 0; Time.timeScale = 1; frame = 0;
            activeScene = ""; sceneToLoad = null; QuitRequested = false;
        }

        /// <summary>Builds objects in code; their Awake and OnEnable run once all of them are built.</summary>
        public static void Build(Action build)
        {
            int first = objects.Count;
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (GameObject go in objects.Skip(first).ToList()) Sync(go);
        }

        public static void PressKey(KeyCode key) { keys.Add(key); }

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            frame++;
            // Each frame adds a fixed 1/30 second times timeScale, so 60 Steps make two seconds of
            // game time at scale 1. Unity's deltaTime is the measured length of the frame instead.
            Time.deltaTime = Time.timeScale / FrameRate;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;

            List<MonoBehaviour> fresh;
            while ((fresh = Live().Where(mb => !mb.started).ToList()).Count > 0)
                foreach (MonoBehaviour mb in fresh)
                    if (!mb.started) { mb.started = true; Call(mb, "Start"); }
            // Scripts update in the order their objects and components were made. Unity promises
            // no order between scripts unless a script execution order is set.
            foreach (MonoBehaviour mb in Live().ToList())
                if (IsLive(mb) && mb.started) Call(mb, "Update");

            foreach (Invocation i in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (!i.owner.destroyed) Call(i.owner, i.method);
            }
            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && c.Ready()) c.Advance();
            coroutines.RemoveAll(c => c.done);

            GUI.labels.Clear();
            // OnGUI runs once per frame here, after the coroutines. Unity may call it several
            // times a frame, once for each GUI event such as layout and repaint.
            foreach (MonoBehaviour mb in Live().ToList())
                if (IsLive(mb)) Call(mb, "OnGUI");

            keys.Clear();
            List<Object> dying = toDestroy.ToList();
            toDestroy.Clear();
            foreach (Object o in dying) Remove(o);
            if (sceneToLoad != null) LoadNow();
        }

        /// <summary>Every live script (active object, enabled), in creation order.</summary>
        public static IEnumerable<MonoBehaviour> Live()
        {
            return objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(IsLive);
        }

        /// <summary>Every object, in creation order.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.destroyed).ToList(); } }

        static bool IsLive(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        /// <summary>Runs Awake, OnEnable and OnDisable where an object and its children changed state.</summary>
        internal static void Sync(GameObject go)
        {
            if (building || go.destroyed) return;
            bool active = go.activeInHierarchy;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.destroyed) continue;
                if (active && !mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
                bool live = IsLive(mb);
                if (live && !mb.onEnabled) { mb.onEnabled = true; Call(mb, "OnEnable"); }
                else if (!live && mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
                if (!go.activeInHierarchy) coroutines.RemoveAll(c => c.owner == mb);
            }
            foreach (Transform child in go.transform.Children) Sync(child.gameObject);
        }

        /// <summary>Calls a script's method by name, private or public, with or without its parameter.</summary>
        public static bool Call(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null) return false;
            try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            return true;
        }

        public static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        internal static void Report(Exception e) { Console.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim()); }

        static void Remove(Object o)
        {
            if (o is GameObject go) { Kill(go); objects.RemoveAll(g => g.destroyed); }
            else if (o is Component c && !c.destroyed)
            {
                c.destroyed = true;
                if (c is MonoBehaviour mb) TearDown(mb);
                c.gameObject.components.Remove(c);
            }
        }

        /// <summary>Marks an object and its children destroyed, then runs OnDisable where it was enabled, and OnDestroy.</summary>
        static void Kill(GameObject go)
        {
            List<GameObject> all = new List<GameObject>();
            void Collect(GameObject g) { all.Add(g); foreach (Transform t in g.transform.Children) Collect(t.gameObject); }
            Collect(go);
            foreach (GameObject g in all) { g.destroyed = true; g.components.ForEach(c => c.destroyed = true); }
            foreach (GameObject g in all)
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>()) TearDown(mb);
        }

        /// <summary>A destroyed script: OnDisable where it was enabled, its invokes and coroutines dropped, then OnDestroy.</summary>
        static void TearDown(MonoBehaviour mb)
        {
            if (mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
            invokes.RemoveAll(i => i.owner == mb);
            coroutines.RemoveAll(c => c.owner == mb);
            if (mb.awoken) Call(mb, "OnDestroy");
        }

        static void LoadNow()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            if (!scenes.TryGetValue(name, out Action build)) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); return; }
            Console.WriteLine("[scene] " + name);
            foreach (GameObject go in objects.Where(g => g.transform.parent is null && !g.keep).ToList()) Kill(go);
            objects.RemoveAll(g => g.destroyed);
            activeScene = name;
            Time.timeSinceLevelLoad = 0;
            Build(build);
        }
    }
}
