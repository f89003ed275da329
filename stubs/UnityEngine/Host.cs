// Stand-in for the Unity engine: the host side (object world, player loop, clicks) that example/ and tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public static float DeltaTime = 1f / 30f;
        public static event Action Resetting;
        public static readonly List<Exception> Exceptions = new List<Exception>();

        internal const int DontDestroyScene = int.MinValue;
        internal static readonly HashSet<Object> objects = new HashSet<Object>(ReferenceEqualityComparer.Instance);
        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Animator animator, string function, int frame)> animatorEvents = new List<(Animator, string, int)>();
        internal static GameObject clickTarget;
        internal static bool quiet;
        private static readonly List<Behaviour> pending = new List<Behaviour>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
        private static int building, buildScene;

        internal static int CurrentScene { get { return building > 0 ? buildScene : SceneManager.activeIndex; } }

        public static void Reset()
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear(); gameObjects.Clear(); components.Clear(); behaviours.Clear();
            coroutines.Clear(); animatorEvents.Clear(); pending.Clear(); Exceptions.Clear();
            building = 0; clickTarget = null; DeltaTime = 1f / 30f;
            SceneManager.Clear(); Resources.Clear(); PlayerPrefs.Clear(); Input.Clear(); Time.Clear(); Screen.Clear(); Random.Clear();
            EventSystem.current = null;
            Resetting?.Invoke();
        }

        /// <summary>
        /// Time advances by the fixed DeltaTime times timeScale, and only Start, Update,
        /// coroutines, queued animator events and OnGUI run, while Unity measures real time and
        /// also runs FixedUpdate and LateUpdate.
        /// </summary>
        public static void Frame()
        {
            Time.frameCount++;
            Time.deltaTime = DeltaTime * Time.timeScale;
            Time.now += Time.deltaTime;
            Time.sinceLoad += Time.deltaTime;
            foreach (var mb in behaviours.ToArray())
                if (!mb.started && Runs(mb)) { mb.started = true; Call(mb, "Start"); }
            foreach (var mb in behaviours.ToArray())
                if (mb.started && Runs(mb)) Call(mb, "Update");
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) co.done = true;
                else if (Ready(co)) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
            var due = animatorEvents.FindAll(e => e.frame < Time.frameCount);
            animatorEvents.RemoveAll(e => e.frame < Time.frameCount);
            foreach (var e in due) if (e.animator != null) e.animator.gameObject.SendMessage(e.function);
            // OnGUI runs once per frame here, while Unity calls it once for each GUI event, at
            // least for layout and repaint.
            foreach (var mb in behaviours.ToArray())
                if (mb.started && Runs(mb)) Call(mb, "OnGUI");
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            double end = Time.now + seconds - 1e-6;
            int frames = (int)Math.Ceiling(seconds / DeltaTime - 1e-4);
            for (int i = 0; Time.now < end && (Time.timeScale > 0f || i < frames); i++) Frame();
        }

        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name);
            go.asset = true;
            return go;
        }

        public static GameObject Find(string name)
        {
            return gameObjects.FirstOrDefault(g => g.name == name && !g.IsAsset);
        }

        public static void Click(GameObject go, bool keepMouse = false)
        {
            if (!keepMouse) Input.mousePosition = go.transform.position;
            Input.SetClick();
            clickTarget = go;
            if (!go.activeInHierarchy) { Debug.Log("Click: " + go.name + " is not active"); return; }
            var data = new PointerEventData(EventSystem.current) { position = Input.mousePosition };
            for (var t = go.transform; t != null; t = t.parent)
                if (Send<IPointerClickHandler>(t.gameObject, h => h.OnPointerClick(data))) return;
        }

        public static void Enter(GameObject go)
        {
            var data = new PointerEventData(EventSystem.current) { position = Input.mousePosition };
            // Sent to this object only, while Unity also sends enter and exit events to the
            // parents the pointer newly enters or leaves.
            Send<IPointerEnterHandler>(go, h => h.OnPointerEnter(data));
        }

        public static void Exit(GameObject go)
        {
            var data = new PointerEventData(EventSystem.current) { position = Input.mousePosition };
            Send<IPointerExitHandler>(go, h => h.OnPointerExit(data));
        }

        private static bool Send<T>(GameObject go, Action<T> call)
        {
            var handlers = go.GetComponents<T>().Where(h => !(h is Behaviour b) || b.isActiveAndEnabled).ToArray();
            foreach (var h in handlers)
            {
                try { call(h); }
                catch (Exception e) { Report(e); }
            }
            return handlers.Length > 0;
        }

        private static bool Runs(MonoBehaviour mb)
        {
            return mb.awake && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        internal static void Report(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogException(e);
        }

        internal static bool Call(MonoBehaviour mb, string name)
        {
            var type = mb.GetType();
            if (!methods.TryGetValue((type, name), out var m))
            {
                for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                methods[(type, name)] = m;
            }
            if (m == null) return false;
            try
            {
                if (m.Invoke(mb, null) is IEnumerator routine) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            return true;
        }

        internal static void Step(Coroutine co)
        {
            co.frame = Time.frameCount;
            co.wait = null;
            while (!co.done)
            {
                var e = co.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Report(ex); co.done = true; return; }
                if (co.done) return;
                if (!more)
                {
                    co.stack.Pop();
                    co.done = co.stack.Count == 0;
                    continue;
                }
                if (e.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = e.Current;
                if (co.wait is WaitForSeconds w) co.until = Time.now + w.seconds;
                return;
            }
        }

        private static bool Ready(Coroutine co)
        {
            if (co.frame >= Time.frameCount) return false;
            if (co.wait is WaitForSeconds) return Time.now >= co.until - 1e-6;
            if (co.wait is Coroutine other) return other.done;
            // Any other yielded value resumes on the next frame, including WaitForEndOfFrame,
            // which Unity resumes at the end of the same frame.
            return true;
        }

        internal static void Attach(Component c, GameObject go)
        {
            c.gameObject = go;
            go.components.Add(c);
            components.Add(c);
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            if (c is Behaviour b && go.activeInHierarchy && !go.IsAsset) Wake(b);
        }

        private static void Wake(Behaviour b)
        {
            if (building > 0) { if (!pending.Contains(b)) pending.Add(b); }
            else if (!b.awake && !b.destroyed && b.gameObject.activeInHierarchy && !b.gameObject.IsAsset) b.EngineWake();
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            if (go.IsAsset) return;
            foreach (var c in go.components.ToArray())
            {
                // Deactivation only stops coroutines here, while Unity also calls OnDisable on
                // each enabled behaviour.
                if (!(c is Behaviour b) || b.destroyed || go.activeInHierarchy != active) continue;
                if (!active) (b as MonoBehaviour)?.StopAllCoroutines();
                else if (!b.awake) Wake(b);
                else if (b.enabled) b.EngineEnable();
            }
            foreach (var t in go.transform.children.ToArray())
                if (t.gameObject.activeSelf) ActiveChanged(t.gameObject, active);
        }

        internal static void Build(int scene, Action build)
        {
            int previous = buildScene;
            buildScene = scene;
            building++;
            try { build(); }
            finally { building--; buildScene = previous; }
            if (building > 0) return;
            var list = pending.ToArray();
            pending.Clear();
            foreach (var b in list) Wake(b);
        }

        /// <summary>
        /// Destruction happens at once here, with OnDestroy but no OnDisable, while Unity's Destroy
        /// defers it to the end of the frame and calls OnDisable first. Destroying a Transform is
        /// silently ignored here, where Unity logs an error.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                go.transform._parent?.children.Remove(go.transform);
                go.transform._parent = null;
                DestroyTree(go);
            }
            else if (obj is Component c) { if (!(c is Transform)) DestroyComponent(c); }
            else { obj.destroyed = true; objects.Remove(obj); }
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (var t in go.transform.children.ToArray()) DestroyTree(t.gameObject);
            foreach (var c in go.components.ToArray()) DestroyComponent(c);
            go.destroyed = true;
            gameObjects.Remove(go);
            objects.Remove(go);
        }

        private static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
                if (mb.awake) Call(mb, "OnDestroy");
                behaviours.Remove(mb);
            }
            c.destroyed = true;
            c.gameObject.components.Remove(c);
            components.Remove(c);
            objects.Remove(c);
        }

        internal static Object Clone(Object original, Vector3? position)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                var copy = original.CloneRaw();
                objects.Add(copy);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var made = new List<Object>();
            CloneTree(src, map, made);
            foreach (var o in made) Remap(o, map);
            var root = (GameObject)map[src];
            root.transform._parent = null;
            root.transform.localPosition = position ?? src.transform.position;
            root.name = src.name + "(Clone)";
            root.sceneIndex = CurrentScene;
            foreach (var o in made)
            {
                objects.Add(o);
                if (o is GameObject g) { g.asset = false; gameObjects.Add(g); continue; }
                components.Add((Component)o);
                if (o is Behaviour b) b.awake = false;
                if (o is MonoBehaviour mb) { mb.started = false; behaviours.Add(mb); }
            }
            foreach (var o in made)
                if (o is Behaviour b && b.gameObject.activeInHierarchy) Wake(b);
            return map[original];
        }

        private static void CloneTree(GameObject src, Dictionary<Object, Object> map, List<Object> made)
        {
            var go = src.CloneRaw();
            map[src] = go;
            made.Add(go);
            foreach (var c in src.components) { var copy = c.CloneRaw(); map[c] = copy; made.Add(copy); }
            foreach (var t in src.transform.children) CloneTree(t.gameObject, map, made);
        }

        // Object references inside the copied hierarchy point to the copies, lists and arrays are copied;
        // other references (signals, events, delegates, caches) come fresh from a new instance, as Unity
        // only copies serialized fields.
        private static void Remap(Object o, Dictionary<Object, Object> map)
        {
            Object fresh = null;
            if (!fields.TryGetValue(o.GetType(), out var list))
            {
                var all = new List<FieldInfo>();
                for (var t = o.GetType(); t != typeof(object); t = t.BaseType)
                    all.AddRange(t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
                fields[o.GetType()] = list = all.Where(f => !f.FieldType.IsValueType && f.FieldType != typeof(string)).ToArray();
            }
            foreach (var f in list)
            {
                var value = f.GetValue(o);
                if (value == null) continue;
                if (value is Object u) { if (map.TryGetValue(u, out var copy)) f.SetValue(o, copy); }
                else if (value is Array || (value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>)))
                    f.SetValue(o, CopyList((IList)value, map));
                else if (o is Component && !(o is Transform) && !Serialized(f))
                {
                    if (fresh == null)
                    {
                        quiet = true;
                        try { fresh = (Object)Activator.CreateInstance(o.GetType(), true); }
                        finally { quiet = false; }
                    }
                    f.SetValue(o, f.GetValue(fresh));
                }
            }
        }

        private static bool Serialized(FieldInfo f)
        {
            var t = f.FieldType;
            return t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System")
                && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));
        }

        private static IList CopyList(IList list, Dictionary<Object, Object> map)
        {
            var copy = list is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(list.GetType(), list);
            for (int i = 0; i < copy.Count; i++)
                if (copy[i] is Object u && map.TryGetValue(u, out var m)) copy[i] = m;
            return copy;
        }
    }
}
