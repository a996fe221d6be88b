// Stand-in for Unity's player loop: Awake/OnEnable/Start/FixedUpdate/Update/LateUpdate/OnDisable/OnDestroy
// called by name as Unity calls them, coroutines, Invoke timers, deferred Destroy and Instantiate's clone
// of a hierarchy. The stand-in player (stubs/Player) drives it one frame of 0.02 s at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Loop
    {
        public enum Phase { Now, Fixed, Update, EndOfFrame }
        public const float Step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static int suspended;
        public static int frameCount { get; private set; }
        public static bool quitRequested { get; internal set; }
        /// <summary>Every live game object, for the player's `show` and lookups by name.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed);

        internal sealed class Timer { public float time; public Action action; public MonoBehaviour owner; public string method; }
        internal static void Schedule(float delay, Action a, MonoBehaviour owner = null, string method = null) =>
            timers.Add(new Timer { time = Time.time + delay, action = a, owner = owner, method = method });

        /// <summary>Forgets the whole scene and resets time, as a new start of the game does.</summary>
        public static void Reset()
        {
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); timers.Clear(); destroyQueue.Clear();
            frameCount = 0; Time.time = 0f; quitRequested = false; suspended = 0;
            Input.Clear(); Resources.Clear();
        }

        /// <summary>Calls every [RuntimeInitializeOnLoadMethod] method of the assembly, as Unity does at load.</summary>
        public static void RunInitializers(Assembly game)
        {
            var methods = game.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(m => m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>() != null);
            // Here BeforeSceneLoad methods run first and all other load types run together after
            // them, whereas Unity gives each load type its own point during startup.
            foreach (var m in methods.OrderBy(m => m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>().loadType == RuntimeInitializeLoadType.BeforeSceneLoad ? 0 : 1))
                m.Invoke(null, null);
        }

        public static void Frame()
        {
            Time.time = frameCount * Step;
            RunStarts();
            // Each frame spans exactly one Step, so FixedUpdate and the physics step run exactly
            // once per frame here; Unity runs them zero or more times per frame, depending on real
            // frame time.
            Each(b => Message(b, "FixedUpdate"));
            Physics2D.Simulate(Step);
            StepCoroutines(Phase.Fixed);
            Each(b => Message(b, "Update"));
            foreach (var t in timers.Where(t => t.time <= Time.time + 1e-4f).ToList()) { timers.Remove(t); t.action(); }
            StepCoroutines(Phase.Update);
            foreach (var a in Components<Animator>()) a.Tick(Step);
            Each(b => Message(b, "LateUpdate"));
            StepCoroutines(Phase.EndOfFrame);
            foreach (var o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            Input.EndFrame();
            frameCount++;
        }

        /// <summary>Runs frames until the given seconds of game time have passed.</summary>
        public static void Run(float seconds)
        {
            int n = Mathf.Max(1, Mathf.RoundToInt(seconds / Step));
            for (int i = 0; i < n && !quitRequested; i++) Frame();
        }

        public static void ApplicationPause(bool paused) => Each(b => Message(b, "OnApplicationPause", paused), true);

        internal static IEnumerable<T> Components<T>() => objects.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToList();

        static void RunStarts()
        {
            foreach (var b in behaviours.ToList())
                if (!b.started && b.awoken && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    if (Message(b, "Start") is IEnumerator e) b.StartCoroutine(e);
                }
        }

        static void Each(Action<MonoBehaviour> act, bool evenUnstarted = false)
        {
            foreach (var b in behaviours.ToList())
                if ((b.started || evenUnstarted) && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy) act(b);
        }

        static void StepCoroutines(Phase phase)
        {
            foreach (var c in coroutines.ToList()) c.Step(phase);
            coroutines.RemoveAll(c => c.done);
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
                if (suspended == 0 && c.gameObject.activeInHierarchy) Wake(mb);
            }
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; if (Message(mb, "Awake") is IEnumerator e) mb.StartCoroutine(e); }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Message(mb, "OnEnable");
        }

        static IEnumerable<MonoBehaviour> ActiveBehaviours(GameObject go)
        {
            foreach (var c in go.components.OfType<MonoBehaviour>().ToList()) yield return c;
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.active) foreach (var c in ActiveBehaviours(child.gameObject)) yield return c;
        }

        internal static void Activate(GameObject go)
        {
            if (suspended > 0) return;
            // Taken before waking: a behaviour whose Awake/OnEnable activates a child wakes that child itself.
            foreach (var mb in ActiveBehaviours(go).ToList()) if (mb.gameObject.activeInHierarchy) Wake(mb);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var mb in ActiveBehaviours(go))
            {
                foreach (var c in coroutines) if (c.owner == mb) c.done = true;
                if (mb.awoken && mb.enabled) Message(mb, "OnDisable");
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o == null) return;
            if (o is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToList()) { if (c is MonoBehaviour mb && mb.awoken) Message(mb, "OnDestroy"); c.destroyed = true; }
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.awoken && mb.enabled && c.gameObject.activeInHierarchy) Message(mb, "OnDisable");
                    if (mb.awoken) Message(mb, "OnDestroy");
                    foreach (var co in coroutines) if (co.owner == mb) co.done = true;
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> messageCache = new Dictionary<(Type, string, int), MethodInfo>();
        /// <summary>Calls a message method by name (any visibility, inherited too), as Unity sends its messages.</summary>
        internal static object Message(object target, string name, params object[] args)
        {
            var type = target.GetType();
            if (!messageCache.TryGetValue((type, name, args.Length), out var m))
            {
                for (var t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                messageCache[(type, name, args.Length)] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }
    }

    /// <summary>Instantiate's copy: the serialized fields, with references inside the original pointed into the copy.</summary>
    static class Cloner
    {
        internal static GameObject CloneHierarchy(GameObject src, Transform parent, Dictionary<object, object> map = null)
        {
            map = map ?? new Dictionary<object, object>();
            Loop.suspended++;
            GameObject clone;
            try
            {
                clone = Shell(src, map);
                foreach (var pair in map.ToList())
                    if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
                clone.name = src.name + "(Clone)";
                clone.transform.SetParent(parent, false);
            }
            finally { Loop.suspended--; }
            if (clone.activeInHierarchy) Loop.Activate(clone);
            return clone;
        }

        static GameObject Shell(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go.active = src.active;
            if (src.transform is RectTransform srt)
            {
                go.UseRectTransform();
                var rt = (RectTransform)go.transform;
                rt.sizeDelta = srt.sizeDelta; rt.anchorMin = srt.anchorMin; rt.anchorMax = srt.anchorMax; rt.pivot = srt.pivot;
            }
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            go.transform.localRotation = src.transform.localRotation;
            map[src] = go; map[src.transform] = go.transform;
            foreach (var c in src.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(go);
                go.components.Add(copy);
                Loop.Added(copy);
                map[c] = copy;
            }
            foreach (var child in src.transform.children)
                Shell(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        static bool IsEngine(Type t) => t.Assembly == typeof(Object).Assembly;

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (var t = type; t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsEngine(t) || (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType)))
                        yield return f;
                }
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsGenericType) return false;
            return t.IsValueType || t.IsSerializable || IsEngine(t);
        }

        internal static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            foreach (var f in Fields(from.GetType())) f.SetValue(to, Copy(f.GetValue(from), map));
            if (from is Object o && to is Object t && !(to is Component)) t.name = o.name;
        }

        static object Copy(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType && IsEngine(t)) return v;
            if (map.TryGetValue(v, out var known)) return known;
            if (v is Object) return v;
            if (v is Delegate d) return Delegate.Combine(d.GetInvocationList().Select(x =>
                x.Target != null && map.TryGetValue(x.Target, out var nt) ? Delegate.CreateDelegate(x.GetType(), nt, x.Method) : x).ToArray());
            if (v is Array a)
            {
                var arr = Array.CreateInstance(t.GetElementType(), a.Length);
                map[v] = arr;
                for (int i = 0; i < a.Length; i++) arr.SetValue(Copy(a.GetValue(i), map), i);
                return arr;
            }
            if (v is IList list && t.IsGenericType)
            {
                var l = (IList)Activator.CreateInstance(t);
                map[v] = l;
                foreach (var x in list) l.Add(Copy(x, map));
                return l;
            }
            if (v is IDictionary dict)
            {
                var dd = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in dict) dd[e.Key] = Copy(e.Value, map);
                return dd;
            }
            if (t.IsValueType) { var box = RuntimeHelpers.GetUninitializedObject(t); CopyFields(v, box, map); return box; }
            var copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            // Because the copy is recorded in the map, two fields that point to one plain object
            // still share a single copy here, unlike Unity, which serializes such objects by value
            // and gives each field its own copy.
            map[v] = copy;
            CopyFields(v, copy, map);
            return copy;
        }
    }
}
