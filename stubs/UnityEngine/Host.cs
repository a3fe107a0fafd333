// Stand-in for Unity's player loop (UnityEngine): the lifecycle calls, frame step, Invoke and
// coroutines in scaled time, Instantiate, Destroy, scene loading, trigger overlaps and view
// visibility. The host (example/, or a test) registers scene builders and steps the frames. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Pending { public MonoBehaviour owner; public string method; public float at; }

        public static float frameTime = 1f / 30f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Pending> invokes = new List<Pending>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
        static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        static bool building, inFrame;
        static int pendingLoad = -1;
        internal static int loadedLevel;

        public static void RegisterScene(int index, Action build) { scenes[index] = build; }

        // A prefab: kept out of the running scene, copied in by Instantiate.
        public static GameObject Prefab(string name) { GameObject g = new GameObject(name); g.prefab = true; return g; }

        // Builds objects as a scene load does: every Awake and OnEnable once all are in place.
        public static void Build(Action build)
        {
            building = true;
            try { build(); } finally { building = false; }
            foreach (GameObject g in objects.ToList()) RefreshTree(g);
        }

        internal static void LoadLevel(int index)
        {
            if (inFrame) { pendingLoad = index; return; }
            foreach (GameObject g in objects.ToList()) if (!g.transform.root.gameObject.keep) Kill(g);
            loadedLevel = index;
            Build(scenes[index]);
            foreach (Component c in Components().ToList()) if (c.alive) Send(c, "OnLevelWasLoaded", index);
            Flush();
        }

        static bool InScene(GameObject g) { return !g.transform.root.gameObject.prefab; }
        internal static IEnumerable<GameObject> LiveObjects() { return objects.Where(g => !g.destroyed && InScene(g) && g.activeInHierarchy); }
        static IEnumerable<Component> Components() { return LiveObjects().SelectMany(g => g.components).ToList(); }

        internal static MethodInfo Find(Type type, string name)
        {
            Tuple<Type, string> key = Tuple.Create(type, name);
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            return m;
        }

        internal static object Call(Component c, string name, object value)
        {
            MethodInfo m = Find(c.GetType(), name);
            if (m == null) throw new MissingMethodException(c.GetType().Name, name);
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new object[] { Convert(value, ps[0].ParameterType) };
            return m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static object Convert(object value, Type type)
        {
            if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            return type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type);
        }

        static void Send(Component c, string name, object value = null) { if (Find(c.GetType(), name) != null) Call(c, name, value); }

        // Awake, OnEnable and OnDisable as the component's object and state now call for.
        internal static void Refresh(Component c)
        {
            GameObject g = c.go;
            if (!c.destroyed && !g.destroyed && InScene(g) && g.activeInHierarchy && !c.awoken && !building)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            bool on = c.awoken && !c.destroyed && !g.destroyed && InScene(g) && g.activeInHierarchy && c.IsEnabled;
            if (on && !c.alive) { c.alive = true; Send(c, "OnEnable"); }
            else if (!on && c.alive) { c.alive = false; Send(c, "OnDisable"); }
        }

        internal static void RefreshTree(GameObject g)
        {
            foreach (Component c in g.components.ToList()) Refresh(c);
            foreach (Transform child in g.transform.children.ToList()) RefreshTree(child.gameObject);
        }

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, null, map);
            foreach (Component c in map.Values.OfType<Component>()) Remap(c, map);
            copy.transform.position = position ?? source.transform.position;
            copy.transform.rotation = rotation ?? source.transform.rotation;
            RefreshTree(copy);
            return map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(source.name + (parent == null ? "(Clone)" : ""));
            g.tag = source.tag;
            g.active = source.active;
            map[source] = g;
            map[source.transform] = g.transform;
            if (parent != null) g.transform.Attach(parent);
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Skip(1))
            {
                Component copy = (Component)c.Copy();
                copy.go = g;
                copy.awoken = copy.started = copy.alive = false;
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children) Clone(child.gameObject, g.transform, map);
            return g;
        }

        // References into the copied hierarchy are pointed at the copy, as Unity does.
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(Transform); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    Object o = v as Object;
                    // Only fields holding an Object or an Object array are re-pointed at the copy;
                    // a List of references keeps pointing at the source, whereas Unity also
                    // re-points serialized lists.
                    if (!ReferenceEquals(o, null) && map.ContainsKey(o)) f.SetValue(c, map[o]);
                    else if (v is Object[])
                    {
                        Array a = (Array)((Array)v).Clone();
                        for (int i = 0; i < a.Length; i++)
                        {
                            Object e = a.GetValue(i) as Object;
                            if (!ReferenceEquals(e, null) && map.ContainsKey(e)) a.SetValue(map[e], i);
                        }
                        f.SetValue(c, a);
                    }
                }
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (!ReferenceEquals(obj, null)) destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        // Destroys what is due; a load or the end of a frame calls it.
        static void Flush()
        {
            foreach (KeyValuePair<Object, float> d in destroys.Where(d => d.Value <= Time.time).ToList())
            {
                destroys.Remove(d);
                GameObject g = d.Key as GameObject;
                if (g != null) Kill(g);
                else if (d.Key is Component && !d.Key.destroyed) KillComponent((Component)d.Key);
            }
        }

        static void Kill(GameObject g)
        {
            if (g.destroyed) return;
            foreach (Transform child in g.transform.children.ToList()) Kill(child.gameObject);
            foreach (Component c in g.components.ToList()) KillComponent(c);
            g.destroyed = true;
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            objects.Remove(g);
        }

        static void KillComponent(Component c)
        {
            if (c.alive) { c.alive = false; Send(c, "OnDisable"); }
            if (c.awoken) Send(c, "OnDestroy");
            c.destroyed = true;
            if (!(c is Transform)) c.go.components.Remove(c);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            Coroutine c = new Coroutine { owner = owner, method = method };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        // Runs the coroutine to its next yield and notes what it waits for.
        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                if (c.stack.Count == 0) { c.done = true; return; }
                IEnumerator top = c.stack.Peek();
                if (!top.MoveNext()) { c.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
                WaitForSeconds w = y as WaitForSeconds;
                c.waitingFor = w != null ? (object)(Time.time + w.seconds) : y ?? (object)(Time.frameCount + 1);
                return;
            }
        }

        static bool Ready(Coroutine c)
        {
            object w = c.waitingFor;
            if (w is float) return Time.time >= (float)w;
            if (w is int) return Time.frameCount >= (int)w;
            if (w is WWW) return ((WWW)w).isDone;
            if (w is Coroutine) return ((Coroutine)w).done;
            // Any other yield value, such as WaitForEndOfFrame, is ready at the first coroutine
            // pass that checks it, since no end-of-frame point exists here.
            return true;
        }

        public static void Step()
        {
            inFrame = true;
            // Each frame adds the fixed frameTime times Time.timeScale, with no wall clock: at
            // 1/30 and timeScale 1, Steps(30) moves Time.time on by one second.
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            List<Component> starting;
            while ((starting = Components().Where(c => c.alive && !c.started).ToList()).Count > 0)
                foreach (Component c in starting) if (c.alive && !c.started) { c.started = true; Send(c, "Start"); }
            // Unlike Unity, no FixedUpdate or LateUpdate is ever sent, and trigger events come
            // after Update rather than in the physics step before it.
            foreach (Component c in Components()) if (c.alive && c.started) Send(c, "Update");
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (!c.done && Ready(c)) Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Pending p in invokes.Where(p => p.at <= Time.time).OrderBy(p => p.at).ToList())
            {
                invokes.Remove(p);
                if (!p.owner.destroyed) Call(p.owner, p.method, null);
            }
            foreach (UnityEngine.AI.NavMeshAgent a in Components().OfType<UnityEngine.AI.NavMeshAgent>()) if (a.alive) a.Move(Time.deltaTime);
            Triggers();
            Visibility();
            // OnGUI is sent once per frame here, while Unity may call it several times a frame for
            // its layout and input events.
            foreach (Component c in Components()) if (c.alive && c.started) Send(c, "OnGUI");
            Flush();
            inFrame = false;
            Input.EndFrame();
            if (pendingLoad >= 0) { int level = pendingLoad; pendingLoad = -1; LoadLevel(level); }
        }

        public static void Steps(int frames) { for (int i = 0; i < frames; i++) Step(); }

        // OnTriggerEnter when two sphere colliders begin to overlap and one is a trigger.
        static void Triggers()
        {
            List<Collider> all = Components().OfType<Collider>().Where(c => c.alive).ToList();
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // No Rigidbody is needed here, though Unity requires one on the pair for
                    // trigger events, and colliders under the same root never trigger each other.
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject.transform.root == b.gameObject.transform.root) continue;
                    if (Vector3.Distance(a.transform.position, b.transform.position) > a.Radius + b.Radius) continue;
                    Tuple<Collider, Collider> pair = Tuple.Create(a, b);
                    now.Add(pair);
                    // Only entering is reported: a pair that stops overlapping drops out of
                    // touching with no OnTriggerExit, which Unity would send, and no OnTriggerStay
                    // is ever sent.
                    if (touching.Contains(pair)) continue;
                    a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                    if (b) b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
                }
            touching = now;
        }

        // OnBecameVisible / OnBecameInvisible as a renderer enters or leaves Camera.main's view.
        static void Visibility()
        {
            Camera cam = Camera.main;
            foreach (Renderer r in Components().OfType<Renderer>())
            {
                bool seen = false;
                if (cam != null)
                {
                    Vector3 d = r.transform.position - cam.transform.position;
                    // The test is a round cone about the camera's forward axis, using the
                    // horizontal half-angle, with no distance, size or occlusion, while Unity's
                    // isVisible follows what any camera really renders.
                    float half = (float)Math.Atan(Math.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad) * Screen.width / Screen.height) * Mathf.Rad2Deg;
                    seen = Vector3.Dot(d, cam.transform.forward) > 0f && Vector3.Angle(d, cam.transform.forward) <= half;
                }
                if (seen == r.isVisible) continue;
                r.isVisible = seen;
                r.gameObject.SendMessage(seen ? "OnBecameVisible" : "OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
