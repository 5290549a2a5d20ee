// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, RectTransform): the members that src/ calls, with the engine's activation rules.
// Not Unity: nothing here renders or simulates physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal Object Copy() => (Object)MemberwiseClone();

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;

        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// This compares references only, so a destroyed object does not Equals null here; Unity's
        /// Equals treats a destroyed object as equal to null.
        /// </summary>
        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>A copy of the object with its components and children, placed and woken.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject original is copied here; Unity's Instantiate also takes a
            // component and returns that component on the copy.
            GameObject copy = Clone(original as GameObject, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (GameObject g in copy.Tree())
            {
                g.Activated(true);
            }
            return copy as T;
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.self = original.self;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (Component c in original.components.Skip(1))
            {
                // Each component is copied field by field, so a field that referred into the
                // original hierarchy still does. Unity's Instantiate points such references at the
                // matching copies.
                Component k = (Component)c.Copy();
                k.gameObject = copy;
                if (k is Behaviour b)
                {
                    b.awoken = b.started = false;
                }
                copy.components.Add(k);
            }
            foreach (Transform child in original.transform.children.ToList())
            {
                Clone(child.gameObject, copy.transform);
            }
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal bool self = true;
        internal readonly List<Component> components = new List<Component>();

        public string tag { get; set; } = "Untagged";

        public Transform transform { get; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Runtime.objects.Add(this);
            foreach (Type t in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
            {
                AddComponent(t);
            }
        }

        public bool activeSelf => self;

        public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b && Runtime.live && activeInHierarchy)
            {
                Runtime.Enable(b);
            }
            return c;
        }

        /// <summary>
        /// OnEnable or OnDisable runs on the behaviours of this object and of its children whose
        /// activeInHierarchy changes; Awake runs once, the first time an object is active.
        /// </summary>
        public void SetActive(bool value)
        {
            if (self == value)
            {
                return;
            }
            List<GameObject> tree = Tree();
            bool[] before = tree.Select(g => g.activeInHierarchy).ToArray();
            self = value;
            for (int i = 0; i < tree.Count; i++)
            {
                if (before[i] != tree[i].activeInHierarchy)
                {
                    tree[i].Activated(value);
                }
            }
        }

        /// <summary>Wakes the behaviours (Awake, OnEnable) when on, or runs OnDisable when not.</summary>
        internal void Activated(bool on)
        {
            if (!Runtime.live || destroyed)
            {
                return;
            }
            foreach (Behaviour b in components.OfType<Behaviour>().ToList())
            {
                if (!on && b.enabled)
                {
                    Runtime.Send(b, "OnDisable");
                }
                else if (on && activeInHierarchy)
                {
                    Runtime.Enable(b);
                }
            }
        }

        internal List<GameObject> Tree()
        {
            List<GameObject> all = new List<GameObject> { this };
            foreach (Transform child in transform.children)
            {
                all.AddRange(child.gameObject.Tree());
            }
            return all;
        }

        /// <summary>
        /// A name that no behaviour defines does nothing here; Unity's SendMessage by default logs
        /// an error when there is no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Behaviour b in components.OfType<Behaviour>().ToList())
            {
                Runtime.Send(b, methodName, value);
            }
        }

        /// <summary>
        /// A name containing '/' is compared whole here; Unity's Find reads it as a path through
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Runtime.Live().FirstOrDefault(g => g.name == name);

        /// <summary>
        /// An undefined tag gives null in this stub; Unity throws for a tag that is not defined in
        /// its tag manager.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Runtime.Live().FirstOrDefault(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool awoken, started;

        /// <summary>Changing it on an active object runs OnEnable or OnDisable.</summary>
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value)
                {
                    return;
                }
                on = value;
                if (Runtime.live && gameObject.activeInHierarchy)
                {
                    if (value)
                    {
                        Runtime.Enable(this);
                    }
                    else
                    {
                        Runtime.Send(this, "OnDisable");
                    }
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// This writes to the console here; Unity's print logs through Debug.Log.
        /// </summary>
        public static void print(object message) => Console.WriteLine(message);

        public void Invoke(string methodName, float time) => Runtime.Schedule(this, methodName, time, -1);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Runtime.Schedule(this, methodName, time, repeatRate);

        public void CancelInvoke(string methodName) => Runtime.invokes.RemoveAll(i => i.target == this && i.method == methodName);
    }

    public class Transform : Component
    {
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => up == null ? localPosition : up.position + up.rotation * localPosition;
            set => localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position);
        }

        public Quaternion rotation
        {
            get => up == null ? localRotation : up.rotation * localRotation;
            set => localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value;
        }

        /// <summary>Setting it keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => up;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Transform GetChild(int index) => children[index];

        public void LookAt(Transform target)
        {
            Vector3 forward = target.position - position;
            if (forward.magnitude > 0)
            {
                rotation = Quaternion.LookRotation(forward);
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class RectTransform : Transform
    {
    }
}
