// Stand-in for Unity's engine, not Unity itself: objects, components and transforms, with
// Instantiate and Destroy, as far as BitBeasts' scripts call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// A component's name is its own field in this stub, while in Unity a component's name is
        /// its GameObject's name.
        /// </summary>
        public string name;

        // Clones the original's whole object with its children, as Unity does with a prefab
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var copies = new Dictionary<object, object>();
            GameObject clone = CloneTree(source, null, copies);
            foreach (KeyValuePair<object, object> pair in copies)
            {
                if (pair.Key is Component)
                {
                    foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    {
                        field.SetValue(pair.Value, Copy(field.GetValue(pair.Key), copies));
                    }
                }
            }
            clone.name = source.name + "(Clone)";
            // The rotation argument is ignored in this stub, while Unity applies it. Only public
            // fields are copied here, whereas Unity also copies private fields marked
            // SerializeField.
            clone.transform.position = position;
            return (T)copies[original];
        }

        public static void Destroy(GameObject obj, float t = 0f)
        {
            EngineLoop.Destroy(obj, t);
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> copies)
        {
            var clone = new GameObject(source.name, source.transform.GetType());
            clone.tag = source.tag;
            clone.transform.parent = parent;
            copies[source] = clone;
            copies[source.transform] = clone.transform;
            foreach (Component component in source.components)
            {
                if (component != source.transform)
                {
                    copies[component] = clone.AddComponent(component.GetType());
                }
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, clone.transform, copies);
            }
            return clone;
        }

        // A field's value in the clone: lists element by element, and what the original holds points to its copy
        static object Copy(object value, Dictionary<object, object> copies)
        {
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Copy(item, copies));
                }
                return copy;
            }
            return value != null && copies.TryGetValue(value, out object clone) ? clone : value;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        internal List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)AddComponent(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform));
            foreach (Type type in components)
            {
                if (!typeof(Transform).IsAssignableFrom(type))
                {
                    AddComponent(type);
                }
            }
            EngineLoop.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        // The object's own component first, then its children's
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return EngineLoop.scene.Find(gameObject => gameObject.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // The parent's position is added without its rotation or scale, both of which Unity
            // applies.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // The local position is kept, so the world position shifts with the new parent.
                // Unity's parent setter keeps the world position instead.
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public class RectTransform : Transform
    {
    }
}
