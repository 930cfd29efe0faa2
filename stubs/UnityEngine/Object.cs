// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform): not the engine, only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // The engine's null rule: a destroyed object equals null and converts to false.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj)
        {
            // A component is removed and flagged at once here, while Unity holds back all
            // destruction until after the current Update loop.
            if (obj is GameObject g) Engine.toDestroy.Add(g);
            else if (obj is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            // A child is handled here by marking its root, whereas Unity's DontDestroyOnLoad works
            // only on a root GameObject or a component on one.
            Transform t = (obj as GameObject ?? ((Component)obj).gameObject).transform;
            while (t.parent) t = t.parent;
            t.gameObject.ownScene = Engine.DontDestroyOnLoad;
        }

        /// <summary>
        /// Only a GameObject is cloned here: any other original reaches Engine.Clone as null,
        /// whereas Unity copies a component's whole GameObject and returns the copied component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Clone(original as GameObject);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject clone = Engine.Clone(original as GameObject);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return (T)(Object)clone;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;
        internal string ownScene;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Attach(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
            Engine.Created(this);
            foreach (Type t in components)
                if (t != typeof(RectTransform)) AddComponent(t);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);
        // The scene a root was loaded into; children belong to their root's scene, prefabs to none.
        internal string scene => transform.parent ? transform.parent.gameObject.scene : ownScene;

        public void SetActive(bool value)
        {
            active = value;
            Engine.Wake(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            Attach(c);
            Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored here, while Unity adds the named component to any GameObject that
        /// gains a script carrying this attribute.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    // Position and rotation about z, relative to the parent.
    public class Transform : Component
    {
        public Vector3 localPosition;
        internal float localAngle;
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        float angle => (parent ? parent.angle : 0f) + localAngle;

        public Vector3 position
        {
            get => parent ? parent.position + Rotate(localPosition, parent.angle) : localPosition;
            set => localPosition = parent ? Rotate(value - parent.position, -parent.angle) : value;
        }

        public Quaternion rotation
        {
            get => new Quaternion { z = angle };
            set => localAngle = value.z - (parent ? parent.angle : 0f);
        }

        public Vector3 eulerAngles
        {
            get => new Vector3(0, 0, Repeat360(angle));
            set => rotation = new Quaternion { z = value.z };
        }

        public Vector3 localEulerAngles
        {
            get => new Vector3(0, 0, Repeat360(localAngle));
            set => localAngle = value.z;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only a direct child's exact name matches here; Unity also reads a '/' path down through
        /// descendants.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            float worldAngle = angle;
            if (parent) parent.children.Remove(this);
            parent = newParent;
            if (parent) parent.children.Add(this);
            if (!worldPositionStays) return;
            position = world;
            rotation = new Quaternion { z = worldAngle };
        }

        public Vector3 InverseTransformDirection(Vector3 direction) => Rotate(direction, -angle);

        static float Repeat360(float a) => ((a % 360f) + 360f) % 360f;

        static Vector3 Rotate(Vector3 v, float degrees)
        {
            float r = degrees * Mathf.Deg2Rad, c = MathF.Cos(r), s = MathF.Sin(r);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
