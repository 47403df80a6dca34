// Stand-in for the Unity engine, not Unity itself: the object and component types the game's
// scripts call, in 2D.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine keeps.
    /// </summary>
    public class Object
    {
        public string name;

        /// <summary>
        /// A clone of the object with copies of its components, at that position and rotation, active.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.transform.localScale = original.transform.localScale;
            clone.transform.position = position;
            clone.transform.eulerAngles = rotation.eulerAngles;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                clone.Attach(component.Clone());
            }
            return clone;
        }

        /// <summary>
        /// Keeps the object, with its children, through SceneManager.LoadScene.
        /// </summary>
        public static void DontDestroyOnLoad(GameObject target)
        {
            target.kept = true;
        }

        /// <summary>
        /// Removes the object, with its children, at the end of the frame.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            obj.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        internal bool kept;
        private bool active = true;
        public Transform transform { get; private set; }

        /// <summary>
        /// Makes the object in the active scene. Of the component types only RectTransform is
        /// taken, and it makes a UI object.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            this.transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            this.Attach(this.transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return this.active && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// True when this object or one of its parents is destroyed, or, with kept, kept on load.
        /// </summary>
        internal bool Marked(Func<GameObject, bool> mark)
        {
            return mark(this) || (this.transform.parent != null && this.transform.parent.gameObject.Marked(mark));
        }

        public void SetActive(bool value)
        {
            this.active = value;
        }

        public T GetComponent<T>()
        {
            return this.components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            this.Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            this.components.Add(component);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return this.gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return this.gameObject.GetComponent<T>();
        }

        internal virtual Component Clone()
        {
            return (Component)this.MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// The engine sends Awake, Start, Update, OnTriggerEnter2D and OnCollisionEnter2D by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal override Component Clone()
        {
            MonoBehaviour clone = (MonoBehaviour)base.Clone();
            clone.awoken = false;
            clone.started = false;
            return clone;
        }
    }

    /// <summary>
    /// 2D: world position and angle follow the parent chain, turning about z; scale stays local.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// Setting it keeps the local values.
        /// </summary>
        public Transform parent;

        public Vector3 position
        {
            get { return this.parent == null ? this.localPosition : this.parent.position + Turn(this.localPosition, this.parent.eulerAngles.z); }
            set { this.localPosition = this.parent == null ? value : Turn(value - this.parent.position, -this.parent.eulerAngles.z); }
        }

        public Vector3 eulerAngles
        {
            get { return this.localEulerAngles + new Vector3(0, 0, this.parent == null ? 0 : this.parent.eulerAngles.z); }
            set { this.localEulerAngles = value - new Vector3(0, 0, this.parent == null ? 0 : this.parent.eulerAngles.z); }
        }

        public Vector3 up
        {
            get { return Turn(new Vector3(0, 1, 0), this.eulerAngles.z); }
        }

        public Vector3 forward
        {
            get { return new Vector3(0, 0, 1); }
        }

        /// <summary>
        /// Turns v about z by degrees, counterclockwise.
        /// </summary>
        internal static Vector3 Turn(Vector3 v, float degrees)
        {
            double radians = degrees * Math.PI / 180;
            float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
            return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
        }
    }

    /// <summary>
    /// A UI transform, in screen pixels; size is the box the UI raycast hits, centred on position.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 size;
    }
}
