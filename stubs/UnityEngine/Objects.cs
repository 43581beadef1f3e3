// Plain stand-in for the Unity engine's object model (not the engine): GameObjects, components, the
// Transform tree and the messages that scripts receive. Only the members the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>
        /// Anything other than a GameObject comes back as the same instance here, whereas Unity
        /// returns a clone.
        /// </summary>
        public static Object Instantiate(Object original) => original is GameObject g ? g.Copy(null) : original;

        public static void Destroy(Object o)
        {
            // Removal is immediate and sends no OnDestroy here, unlike Unity, which destroys after
            // the frame's updates and calls OnDestroy.
            if (o is GameObject g)
            {
                g.transform.SetParent(null);
                g.Unlist();
            }
            else if (o is Component c)
                c.gameObject.components.Remove(c);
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
            // Every object gets a RectTransform here, where Unity gives a plain Transform to one
            // made with new GameObject.
            transform = new RectTransform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// No OnEnable or OnDisable is sent here, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : class => transform as T ?? components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>Calls the named method on every MonoBehaviour of this object, public or not.</summary>
        public void SendMessage(string method, object value = null)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                Engine.Call(b, method, value);
        }

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(g => g.tag == tag).ToArray();

        internal void Unlist()
        {
            Engine.objects.Remove(this);
            foreach (var child in transform.children)
                child.gameObject.Unlist();
        }

        internal GameObject Copy(Transform parent)
        {
            var g = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            g.transform.SetParent(parent);
            g.transform.localPosition = transform.localPosition;
            g.transform.localScale = transform.localScale;
            ((RectTransform)g.transform).sizeDelta = ((RectTransform)transform).sizeDelta;
            foreach (var c in components)
                g.components.Add(c.CopyTo(g));
            foreach (var child in transform.children.ToArray())
                child.gameObject.Copy(g.transform);
            return g;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal virtual Component CopyTo(GameObject g)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = g;
            return c;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// localPosition is kept in this stub, whereas Unity's one-argument SetParent keeps the
        /// world position instead.
        /// </summary>
        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public void SetAsLastSibling()
        {
            if (parent == null)
                return;
            parent.children.Remove(this);
            parent.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = value; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.routines.Add(c);
            Engine.Step(c);
            return c;
        }

        public void StopCoroutine(IEnumerator routine) => Engine.routines.RemoveAll(c => c.routine == routine);

        public void InvokeRepeating(string method, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Repeat { owner = this, method = method, next = Engine.time + time, rate = repeatRate });

        public void CancelInvoke() => Engine.invokes.RemoveAll(r => r.owner == this);

        internal override Component CopyTo(GameObject g)
        {
            var c = (MonoBehaviour)base.CopyTo(g);
            c.awoken = c.started = false;
            return c;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored: unlike Unity, AddComponent adds no required component.
        /// </summary>
        public RequireComponent(Type type) { }
    }
}
