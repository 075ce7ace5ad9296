// Stand-in for the Unity engine (not Unity itself): the player loop that runs the scripts, and the
// stand-in's own hooks for the host program (AddScene, LoadScene, Frame, PressKey, MakePrefab).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Invocation { public MonoBehaviour target; public string method; public float due, rate; public bool cancelled; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; public float due; public int frame; }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<KeyValuePair<GameObject, float>> doomed = new List<KeyValuePair<GameObject, float>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building;
        static string pendingScene;

        /// <summary>Set by Application.Quit: the host ends the program.</summary>
        public static bool QuitRequested { get; internal set; }

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Destroys the scene's objects but those kept by DontDestroyOnLoad, builds the
        /// named scene with its registered builder, then wakes the new objects.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToList())
                Kill(g);
            Application.loadedLevelName = name;
            if (!scenes.ContainsKey(name)) { Debug.LogError("No scene named " + name); return; }
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            foreach (GameObject g in Live().ToList())
                if (g.activeInHierarchy) Wake(g);
        }

        /// <summary>Keeps an object and its children out of the scene: only its copies come to life.</summary>
        public static void MakePrefab(GameObject go)
        {
            foreach (GameObject g in Tree(go)) g.prefab = true;
        }

        /// <summary>Presses a key: down for the next frame, up the frame after.</summary>
        public static void PressKey(KeyCode key) { Input.pressed.Add(key); }

        /// <summary>The live scene objects without a parent, in creation order.</summary>
        public static IEnumerable<GameObject> Roots() { return Live().Where(g => g.transform.parent == null).ToList(); }

        /// <summary>Runs one frame lasting the given real seconds, scaled by Time.timeScale.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            Input.NextFrame();
            foreach (Behaviour b in Running())
                if (!b.started) { b.started = true; Call(b, "Start"); }
            // Start, FixedUpdate and Update each run exactly once per frame here, and FixedUpdate
            // sees the frame's own deltaTime. Unity instead runs FixedUpdate zero or more times
            // per frame on a fixed step of Time.fixedDeltaTime.
            foreach (Behaviour b in Started()) Call(b, "FixedUpdate");
            foreach (Behaviour b in Started()) Call(b, "Update");
            foreach (Invocation i in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
            {
                if (i.cancelled) continue;
                if (i.target.destroyed) { i.cancelled = true; continue; }
                if (i.rate > 0) i.due += i.rate; else i.cancelled = true;
                Call(i.target, i.method);
            }
            invokes.RemoveAll(i => i.cancelled);
            foreach (Routine r in routines.Where(r => r.due <= Time.time && r.frame < Time.frameCount).ToList())
                if (routines.Contains(r)) Step(r);
            foreach (Behaviour b in Started()) Call(b, "LateUpdate");
            foreach (var d in doomed.Where(d => d.Value <= Time.time).ToList())
            {
                doomed.Remove(d);
                Kill(d.Key);
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed && !g.prefab); }

        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform.children.ToList())
                foreach (GameObject g in Tree(child.gameObject)) yield return g;
        }

        static List<Behaviour> Running()
        {
            return Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>()
                .Where(b => b.enabled && !b.destroyed && b.awoken).ToList();
        }

        /// <summary>The running scripts whose Start has been called.</summary>
        static List<Behaviour> Started()
        {
            return Running().Where(b => b.started).ToList();
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void Added(Component c)
        {
            if (!building && !c.go.prefab && c.go.activeInHierarchy) { c.awoken = true; Call(c, "Awake"); }
        }

        /// <summary>
        /// Only Awake is called here, and no code in this stub ever calls OnEnable. Unity calls
        /// OnEnable right after Awake and again on each later activation.
        /// </summary>
        static void Wake(GameObject root)
        {
            foreach (GameObject g in Tree(root).Where(g => g.activeInHierarchy).ToList())
                foreach (Component c in g.components.ToList())
                    if (!c.awoken && !c.destroyed) { c.awoken = true; Call(c, "Awake"); }
        }

        internal static void Activated(GameObject go)
        {
            if (!building && !go.prefab) Wake(go);
        }

        internal static void Deactivated(GameObject go)
        {
            foreach (GameObject g in Tree(go))
            {
                routines.RemoveAll(r => r.owner.go == g);
                foreach (Behaviour b in g.components.OfType<Behaviour>().Where(b => b.awoken && b.enabled).ToList())
                    Call(b, "OnDisable");
            }
        }

        internal static void Destroy(GameObject go, float t)
        {
            if (go != null) doomed.Add(new KeyValuePair<GameObject, float>(go, Time.time + t));
        }

        /// <summary>
        /// Destruction calls only OnDestroy in this stub. Unity first calls OnDisable on the
        /// enabled scripts of an active object.
        /// </summary>
        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            foreach (GameObject g in Tree(go).ToList())
            {
                routines.RemoveAll(r => r.owner.go == g);
                foreach (Component c in g.components.ToList())
                {
                    if (c.awoken) Call(c, "OnDestroy");
                    c.destroyed = true;
                }
                g.destroyed = true;
            }
            go.transform.parent = null;
            objects.RemoveAll(g => g.destroyed);
        }

        /// <summary>Copies a GameObject with its children and its components' field values.</summary>
        internal static GameObject Clone(GameObject original)
        {
            GameObject copy = CloneTree(original, null);
            if (!building && copy.activeInHierarchy) Wake(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject source, Transform parent)
        {
            bool wasBuilding = building;
            building = true;
            var copy = new GameObject(source.name + (parent == null ? "(Clone)" : "")) { tag = source.tag };
            copy.transform.parent = parent;
            copy.SetActive(source.activeSelf);
            foreach (Component c in source.components)
                CopyFields(c, copy.AddComponent(c.GetType()));
            building = wasBuilding;
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, copy.transform);
            return copy;
        }

        static void CopyFields(Component from, Component to)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized && !f.IsInitOnly) f.SetValue(to, f.GetValue(from));
        }

        internal static void LoadLevel(string name) { pendingScene = name; }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate)
        {
            invokes.Add(new Invocation { target = target, method = method, due = Time.time + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            foreach (Invocation i in invokes.Where(i => i.target == target && i.method == method))
                i.cancelled = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        static void Step(Routine r)
        {
            if (r.owner.destroyed || !r.body.MoveNext()) { routines.Remove(r); return; }
            // Any yielded value other than WaitForSeconds resumes on the next frame, including a
            // Coroutine returned by StartCoroutine. Unity waits for a yielded Coroutine to finish.
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.due = Time.time + (wait != null ? wait.seconds : 0f);
            r.frame = Time.frameCount;
        }

        /// <summary>Calls a method without parameters by name, private ones too; false if there is none.</summary>
        internal static bool Call(Component target, string name)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, name)] = m;
            }
            if (m == null) return false;
            try { m.Invoke(target, null); }
            catch (TargetInvocationException e) { Debug.LogError(type.Name + "." + name + ": " + e.InnerException); }
            return true;
        }
    }
}
