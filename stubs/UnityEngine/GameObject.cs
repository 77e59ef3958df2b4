// Stand-in for the Unity engine's GameObject: active state, components and the hierarchy through
// its transform. Awake and OnEnable run when a component becomes active in the hierarchy, as in
// the engine; Start and Update run on the player loop.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        private readonly List<Component> _components = new List<Component>();
        private bool _activeSelf = true;
        internal bool _keptOnLoad;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            All.Add(this);
            AddComponentInternal(typeof(Transform));
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        internal IEnumerable<Component> Components => _components;

        public Transform transform => (Transform)_components[0];

        public GameObject gameObject => this;

        /// <summary>
        /// Any string is accepted as a tag here, while Unity rejects a tag that is not defined in
        /// the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        /// <summary>
        /// Any number is stored here, while Unity only accepts layers from 0 to 31 and logs an
        /// error otherwise.
        /// </summary>
        public int layer { get; set; }

        /// <summary>
        /// This stub only compares the strings, while Unity's CompareTag also reports an error for
        /// a tag that is not defined.
        /// </summary>
        public bool CompareTag(string tag) => this.tag == tag;

        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy => !_destroyed && _activeSelf &&
            (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            _activeSelf = value;
            if (!wasActive && activeInHierarchy)
            {
                PlayerLoop.Activate(this);
            }
            else if (wasActive && !activeInHierarchy)
            {
                PlayerLoop.Deactivate(this);
            }
        }

        /// <summary>
        /// Only a whole-name match is found here, while Unity's GameObject.Find also accepts a path
        /// with '/' to reach a child.
        /// </summary>
        public static GameObject Find(string name) =>
            All.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            Component component = AddComponentInternal(componentType);
            if (activeInHierarchy)
            {
                PlayerLoop.Awaken(component);
            }
            return component;
        }

        private Component AddComponentInternal(Type componentType)
        {
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type required in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
                {
                    if (required != null && !required.IsAbstract && GetComponent(required) == null)
                    {
                        AddComponentInternal(required);
                    }
                }
            }
            if (componentType == typeof(RectTransform) && _components.Count > 0 && !(_components[0] is RectTransform))
            {
                RectTransform rect = new RectTransform();
                rect.Attach(this);
                rect.TakeHierarchyOf((Transform)_components[0]);
                _components[0] = rect;
                return rect;
            }
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.Attach(this);
            component.name = name;
            _components.Add(component);
            return component;
        }

        internal void RemoveComponent(Component component)
        {
            if (_components.Remove(component))
            {
                PlayerLoop.Disable(component);
                PlayerLoop.Destroyed(component);
                component._destroyed = true;
            }
        }

        internal void DestroyHierarchy()
        {
            foreach (Transform child in transform.Children.ToList())
            {
                child.gameObject.DestroyHierarchy();
            }
            if (activeInHierarchy)
            {
                foreach (Component c in _components)
                {
                    PlayerLoop.Disable(c);
                }
            }
            foreach (Component c in _components)
            {
                PlayerLoop.Destroyed(c);
                c._destroyed = true;
            }
            transform.SetParent(null);
            _destroyed = true;
            All.Remove(this);
        }

        internal int ComponentIndex(Component c) => _components.IndexOf(c);

        internal Component ComponentAt(int index) => _components[index];

        /// <summary>
        /// Copies this object, its components and its children. References among them point into
        /// the copy, as the engine's instantiation does.
        /// </summary>
        internal GameObject CloneHierarchy(Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneInto(parent, map, true);
            copy.name = name + "(Clone)";
            foreach (Object o in map.Values.ToList())
            {
                if (o is Component c)
                {
                    Remap(c, map);
                }
            }
            if (copy.activeInHierarchy)
            {
                PlayerLoop.Activate(copy);
            }
            return copy;
        }

        private GameObject CloneInto(Transform parent, Dictionary<Object, Object> map, bool root)
        {
            GameObject copy = new GameObject(name) { tag = tag, layer = layer, _activeSelf = root ? false : _activeSelf };
            map[this] = copy;
            copy._components.Clear();
            foreach (Component c in _components)
            {
                // Fields are copied shallowly, so a list or array field stays shared with the
                // original, while Unity's Instantiate gives the copy its own serialized
                // collections.
                Component cc = (Component)c.ShallowCopy();
                cc.Attach(copy);
                cc.ResetLifecycle();
                copy._components.Add(cc);
                map[c] = cc;
            }
            copy.transform.ClearHierarchy();
            copy.transform.CopyPlacementFrom(transform);
            copy.transform.SetParent(parent, false);
            foreach (Transform child in transform.Children)
            {
                child.gameObject.CloneInto(copy.transform, map, false);
            }
            if (root)
            {
                copy._activeSelf = _activeSelf;
            }
            return copy;
        }

        private static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (var field in t.GetFields(System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.DeclaredOnly))
                {
                    if (typeof(Object).IsAssignableFrom(field.FieldType) &&
                        field.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped))
                    {
                        field.SetValue(c, mapped);
                    }
                    // A copy's events start without the listeners added at run time, which the
                    // engine does not copy.
                    else if (field.GetValue(c) is object e && (e is Events.UnityEvent || e.GetType().BaseType?.Namespace == "UnityEngine.Events"))
                    {
                        field.SetValue(c, Activator.CreateInstance(e.GetType(), true));
                    }
                }
            }
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => _components.FirstOrDefault(type.IsInstanceOfType);

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T[] GetComponents<T>() => _components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive) =>
            GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            SelfAndDescendants(includeInactive).SelectMany(g => g._components.OfType<T>()).ToArray();

        /// <summary>
        /// Inactive parents are searched here as well, while Unity's GetComponentInParent skips
        /// inactive game objects unless it is asked to include them.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }

        internal IEnumerable<GameObject> SelfAndDescendants(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                yield break;
            }
            yield return this;
            foreach (Transform child in transform.Children.ToList())
            {
                foreach (GameObject g in child.gameObject.SelfAndDescendants(includeInactive))
                {
                    yield return g;
                }
            }
        }
    }
}
