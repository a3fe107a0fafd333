// Stand-in for Unity's object model (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with SendMessage by reflection and the lifecycle that Host drives.
// Not Unity; only what these scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }

    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null and tests false.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aLive = a, bLive = b;
            return aLive && bLive ? ReferenceEquals(a, b) : aLive == bLive;
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        internal Object Copy() { return (Object)MemberwiseClone(); }

        public static Object Instantiate(Object original) { return Host.Instantiate(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Instantiate(original, position, rotation); }
        public static void Destroy(Object obj) { Host.Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Host.Destroy(obj, t); }
        public static void DontDestroyOnLoad(Object obj) { (obj as GameObject ?? ((Component)obj).gameObject).transform.root.gameObject.keep = true; }

        // Components on active objects of the running scene, in an array of the asked type.
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Component> found = Host.LiveObjects().SelectMany(g => g.components).Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToList();
            Array array = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) array.SetValue(found[i], i);
            return (Object[])array;
        }
        public static Object FindObjectOfType(Type type) { Object[] all = FindObjectsOfType(type); return all.Length > 0 ? all[0] : null; }
        public static Object[] FindSceneObjectsOfType(Type type) { return FindObjectsOfType(type); }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started, alive;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        /// <summary>
        /// Any string is compared as it stands here, whereas Unity reports an error for a tag that
        /// is not defined.
        /// </summary>
        public bool CompareTag(string t) { return go.tag == t; }
        public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
        internal virtual bool IsEnabled { get { return true; } }
        public void SendMessage(string method) { go.SendMessage(method); }
        public void SendMessage(string method, object value) { go.SendMessage(method, value); }
        public void SendMessage(string method, SendMessageOptions options) { go.SendMessage(method, options); }
        public void SendMessage(string method, object value, SendMessageOptions options) { go.SendMessage(method, value, options); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled { get { return isEnabled; } set { if (isEnabled != value) { isEnabled = value; Host.Refresh(this); } } }
        internal override bool IsEnabled { get { return isEnabled; } }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string method;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingFor;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string method, float time) { Host.invokes.Add(new Host.Pending { owner = this, method = method, at = Time.time + time }); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string method) { return StartCoroutine(method, null); }
        public Coroutine StartCoroutine(string method, object value) { return Host.StartCoroutine(this, (IEnumerator)Host.Call(this, method, value), method); }
        public void StopCoroutine(string method) { foreach (Coroutine c in Host.coroutines.Where(c => c.owner == this && c.method == method)) c.done = true; }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, prefab, keep;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            components.Add(new Transform { go = this });
            Host.objects.Add(this);
            foreach (Type t in types) AddComponent(t);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { if (active != value) { active = value; Host.RefreshTree(this); } }

        public T GetComponent<T>() where T : class { return (T)(object)components.FirstOrDefault(c => c is T && !c.destroyed); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(c => r.type.IsInstanceOfType(c))) AddComponent(r.type);
            Component added = (Component)Activator.CreateInstance(type);
            added.go = this;
            components.Add(added);
            Host.Refresh(added);
            return added;
        }

        public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
        // Calls the method of that name on every component of an active object; none logs an error
        // unless DontRequireReceiver.
        public void SendMessage(string method, object value, SendMessageOptions options)
        {
            bool received = false;
            if (activeInHierarchy && !destroyed)
                foreach (Component c in components.ToList())
                    if (!c.destroyed && Host.Find(c.GetType(), method) != null) { Host.Call(c, method, value); received = true; }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver!");
        }

        /// <summary>
        /// Matches the whole name only, whereas Unity also reads a '/' in the name as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) { return Host.LiveObjects().FirstOrDefault(g => g.name == name); }
        /// <summary>
        /// A tag that is not defined gives null here, and an empty array from
        /// FindGameObjectsWithTag, unlike Unity, which throws for it.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Host.LiveObjects().FirstOrDefault(g => g.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.LiveObjects().Where(g => g.tag == tag).ToArray(); }
    }

    public class Transform : Component
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Transform parentT;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parentT != null) parentT.children.Remove(this);
                parentT = value;
                if (value != null) value.children.Add(this);
                position = p;
                rotation = r;
                Host.RefreshTree(gameObject);
            }
        }
        public Transform root { get { return parentT == null ? this : parentT.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int i) { return children[i]; }
        internal void Attach(Transform p) { parentT = p; p.children.Add(this); }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
        public Vector3 position
        {
            // Parent scale plays no part here, whereas Unity's world position also scales the
            // local offset by the parents' scale.
            get { return parentT == null ? localPos : parentT.position + parentT.rotation * localPos; }
            set { localPos = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? localRot : parentT.rotation * localRot; }
            set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public void LookAt(Vector3 target) { if (target != position) rotation = Quaternion.LookRotation(target - position); }
        public void Rotate(float x, float y, float z) { localRot = localRot * Quaternion.Euler(x, y, z); }
    }
}
