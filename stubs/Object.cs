// Stand-in for the Unity engine API: objects, game objects, components and transforms.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        // Clones the hierarchy; the clone's fields that referred inside the original point at the clone's parts.
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            var clone = GameObject.copy(source, map);
            clone.name = source.name + "(Clone)";
            foreach (var component in map.Values.OfType<Component>())
                foreach (var field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (field.GetValue(component) is Object value && map.ContainsKey(value))
                        field.SetValue(component, map[value]);
            clone.transform.parent = parent;
            clone.wake();
            return (T)map[original];
        }

        /// <summary>
        /// Takes effect at once and sends no OnDisable or OnDestroy, whereas Unity destroys at the
        /// end of the frame and calls both.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
                gameObject.destroy();
            else if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public int layer;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        /// <summary>
        /// Deactivating sends no OnDisable here, unlike Unity; activating an inactive object sends
        /// Awake and OnEnable through wake.
        /// </summary>
        public void SetActive(bool value)
        {
            var was = activeInHierarchy;
            activeSelf = value;
            if (!was)
                wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy)
                component.wake();
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// A message that no component has is dropped silently here, whereas Unity's SendMessage
        /// logs an error by default.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var component in components.ToList())
                EngineLoop.send(component, methodName, value);
        }

        internal void wake()
        {
            if (!activeInHierarchy)
                return;
            foreach (var component in components.ToList())
                component.wake();
            foreach (var child in transform.children.ToList())
                child.gameObject.wake();
        }

        internal void destroy()
        {
            transform.parent = null;
            foreach (var child in transform.children.ToList())
                child.gameObject.destroy();
            foreach (var component in components)
                component.destroyed = true;
            all.Remove(this);
        }

        internal static GameObject copy(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name) { layer = source.layer, activeSelf = source.activeSelf };
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localRotation = source.transform.localRotation;
            clone.transform.localScale = source.transform.localScale;
            map[source] = clone;
            map[source.transform] = clone.transform;
            foreach (var component in source.components)
            {
                var twin = component.copy(clone);
                clone.components.Add(twin);
                map[component] = twin;
            }
            foreach (var child in source.transform.children)
                copy(child.gameObject, map).transform.parent = clone.transform;
            return clone;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started, destroyed;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Includes components on inactive objects, unlike Unity, whose
        /// GetComponentsInChildren&lt;T&gt;() skips them by default.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            return tree(gameObject).OfType<T>().ToArray();
        }

        static IEnumerable<Component> tree(GameObject g)
        {
            return g.components.Concat(g.transform.children.SelectMany(child => tree(child.gameObject)));
        }

        internal Component copy(GameObject owner)
        {
            var twin = (Component)MemberwiseClone();
            twin.gameObject = owner;
            twin.awoken = twin.started = false;
            return twin;
        }

        // Awake the first time, then OnEnable, as the component becomes active in the hierarchy.
        internal void wake()
        {
            if (!awoken)
            {
                awoken = true;
                EngineLoop.send(this, "Awake");
            }
            EngineLoop.send(this, "OnEnable");
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            EngineLoop.run(this, routine);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        // Keeps the local values: the scene sets a parent before it places the child.
        public Transform parent
        {
            get => _parent;
            // Unlike Unity, whose parent setter keeps the world position and changes the local
            // values.
            set
            {
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : parent.rotation.inverse * value;
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
            set => localPosition = parent == null ? value : Vector3.Scale(parent.rotation.inverse * (value - parent.position), parent.lossyScale.reciprocal);
        }

        // Turns by angle radians about a world axis through its own position.
        public void RotateAround(Vector3 axis, float angle)
        {
            rotation = Quaternion.axisAngle(axis, angle) * rotation;
        }
    }
}
