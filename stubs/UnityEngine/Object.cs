// Stand-in for the Unity engine: objects, components and the scene hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            // Only GameObjects can be destroyed in this stub, and passing a component fails the
            // cast; Unity's Destroy removes just that component.
            Engine.destroyLater((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).persistent = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType(typeof(T)).FirstOrDefault() as T;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return Engine.active().SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Changing enabled calls neither OnEnable nor OnDisable in this stub, unlike Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool persistent;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Debug.Log(name + (value ? " shown" : " hidden"));
            if (transform.parent == null || transform.parent.gameObject.activeInHierarchy) {
                Engine.activeChanged(this, value);
            }
        }

        // For the host building a scene: no callback runs until the scene is loaded.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T GetComponentInParent<T>() where T : class
        {
            for (Transform t = transform; t != null; t = t.parent) {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return null;
        }

        public static GameObject Find(string name) => Engine.active().FirstOrDefault(go => go.name == name);

        public static GameObject FindWithTag(string tag) => Engine.active().FirstOrDefault(go => go.tag == tag);
    }

    // Children follow their parent's position; rotation and scale are not passed down.
    public class Transform : Component
    {
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }

        public Transform parent
        {
            get => parentTransform;
            // This keeps localPosition, so the world position jumps to follow the new parent, and
            // setting null throws; Unity keeps the world position and accepts null to detach.
            set { parentTransform = value; value.children.Add(this); }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform GetChild(int index) => children[index];
    }
}
