// Stand-in for the Unity engine's UnityEngine.Object: names, destruction with Unity's null
// semantics (a destroyed object compares equal to null), Instantiate and the Find family.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static int _nextId = 1;
        private readonly int _id = _nextId++;
        internal bool _destroyed;

        public virtual string name { get; set; }

        public int GetInstanceID() => _id;

        /// <summary>
        /// This gives the short type name, as "Player (GameObject)". Unity's ToString gives the
        /// full name, as "Player (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => $"{name} ({GetType().Name})";

        public override bool Equals(object other) => ReferenceEquals(this, other) ||
            (other == null && _destroyed);

        public override int GetHashCode() => _id;

        private static bool IsNull(Object o) => ReferenceEquals(o, null) || o._destroyed;

        public static bool operator ==(Object a, Object b) =>
            IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !IsNull(o);

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj))
            {
                return;
            }
            PlayerLoop.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj) => DestroyNow(obj);

        internal static void DestroyNow(Object obj)
        {
            if (IsNull(obj))
            {
                return;
            }
            switch (obj)
            {
                case GameObject go:
                    go.DestroyHierarchy();
                    break;
                case Transform t:
                    t.gameObject.DestroyHierarchy();
                    break;
                case Component c:
                    c.gameObject.RemoveComponent(c);
                    break;
                default:
                    obj._destroyed = true;
                    break;
            }
        }

        public static void DontDestroyOnLoad(Object target) =>
            ((target as Component)?.gameObject ?? (GameObject)target).transform.root.gameObject._keptOnLoad = true;

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object =>
            (T)Clone(original, parent);

        /// <summary>
        /// instantiateInWorldSpace is ignored here. In Unity it decides whether the copy keeps its
        /// world placement or its local values under the new parent.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace)
            where T : Object => (T)Clone(original, parent);

        /// <summary>
        /// The rotation is ignored, both here and in the overload that also takes a parent. Unity
        /// also sets the copy's rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = (T)Clone(original, null);
            TransformOf(copy).position = position;
            return copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent)
            where T : Object
        {
            T copy = (T)Clone(original, parent);
            TransformOf(copy).position = position;
            return copy;
        }

        public static Object Instantiate(Object original) => Clone(original, null);

        public static Object Instantiate(Object original, Transform parent) => Clone(original, parent);

        private static Transform TransformOf(Object o) => o is GameObject go ? go.transform : ((Component)o).transform;

        private static Object Clone(Object original, Transform parent)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            switch (original)
            {
                case GameObject go:
                    return go.CloneHierarchy(parent);
                case Component c:
                    GameObject copy = c.gameObject.CloneHierarchy(parent);
                    int index = c.gameObject.ComponentIndex(c);
                    return copy.ComponentAt(index);
                default:
                    // MemberwiseClone runs no constructor or field initializer, so the copy keeps
                    // the original's instance ID and hash code. In Unity every copy gets its own
                    // ID.
                    Object o = (Object)original.MemberwiseClone();
                    o.name = original.name + "(Clone)";
                    return o;
            }
        }

        internal Object ShallowCopy() => (Object)MemberwiseClone();

        public static T FindFirstObjectByType<T>() where T : Object => FindObjectOfType<T>();

        public static T FindAnyObjectByType<T>() where T : Object => FindObjectOfType<T>();

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T FindObjectOfType<T>(bool includeInactive) where T : Object =>
            FindObjectsOfType<T>(includeInactive).FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType<T>(false);

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            if (typeof(GameObject) == typeof(T))
            {
                return GameObject.All.Where(g => includeInactive || g.activeInHierarchy).Cast<T>().ToArray();
            }
            return GameObject.All.Where(g => includeInactive || g.activeInHierarchy)
                .SelectMany(g => g.Components).OfType<T>().ToArray();
        }
    }

    /// <summary>A field the engine would serialize although it is not public.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeReference : Attribute { }
}
