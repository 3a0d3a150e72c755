// Stand-in for Unity (UnityEngine), not the engine: objects, components and transforms, written from
// the game's calls. Engine.cs runs the player loop and the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name;

        public virtual string name { get => _name; set => _name = value; }

        internal virtual bool Dead => destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.Dead, bNull = (object)b == null || b.Dead;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public override string ToString() => $"{name} ({GetType().FullName})";

        /// <summary>Copies a GameObject with its components, named like Unity's "(Clone)".</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject is accepted, and only its own components are copied, not its
            // children. Unity's Instantiate also takes a component and clones the whole hierarchy.
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in source.components.Where(x => !(x is Transform)))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is Behaviour b) b.ResetState();
                copy.components.Add(clone);
                Engine.Refresh(clone);
            }
            return copy;
        }

        /// <summary>Destroys the object at the end of the frame; null is ignored.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) Engine.pendingDestroy.Add(obj);
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().FirstOrDefault(x => x != null);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool _active = true;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && !Dead && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject() : this("New Game Object") { }

        /// <summary>As in Unity, typeof(RectTransform) among the types gives a RectTransform.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Engine.scene.Add(this);
            foreach (var type in components.Where(t => t != typeof(RectTransform))) AddComponent(type);
        }

        /// <summary>The first active object with this name.</summary>
        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (_active == value) return;
            _active = value;
            Engine.Refresh(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            var own = activeInHierarchy ? GetComponent<T>() : default;
            return own != null ? own : transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(x => x != null);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            // Only the first type of each RequireComponent is added here, while Unity's attribute
            // can name up to three.
            foreach (var require in type.GetCustomAttributes<RequireComponent>(true))
                if (!components.Any(require.m_Type0.IsInstanceOfType)) AddComponent(require.m_Type0);
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            // Unity's serializer leaves no serialized array null.
            for (var t = type; t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.FieldType.IsArray && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(component) == null)
                        f.SetValue(component, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            components.Add(component);
            Engine.Refresh(component);
            return component;
        }

        /// <summary>Calls the named method on every behaviour of an active object, private ones too.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            // A message with no receiver passes silently here, while Unity's SendMessage by
            // default logs an error.
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        internal override bool Dead => destroyed || ((object)gameObject != null && gameObject.destroyed);

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken, live, started;

        public bool enabled
        {
            get => _enabled;
            set { _enabled = value; Engine.Refresh(this); }
        }

        internal void ResetState() => awoken = live = started = false;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        /// <summary>
        /// StartCoroutine returns nothing here, unlike Unity, which returns a Coroutine that
        /// StopCoroutine can take.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        Transform _parent;
        Vector3 _euler;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => _parent;
            set
            {
                // Changing the parent keeps localPosition, so the world position moves, unlike
                // Unity's parent setter, which keeps the world position.
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
                Engine.Refresh(gameObject);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            // The world position is the parent's position plus localPosition, ignoring the
            // parent's rotation and scale, unlike Unity.
            get => (parent != null ? parent.position : Vector3.zero) + localPosition;
            set => localPosition = value - (parent != null ? parent.position : Vector3.zero);
        }

        /// <summary>Each angle reads wrapped into [0, 360), as Unity reads them.</summary>
        public Vector3 localEulerAngles
        {
            get => new Vector3(Wrap(_euler.x), Wrap(_euler.y), Wrap(_euler.z));
            set => _euler = value;
        }

        public Vector3 eulerAngles
        {
            get
            {
                // Parent and local angles are added per axis, which matches Unity's quaternion
                // composition only for turns about a single axis.
                var e = (parent != null ? parent.eulerAngles : Vector3.zero) + _euler;
                return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
            }
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
            set => _euler = value.eulerAngles - (parent != null ? parent.eulerAngles : Vector3.zero);
        }

        /// <summary>Adds the angles in local axes.</summary>
        public void Rotate(Vector3 eulers) => _euler += eulers;

        /// <summary>Turns yaw and pitch so that forward points at the target.</summary>
        public void LookAt(Transform target)
        {
            var d = target.position - position;
            float yaw = MathF.Atan2(d.x, d.z) * 180f / MathF.PI;
            float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180f / MathF.PI;
            rotation = Quaternion.Euler(pitch, yaw, 0);
        }

        static float Wrap(float angle)
        {
            float w = angle % 360f;
            if (w < 0) w += 360f;
            return w >= 360f ? w - 360f : w;
        }
    }

    public class RectTransform : Transform { }
}
