/*
 * Stand-in for the Unity engine, not the engine: objects, game objects and components, with only
 * what src/ and a host call. A destroyed object compares equal to null, as in Unity.
 */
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
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

        /// <summary>
        /// Copies the object with its components and their serialized fields (public or
        /// SerializeField) into the scene; fields that point at the original or its components
        /// point at the copy's.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original.Owner;
            var copy = new GameObject(source.name + "(Clone)", false) { tag = source.tag };
            var map = new Dictionary<Object, Object> { [source] = copy };
            foreach (Component c in source.components)
                map[c] = c is Transform ? copy.transform : copy.Add(c.GetType());
            foreach (Component c in source.components)
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        {
                            object value = f.GetValue(c);
                            f.SetValue(map[c], value is Object o && map.TryGetValue(o, out Object own) ? own : value);
                        }
            copy.SetActive(source.activeSelf);
            return (T)map[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            copy.Owner.transform.position = position;
            copy.Owner.transform.rotation = rotation;
            return copy;
        }

        /// <summary>Takes effect at the end of the frame in which t seconds have passed.</summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add((obj, Time.time + t));

        public static Object FindObjectOfType(Type type) => Engine.Found(type).FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Found(typeof(T)).Cast<T>().ToArray();

        internal virtual GameObject Owner => null;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;
        bool active;
        public string tag = "Untagged";

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool active)
        {
            this.name = name;
            this.active = active;
            transform = (Transform)Add(typeof(Transform));
            Engine.scene.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        internal override GameObject Owner => this;

        /// <summary>Activating an object in the scene wakes the components not yet awake.</summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value && inScene)
                foreach (Component c in components.ToArray()) Engine.Wake(c);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component
        {
            Component c = Add(typeof(T));
            if (active && inScene) Engine.Wake(c);
            return (T)c;
        }

        internal Component Add(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public static GameObject FindWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);

        /// <summary>Calls the method, whatever its access, on every component that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray()) Engine.Call(c, methodName, value);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name => gameObject.name;
        internal override GameObject Owner => gameObject;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 forward => rotation * Vector3.forward;
    }

    public class ScriptableObject : Object { }

    public class Texture2D : Object { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SerializeField : Attribute { }

    public class TextAreaAttribute : Attribute { }
}
