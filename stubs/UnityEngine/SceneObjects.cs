// Stands in for the engine's scenes and prefabs. There are none here: Create makes a scene
// object and fills its serialized fields as a wired prefab would. A field that holds a component
// gets a child object named after the field, carrying that component; a GameObject or Transform
// field gets a child object; a [Serializable] class gets an instance; a ScriptableObject asset an
// instance; other assets a blank placeholder; arrays and lists start empty and strings "". The
// filling goes a few levels deep, and only into fields that are still null. The components a
// prefab holds where its fields name only their base are given to Create as its parts: each is
// used once on a branch, for the first field that can hold it, and filled as deep as a prefab.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class SceneObjects
    {
        /// <summary>How many levels of fields are filled below the created object.</summary>
        public static int Depth { get; set; } = 4;

        /// <summary>
        /// Creates an active object carrying T, with its serialized fields filled. Awake and
        /// OnEnable run on it and on the objects made for its fields, after all are filled.
        /// </summary>
        public static T Create<T>(string name = null) where T : Component => (T)Create(typeof(T), name);

        public static Component Create(Type type, string name = null, params Type[] parts)
        {
            GameObject go = new GameObject(name ?? type.Name);
            go.SetActive(false);
            Component component = go.AddComponent(type);
            Fill(component, Depth, component.transform, parts);
            go.SetActive(true);
            return component;
        }

        /// <summary>Fills the serialized fields of target that are still null.</summary>
        public static void Fill(object target, int depth) => Fill(target, depth, (target as Component)?.transform, Type.EmptyTypes);

        private static void Fill(object target, int depth, Transform owner, Type[] parts)
        {
            for (Type t = target.GetType(); t != null && t != typeof(object) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public |
                                                        BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerialized(field) && field.GetValue(target) == null)
                    {
                        string name = field.Name.StartsWith("<") ? field.Name.Substring(1, field.Name.IndexOf('>') - 1) : field.Name;
                        object value = Make(field.FieldType, name, owner, depth, parts);
                        if (value != null)
                        {
                            field.SetValue(target, value);
                        }
                    }
                }
            }
        }

        private static bool IsSerialized(FieldInfo field) =>
            !field.IsInitOnly && !field.IsLiteral && !field.IsDefined(typeof(NonSerializedAttribute)) &&
            (field.IsPublic || field.IsDefined(typeof(SerializeField)));

        private static object Make(Type type, string name, Transform owner, int depth, Type[] parts)
        {
            if (type == typeof(string))
            {
                return "";
            }
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Activator.CreateInstance(type);
            }
            if (depth <= 0 || type.IsAbstract || type.IsInterface || type.ContainsGenericParameters)
            {
                return null;
            }
            if (typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject))
            {
                if (owner == null)
                {
                    return null;
                }
                GameObject child = new GameObject(name);
                child.transform.SetParent(owner, false);
                if (type == typeof(GameObject))
                {
                    return child;
                }
                Type part = parts.FirstOrDefault(type.IsAssignableFrom);
                Component component = type == typeof(Transform) ? child.transform : child.AddComponent(part ?? type);
                Fill(component, part == null ? depth - 1 : Depth, child.transform, parts.Where(p => p != part).ToArray());
                return component;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                ScriptableObject asset = ScriptableObject.CreateInstance(type);
                Fill(asset, depth - 1, null, parts);
                return asset;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (ctor == null)
                {
                    return null;
                }
                Object placeholder = (Object)ctor.Invoke(null);
                placeholder.name = name;
                return placeholder;
            }
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute)) &&
                type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null &&
                !typeof(Delegate).IsAssignableFrom(type) && !typeof(IEnumerable).IsAssignableFrom(type))
            {
                object instance = Activator.CreateInstance(type, true);
                Fill(instance, depth - 1, owner, parts);
                return instance;
            }
            return null;
        }
    }
}
