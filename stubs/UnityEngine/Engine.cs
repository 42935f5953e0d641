// Stand-in for the Unity player loop: it keeps the scene's objects and runs their scripts the way
// the engine does (Awake/OnEnable on activation, Start before the first Update, Update, coroutines
// and Invoke, LateUpdate, OnGUI, Destroy at the end of the frame), loads registered scenes, and
// copies objects for Instantiate. A host program registers the scenes and calls Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly Dictionary<int, Scene> scenes = new Dictionary<int, Scene>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        internal static Scene activeScene, pendingScene;
        static bool building, loadedOnce;
        public static bool QuitRequested { get; internal set; }
        /// <summary>Called when a scene's objects are built, before they wake: a test may set inspector values here.</summary>
        public static Action<Scene> SceneBuilt;

        /// <summary>Registers a scene under its build index and name; build creates its objects.</summary>
        public static void RegisterScene(int buildIndex, string name, Action build) => scenes[buildIndex] = new Scene(buildIndex, name, build);

        /// <summary>Takes an object out of the scene and keeps it as a prefab asset for Instantiate.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            foreach (var t in go.transform.SelfAndDescendants()) { t.gameObject.isAsset = true; objects.Remove(t.gameObject); }
            return go;
        }

        /// <summary>Clears every object, timer and record, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (var go in objects) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
            objects.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); operations.Clear(); touching.Clear();
            activeScene = pendingScene = null; loadedOnce = building = false; QuitRequested = false;
            Time.Reset(); Input.Reset(); GUI.Reset(); Application.Reset(); Debug.Reset(); PlayerPrefs.Load();
            foreach (var reset in resets) reset();
        }
        internal static readonly List<Action> resets = new List<Action>();

        internal static void Register(GameObject go) { go.scene = activeScene?.buildIndex ?? -1; objects.Add(go); }
        internal static IEnumerable<GameObject> LiveObjects() => objects.Where(g => !g.destroyed).ToList();
        internal static IEnumerable<Component> LiveComponents() => LiveObjects().SelectMany(g => g.components.Where(c => !c.destroyed)).ToList();
        static List<Behaviour> Behaviours() => LiveComponents().OfType<Behaviour>().ToList();

        internal static void Added(Component c)
        {
            if (c is Behaviour b && !building && !c.gameObject.isAsset && c.gameObject.activeInHierarchy) Wake(b);
        }

        internal static void Activate(GameObject go)
        {
            if (building || go.isAsset || !go.activeInHierarchy) return;
            foreach (var t in go.transform.SelfAndDescendants())
                foreach (var b in t.gameObject.components.OfType<Behaviour>().ToList())
                    if (t.gameObject.activeInHierarchy && !b.destroyed) Wake(b);
        }

        static void Wake(Behaviour b)
        {
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabledValue && !b.enableDelivered && b.gameObject.activeInHierarchy && !b.destroyed)
            {
                b.enableDelivered = true;
                Call(b, "OnEnable");
            }
        }

        internal static void Deactivate(GameObject go)
        {
            if (building || go.isAsset) return;
            foreach (var t in go.transform.SelfAndDescendants())
                foreach (var b in t.gameObject.components.OfType<Behaviour>().ToList())
                {
                    if (b.enableDelivered) { b.enableDelivered = false; Call(b, "OnDisable"); }
                    StopCoroutines(c => c.owner == b);
                }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        /// <summary>Calls a script method by name, as the engine does; exceptions are logged, not thrown.</summary>
        internal static object Call(Behaviour b, string name, object arg = null)
        {
            var m = FindMethod(b.GetType(), name);
            if (m == null) return null;
            return Invoke(b, m, arg);
        }

        static object Invoke(Behaviour b, MethodInfo m, object arg)
        {
            var ps = m.GetParameters();
            if (ps.Length == 1 && arg != null && !ps[0].ParameterType.IsInstanceOfType(arg))
            {
                // As in Unity, a value of another type than the parameter's (a float for an int) fails the call.
                Debug.LogError("Failed to call " + m.Name + " of " + b.GetType().Name + " with a " + arg.GetType().Name + " for its " + ps[0].ParameterType.Name);
                return null;
            }
            try
            {
                return m.Invoke(b, ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        /// <summary>SendMessage: calls the method on this script and starts it when it is a coroutine.</summary>
        internal static bool CallMessage(MonoBehaviour b, string name, object arg)
        {
            var m = FindMethod(b.GetType(), name);
            if (m == null) return false;
            if (Invoke(b, m, arg) is IEnumerator routine) StartCoroutine(b, routine, null);
            return true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, methodName = name };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; break; }
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.ready = ReadyWhen(top.Current);
                return;
            }
            coroutines.Remove(co);
        }

        static Func<bool> ReadyWhen(object instruction)
        {
            int frame = Time.frameCount;
            switch (instruction)
            {
                case WaitForSeconds w: { float until = Time.time + w.seconds; return () => Time.time >= until; }
                case WaitForSecondsRealtime w: { float until = Time.realtimeSinceStartup + w.seconds; return () => Time.realtimeSinceStartup >= until; }
                case AsyncOperation op: return () => op.isDone;
                case Coroutine c: return () => c.done;
                case CustomYieldInstruction c: return () => !c.keepWaiting;
                // null, and any yield not matched above, resumes on the next frame's pass; Unity
                // resumes WaitForEndOfFrame at the end of the same frame and WaitForFixedUpdate
                // after the physics step.
                default: return () => Time.frameCount > frame;
            }
        }

        internal static void StopCoroutines(Func<Coroutine, bool> which)
        {
            foreach (var c in coroutines.Where(which).ToList()) { c.done = true; coroutines.Remove(c); }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time) => invokes.Add((owner, method, Time.time + time));
        internal static void CancelInvokes(MonoBehaviour owner, string method) => invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));

        internal static void Destroy(Object obj, float t)
        {
            if (!Object.IsNull(obj)) destroys.Add((obj, Time.time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go)
            {
                var all = go.transform.SelfAndDescendants().ToList();
                foreach (var t in all)
                    foreach (var b in t.gameObject.components.OfType<Behaviour>().ToList()) Finish(b);
                foreach (var t in all)
                {
                    foreach (var c in t.gameObject.components) c.destroyed = true;
                    t.gameObject.destroyed = true;
                    objects.Remove(t.gameObject);
                }
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is Behaviour b) Finish(b);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        static void Finish(Behaviour b)
        {
            if (b.enableDelivered) { b.enableDelivered = false; Call(b, "OnDisable"); }
            if (b.awoken) Call(b, "OnDestroy");
            if (b is MonoBehaviour m) { StopCoroutines(c => c.owner == m); CancelInvokes(m, null); }
        }

        internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            var source = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy;
            try
            {
                copy = Clone(source.transform, null, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
                    CopyFields(pair.Key, pair.Value, map);
                if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
            }
            finally { building = wasBuilding; }
            Activate(copy);
            return original is GameObject ? (T)(Object)copy : (T)map[original];
        }

        static GameObject Clone(Transform source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.GetType()) { tag = source.gameObject.tag, layer = source.gameObject.layer };
            go.activeSelfValue = source.gameObject.activeSelfValue;
            go.transform.SetParent(parent, false);
            go.transform.localPosition = source.localPosition;
            go.transform.localRotation = source.localRotation;
            go.transform.localScale = source.localScale;
            map[source.gameObject] = go;
            map[source] = go.transform;
            foreach (var c in source.gameObject.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = go;
                if (c is Behaviour b) ((Behaviour)copy).enabledValue = b.enabledValue;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.children.Where(t => !t.destroyed)) Clone(child, go.transform, map);
            return go;
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            // Public readonly fields pass this test and are copied too, where Unity's serializer
            // skips them.
            for (var t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic && !f.IsNotSerialized) || f.IsDefined(typeof(SerializeField)))
                        yield return f;
        }

        static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(source.GetType())) f.SetValue(target, Remap(f.GetValue(source), map));
        }

        /// <summary>As the engine's serializer leaves a new component: no null arrays or strings.</summary>
        internal static void SerializedDefaults(Component c)
        {
            // Only arrays and strings are filled; Unity also gives a null List field, or a field
            // of a serializable class, a new empty instance.
            foreach (var f in SerializedFields(c.GetType()))
                if (f.GetValue(c) == null && (f.FieldType.IsArray || f.FieldType == typeof(string)))
                    f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : (object)"");
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return o is object && map.TryGetValue(o, out var mapped) ? mapped : value;
            if (value is Array a)
            {
                var copy = (Array)a.Clone();
                if (typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            // Any other reference, a List or a class instance included, is copied as the
            // reference, so original and copy share one object; array elements other than engine
            // objects are shared the same way. Unity's serializer gives the copy its own list or
            // object.
            return value;
        }

        internal static void LoadNow(Scene scene)
        {
            foreach (var go in objects.Where(g => g.transform.parent == null && !g.keptOnLoad).ToList()) DestroyNow(go);
            destroys.RemoveAll(d => Object.IsNull(d.obj));
            activeScene = scene;
            int first = objects.Count;
            building = true;
            try { scene.build(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { building = false; }
            SceneBuilt?.Invoke(scene);
            foreach (var go in objects.Skip(first).ToList())
                foreach (var b in go.components.OfType<Behaviour>().ToList())
                    if (go.activeInHierarchy && !b.destroyed) Wake(b);
            if (loadedOnce)
                foreach (var b in Behaviours().Where(b => b.isActiveAndEnabled)) Call(b, "OnLevelWasLoaded", scene.buildIndex);
            loadedOnce = true;
        }

        /// <summary>Runs one frame of 1/60 s.</summary>
        public static void Frame()
        {
            Time.Advance();
            if (pendingScene != null) { var s = pendingScene; pendingScene = null; LoadNow(s); }
            foreach (var op in operations.ToList()) op.Tick();
            for (bool again = true; again;)
            {
                again = false;
                foreach (var b in Behaviours().Where(b => b.awoken && !b.started && b.isActiveAndEnabled))
                {
                    if (b.started || !b.isActiveAndEnabled) continue;
                    b.started = again = true;
                    if (Call(b, "Start") is IEnumerator routine && b is MonoBehaviour mb) StartCoroutine(mb, routine, null);
                }
            }
            foreach (var b in Behaviours()) if (b.started && b.isActiveAndEnabled) Call(b, "Update");
            foreach (var i in invokes.Where(i => Time.time >= i.due).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(i);
                if (!Object.IsNull(i.owner)) Call(i.owner, i.method);
            }
            foreach (var co in coroutines.ToList())
                if (!co.done && !Object.IsNull(co.owner) && co.ready()) Step(co);
            // Trigger events come after Update, invokes and coroutines here, and FixedUpdate is
            // never called; Unity runs its physics step, and delivers trigger events, before
            // Update.
            Triggers();
            foreach (var b in Behaviours()) if (b.started && b.isActiveAndEnabled) Call(b, "LateUpdate");
            GUI.BeginFrame();
            foreach (var b in Behaviours()) if (b.started && b.isActiveAndEnabled) Call(b, "OnGUI");
            GUI.EndFrame();
            foreach (var d in destroys.Where(d => Time.time >= d.due).ToList()) { destroys.Remove(d); DestroyNow(d.obj); }
            Input.EndFrame();
        }

        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>OnTriggerEnter(other) when a collider starts to overlap a trigger (bounds only).</summary>
        static void Triggers()
        {
            var colliders = Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var a in colliders)
            {
                var receivers = a.gameObject.components.OfType<MonoBehaviour>().Where(b => FindMethod(b.GetType(), "OnTriggerEnter") != null).ToList();
                if (receivers.Count == 0) continue;
                // Neither collider needs a Rigidbody here, unlike Unity; this loop sends only
                // OnTriggerEnter, never OnTriggerStay or OnTriggerExit, so a pair that parts and
                // overlaps again gets OnTriggerEnter a second time.
                foreach (var b in colliders.Where(b => b.gameObject != a.gameObject && (a.isTrigger || b.isTrigger) && a.bounds.Intersects(b.bounds)))
                    if (now.Add((a, b)) && !touching.Contains((a, b)))
                        foreach (var r in receivers) if (!r.destroyed) Call(r, "OnTriggerEnter", b);
            }
            touching = now;
        }

        /// <summary>Runs frames for the given seconds of unscaled time (60 frames a second).</summary>
        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds * 60); i < n && !QuitRequested; i++) Frame();
        }

        /// <summary>Ends the program as the player does: OnApplicationQuit, then the prefs are saved.</summary>
        public static void Quit()
        {
            foreach (var b in Behaviours()) Call(b, "OnApplicationQuit");
            PlayerPrefs.Save();
            QuitRequested = true;
        }
    }
}
