// Stand-in for the Unity engine, which cannot be had here: objects, components and behaviours.
// Only what the scripts in src/ and the host call; a destroyed object compares equal to null.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>Copies a GameObject with shallow copies of its components, typed as the original.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied here, and a component throws InvalidCastException.
            // Unity instead copies that component's GameObject and returns the matching component
            // of the copy.
            var source = (GameObject)(Object)original;
            var copy = new GameObject(source.name + " (Clone)") { tag = source.tag, layer = source.layer };
            copy.SetActive(source.activeSelf);
            foreach (var c in source.components.Where(c => c is not Transform))
                copy.Attach(c.Clone());
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            return copy as T;
        }

        /// <summary>Removes obj at the end of the frame in which t seconds of game time have passed.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj) Engine.destroys.Add((obj, Engine.time + t));
        }

        internal virtual void DestroyNow() => destroyed = true;
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// No OnEnable or OnDisable is sent here, unlike Unity, which sends them when activity
        /// changes.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// Any string works as a tag here and an unknown one gives null, whereas Unity throws for a
        /// tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(g => g.tag == tag).ToArray();

        internal override void DestroyNow()
        {
            base.DestroyNow();
            foreach (var c in components) c.destroyed = true;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component Clone()
        {
            var c = (Component)MemberwiseClone();
            // Awake runs at the start of the next Engine.Frame, not during Instantiate as in
            // Unity.
            c.awoken = c.started = false;
            return c;
        }

        internal override void DestroyNow()
        {
            base.DestroyNow();
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the method by name after time seconds of game time.</summary>
        public void Invoke(string methodName, float time)
        {
            var method = GetType().GetMethod(methodName, Engine.Flags, null, Type.EmptyTypes, null);
            if (method == null)
                Debug.LogError($"Invoke: {GetType().Name} has no method {methodName}");
            else
                Engine.invokes.Add((this, method, Engine.time + time));
        }

        /// <summary>Whether a call of that name on this behaviour is still waiting.</summary>
        public bool IsInvoking(string methodName) => Engine.invokes.Any(i => i.target == this && i.method.Name == methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition)
        {
            var direction = worldPosition - position;
            if (direction.magnitude > 0f) rotation = Quaternion.LookRotation(direction);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
