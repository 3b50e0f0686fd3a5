// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, components,
// transforms). Unity itself never runs here; the example host drives it through Host.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model in plain C#. Destroyed objects compare equal to null, and
    /// components sit in a per-GameObject list whose Transform slot is swapped when another
    /// Transform such as a RectTransform is added. Scene registration, deferred destroy, Awake and
    /// coroutines are handed to Host.
    /// </summary>
    public class Object
    {
        private string m_Name = string.Empty;
        internal bool destroyed;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        /// <summary>Destroyed objects compare equal to null, as in the engine.</summary>
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.destroyed;
            bool yNull = (object)y == null || y.destroyed;
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Gives the bare name, whereas Unity's ToString adds the type in parentheses.
        /// </summary>
        public override string ToString() { return name; }

        /// <summary>Takes effect at the end of the current frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null && !Host.pendingDestroy.Contains(obj)) Host.pendingDestroy.Add(obj);
        }

        /// <summary>
        /// Does nothing in this stub, while Unity keeps the target alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            return (T)Host.Clone(original);
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }

        public Transform transform { get { return go.transform; } }

        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }

        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here: setting it sends no OnEnable or OnDisable, as Unity's property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// Builds with new T() and calls no Awake or OnEnable, unlike Unity's CreateInstance.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        /// <summary>A prefab read by Resources: kept out of the scene, never awoken or updated.</summary>
        internal bool isAsset;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, new Type[0]) { }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type type in components) AddComponent(type);
        }

        internal GameObject(string name, bool isAsset)
        {
            this.name = name;
            this.isAsset = isAsset;
            Attach(new Transform());
            if (!isAsset) Host.scene.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal void Attach(Component component)
        {
            component.go = this;
            if (component is Transform t)
            {
                if (transform != null)
                {
                    t.CopyPlace(transform);
                    components[components.IndexOf(transform)] = t;
                }
                else
                {
                    components.Add(t);
                }
                transform = t;
                return;
            }
            components.Add(component);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(require.m_Type0) == null) AddComponent(require.m_Type0);
            }
            if (type == typeof(Transform)) return transform;
            Component component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            if (!isAsset && activeInHierarchy && component is MonoBehaviour behaviour) Host.Awake(behaviour);
            return component;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            // Only activation reaches Host here; deactivating sends no OnDisable, unlike Unity.
            if (!was && activeInHierarchy && !isAsset) Host.AwakeTree(this);
        }

        /// <summary>
        /// Gives a bare object named after the type with only a Transform, while Unity also adds a
        /// mesh, a renderer and a collider.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type) { return Enum.IsDefined(typeof(PrimitiveType), type) ? new GameObject(type.ToString()) : null; }
    }

    public class Transform : Component
    {
        [SerializeField] private Vector3 m_Position;
        [SerializeField] private Vector3 m_LocalScale = new Vector3(1f, 1f, 1f);
        private Transform m_Parent;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Stored as is, not combined with the parent's position, whereas Unity's position is in
        /// world space.
        /// </summary>
        public Vector3 position { get { return m_Position; } set { m_Position = value; } }

        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                if (m_Parent != null) m_Parent.children.Remove(this);
                m_Parent = value;
                if (value != null) value.children.Add(this);
            }
        }

        /// <summary>Finds a child by a path of names such as "a/b"; inactive children count too.</summary>
        public Transform FindChild(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.Find(child => !child.destroyed && child.name == part);
                if (current == null) return null;
            }
            return current;
        }

        /// <summary>Takes the place of the transform it replaces (adding a RectTransform does this).</summary>
        internal void CopyPlace(Transform old)
        {
            m_Position = old.m_Position;
            m_LocalScale = old.m_LocalScale;
            m_Parent = old.m_Parent;
            if (m_Parent != null) m_Parent.children[m_Parent.children.IndexOf(old)] = this;
            foreach (Transform child in old.children)
            {
                child.m_Parent = this;
                children.Add(child);
            }
            old.children.Clear();
        }
    }

    public class RectTransform : Transform
    {
        [SerializeField] private Vector2 m_SizeDelta;
        [SerializeField] private Vector2 m_AnchoredPosition;
        [SerializeField] private Vector2 m_OffsetMin;
        [SerializeField] private Vector2 m_OffsetMax;

        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }

        public Vector2 anchoredPosition { get { return m_AnchoredPosition; } set { m_AnchoredPosition = value; } }

        public Vector2 offsetMin { get { return m_OffsetMin; } set { m_OffsetMin = value; } }

        public Vector2 offsetMax { get { return m_OffsetMax; } set { m_OffsetMax = value; } }
    }

    public enum PrimitiveType
    {
        Sphere,
        Capsule,
        Cylinder,
        Cube,
        Plane,
        Quad
    }

    public class Collision
    {
        /// <summary>Host-only: the engine's physics makes these; the host sends one with OnCollisionEnter.</summary>
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }

        public GameObject gameObject { get; private set; }
    }
}
