// Stand-in for the Unity engine: the player loop (lifecycle in Unity's order, Invoke, coroutines,
// Destroy at the end of the frame, scene loads) on simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, nothing here runs physics on a fixed timestep: FixedUpdate and
    /// Physics.Simulate run exactly once per frame, using the frame's deltaTime. Unity runs them
    /// zero or more times per frame.
    /// </summary>
    internal static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly List<KeyValuePair<float, Object>> delayedDestroys = new List<KeyValuePair<float, Object>>();
        internal static bool building;
        internal static string pendingScene;
        internal static AsyncOperation pendingOperation;
        internal static string sceneName = string.Empty;
        internal static readonly List<string> errors = new List<string>();
        internal static readonly List<string> log = new List<string>();

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
            public float repeat;

            public Invocation(MonoBehaviour owner, string method, float time, float repeat)
            {
                this.owner = owner;
                this.method = method;
                this.time = time;
                this.repeat = repeat;
            }
        }

        internal static void Reset()
        {
            foreach (GameObject go in roots.ToArray()) DestroyNow(go);
            roots.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            delayedDestroys.Clear();
            pendingScene = null;
            pendingOperation = null;
            sceneName = string.Empty;
            errors.Clear();
            log.Clear();
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Reload();
            Layout.Clear();
            Animator.all.Clear();
        }

        internal static IEnumerable<GameObject> AllLive()
        {
            foreach (GameObject root in roots.ToArray())
                foreach (GameObject go in Subtree(root))
                    yield return go;
        }

        internal static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject g in Subtree(child.gameObject))
                    yield return g;
        }

        internal static GameObject FindPath(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            List<GameObject> all = AllLive().Where(g => !g.destroyed && g.name == parts[parts.Length - 1] && EndsWith(g, parts, path.StartsWith("/"))).ToList();
            // When no active object matches, this falls back to an inactive one. Unity's
            // GameObject.Find returns only active objects.
            return all.FirstOrDefault(g => g.activeInHierarchy) ?? all.FirstOrDefault();
        }

        // the object's path ends with the given parts ("/" in front anchors them at a root)
        private static bool EndsWith(GameObject go, string[] parts, bool anchored)
        {
            Transform t = go.transform;
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || t.gameObject.name != parts[i]) return false;
            return !anchored || t == null;
        }

        // ---- lifecycle ----

        internal static void Wake(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.destroyed) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                CallMethod(mb, "Awake", null);
            }
            if (mb.enabledFlag && !mb.onEnableCalled && mb.go.activeInHierarchy && !mb.destroyed)
            {
                mb.onEnableCalled = true;
                CallMethod(mb, "OnEnable", null);
            }
        }

        internal static void Sleep(MonoBehaviour mb)
        {
            if (!mb.onEnableCalled) return;
            mb.onEnableCalled = false;
            CallMethod(mb, "OnDisable", null);
        }

        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) Wake(c);
            foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                Sleep(mb);
                foreach (Coroutine co in coroutines.Where(co => co.owner == mb)) co.stopped = true;
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy) Deactivate(go);
                foreach (GameObject g in Subtree(go).Reverse().ToList())
                    foreach (Component c in g.components.ToArray()) RemoveComponent(c);
                foreach (GameObject g in Subtree(go).ToList()) g.destroyed = true;
                Transform p = go.transform.parentT;
                if (p != null) p.children.Remove(go.transform);
                roots.Remove(go);
                return;
            }
            Component comp = obj as Component;
            // Destroying a Transform does nothing here, with no message. Unity refuses it and logs
            // an error.
            if (comp != null && !(comp is Transform))
            {
                if (comp is MonoBehaviour mb && mb.go.activeInHierarchy) Sleep(mb);
                RemoveComponent(comp);
                comp.go.components.Remove(comp);
            }
            else if (comp == null)
            {
                obj.destroyed = true;
            }
        }

        private static void RemoveComponent(Component c)
        {
            if (c.destroyed) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.awoken) CallMethod(mb, "OnDestroy", null);
                behaviours.Remove(mb);
                foreach (Coroutine co in coroutines.Where(co => co.owner == mb)) co.stopped = true;
                invokes.RemoveAll(i => i.owner == mb);
            }
            c.destroyed = true;
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            delayedDestroys.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
        }

        // ---- calling script methods ----

        private static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "::" + name;
            MethodInfo m;
            if (methodCache.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1)
                    .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            methodCache[key] = m;
            return m;
        }

        internal static object CallMethod(object target, string name, object arg)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null) return null;
            object[] args = m.GetParameters().Length == 0 ? new object[0] : new object[] { arg };
            object result = Call(() => m.Invoke(target, args), target.GetType().Name + "." + name);
            // Any message that returns an IEnumerator becomes a coroutine. Unity allows this for
            // Start and some event messages, but not for Awake, Update or LateUpdate.
            if (result is IEnumerator routine && target is MonoBehaviour mb)
                return StartCoroutine(mb, routine);
            return result;
        }

        internal static object Call(Func<object> f, string where)
        {
            try
            {
                return f();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                string text = where + ": " + inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace;
                errors.Add(text);
                Debug.LogError(text);
                return null;
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // There is no check that the owner's GameObject is active. Unity refuses to start a
            // coroutine on an inactive object and logs an error.
            Coroutine co = new Coroutine(owner, routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        private static bool Ready(Coroutine co)
        {
            object w = co.waiting;
            if (w == null) return true;
            if (w is WaitForSeconds s) return Time.time >= co.resumeAt;
            if (w is CustomYieldInstruction y) return !y.keepWaiting;
            if (w is Coroutine c) return c.finished;
            if (w is AsyncOperation op) return op.isDone;
            // Any other yielded value resumes in the next frame's coroutine pass, after Update.
            // Unlike Unity, a WaitForFixedUpdate or WaitForEndOfFrame that reaches this line is
            // not timed to the physics step or to the end of the frame.
            return true;
        }

        private static void Step(Coroutine co)
        {
            while (!co.stopped && !co.finished)
            {
                IEnumerator top = co.stack.Peek();
                bool more = false;
                object r = Call(() => { more = top.MoveNext(); return null; }, co.owner.GetType().Name + " coroutine");
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { co.finished = true; return; }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction)) { co.stack.Push(nested); continue; }
                co.waiting = current;
                if (current is WaitForSeconds ws) co.resumeAt = Time.time + ws.seconds;
                return;
            }
        }

        // ---- the frame ----

        internal static void Frame()
        {
            Time.Advance();
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.destroyed && !mb.started && mb.awoken && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    CallMethod(mb, "Start", null);
                }
            }
            // FixedUpdate and the physics step below run once per frame with Time.deltaTime. Unity
            // runs them on a fixed timestep, zero or more times per frame.
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) CallMethod(mb, "FixedUpdate", null);
            Physics.Simulate(Time.deltaTime);
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) CallMethod(mb, "Update", null);
            foreach (Invocation inv in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
            {
                if (!invokes.Contains(inv)) continue;
                if (inv.repeat > 0f) inv.time += inv.repeat;
                else invokes.Remove(inv);
                if (!inv.owner.destroyed) CallMethod(inv.owner, inv.method, null);
            }
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.stopped && !co.finished && Ready(co)) Step(co);
            coroutines.RemoveAll(c => c.stopped || c.finished);
            Animator.Tick();
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) CallMethod(mb, "LateUpdate", null);
            foreach (var d in delayedDestroys.Where(d => d.Key <= Time.time).ToList())
            {
                delayedDestroys.Remove(d);
                destroyQueue.Add(d.Value);
            }
            while (destroyQueue.Count > 0)
            {
                Object[] batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
            if (pendingScene != null) LoadNow();
            Input.EndFrame();
        }

        private static void LoadNow()
        {
            string name = pendingScene;
            AsyncOperation op = pendingOperation;
            pendingScene = null;
            pendingOperation = null;
            foreach (GameObject go in roots.Where(r => !r.dontDestroy).ToArray()) DestroyNow(go);
            sceneName = Layout.SceneName(name);
            List<GameObject> made = Layout.BuildScene(name);
            foreach (GameObject go in made) Activate(go);
            if (op != null) { op.progress = 1f; op.isDone = true; }
            SceneManagement.SceneManager.RaiseLoaded();
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original is Component c ? c.gameObject : original as GameObject;
            if (source == null)
            {
                // An original that is neither a GameObject nor a Component gets a fresh instance
                // with only its name copied. Unity's Instantiate also copies such an object's
                // serialized fields.
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                copy.name = original.name;
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            if (parent != null) clone.transform.SetParent(parent, false);
            if (position.HasValue) clone.transform.position = position.Value;
            if (rotation.HasValue) clone.transform.rotation = rotation.Value;
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            building = wasBuilding;
            if (!building) Activate(clone);
            return original is Component ? map[original] : clone;
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.layer = source.layer;
            go.activeSelfFlag = source.activeSelfFlag;
            map[source] = go;
            Transform st = source.transform, t = go.transform;
            map[st] = t;
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            ((RectTransform)t).sizeDelta = ((RectTransform)st).sizeDelta;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                Serialized(copy);
                copy.go = go;
                go.components.Add(copy);
                if (copy is MonoBehaviour mb) behaviours.Add(mb);
                map[c] = copy;
            }
            foreach (Transform child in st.children)
            {
                GameObject cc = CloneTree(child.gameObject, map);
                cc.transform.SetParent(t, false);
            }
            return go;
        }

        // in Unity a script's public or [SerializeField] field of a [Serializable] class is never
        // null: the serializer gives it an instance
        internal static void Serialized(Component c)
        {
            if (!(c is MonoBehaviour) || c.GetType().Assembly == typeof(Engine).Assembly) return;
            foreach (FieldInfo f in Fields(c.GetType()))
            {
                Type t = f.FieldType;
                if (f.IsNotSerialized || f.IsInitOnly || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
                if (!t.IsClass || t.IsAbstract || !t.IsSerializable || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t) || t.GetConstructor(Type.EmptyTypes) == null) continue;
                if (f.GetValue(c) == null) f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool engineType = from.GetType().Assembly == typeof(Engine).Assembly;
            foreach (FieldInfo f in Fields(from.GetType()))
            {
                if (f.IsNotSerialized) continue;
                // a script keeps what the inspector saves: public fields and [SerializeField] ones
                if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                // A plain class instance held outside an array or list matches none of the
                // branches below in a script. The clone therefore keeps what its constructor and
                // Serialized gave it. Unity copies such a field's contents into the clone.
                object value = f.GetValue(from);
                if (value is Object o)
                {
                    Object mapped;
                    f.SetValue(to, map.TryGetValue(o, out mapped) ? mapped : o);
                }
                else if (value is Events.UnityEventBase ev)
                {
                    ((Events.UnityEventBase)f.GetValue(to))?.CopyPersistent(ev, map);
                }
                else if (value == null || f.FieldType.IsValueType || value is string || value is Delegate)
                {
                    if (!(value is Delegate)) f.SetValue(to, value);
                }
                else if (value is Array arr)
                {
                    // Arrays here, and generic lists below, are copied shallowly. Only Object
                    // elements inside the cloned tree are remapped; plain class elements stay
                    // shared with the original. Unity gives the clone its own copies of them.
                    Array copy = (Array)arr.Clone();
                    for (int i = 0; i < copy.Length; i++)
                        if (copy.GetValue(i) is Object e && map.ContainsKey(e)) copy.SetValue(map[e], i);
                    f.SetValue(to, copy);
                }
                else if (value is IList list && value.GetType().IsGenericType && engineType == false)
                {
                    IList copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object e in list) copy.Add(e is Object eo && map.ContainsKey(eo) ? map[eo] : e);
                    f.SetValue(to, copy);
                }
                else if (engineType && f.GetCustomAttribute<SerializeField>() != null)
                {
                    f.SetValue(to, value);
                }
            }
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waiting;
        internal float resumeAt;
        internal bool stopped, finished;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }
}
