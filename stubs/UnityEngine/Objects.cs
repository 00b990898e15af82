// Stand-in for the Unity engine: objects, components and the scene hierarchy that the scripts in src/ use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Gone => destroyed;

        // False once the object is destroyed, as `if (obstaculo1)` relies on.
        public static implicit operator bool(Object o) => o != null && !o.Gone;

        /// <summary>
        /// Only GameObjects are accepted: a component passed here throws an InvalidCastException,
        /// while Unity destroys just that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) => Engine.Destroy((GameObject)obj, t);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Components are cloned member by member, so references to objects inside the original
            // still point there, whereas Unity remaps them to the matching copies.
            GameObject copy = original.Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Inactive children are searched too, unlike Unity, which by default returns only
        /// components on active objects.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        // A new component starts as Unity's serializer leaves it: a null public list becomes an empty one.
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (f.GetValue(c) == null && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
            components.Add(c);
            return c;
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(b, methodName, value);
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        internal GameObject Copy(Transform parent)
        {
            GameObject c = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            c.transform.position = transform.position;
            c.transform.localScale = transform.localScale;
            c.transform.eulerAngles = transform.eulerAngles;
            c.transform.parent = parent;
            c.components.AddRange(components.Where(k => k != transform).Select(k => k.Copy(c)));
            foreach (Transform child in transform.children)
                child.gameObject.Copy(c.transform);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool Gone => gameObject.destroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>() where T : class =>
            gameObject.GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();

        internal Component Copy(GameObject to)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = to;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
    }

    // Keeps world positions; moving a transform moves its children by the same amount.
    public class Transform : Component
    {
        Vector3 _position;
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Vector3 position
        {
            get => _position;
            set
            {
                Vector3 d = value - _position;
                _position = value;
                foreach (Transform c in children)
                    c.position += d;
            }
        }

        public Transform parent
        {
            get => _parent;
            set
            {
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
            }
        }

        public Quaternion rotation
        {
            get => new Quaternion { euler = eulerAngles };
            set => eulerAngles = value.euler;
        }

        /// <summary>
        /// Only adds to the stored angles; Unity's Rotate also turns the children about this
        /// transform.
        /// </summary>
        public void Rotate(Vector3 eulers) => eulerAngles += eulers;
    }
}
