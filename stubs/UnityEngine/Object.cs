// A plain stand-in for the Unity engine: objects, GameObjects and the component base classes.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal virtual bool Alive => true;

        static bool IsNull(Object o) => o is null || !o.Alive;

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Copies the object with its children and components; the copy joins the scene.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Clone(original, null, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component c && !(c is Transform))
                {
                    CopyFields(c, (Component)pair.Value, map);
                }
            }
            copy.transform.position = original.transform.position;
            copy.Wake();
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var c in original.components)
            {
                if (!(c is Transform))
                {
                    var cc = (Component)Activator.CreateInstance(c.GetType());
                    cc.gameObject = copy;
                    copy.components.Add(cc);
                    map[c] = cc;
                }
            }
            foreach (var child in original.transform.children)
            {
                Clone(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour)) continue;
                // Every instance field is copied here, private and non-serialized ones too;
                // Unity's Instantiate copies only serialized fields and leaves the rest at their
                // defaults.
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out var mapped)) value = mapped;
                    f.SetValue(to, value);
                }
            }
        }

        /// <summary>Removes the object and its children at the end of the frame.</summary>
        public static void Destroy(GameObject obj)
        {
            // Only GameObjects can be destroyed here, and there is no delay argument; Unity's
            // Destroy also takes components and a delay.
            Scene.destroying.Add(obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal bool prefab;
        internal bool destroyed;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Scene.objects.Add(this);
        }

        internal override bool Alive => !destroyed;
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;

        /// <summary>Active itself and through its parents, and part of the scene rather than a prefab.</summary>
        internal bool InScene
        {
            get
            {
                var t = transform;
                if (!activeSelf || destroyed) return false;
                return t.parent is null ? !prefab : t.parent.gameObject.InScene;
            }
        }

        public void SetActive(bool value)
        {
            bool was = InScene;
            activeSelf = value;
            // Deactivating calls nothing, and reactivating calls only OnEnable; Unity also calls
            // OnDisable when an object goes inactive.
            if (!was) Wake();
        }

        /// <summary>Awake for scripts not yet woken, then OnEnable, through the part of the scene that is now active.</summary>
        internal void Wake()
        {
            if (!InScene) return;
            foreach (var c in components.ToArray())
            {
                if (c is MonoBehaviour mb) mb.Wake();
            }
            foreach (var child in transform.children.ToArray())
            {
                child.gameObject.Wake();
            }
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var c in components)
            {
                if (c is T t) return t;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (InScene && c is MonoBehaviour mb) mb.Wake();
            return c;
        }

        /// <summary>Calls the named method, private ones too, on each script of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray())
            {
                // A method that no script has is skipped silently; with its default options,
                // Unity's SendMessage logs an error when nothing receives the message.
                if (c is MonoBehaviour mb) mb.Call(methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            return Scene.objects.Find(o => o.InScene && o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Scene.objects.FindAll(o => o.InScene && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        internal override bool Alive => gameObject.Alive;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken;
        internal bool started;

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (enabled) Call("OnEnable");
        }

        internal void Call(string methodName, object value = null)
        {
            var key = (GetType(), methodName);
            if (!methods.TryGetValue(key, out var m))
            {
                m = methods[key] = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (m != null) m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        public void Invoke(string methodName, float time)
        {
            Scene.invokes.Add((this, methodName, Time.time + time));
        }

        /// <summary>Runs to the first yield at once; the rest runs from the frame loop.</summary>
        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine };
            Scene.Resume(co);
            return co;
        }
    }
}
