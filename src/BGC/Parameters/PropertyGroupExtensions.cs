using System.Collections.Generic;
using System.Linq;
using BGC.Scripting;

namespace BGC.Parameters
{
    /// <summary>
    /// Walks a property group and the groups nested in it.
    /// </summary>
    public static class PropertyGroupExtensions
    {
        /// <summary>
        /// This group and every group nested in it, depth first, that is a T.
        /// </summary>
        public static IEnumerable<T> GetAll<T>(this IPropertyGroup group)
        {
            if (group is T self)
            {
                yield return self;
            }
            foreach (var nested in PropertyGroupLayout.Of(group.GetType()).groups)
            {
                if (nested.property.GetValue(group) is IPropertyGroup child)
                {
                    foreach (var found in child.GetAll<T>())
                    {
                        yield return found;
                    }
                }
            }
        }

        /// <summary>
        /// The script variables the fields of this group and its nested groups are read from:
        /// each named variable with the type of its field.
        /// </summary>
        public static IEnumerable<KeyInfo> GetKeyInfos(this IPropertyGroup propertyGroup) =>
            from g in propertyGroup.GetAll<IPropertyGroup>()
            from field in PropertyGroupLayout.Of(g.GetType()).fields
            where field.keyProperty != null && field.property != null
            let key = (string)field.keyProperty.GetValue(g)
            where key != null
            select new KeyInfo(key, field.property.PropertyType);

        /// <summary>
        /// The script variables the outputs of this group and its nested groups are published
        /// under: each named variable with the type of its output.
        /// </summary>
        public static IEnumerable<KeyInfo> GetOutputKeyInfos(this IPropertyGroup propertyGroup) =>
            from g in propertyGroup.GetAll<IPropertyGroup>()
            from output in PropertyGroupLayout.Of(g.GetType()).outputs
            where output.keyProperty != null && output.property != null
            let key = (string)output.keyProperty.GetValue(g)
            where !string.IsNullOrEmpty(key)
            select new KeyInfo(key, output.property.PropertyType);

        /// <summary>
        /// Where the group sits, from its root group down: each step by its title, or with
        /// serializationKeys by the keys it is stored under.
        /// </summary>
        public static string GetGroupPath(this IPropertyGroup group, bool serializationKeys = false)
        {
            IPropertyGroup parent = group.GetParent();
            if (parent == null)
            {
                return serializationKeys ? PropertyGroupLayout.SerializationString(group.GetType()) : group.GetSelectionTitle();
            }
            var step = PropertyGroupLayout.Of(parent.GetType()).groups.First(g => g.property.GetValue(parent) == group);
            return parent.GetGroupPath(serializationKeys) + "/" + (serializationKeys ? step.key : step.title);
        }

        /// <summary>
        /// The title the group's class is chosen by, or its serialization string where it has no
        /// choice title.
        /// </summary>
        public static string GetSelectionTitle(this IPropertyGroup group) =>
            group.GetType().GetCustomAttributes(typeof(PropertyChoiceTitleAttribute), true)
                .Cast<PropertyChoiceTitleAttribute>().FirstOrDefault()?.title ?? PropertyGroupLayout.SerializationString(group.GetType());

        /// <summary>
        /// Publishes each output of this group and its nested groups to the context, under the
        /// variable name its key field holds.
        /// </summary>
        public static void PublishOutputs(this IPropertyGroup group, RuntimeContext context)
        {
            foreach (var g in group.GetAll<IPropertyGroup>())
            {
                foreach (var output in PropertyGroupLayout.Of(g.GetType()).outputs)
                {
                    if (output.property != null && output.keyProperty?.GetValue(g) is string key && key != "")
                    {
                        context.SetValue(key, output.property.GetValue(g));
                    }
                }
            }
        }

        /// <summary>
        /// Gives each field of this group and its nested groups that names a script variable the
        /// variable's value, where the context holds it.
        /// </summary>
        public static void ReadInputs(this IPropertyGroup group, RuntimeContext context)
        {
            foreach (var g in group.GetAll<IPropertyGroup>())
            {
                foreach (var field in PropertyGroupLayout.Of(g.GetType()).fields)
                {
                    if (field.property != null && field.keyProperty?.GetValue(g) is string key &&
                        context.TryGetValue(key, out object value))
                    {
                        field.property.SetValue(g, ValueConversion.Coerce(value, field.property.PropertyType));
                    }
                }
            }
        }
    }
}
