// Stand-in for the Unity player loop (host side, not Unity's code): scene registration and loading, Awake and Start,
// frames of Update, coroutines, 2D physics with triggers, animation events and destroys. An exception thrown by game
// code is printed as an error line and the game goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 0.02f;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<(double at, Animator animator, string message)> events = new List<(double, Animator, string)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static string scene = "", pending;
        internal static double time;
        static int frame;
        public static bool quit;

        public static void Register(string name, Action build) => scenes[name] = build;

        // Keeps a built object out of the scene, as a prefab for Instantiate.
        public static GameObject Prefab(GameObject g)
        {
            roots.Remove(g.transform);
            return g;
        }

        public static void Load(string name)
        {
            foreach (var r in roots) foreach (var g in Tree(r.gameObject, false)) g.destroyed = true;
            roots.Clear(); coroutines.Clear(); events.Clear(); touching.Clear(); destroyQueue.Clear();
            scene = name;
            pending = null;
            scenes[name]();
            foreach (var r in roots.ToList()) Wake(r.gameObject);
            StartAll();
        }

        // Start for the enabled scripts that have not started, before their first Update, also for the objects that
        // a Start creates.
        static List<MonoBehaviour> StartAll()
        {
            List<MonoBehaviour> behaviours, fresh;
            do
            {
                behaviours = Objects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
                fresh = behaviours.Where(Runs).Where(mb => !mb.started).ToList();
                foreach (var mb in fresh) { mb.started = true; Safe(mb, "Start"); }
            } while (fresh.Count > 0);
            return behaviours;
        }

        public static void Frame()
        {
            frame++;
            time += frameTime;
            foreach (var mb in StartAll().Where(mb => mb.started && Runs(mb)).ToList()) Safe(mb, "Update");
            foreach (var c in coroutines.ToList()) if (!c.done && c.frame < frame && time + 1e-6 >= c.until) Step(c);
            coroutines.RemoveAll(c => c.done);
            Physics();
            foreach (var e in events.Where(e => e.at <= time + 1e-6).ToList())
            {
                events.Remove(e);
                if (e.animator) Send(e.animator.gameObject, e.message);
            }
            foreach (var o in destroyQueue.ToList()) Kill(o);
            destroyQueue.Clear();
            Input.buttonDown = Input.buttonUp = false;
            Input.touches = new Touch[0];
            if (pending != null) { var p = pending; pending = null; Load(p); }
            StartAll();
        }

        public static List<GameObject> Objects()
        {
            var list = new List<GameObject>();
            foreach (var r in roots.ToList()) Walk(r, true, list);
            return list;
        }

        internal static List<GameObject> Tree(GameObject g, bool activeOnly)
        {
            var list = new List<GameObject>();
            if (!activeOnly || g.activeInHierarchy) Walk(g.transform, activeOnly, list);
            return list;
        }

        static void Walk(Transform t, bool activeOnly, List<GameObject> list)
        {
            if (activeOnly && !t.gameObject.active) return;
            list.Add(t.gameObject);
            foreach (var c in t.children.ToList()) Walk(c, activeOnly, list);
        }

        static bool Runs(MonoBehaviour mb) => mb.enabled && !mb.Dead && mb.gameObject.activeInHierarchy;

        // Awake for the scripts of an object that has come into the active scene.
        internal static void Wake(GameObject g)
        {
            var root = g.transform;
            while (root.parent is not null) root = root.parent;
            if (!roots.Contains(root)) return;
            // Only Awake is sent on waking; this stub never sends OnEnable, OnDisable or
            // OnDestroy, which Unity sends on activation, deactivation and destroy.
            foreach (var mb in Tree(g, true).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                if (!mb.awoken) { mb.awoken = true; Safe(mb, "Awake"); }
        }

        static void Kill(Object o)
        {
            if (o is GameObject g)
            {
                foreach (var x in Tree(g, false)) x.destroyed = true;
                (g.transform.parent?.children ?? roots).Remove(g.transform);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            var c = new Coroutine { owner = owner, routine = routine, method = method };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            if (c.owner.Dead || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e)
            {
                Error(c.owner.GetType().Name + " coroutine", e);
                c.done = true;
                return;
            }
            c.frame = frame;
            // Only WaitForSeconds delays here; anything else yielded, including another coroutine,
            // resumes on the next frame, whereas Unity waits for a yielded coroutine to finish.
            c.until = c.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
        }

        static void Physics()
        {
            var objects = Objects();
            foreach (var rb in objects.SelectMany(g => g.components.OfType<Rigidbody2D>()))
                rb.transform.localPosition += (Vector3)(rb.velocity * frameTime);
            var cols = objects.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var a in cols.Where(c => c.GetComponent<Rigidbody2D>() != null))
                foreach (var b in cols)
                    if (a != b && a.Overlaps(b)) now.Add(a.id < b.id ? (a, b) : (b, a));
            foreach (var (a, b) in now.Except(touching).ToList()) { Send(a.gameObject, "OnTriggerEnter2D", b); Send(b.gameObject, "OnTriggerEnter2D", a); }
            foreach (var (a, b) in touching.Except(now).Where(p => p.Item1 && p.Item2).ToList()) { Send(a.gameObject, "OnTriggerExit2D", b); Send(b.gameObject, "OnTriggerExit2D", a); }
            touching = now;
        }

        // Sends a message to every script of the object, as Unity does with messages and animation events.
        internal static void Send(GameObject g, string message, params object[] args)
        {
            foreach (var mb in g.components.OfType<MonoBehaviour>().ToList()) if (mb) Safe(mb, message, args);
        }

        internal static void Safe(object target, string method, params object[] args)
        {
            try { Call(target, method, args); }
            catch (Exception e) { Error(target.GetType().Name + "." + method, e); }
        }

        // Calls a method by name, at any access level, as Unity finds Awake, Start, Update and messages.
        public static object Call(object target, string method, params object[] args)
        {
            var key = (target.GetType(), method, args.Length);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = target.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            return m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        public static void Error(string where, Exception e)
        {
            var at = new StackTrace(e).GetFrames().Select(f => f.GetMethod()).FirstOrDefault(m => m?.DeclaringType?.Namespace == null);
            Console.WriteLine($"ERROR in {where}: {e.GetType().Name}: {e.Message}" + (at == null ? "" : $" (at {at.DeclaringType.Name}.{at.Name})"));
        }

        // Instantiate's copy of a component: fields of the engine's own types, and the public fields of scripts,
        // with references into the copied tree remapped.
        internal static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && (t.Assembly == typeof(Object).Assembly || f.IsPublic))
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object o: return map.TryGetValue(o, out var n) ? n : o;
                case Array a:
                    var copy = (Array)a.Clone();
                    if (a.Rank == 1) for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                    return copy;
                // A UnityEvent field becomes a new empty event, so listeners set on the original
                // are lost, unlike Unity, which keeps persistent listeners.
                case Events.UnityEventBase e: return Activator.CreateInstance(e.GetType());
                // Lists are copied without remapping their elements, so an element pointing into
                // the copied tree still points at the original, unlike Unity.
                case IList l: return Activator.CreateInstance(v.GetType(), l);
                default: return v;
            }
        }
    }
}
