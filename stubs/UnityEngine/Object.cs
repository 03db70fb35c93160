// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour): only what the game's scripts call. No renderer.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Engine.Instantiate(original);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Engine.Keep((target as GameObject) ?? ((Component)target).gameObject);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Find<T>();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool live;
        internal bool self = true;
        public Transform transform;

        public GameObject(string _Name = "GameObject")
        {
            name = _Name;
            transform = AddComponent<Transform>();
            Engine.Register(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return self; } }
        // The old Unity flag: the object's own state, not its parents'.
        public bool active { get { return self; } }
        public bool activeInHierarchy
        {
            get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool _Value)
        {
            self = _Value;
            if (activeInHierarchy)
            {
                Engine.AwakeTree(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            // As the serializer does: public UnityEvent fields left null get an empty event.
            foreach (var f in typeof(T).GetFields())
            {
                if (f.FieldType == typeof(Events.UnityEvent) && f.GetValue(c) == null)
                {
                    f.SetValue(c, new Events.UnityEvent());
                }
            }
            Engine.AwakeTree(this);
            return c;
        }

        public static GameObject Find(string _Name)
        {
            // Matches whole names only; a name containing '/' is not treated as a path through the
            // hierarchy, as Unity treats it.
            return Engine.Named(_Name, 0);
        }

        public void SendMessage(string _Method, object _Value)
        {
            foreach (Component c in components.ToArray())
            {
                // Components with no such method are skipped silently, whereas Unity's SendMessage
                // by default logs an error when no component receives the message.
                Engine.Call(c, _Method, _Value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;

        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        // Searches this object and every child, inactive ones included.
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null)
                {
                    found = child.GetComponentInChildren<T>();
                }
            }
            return found;
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation;

        public Vector3 position
        {
            // Only the parent's position is added; the parent's rotation and scale, which Unity
            // applies, are ignored, so the setter and SetParent ignore them too.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        // Keeps the world position, as Unity's SetParent does by default.
        public void SetParent(Transform _Parent)
        {
            Vector3 pos = position;
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = _Parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
            position = pos;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator _Routine)
        {
            Engine.StartCoroutine(this, _Routine);
        }

        public static void print(object _Message)
        {
            Debug.Log(_Message);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float _Seconds)
        {
            seconds = _Seconds;
        }
    }
}
