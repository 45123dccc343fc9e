// Stand-in for the Unity engine's Object, Component and MonoBehaviour: written from what src/ calls,
// not the engine itself.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Removes a GameObject from the scene at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = obj as GameObject;
            // Destroy on a Component does nothing in this stub, whereas Unity removes that
            // component from its GameObject.
            if (gameObject != null)
            {
                Host.Destroy(gameObject);
            }
        }

        /// <summary>Copies a prefab with its components into the scene; returns the copy's component
        /// of the original's type, or the copied GameObject.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Component component = original as Component;
            GameObject source = component != null ? component.gameObject : (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.transform.position = position;
            copy.transform.eulerAngles = rotation.eulerAngles;
            foreach (Component part in source.components)
            {
                if (!(part is Transform))
                {
                    copy.components.Add(part.CopyTo(copy));
                }
            }
            return component != null ? (Object)copy.GetComponent(component.GetType()) : copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component CopyTo(GameObject owner)
        {
            // MemberwiseClone leaves reference fields pointing at the original's objects. Unity's
            // Instantiate remaps references to parts of the copied object onto the copy.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public Rigidbody2D rigidbody2D
        {
            get { return GetComponent<Rigidbody2D>(); }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal override Component CopyTo(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
            copy.started = false;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new GameObject belongs to the loaded scene.</summary>
        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
            {
                Host.Add(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake on a new script during AddComponent. This stub calls nothing here.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(System.Type type)
        {
            foreach (Component component in components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject gameObject in Host.Objects)
            {
                if (gameObject.name == name)
                {
                    return gameObject;
                }
            }
            return null;
        }
    }
}
