using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Launch
{
    /// <summary>
    /// Stands in for the part of a core task panel's prefab that the engine stand-in cannot fill
    /// by itself: the panel's controller view elements, and the elements inside them, are typed as
    /// the core layer's bases, so each is made as its subclass in the namespace of the panel's
    /// controller (the one whose name ends like the base's without "Core", e.g.
    /// DmccAxCptTaskControllerViewElements for CoreTaskControllerViewElements). An empty list of
    /// assets gets one asset, and one of text assets gets the data files of
    /// Resources/&lt;that namespace&gt;.
    /// </summary>
    public static class TaskScene
    {
        private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static MonoBehaviour Wire(MonoBehaviour panel)
        {
            FieldInfo field = panel.GetType().GetField("ControllerViewElements", Fields);
            object controller = panel.GetType().GetMethod("CreateController", Fields)?.Invoke(panel, null);
            if (field != null && controller != null)
            {
                UnityEngine.Object.Destroy((field.GetValue(panel) as Component)?.gameObject);
                field.SetValue(panel, Make(field.FieldType, controller.GetType().Namespace, field.Name, panel.transform));
            }
            return panel;
        }

        private static Component Make(Type type, string ns, string name, Transform parent)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent, false);
            Component component = go.AddComponent(Subclass(type, ns));
            foreach (FieldInfo field in AllFields(component.GetType()).Where(f => typeof(Component).IsAssignableFrom(f.FieldType) && Subclass(f.FieldType, ns) != f.FieldType))
            {
                field.SetValue(component, Make(field.FieldType, ns, field.Name.Split('<', '>').First(n => n.Length > 0), go.transform));
            }
            SceneObjects.Fill(component, SceneObjects.Depth);
            FillLists(component, ns);
            return component;
        }

        private static Type Subclass(Type type, string ns)
        {
            string ending = type.Name.StartsWith("Core") ? type.Name.Substring("Core".Length) : null;
            return type.Assembly.GetTypes().FirstOrDefault(t => ending != null && t.Namespace == ns &&
                t.Name.EndsWith(ending) && type.IsAssignableFrom(t)) ?? type;
        }

        private static void FillLists(object target, string ns)
        {
            foreach (FieldInfo field in AllFields(target.GetType()))
            {
                object value = field.GetValue(target);
                Type item = field.FieldType.IsGenericType ? field.FieldType.GetGenericArguments()[0] : null;
                if (value is IList list && list.Count == 0 && item == typeof(TextAsset))
                {
                    Resources.LoadAll<TextAsset>(ns).ToList().ForEach(asset => list.Add(asset));
                }
                else if (value is IList assets && assets.Count == 0 && typeof(ScriptableObject).IsAssignableFrom(item))
                {
                    ScriptableObject asset = ScriptableObject.CreateInstance(item);
                    SceneObjects.Fill(asset, SceneObjects.Depth);
                    assets.Add(asset);
                }
                else if (value is ScriptableObject asset)
                {
                    FillLists(asset, ns);
                }
            }
        }

        /// <summary>
        /// The serialized fields of the program's part of a type.
        /// </summary>
        private static FieldInfo[] AllFields(Type type)
        {
            return type == null || type.Assembly != typeof(TaskScene).Assembly ? new FieldInfo[0]
                : type.GetFields(Fields | BindingFlags.DeclaredOnly)
                    .Where(f => !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
                    .Concat(AllFields(type.BaseType)).ToArray();
        }
    }
}
