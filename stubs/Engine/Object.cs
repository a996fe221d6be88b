// Stand-in for Unity's UnityEngine core objects (Object, GameObject, Component, Behaviour, MonoBehaviour,
// ScriptableObject) with their lifecycle, as the stand-in player's loop runs it. Not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal bool destroyed;
        readonly int id = ++nextId;
        public string name { get; set; } = "";
        public int GetInstanceID() => id;
        public override string ToString() => name + " (" + GetType().Name + ")";

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => id;

        public static void Destroy(Object o) => Destroy(o, 0f);
        public static void Destroy(Object o, float t)
        {
            if (IsNull(o)) return;
            if (t > 0f) { Loop.Schedule(t, () => Destroy(o)); return; }
            Loop.destroyQueue.Add(o);
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type t)
        {
            foreach (var go in Loop.objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (t == typeof(GameObject)) return go;
                foreach (var c in go.components)
                    if (t.IsInstanceOfType(c) && !c.destroyed && (!(c is Behaviour b) || b.enabled)) return c;
            }
            return null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Loop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

        public static Object Instantiate(Object original) => Instantiate(original, null);
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);
        /// <summary>
        /// worldPositionStays is dropped and the call goes on as Instantiate(original, parent),
        /// while Unity places the clone by its world or its local position according to this flag.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Instantiate((Object)original, parent);
        /// <summary>
        /// Only the position is applied and the rotation argument is ignored, while Unity also
        /// gives the clone that rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var o = Instantiate(original, null);
            ((o as Component)?.transform ?? (o as GameObject)?.transform).position = position;
            return o;
        }
        public static Object Instantiate(Object original, Transform parent)
        {
            if (original is GameObject go) return Cloner.CloneHierarchy(go, parent);
            if (original is Component c)
            {
                var map = new Dictionary<object, object>();
                Cloner.CloneHierarchy(c.gameObject, parent, map);
                return (Object)map[c];
            }
            var copy = (Object)Activator.CreateInstance(original.GetType(), true);
            Cloner.CopyFields(original, copy, new Dictionary<object, object>());
            copy.name = original.name + "(Clone)";
            return copy;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type t)
        {
            var so = (ScriptableObject)Activator.CreateInstance(t, true);
            Loop.Message(so, "Awake"); Loop.Message(so, "OnEnable");
            return so;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public Transform transform { get; private set; }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, null) { }
        public GameObject(string name, params Type[] types) : this(name, false)
        {
            Loop.objects.Add(this);
            if (types != null) foreach (var t in types) AddComponent(t);
        }
        internal GameObject(string name, bool unregistered)
        {
            this.name = name;
            transform = new Transform();
            transform.Attach(this);
            components.Add(transform);
        }
        internal void UseRectTransform()
        {
            var rt = new RectTransform(); rt.Attach(this);
            components[0] = rt; transform = rt;
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            bool now = activeInHierarchy;
            if (!was && now) Loop.Activate(this);
            else if (was && !now) Loop.Deactivate(this);
        }
        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            if (t == typeof(RectTransform)) { UseRectTransform(); return transform; }
            var c = (Component)Activator.CreateInstance(t, true);
            c.Attach(this);
            components.Add(c);
            Loop.Added(c);
            return c;
        }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type t) => components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed);
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject go, bool inactive, List<T> list)
        {
            if (!inactive && !go.activeInHierarchy) return;
            list.AddRange(go.GetComponents<T>());
            foreach (var child in go.transform.children) Collect(child.gameObject, inactive, list);
        }
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null && !c.Equals(null)) return c;
            }
            return default;
        }
        /// <summary>
        /// Only the exact name is compared. Unity's GameObject.Find also accepts a path of names
        /// joined by slashes and walks down the hierarchy to match it.
        /// </summary>
        public static GameObject Find(string name) => Loop.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public void SendMessage(string method) => components.ForEach(c => Loop.Message(c, method));
    }

    public class Component : Object
    {
        GameObject go;
        internal virtual void Attach(GameObject g) { go = g; name = g.name; }
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public new string name { get => go.name; set { if (go != null) go.name = value; } }
        public bool CompareTag(string t) => go.CompareTag(t);
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type t) => go.GetComponent(t);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public void SendMessage(string method) => go.SendMessage(method);
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour mb && gameObject.activeInHierarchy && mb.awoken)
                    Loop.Message(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                // Unity reports a coroutine started on an inactive object as an error. This stub
                // logs it as a warning, so anything that looks only for errors in the log will not
                // see it.
                Debug.LogWarning("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            Loop.coroutines.Add(co);
            co.Step(Loop.Phase.Now);
            return co;
        }
        public Coroutine StartCoroutine(string methodName)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var co = StartCoroutine((IEnumerator)m.Invoke(this, null));
            if (co != null) co.methodName = methodName;
            return co;
        }
        public void StopCoroutine(IEnumerator routine) => Loop.coroutines.ForEach(c => { if (c.owner == this && c.root == routine) c.done = true; });
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopCoroutine(string methodName) => Loop.coroutines.ForEach(c => { if (c.owner == this && c.methodName == methodName) c.done = true; });
        public void StopAllCoroutines() => Loop.coroutines.ForEach(c => { if (c.owner == this) c.done = true; });

        public void Invoke(string methodName, float time) => Loop.Schedule(time, () => { if (this) Loop.Message(this, methodName); }, this, methodName);
        public void CancelInvoke() => Loop.timers.RemoveAll(t => t.owner == this);
        public void CancelInvoke(string methodName) => Loop.timers.RemoveAll(t => t.owner == this && t.method == methodName);
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal string methodName;
        internal object waitingOn;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; root = routine; stack.Push(routine); }

        /// <summary>Runs the routine on until its next wait that is not over in this phase.</summary>
        internal void Step(Loop.Phase phase)
        {
            while (!done)
            {
                if (owner.destroyed || !owner.gameObject.activeInHierarchy) { done = true; return; }
                if (waitingOn != null && !Ready(waitingOn, phase)) return;
                waitingOn = null;
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); done = true; return; }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) { done = true; return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                waitingOn = y == null ? new Frame(Loop.frameCount) : y is WaitForSeconds w ? new Until(Time.time + w.seconds) : y;
                waitFrame = Loop.frameCount; waitPhase = phase;
                if (!Ready(waitingOn, phase)) return;
            }
        }
        internal sealed class Until { public readonly float time; public Until(float t) { time = t; } }
        internal sealed class Frame { public readonly int frame; public Frame(int f) { frame = f; } }

        /// <summary>Frame and phase of the last yield: a fixed-update or end-of-frame wait is over at the next such phase, not the one it was made in.</summary>
        int waitFrame;
        Loop.Phase waitPhase;

        bool Ready(object wait, Loop.Phase phase)
        {
            bool samePhase = Loop.frameCount == waitFrame && waitPhase == phase;
            switch (wait)
            {
                case Until u: return phase == Loop.Phase.Update && Time.time >= u.time - 1e-4f;
                case Frame f: return phase == Loop.Phase.Update && Loop.frameCount > f.frame;
                case WaitForFixedUpdate _: return phase == Loop.Phase.Fixed && !samePhase;
                case WaitForEndOfFrame _: return phase == Loop.Phase.EndOfFrame && !samePhase;
                case Coroutine c: return c.done;
                default: return phase == Loop.Phase.Update;
            }
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> p; public WaitUntil(Func<bool> predicate) { p = predicate; }
        public override bool keepWaiting => !p();
    }
}
