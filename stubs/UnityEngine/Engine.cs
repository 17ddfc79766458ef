// The stand-in's own class, not part of Unity's API: it lets a host register scene builders,
// start the game, load a scene (destroying the old one) and step the player loop, as the Unity
// player would. It also holds what the host delivers in place of real physics (the aimed collider).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public class Routine
        {
            public IEnumerator it;
            public string name;
            public double at;
            public float rate;
            public int frame;
        }

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
        internal static readonly List<Tuple<Object, double>> destroyLater = new List<Tuple<Object, double>>();
        static double fixedTime;

        /// <summary>Every live GameObject, in creation order.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>The GUI labels drawn in the last frame's OnGUI.</summary>
        public static readonly List<string> labels = new List<string>();
        /// <summary>What the crosshair is on: what Physics.Raycast reports.</summary>
        public static Collider aim;
        /// <summary>The length of one frame of the player loop, in real seconds.</summary>
        public const float frameTime = 1f / 60;
        internal static bool loading, inFixedStep;
        internal static double time, unscaledTime;
        internal static float deltaTime;
        internal static int frame;
        internal static object pendingScene;

        public static void Register(string name, int index, Action build)
        {
            scenes[name] = build;
            sceneNames[index] = name;
        }

        /// <summary>A fresh start of the player: clocks reset, the methods of the game's scripts
        /// (Assembly-CSharp) marked RuntimeInitializeOnLoadMethod run, then the scene loads.</summary>
        public static void StartGame(string scene)
        {
            time = unscaledTime = fixedTime = 0;
            Time.timeScale = 1;
            aim = null;
            var starts = Assembly.Load("Assembly-CSharp").GetTypes()
                .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(m => m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute)));
            // Each marked method runs here, before the scene loads, whatever load type its
            // attribute names. Unity runs the default AfterSceneLoad ones after the first scene's
            // Awake calls.
            foreach (var m in starts) m.Invoke(null, null);
            Load(scene);
        }

        public static void Load(object scene)
        {
            pendingScene = null;
            foreach (var g in objects.Where(g => g.transform.parent == null).ToArray()) DestroyNow(g);
            objects.Clear();
            destroyLater.Clear();
            toStart.Clear();
            loading = true;
            try { scenes[scene as string ?? sceneNames[(int)scene]](); }
            finally { loading = false; }
            foreach (var g in objects.ToArray()) if (g.activeInHierarchy) Wake(g, true, false);
        }

        /// <summary>One frame: a scene load asked for, Start, FixedUpdate and physics steps,
        /// Update, invokes, coroutines, delayed destroys, then OnGUI.</summary>
        public static void Step()
        {
            if (pendingScene != null) Load(pendingScene);
            frame++;
            deltaTime = frameTime * Time.timeScale;
            time += deltaTime;
            unscaledTime += frameTime;
            RunStarts();
            while (fixedTime + Time.fixedDeltaTime <= time)
            {
                fixedTime += Time.fixedDeltaTime;
                inFixedStep = true;
                Send("FixedUpdate");
                // Bodies move only by their velocity, with no gravity, drag or collisions, unlike
                // Unity's physics step.
                foreach (var body in Live<Rigidbody>().Where(r => !r.isKinematic))
                    body.transform.position += body.velocity * Time.fixedDeltaTime;
                inFixedStep = false;
            }
            RunStarts();
            Send("Update");
            foreach (var b in Live<MonoBehaviour>())
                foreach (var i in b.invokes.ToArray())
                {
                    if (i.at > time || !b.invokes.Contains(i)) continue;
                    if (i.rate < 0) b.invokes.Remove(i);
                    else i.at += i.rate;
                    Call(b, i.name, null);
                }
            foreach (var b in Live<MonoBehaviour>())
                foreach (var r in b.routines.ToArray())
                    if (r.frame <= frame && r.at <= time && b.routines.Contains(r)) Advance(b, r);
            foreach (var d in destroyLater.Where(d => d.Item2 <= time).ToArray())
            {
                destroyLater.Remove(d);
                DestroyNow(d.Item1);
            }
            // No LateUpdate is sent in this frame, unlike Unity, which sends it after Update and
            // the coroutines that yielded.
            labels.Clear();
            Send("OnGUI");
        }

        static IEnumerable<T> Live<T>()
        {
            return objects.ToArray().Where(g => g && g.activeInHierarchy).SelectMany(g => g.GetComponents<T>());
        }

        static void Send(string message)
        {
            foreach (var b in Live<MonoBehaviour>()) if (b && b.enabled && b.started) Call(b, message, null);
        }

        static void RunStarts()
        {
            while (toStart.Count > 0)
            {
                var batch = toStart.ToArray();
                toStart.Clear();
                foreach (var b in batch)
                    if (b && !b.started && b.isActiveAndEnabled)
                    {
                        b.started = true;
                        Call(b, "Start", null);
                    }
            }
        }

        /// <summary>Activation (on) or deactivation of a GameObject, or with children false and a
        /// behaviour's own object, of that object only: Awake once, OnEnable, Start pending; or
        /// OnDisable, and coroutines end when the object goes inactive.</summary>
        internal static void Wake(GameObject g, bool on, bool children)
        {
            foreach (var b in g.GetComponents<MonoBehaviour>())
                if (b.enabled || on) Wake(b, on, true);
            if (children)
                foreach (var t in g.transform.children.ToArray()) if (t.gameObject.self) Wake(t.gameObject, on, true);
        }

        internal static void Wake(MonoBehaviour b, bool on, bool objectChange)
        {
            if (on)
            {
                if (!b.awake)
                {
                    b.awake = true;
                    Call(b, "Awake", null);
                }
                if (!b.enabled || !b.gameObject.activeInHierarchy) return;
                Call(b, "OnEnable", null);
                if (!b.started) toStart.Add(b);
            }
            else if (b.awake)
            {
                Call(b, "OnDisable", null);
                if (objectChange) b.routines.Clear();
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            var g = o as GameObject;
            if (g != null)
            {
                foreach (var t in g.transform.children.ToArray()) DestroyNow(t.gameObject);
                bool active = g.activeInHierarchy;
                foreach (var c in g.components.ToArray()) DestroyComponent(c, active);
                g.transform.parent = null;
                objects.Remove(g);
            }
            else
            {
                var c = (Component)o;
                DestroyComponent(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
        }

        static void DestroyComponent(Component c, bool active)
        {
            var b = c as MonoBehaviour;
            if (b != null && b.awake)
            {
                if (active && b.enabled) Call(b, "OnDisable", null);
                Call(b, "OnDestroy", null);
                b.routines.Clear();
                b.invokes.Clear();
            }
            c.destroyed = true;
        }

        internal static void Run(MonoBehaviour b, IEnumerator it, string name)
        {
            var r = new Routine { it = it, name = name };
            b.routines.Add(r);
            Advance(b, r);
        }

        static void Advance(MonoBehaviour b, Routine r)
        {
            if (!r.it.MoveNext())
            {
                b.routines.Remove(r);
                return;
            }
            var wait = r.it.Current as WaitForSeconds;
            r.frame = frame + 1;
            r.at = time + (wait == null ? 0 : wait.seconds);
        }

        /// <summary>Calls a method by name, private ones too, as Unity sends its messages; a
        /// method with one parameter gets the value, converted to the parameter's type.</summary>
        public static object Call(object target, string name, object value)
        {
            var key = Tuple.Create(target.GetType(), name);
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (var t = key.Item1; m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name);
                methods[key] = m;
            }
            if (m == null) return null;
            var p = m.GetParameters();
            var type = p.Length == 0 ? null : p[0].ParameterType;
            if (type != null && value != null && !type.IsInstanceOfType(value)) value = Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
            try { return m.Invoke(target, type == null ? null : new[] { value }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        internal static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, self = original.self };
            map[original] = copy;
            copy.components.Clear();
            foreach (var c in original.components)
            {
                var t = c as Transform;
                var n = t != null ? (Component)Activator.CreateInstance(c.GetType()) : (Component)MemberwiseCopy(c);
                copy.Attach(n);
                map[c] = n;
                var m = n as MonoBehaviour;
                if (m != null)
                {
                    m.awake = m.started = false;
                    m.routines = new List<Routine>();
                    m.invokes = new List<Routine>();
                }
                if (t == null) continue;
                var nt = (Transform)n;
                copy.transform = nt;
                nt.position = t.position;
                nt.rotation = t.rotation;
                nt.localScale = t.localScale;
                nt.parent = parent;
            }
            foreach (var child in original.transform.children) Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static object MemberwiseCopy(object o) { return memberwise.Invoke(o, null); }

        /// <summary>Points a copied component's references into the copied hierarchy.</summary>
        internal static void Remap(Component c, Dictionary<Object, Object> map)
        {
            if (c is Transform) return;
            for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(c);
                    Object o;
                    var arr = v as Object[];
                    if (v is Object && map.TryGetValue((Object)v, out o)) f.SetValue(c, o);
                    else if (arr != null)
                    {
                        var copy = (Object[])arr.Clone();
                        for (int i = 0; i < copy.Length; i++) if (copy[i] != null && map.TryGetValue(copy[i], out o)) copy[i] = o;
                        f.SetValue(c, copy);
                    }
                }
        }
    }
}
