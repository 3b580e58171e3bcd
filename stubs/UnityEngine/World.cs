// Stand-in for the Unity engine (not Unity): the frame loop, lifecycle messages, coroutines, destroys and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's calls, which the engine has no name for:
    /// Scene registers a scene builder (its index is its place in the list); Load loads a scene at the end of the next frame;
    /// Step advances the world one frame (0.02 s of game time times Time.timeScale); Run steps frames for that many nominal seconds;
    /// Touch sets the touches of the next frame; Screen sets the screen size; Reset empties the world between runs;
    /// Loading tells whether a level load waits for the end of the frame; Busy, whether a web request is on its way.
    /// </summary>
    public static class Host
    {
        public const float Frame = 0.02f;
        public static void Scene(string name, Action builder) => World.scenes.Add((name, builder));
        public static void Load(string name) => Application.LoadLevel(name);
        public static void Step() => World.Step();
        public static void Run(float seconds) { for (int i = 0; i < Mathf.RoundToInt(seconds / Frame) && !Quit; i++) World.Step(); }
        public static void Touch(params Touch[] touches) => Input.touches = touches;
        public static void Screen(int width, int height) { UnityEngine.Screen.width = width; UnityEngine.Screen.height = height; }
        public static bool Quit => World.quit;
        public static bool Loading => World.pending != null;
        public static bool Busy => !World.requests.IsCompleted;
        /// <summary>Lines that the engine printed as errors: exceptions in scripts and messages without a receiver.</summary>
        public static List<string> Errors => World.errors;
        public static void Reset() => World.Reset();
    }

    class Routine
    {
        public MonoBehaviour owner;
        public string name;
        public IEnumerator it;
        public int frame;
        public double until;
    }

    static class World
    {
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static readonly List<string> errors = new List<string>();
        static List<Routine> routines = new List<Routine>();
        static List<(Object o, double when)> destroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int frame;
        internal static double time;
        internal static bool loading, quit;
        internal static (int index, bool additive)? pending;
        static HttpClient http;

        internal static System.Threading.Tasks.Task requests = System.Threading.Tasks.Task.CompletedTask;
        internal static HttpClient Http => http ??= new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        internal static void Reset()
        {
            foreach (var o in objects) { o.destroyed = true; foreach (var k in o.components) k.destroyed = true; }
            objects = new List<GameObject>();
            routines = new List<Routine>();
            destroys = new List<(Object, double)>();
            scenes.Clear();
            errors.Clear();
            pending = null;
            frame = 0; time = 0; quit = false;
            Time.timeScale = 1; Time.deltaTime = 0;
            Application.loadedLevelName = null; Application.loadedLevel = -1;
            Input.touches = new Touch[0];
            Handheld.vibrations = 0;
            PlayerPrefs.DeleteAll();
            Physics2D.Reset();
            http?.Dispose(); http = null;
            requests = System.Threading.Tasks.Task.CompletedTask;
        }

        internal static void Error(string line) { errors.Add(line); Console.WriteLine(line); }

        static MethodInfo Method(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var m)) return m;
            for (var k = t; k != null && m == null && k != typeof(MonoBehaviour); k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
            return methods[(t, name)] = m;
        }

        internal static bool Has(MonoBehaviour mb, string name) => Method(mb.GetType(), name) != null;

        /// <summary>Calls a script's method by name, the value converted as reflection does; an exception is printed and the frame goes on.</summary>
        internal static object Call(MonoBehaviour mb, string name, object value, bool required = false)
        {
            var m = Method(mb.GetType(), name);
            if (m == null) { if (required) Error("Coroutine '" + name + "' couldn't be started!"); return null; }
            var ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { value is IConvertible && ps[0].ParameterType != value.GetType() ? Convert.ChangeType(value, ps[0].ParameterType) : value };
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Error(e.InnerException.ToString()); return null; }
        }

        static IEnumerable<MonoBehaviour> Scripts(GameObject o) => o.components.OfType<MonoBehaviour>().Where(m => !m.destroyed).ToArray();

        static IEnumerable<GameObject> Tree(GameObject o) => new[] { o }.Concat(o.transform.children.ToArray().SelectMany(c => Tree(c.gameObject)));

        internal static void Wake(MonoBehaviour mb)
        {
            Call(mb, "Awake", null);
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable", null);
        }

        static void WakeObject(GameObject o)
        {
            o.awake = true;
            foreach (var mb in Scripts(o)) Wake(mb);
        }

        /// <summary>The object has just become active: first activation wakes it, later ones send OnEnable.</summary>
        internal static void Enable(GameObject o)
        {
            foreach (var g in Tree(o).ToArray().Where(g => g.activeInHierarchy))
            {
                if (!g.awake) WakeObject(g);
                else foreach (var mb in Scripts(g)) if (mb.enabled) Call(mb, "OnEnable", null);
            }
        }

        /// <summary>The object is about to become inactive: OnDisable, and its coroutines stop.</summary>
        internal static void Disable(GameObject o)
        {
            foreach (var g in Tree(o).Where(g => g.activeInHierarchy).ToArray())
            {
                routines.RemoveAll(r => r.owner.gameObject == g);
                if (g.awake) foreach (var mb in Scripts(g)) Call(mb, "OnDisable", null);
            }
        }

        internal static GameObject Instantiate(GameObject original, Vector3 position)
        {
            var copy = Clone(original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            if (!loading && copy.activeInHierarchy) Enable(copy);
            return copy;
        }

        // Each component is a new instance of its class with its public fields copied, as the engine's serialization does.
        static GameObject Clone(GameObject o, Transform parent)
        {
            var c = new GameObject(o.name) { tag = o.tag, layer = o.layer, active = o.active, awake = false };
            c.transform.parent = parent;
            c.transform.localPosition = o.transform.localPosition;
            c.transform.localScale = o.transform.localScale;
            c.transform.angles = o.transform.angles;
            foreach (var k in o.components.Where(k => !(k is Transform) && !k.destroyed))
            {
                var n = (Component)Activator.CreateInstance(k.GetType());
                // Field values are copied as they stand, so a reference to part of the original's
                // own hierarchy still points at the original, whereas Unity's Instantiate points
                // such references at the matching parts of the copy.
                foreach (var f in k.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) f.SetValue(n, f.GetValue(k));
                c.Attach(n);
            }
            foreach (var child in o.transform.children.ToArray()) Clone(child.gameObject, c.transform);
            return c;
        }

        internal static void Destroy(Object o, float seconds)
        {
            if (o is GameObject g && seconds <= 0) foreach (var t in Tree(g)) t.removed = true;
            destroys.Add((o, time + seconds));
        }

        static void Kill(Object o)
        {
            if (o is Component k)
            {
                k.destroyed = true;
                k.gameObject.components.Remove(k);
                routines.RemoveAll(r => r.owner == k);
                return;
            }
            var g = (GameObject)o;
            g.transform.parent = null;
            // No OnDisable or OnDestroy reaches the scripts of what is killed here, whereas Unity
            // sends them to the scripts it destroys.
            foreach (var t in Tree(g).ToArray())
            {
                t.destroyed = t.removed = true;
                foreach (var k2 in t.components) k2.destroyed = true;
                routines.RemoveAll(r => r.owner.gameObject == t);
                objects.Remove(t);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, string name, IEnumerator it)
        {
            if (it == null) return;
            var r = new Routine { owner = owner, name = name, it = it };
            if (Advance(r)) routines.Add(r);
        }

        internal static void StopCoroutine(MonoBehaviour owner, string name) => routines.RemoveAll(r => r.owner == owner && r.name == name);

        // Runs the routine up to its next yield; false when it has ended.
        static bool Advance(Routine r)
        {
            try { if (!r.it.MoveNext()) return false; }
            catch (Exception e) { Error(e.ToString()); return false; }
            r.frame = frame;
            r.until = r.it.Current is WaitForSeconds w ? time + w.seconds - 1e-6 : 0;
            return true;
        }

        static bool Ready(Routine r) => r.frame < frame && (r.it.Current is WWW www ? www.isDone : time >= r.until);

        internal static void Step()
        {
            frame++;
            // One FixedUpdate and one physics step run per frame, with the same deltaTime as
            // Update, whereas Unity runs FixedUpdate zero or more times per frame at a fixed step
            // and varies deltaTime with real frame time.
            Time.deltaTime = Host.Frame * Time.timeScale;
            time += Time.deltaTime;
            for (bool again = true; again;)
            {
                again = false;
                foreach (var o in objects.Where(o => o.activeInHierarchy).ToArray())
                    foreach (var mb in Scripts(o).Where(m => !m.started && m.enabled && o.awake))
                    {
                        mb.started = again = true;
                        Call(mb, "Start", null);
                    }
            }
            if (Time.timeScale != 0)
            {
                Each("FixedUpdate");
                Physics2D.Step(Time.deltaTime);
            }
            Each("Update");
            foreach (var r in routines.ToArray())
                if (routines.Contains(r) && Ready(r) && !Advance(r)) routines.Remove(r);
            DestroyDue();
            if (pending is (int index, bool additive))
            {
                pending = null;
                LoadNow(index, additive);
                DestroyDue();
            }
        }

        static void DestroyDue()
        {
            foreach (var d in destroys.Where(d => d.when <= time + 1e-6).ToArray())
            {
                destroys.Remove(d);
                if (!d.o.destroyed) Kill(d.o);
            }
        }

        static void Each(string message)
        {
            foreach (var o in objects.ToArray())
                foreach (var mb in Scripts(o))
                    if (mb.started && mb.enabled && !mb.destroyed && o.activeInHierarchy) Call(mb, message, null);
        }

        internal static void Load(string name, bool additive)
        {
            int index = scenes.FindIndex(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
            if (index < 0) Error("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            else pending = (index, additive);
        }

        internal static void Load(int index, bool additive) => pending = (index, additive);

        // Every object not kept goes; the builder makes the new ones, which wake in creation order once it has finished.
        static void LoadNow(int index, bool additive)
        {
            if (!additive)
            {
                foreach (var o in objects.Where(o => o.transform.parent == null && !o.kept).ToArray()) Kill(o);
                Application.loadedLevelName = scenes[index].name;
                Application.loadedLevel = index;
            }
            int first = objects.Count;
            loading = true;
            try { scenes[index].build(); }
            finally { loading = false; }
            foreach (var o in objects.Skip(first).ToArray())
                if (!o.awake && o.activeInHierarchy) WakeObject(o);
        }
    }

    public class Time
    {
        public static float time => (float)World.time;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// Nothing reads this class: a routine that yields it resumes on the next frame after Update,
    /// as after yield return null, whereas Unity resumes it at the end of the same frame.
    /// </summary>
    public class WaitForEndOfFrame
    {
    }

    public class AsyncOperation
    {
    }

    public class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; } = -1;
        public static void LoadLevel(string name) => World.Load(name, false);
        public static void LoadLevel(int index) => World.Load(index, false);
        /// <summary>
        /// The load is queued just as LoadLevel's, and the returned AsyncOperation carries no
        /// state, whereas Unity's reports progress and isDone.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string name) { World.Load(name, false); return new AsyncOperation(); }
        public static void LoadLevelAdditive(string name) => World.Load(name, true);
        /// <summary>
        /// Only sets a flag that ends Host.Run early, whereas Unity closes the player.
        /// </summary>
        public static void Quit() => World.quit = true;
    }
}
