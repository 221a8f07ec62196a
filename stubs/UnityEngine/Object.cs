// Stand-in for the Unity engine (UnityEngine), not the engine itself: objects, components and
// transforms with only the members the game's scripts call. Nothing is drawn.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// A fresh copy of a prefab, children and components included, that wakes in the scene.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied here; passing a component fails this cast. Unity's
            // Instantiate also clones a component and returns the copy of that component.
            GameObject copy = ((GameObject)(Object)original).Clone();
            copy.transform.position = position;
            copy.SetAsset(false);
            Engine.Refresh(copy);
            return (T)(Object)copy;
        }

        public static void Destroy(Object obj)
        {
            // The object is detached from its parent and marked destroyed at once, and only a
            // GameObject is accepted. Unity delays destruction until the end of the current frame
            // and can also destroy a single component.
            GameObject go = (GameObject)obj;
            go.transform.parent = null;
            go.Destroyed();
            Engine.Refresh(go);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset, destroyed;
        bool active = true;

        public Transform transform { get; private set; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            Engine.Refresh(this);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T) return (T)(object)c;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T) found.Add((T)(object)c);
            return found.ToArray();
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        internal void SetAsset(bool value)
        {
            asset = value;
            foreach (Transform child in transform.children) child.gameObject.SetAsset(value);
        }

        internal void Destroyed()
        {
            destroyed = true;
            Engine.objects.Remove(this);
            foreach (Transform child in transform.children) child.gameObject.Destroyed();
        }

        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name) { active = active, asset = true };
            copy.transform.localScale = transform.localScale;
            copy.transform.local = transform.local;
            foreach (Component c in components)
                if (c != transform) copy.Attach(c.CloneFor());
            foreach (Transform child in transform.children)
            {
                Transform childCopy = child.gameObject.Clone().transform;
                childCopy.parent = copy.transform;
                childCopy.local = child.local;
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        /// <summary>
        /// Fields of [Serializable] classes are copied by value, as Unity copies them.
        /// </summary>
        internal virtual Component CloneFor()
        {
            // MemberwiseClone copies every field, private and unserialized ones too. References to
            // other objects still point at the originals. Unity copies only serialized fields, and
            // it points references within the cloned hierarchy at the clones.
            Component copy = (Component)MemberwiseClone();
            for (System.Type t = GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(this);
                    if (value != null && field.FieldType.IsDefined(typeof(System.SerializableAttribute), false) && field.FieldType.IsClass && !(value is string))
                        field.SetValue(copy, CopyValue.Invoke(value, null));
                }
            }
            return copy;
        }

        static readonly MethodInfo CopyValue = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
    }

    public class Behaviour : Component
    {
    }

    /// <summary>
    /// Its messages (Awake, OnEnable, Start, FixedUpdate, Update, OnDisable, OnTriggerEnter2D)
    /// are found by name, private ones too, and sent by the Engine's player loop.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, on, started;
        internal List<Coroutine> routines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartRoutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return Engine.StartRoutine(this, (IEnumerator)Engine.Call(this, methodName), methodName);
        }

        /// <summary>
        /// Stops only the coroutines started by this name.
        /// </summary>
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in routines)
                if (c.name == methodName) c.done = true;
        }

        internal override Component CloneFor()
        {
            MonoBehaviour copy = (MonoBehaviour)base.CloneFor();
            copy.awoken = copy.on = copy.started = false;
            copy.routines = new List<Coroutine>();
            return copy;
        }
    }

    /// <summary>
    /// A position relative to the parent, so a child moves with its parent.
    /// </summary>
    public class Transform : Component
    {
        internal Vector3 local;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // The world position is only the parent's position plus the local offset, and the
            // parent's rotation and scale are ignored. Unity applies both of them.
            get { return parentTransform == null ? local : parentTransform.position + local; }
            set { local = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = parentTransform == null ? Vector3.one : parentTransform.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        /// <summary>
        /// Setting it keeps the world position.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = world;
                Engine.Refresh(gameObject);
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform FindChild(string childName)
        {
            return children.Find(c => c.name == childName);
        }
    }
}
