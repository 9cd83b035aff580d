// Stand-in for the Unity engine (UnityEngine.dll), written for this project: the headless frame loop the
// host drives. It calls the behaviours' lifecycle methods (found by name, as Unity does), runs coroutines
// on simulated time, loads the scenes the host registered by name, and serves the host's prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> _objects = new List<GameObject>();
        static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly Dictionary<CanvasRenderer, float[]> _fades = new Dictionary<CanvasRenderer, float[]>();
        static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();
        static AsyncOperation _pendingLoad;
        static int _building;

        /// <summary>
        /// Every frame advances simulated time by this fixed step, unlike Unity, where the time
        /// between frames depends on the real frame rate.
        /// </summary>
        public static float DeltaTime = 0.02f;

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        internal static bool MakingPrefab { get; private set; }

        #region Host calls
        /// <summary>Registers what a scene holds, built in code, under the name Application.LoadLevelAsync takes.</summary>
        public static void RegisterScene(string name, Action build) { _scenes[name] = build; }

        /// <summary>Replaces the scene (keeping DontDestroyOnLoad objects) with what build makes. Awake and
        /// OnEnable wait until the scene is built, as when Unity loads a scene.</summary>
        public static void BuildScene(Action build)
        {
            foreach (GameObject go in _objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToList())
                Destroy(go);

            int first = _objects.Count;
            _building++;
            try { if (build != null) build(); }
            finally { _building--; }
            foreach (GameObject go in _objects.Skip(first).ToList()) Refresh(go);
        }

        /// <summary>Makes a prefab outside the scene (no lifecycle calls) and serves it through Resources.Load.</summary>
        public static GameObject Prefab(string name, Action<GameObject> build = null)
        {
            MakingPrefab = true;
            try
            {
                var prefab = new GameObject(name);
                if (build != null) build(prefab);
                Resources.assets[name] = prefab;
                return prefab;
            }
            finally { MakingPrefab = false; }
        }

        public static void PressKey(KeyCode key) { Input.pressed.Add(key); }

        public static void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++) RunFrame();
        }

        /// <summary>Runs frames until that much simulated time has passed.</summary>
        public static void Run(float seconds)
        {
            double end = Time.now + seconds - 1e-6;
            while (Time.now < end) RunFrame();
        }

        /// <summary>Runs frames until the condition holds (or quit, or the frame limit); tells whether it holds.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames = 100000)
        {
            for (int i = 0; i < maxFrames && !condition() && !QuitRequested; i++) RunFrame();
            return condition();
        }

        /// <summary>Clears the world: every object is destroyed (its OnDisable runs), and scenes, prefabs and time reset.</summary>
        public static void Reset()
        {
            foreach (GameObject go in _objects.Where(o => o.transform.parent == null).ToList()) Destroy(go);
            _objects.Clear();
            _coroutines.Clear();
            _fades.Clear();
            _scenes.Clear();
            Resources.assets.Clear();
            Input.pressed.Clear();
            Input.down.Clear();
            _pendingLoad = null;
            Time.now = 0;
            Time.frameCount = 0;
            QuitRequested = false;
        }
        #endregion

        #region Frame loop
        static void RunFrame()
        {
            Time.frameCount++;
            Time.now += DeltaTime;
            Input.down.Clear();
            Input.down.UnionWith(Input.pressed);
            Input.pressed.Clear();

            if (_pendingLoad != null)
            {
                AsyncOperation op = _pendingLoad;
                _pendingLoad = null;
                Action build;
                _scenes.TryGetValue(op.sceneName, out build);
                BuildScene(build);
                op.isDone = true;
            }

            foreach (Behaviour b in Behaviours().Where(b => b.enabledState && !b.started).ToList())
            {
                if (!b.enabledState || b.started) continue;
                b.started = true;
                var routine = Call(b, "Start") as IEnumerator;
                if (routine != null && b is MonoBehaviour) StartCoroutine((MonoBehaviour)b, routine);
            }

            foreach (Behaviour b in Behaviours().Where(b => b.started).ToList())
                if (b.enabledState) Call(b, "Update");

            foreach (var fade in _fades.ToList())
            {
                float[] f = fade.Value;
                f[3] += DeltaTime;
                fade.Key.SetAlpha(f[3] >= f[2] ? f[1] : f[0] + (f[1] - f[0]) * f[3] / f[2]);
                if (f[3] >= f[2] || fade.Key.destroyed) _fades.Remove(fade.Key);
            }

            foreach (Coroutine c in _coroutines.ToList())
                if (!c.atEndOfFrame && Ready(c)) Step(c);
            foreach (Coroutine c in _coroutines.ToList())
                if (c.atEndOfFrame && !c.done) Step(c);
        }

        static IEnumerable<Behaviour> Behaviours()
        {
            return _objects.ToList().SelectMany(o => o.components.OfType<Behaviour>());
        }

        internal static AsyncOperation QueueLoad(string name)
        {
            _pendingLoad = new AsyncOperation { sceneName = name };
            return _pendingLoad;
        }
        #endregion

        #region Lifecycle
        internal static void Register(GameObject go)
        {
            if (!go.isPrefab) _objects.Add(go);
        }

        /// <summary>Brings the behaviours below go in line with whether they are active: Awake once, then OnEnable or OnDisable.</summary>
        internal static void Refresh(GameObject go)
        {
            if (go.isPrefab || go.destroyed || _building > 0) return;
            foreach (Transform t in go.transform.SelfAndDescendants())
            {
                bool active = t.gameObject.activeInHierarchy;
                foreach (Behaviour b in t.gameObject.components.OfType<Behaviour>().ToList())
                {
                    if (active && !b.awoken)
                    {
                        b.awoken = true;
                        Call(b, "Awake");
                    }
                    bool enable = active && b.enabledFlag && !b.destroyed;
                    if (enable == b.enabledState) continue;
                    b.enabledState = enable;
                    Call(b, enable ? "OnEnable" : "OnDisable");
                }
            }
        }

        /// <summary>
        /// Destroy takes effect at once here, running OnDisable and OnDestroy before it returns,
        /// unlike Unity's Object.Destroy, which waits until the end of the current frame; code that
        /// reads an object right after destroying it finds it already gone here.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj == null) return;
            var go = obj as GameObject;
            if (go == null)
            {
                // A Transform is removed here like any other component, whereas Unity refuses to
                // destroy a Transform and logs an error instead.
                var component = (Component)obj;
                Teardown(component);
                component.gameObject.components.Remove(component);
                return;
            }
            foreach (Transform t in go.transform.SelfAndDescendants().Reverse().ToList())
            {
                foreach (Component c in t.gameObject.components.ToList()) Teardown(c);
                t.gameObject.destroyed = true;
                _objects.Remove(t.gameObject);
            }
            if (go.transform.parentRef != null) go.transform.parentRef.children.Remove(go.transform);
        }

        static void Teardown(Component component)
        {
            var b = component as Behaviour;
            if (b != null && b.enabledState)
            {
                b.enabledState = false;
                Call(b, "OnDisable");
            }
            if (b != null && b.awoken) Call(b, "OnDestroy");
            component.destroyed = true;
            if (component is MonoBehaviour) StopCoroutines((MonoBehaviour)component);
        }

        /// <summary>Calls a lifecycle method by name at any access level; what it throws is logged and the frame goes on.</summary>
        static object Call(Behaviour b, string methodName)
        {
            MethodInfo method;
            string key = b.GetType().FullName + "." + methodName;
            if (!_methods.TryGetValue(key, out method))
            {
                for (Type t = b.GetType(); t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                _methods[key] = method;
            }
            if (method == null) return null;
            try { return method.Invoke(b, null); }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        /// <summary>
        /// Only an exact name matches here; Unity's GameObject.Find also takes a slash-separated
        /// path to a child, which finds nothing here unless some object bears that whole string as
        /// its name.
        /// </summary>
        internal static GameObject Find(string name)
        {
            return _objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
        #endregion

        #region Coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { routine = routine, owner = owner };
            _coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutine(Coroutine c)
        {
            if (c == null) return;
            c.done = true;
            _coroutines.Remove(c);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in _coroutines.Where(c => c.owner == owner).ToList()) StopCoroutine(c);
        }

        static bool Ready(Coroutine c)
        {
            if (c.done) return false;
            var inner = c.waitingOn as Coroutine;
            if (inner != null) return inner.done;
            var op = c.waitingOn as AsyncOperation;
            if (op != null) return op.isDone;
            return Time.frameCount >= c.resumeFrame && Time.now >= c.resumeAt - 1e-6;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (!more)
            {
                StopCoroutine(c);
                foreach (Coroutine waiting in _coroutines.Where(w => w.waitingOn == c).ToList()) Step(waiting);
                return;
            }

            object current = c.routine.Current;
            var seconds = current as WaitForSeconds;
            c.waitingOn = current is Coroutine || current is AsyncOperation ? current : null;
            c.atEndOfFrame = current is WaitForEndOfFrame;
            c.resumeFrame = Time.frameCount + (seconds != null ? 0 : 1);
            c.resumeAt = seconds != null ? Time.now + seconds.seconds : 0;
            var inner = current as Coroutine;
            if (inner != null && inner.done)
            {
                c.waitingOn = null;
                c.resumeFrame = Time.frameCount + 1;
            }
        }
        #endregion

        internal static void CrossFade(CanvasRenderer renderer, float to, float duration)
        {
            _fades.Remove(renderer);
            if (duration <= 0f) renderer.SetAlpha(to);
            else _fades[renderer] = new[] { renderer.GetAlpha(), to, duration, 0f };
        }

        #region Instantiate
        internal static Object Clone(Object original, Transform parent)
        {
            var component = original as Component;
            GameObject source = component != null ? component.gameObject : (GameObject)original;
            var clones = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, clones);
            copy.name = source.name + "(Clone)";
            foreach (Component c in clones.Values.OfType<Component>()) Serialization.Remap(c, clones);
            if (parent != null)
            {
                copy.transform.parentRef = parent;
                parent.children.Add(copy.transform);
            }
            foreach (Transform t in copy.transform.SelfAndDescendants()) Register(t.gameObject);
            Refresh(copy);
            return component != null ? clones[component] : copy;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> clones)
        {
            var copy = new GameObject(source.name, MakingPrefab) { activeSelfFlag = source.activeSelfFlag };
            clones[source] = copy;
            foreach (Component c in source.components.Where(c => !c.destroyed))
            {
                var clone = (Component)c.ShallowCopy();
                var t = clone as Transform;
                if (t != null)
                {
                    t.children = new List<Transform>();
                    t.parentRef = null;
                }
                var b = clone as Behaviour;
                if (b != null) b.awoken = b.started = b.enabledState = false;
                copy.AddInternal(clone);
                clones[c] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, clones);
                childCopy.transform.parentRef = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }
        #endregion
    }

    /// <summary>What Unity's serializer does for the scripts: fields start filled, and clones point into their own hierarchy.</summary>
    internal static class Serialization
    {
        static IEnumerable<FieldInfo> Fields(object target)
        {
            for (Type t = target.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        /// <summary>Serialized fields left null start as empty events, lists, arrays, strings and serializable classes.</summary>
        internal static void InitFields(Component component)
        {
            foreach (FieldInfo f in Fields(component))
            {
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.GetValue(component) != null) continue;
                Type type = f.FieldType;
                if (type == typeof(string)) f.SetValue(component, string.Empty);
                else if (type.IsArray) f.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
                else if (typeof(UnityEvent).IsAssignableFrom(type) || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                         || (type.IsClass && type.IsSerializable && type.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null))
                    f.SetValue(component, Activator.CreateInstance(type));
            }
        }

        internal static void Remap(Component clone, IDictionary<Object, Object> clones)
        {
            foreach (FieldInfo f in Fields(clone))
            {
                if (f.IsInitOnly) continue;
                object value = f.GetValue(clone);
                var list = value as IList;
                var unityEvent = value as UnityEvent;
                if (unityEvent != null) f.SetValue(clone, unityEvent.CopyFor(clones));
                else if (value is Object) f.SetValue(clone, Map(value, clones));
                else if (list != null && (value is Array || f.FieldType.IsGenericType))
                {
                    IList copy = value is Array ? (IList)((Array)value).Clone() : (IList)Activator.CreateInstance(value.GetType(), list);
                    for (int i = 0; i < copy.Count; i++) copy[i] = Map(copy[i], clones);
                    f.SetValue(clone, copy);
                }
            }
        }

        static object Map(object value, IDictionary<Object, Object> clones)
        {
            var o = value as Object;
            return o != null && clones.ContainsKey(o) ? clones[o] : value;
        }
    }
}
