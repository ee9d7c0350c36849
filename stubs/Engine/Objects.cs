// Stands in for the engine's object model (UnityEngine: Object, GameObject, Component, Transform,
// RectTransform, Behaviour, MonoBehaviour and the attributes scripts carry). The frame loop,
// lifecycle calls, wiring and cloning live in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name = "";
        public virtual string name { get => _name; set => _name = value; }

        // A destroyed object, or a component never added to a GameObject, compares equal to null.
        internal static bool IsNull(Object o) => o is null || o.destroyed || (o is Component c && c.go is null);
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) { bool x = IsNull(a), y = IsNull(b); return x || y ? x && y : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object x ? this == x : o is null && IsNull(this);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => IsNull(this) ? "null" : $"{name} ({GetType().FullName})";

        internal Object ShallowCopy() => (Object)MemberwiseClone();

        public static void Destroy(Object o) => Engine.Destroy(o, false);
        public static void DestroyImmediate(Object o) => Engine.Destroy(o, true);
        public static void DontDestroyOnLoad(Object o) => Engine.Keep(o);
        public static Object Instantiate(Object original) => Engine.Clone(original);
        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var c = (T)Engine.Clone(original);
            var t = (c as GameObject)?.transform ?? (c as Component)?.transform;
            if (t is not null) { t.position = position; t.rotation = rotation; }
            return c;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> comps = new List<Component>();
        internal bool active = true, asset, blank, kept;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            // Every object gets a RectTransform as its transform in this stub, while in Unity a
            // new GameObject gets a plain Transform and only UI objects have a RectTransform.
            comps.Add(new RectTransform { go = this });
            if (inScene) Engine.roots.Add(this);
        }

        public Transform transform => (Transform)comps[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy
        {
            get
            {
                for (var g = this; ; g = g.transform.par.go)
                {
                    if (!g.active || g.destroyed) return false;
                    if (g.transform.par is null) return !g.asset;
                }
            }
        }
        // A blank prefab (a path-loaded asset), its clones and their children add a missing component on request.
        internal bool IsBlank { get { for (var t = transform; t is not null; t = t.par) if (t.go.blank) return true; return false; } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            var snap = Engine.Snapshot(this);
            active = value;
            Engine.Changed(snap);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return transform;
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type) is null) AddComponent(r.m_Type);
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            Engine.Added(c);
            return c;
        }

        internal Component GetComponent(Type type)
        {
            foreach (var c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            // On a blank prefab, its clones or their children, a lookup that finds nothing adds
            // the missing concrete component and returns it in this stub, whereas Unity's
            // GetComponent never adds anything and gives null.
            return IsBlank && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract ? AddComponent(type) : null;
        }
        public T GetComponent<T>() => GetComponent(typeof(T)) is T t ? t : default;
        public T GetComponentInChildren<T>() => Engine.InChildren(this, typeof(T), false) is T t ? t : default;
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var l = new List<Component>();
            Engine.AllInChildren(this, type, includeInactive, l);
            return l.ToArray();
        }

        public static GameObject Find(string path) => Engine.Find(path);
        public static GameObject FindWithTag(string tag) => Engine.FindTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.FindTag(tag);
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => go.GetComponentsInChildren(type, includeInactive);
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform par;
        internal List<Transform> kids = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent { get => par; set => SetParent(value, true); }
        public int childCount => kids.Count;
        public Transform GetChild(int i) => kids[i];
        public IEnumerator GetEnumerator() => kids.ToArray().GetEnumerator();
        internal Transform root { get { var t = this; while (t.par is not null) t = t.par; return t; } }

        public Vector3 position
        {
            get => par is null ? localPosition : par.TransformPoint(localPosition);
            set => localPosition = par is null ? value : par.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => par is null ? localRotation : par.rotation * localRotation;
            set => localRotation = par is null ? value : Quaternion.Inverse(par.rotation) * value;
        }
        internal Vector3 lossyScale => par is null ? localScale : Vector3.Scale(par.lossyScale, localScale);
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        public Vector3 TransformPoint(Vector3 p)
        {
            var q = localRotation * Vector3.Scale(localScale, p) + localPosition;
            return par is null ? q : par.TransformPoint(q);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var q = Quaternion.Inverse(localRotation) * ((par is null ? p : par.InverseTransformPoint(p)) - localPosition);
            var s = localScale;
            return new Vector3(s.x == 0 ? 0 : q.x / s.x, s.y == 0 ? 0 : q.y / s.y, s.z == 0 ? 0 : q.z / s.z);
        }
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, par)) return;
            for (var a = p; a is not null; a = a.par) if (a == this) throw new InvalidOperationException("A transform can't be its own ancestor");
            var snap = Engine.Snapshot(go);
            Vector3 wp = position, ws = lossyScale; var wr = rotation;
            Siblings.Remove(Me);
            par = p;
            if (p is null) { if (!go.asset) Engine.roots.Add(go); } else p.kids.Add(this);
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                var ps = p is null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(ps.x == 0 ? 0 : ws.x / ps.x, ps.y == 0 ? 0 : ws.y / ps.y, ps.z == 0 ? 0 : ws.z / ps.z);
            }
            Engine.Changed(snap);
        }
        internal IList Siblings => par is null ? (IList)Engine.roots : par.kids;
        object Me => par is null ? go : this;
        public int GetSiblingIndex() => par is null ? Engine.roots.IndexOf(go) : par.kids.IndexOf(this);
        public void SetSiblingIndex(int i)
        {
            var l = Siblings;
            if (!l.Contains(Me)) return;
            l.Remove(Me);
            l.Insert(Math.Max(0, Math.Min(i, l.Count)), Me);
        }
        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        public void DetachChildren() { foreach (var k in kids.ToArray()) k.SetParent(null, true); }

        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                t = t.kids.Find(k => k.go.name == part);
                if (t is null) return null;
            }
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 anchorMin { get; set; } = new Vector2(.5f, .5f);
        public Vector2 anchorMax { get; set; } = new Vector2(.5f, .5f);
        public Vector2 pivot { get; set; } = new Vector2(.5f, .5f);
        /// <summary>
        /// Unlike Unity, where offsetMin and offsetMax are computed from the anchors,
        /// anchoredPosition and sizeDelta and setting them moves those values, here they are plain
        /// stored values with no link to the rest.
        /// </summary>
        public Vector2 offsetMin { get; set; }
        public Vector2 offsetMax { get; set; }
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        /// <summary>
        /// The rect is built from pivot and sizeDelta alone in this stub, while Unity also takes
        /// the anchors and the parent's size into account; with pivot (.5, .5) and size 100 by 100
        /// it is (-50, -50, 100, 100).
        /// </summary>
        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
    }

    public class Behaviour : Component
    {
        internal bool en = true;
        public bool enabled
        {
            get => en;
            set
            {
                if (en == value) return;
                en = value;
                if (this is MonoBehaviour m && awoken && !destroyed && go.activeInHierarchy)
                    Engine.Call(m, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => en && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Engine.Method(GetType(), methodName, value is null ? 0 : 1);
            if (m is null) { Debug.LogError($"Coroutine '{methodName}' couldn't be started!"); return null; }
            return Engine.StartRoutine(this, (IEnumerator)m.Invoke(this, value is null ? null : new[] { value }), methodName);
        }
        public void StopCoroutine(string methodName) => Engine.StopRoutines(this, methodName);
        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Inv { owner = this, name = methodName, at = Time.time + time });
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == (object)this && i.name == methodName);
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner; internal string name; internal bool done;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait; internal float until; internal int frame;
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public event Action<AsyncOperation> completed;
        internal void Complete() => completed?.Invoke(this);
    }
    public class ResourceRequest : AsyncOperation { public Object asset { get; internal set; } }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    /// <summary>
    /// The header text is dropped here, while Unity keeps it in the attribute's public header
    /// field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public Type m_Type; public RequireComponent(Type type) { m_Type = type; } }
}
