/*
 * Reads, once per class, which properties carry the field, output and group attributes, and caches
 * the result so that every instance of a class shares it. Serialize writes the class's Type
 * string, its version when above 1, each field and its script variable, then each nested group
 * recursively. Deserialize first runs the class's migrations on the raw JSON, then sets fields (or
 * their display defaults), then creates each nested group from the class its Type names. It sets
 * the parent before deserializing the group, so that generic groups can find their displays in
 * that parent.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LightJson;

namespace BGC.Parameters
{
    /// <summary>
    /// What a property group class declares, found once per class: its fields (display
    /// attributes from the class and its bases, bound to properties by key; a generic class,
    /// which cannot type them, takes them from the group it is nested in), its nested groups,
    /// its outputs, and its version and migrations.
    /// </summary>
    internal sealed class PropertyGroupLayout
    {
        /// <summary>
        /// One entry per field key; property and keyProperty may come from two different properties
        /// that carry the same key.
        /// </summary>
        internal sealed class Field
        {
            public string key;
            public FieldDisplayAttribute display;
            /// <summary>The property holding the value (DisplayInputField or DisplayOutputFieldKey).</summary>
            public PropertyInfo property;
            /// <summary>The property holding the script variable the value is read from (DisplayInputFieldKey).</summary>
            public PropertyInfo keyProperty;
        }

        /// <summary>
        /// A choices array that is empty makes Deserialize leave this group unset.
        /// </summary>
        internal sealed class Group
        {
            public string key;
            public string title;
            public PropertyInfo property;
            public Type[] choices;
        }

        internal sealed class Output
        {
            public PropertyInfo property;
            /// <summary>The string property holding the variable name (DisplayOutputFieldKey).</summary>
            public PropertyInfo keyProperty;
        }

        /// <summary>
        /// JSON member names; Version is written only when the class's version exceeds 1, and a
        /// missing one reads as 1.
        /// </summary>
        private const string TypeKey = "Type";
        private const string VersionKey = "Version";

        /// <summary>
        /// Shared by all threads; GetOrAdd may build a layout twice under a race, but only one of
        /// them is kept.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, PropertyGroupLayout> _layouts =
            new ConcurrentDictionary<Type, PropertyGroupLayout>();

        public readonly List<Field> fields = new List<Field>();
        public readonly List<Group> groups = new List<Group>();
        public readonly List<Output> outputs = new List<Output>();
        /// <summary>
        /// Display attributes by field name, gathered from the derived class first and then its
        /// bases.
        /// </summary>
        private readonly Dictionary<string, FieldDisplayAttribute> _displays = new Dictionary<string, FieldDisplayAttribute>();
        private readonly string _serializationString;
        private readonly int _version;
        /// <summary>
        /// Sorted ascending by toVersion once the constructor finishes, so migrations apply in
        /// order.
        /// </summary>
        private readonly List<(int toVersion, MethodInfo method)> _migrations = new List<(int, MethodInfo)>();

        public static PropertyGroupLayout Of(Type type) => _layouts.GetOrAdd(type, t => new PropertyGroupLayout(t));

        /// <summary>
        /// The "Type" a class is written with: its choice title's serialization string, or its
        /// name when it has none.
        /// </summary>
        public static string SerializationString(Type type) =>
            type.GetCustomAttribute<PropertyChoiceTitleAttribute>()?.serializationString ?? type.Name;

        private PropertyGroupLayout(Type type)
        {
            _serializationString = SerializationString(type);
            // A class without a StageVersion attribute is at version 1.
            _version = type.GetCustomAttribute<StageVersionAttribute>()?.version ?? 1;

            // Walks up to and including object, so displays and migrations declared on bases are
            // found as well.
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (var display in t.GetCustomAttributes<FieldDisplayAttribute>(false))
                {
                    // TryAdd keeps the first display found, so a derived class's display overrides
                    // a base's display with the same name.
                    _displays.TryAdd(display.fieldName, display);
                }
                // DeclaredOnly visits each class's static methods once, not again through every
                // derived class.
                foreach (var method in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.GetCustomAttribute<StageMigrationAttribute>() is StageMigrationAttribute migration)
                    {
                        _migrations.Add((migration.toVersion, method));
                    }
                }
            }
            _migrations.Sort((a, b) => a.toVersion.CompareTo(b.toVersion));

            var fieldsByKey = new Dictionary<string, Field>();
            var outputsByKey = new Dictionary<string, Output>();
            // Creates a Field on first use of a key, so fields keeps the order in which keys first
            // appear. Serialization and the view both follow that order.
            Field FieldOf(string key)
            {
                if (!fieldsByKey.TryGetValue(key, out Field field))
                {
                    field = fieldsByKey[key] = new Field { key = key, display = _displays.GetValueOrDefault(key) };
                    fields.Add(field);
                }
                return field;
            }
            Output OutputOf(string key)
            {
                if (!outputsByKey.TryGetValue(key, out Output output))
                {
                    output = outputsByKey[key] = new Output();
                    outputs.Add(output);
                }
                return output;
            }

            foreach (var property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (property.GetCustomAttribute<DisplayInputFieldAttribute>() is DisplayInputFieldAttribute input)
                {
                    // ??= keeps the first property found when several name the same field.
                    FieldOf(input.fieldName).property ??= property;
                }
                if (property.GetCustomAttribute<DisplayInputFieldKeyAttribute>() is DisplayInputFieldKeyAttribute inputKey)
                {
                    FieldOf(inputKey.fieldName).keyProperty ??= property;
                }
                if (property.GetCustomAttribute<DisplayOutputFieldKeyAttribute>() is DisplayOutputFieldKeyAttribute outputKey)
                {
                    // The variable-name property is the field's stored value and also the output's
                    // key.
                    FieldOf(outputKey.fieldName).property ??= property;
                    OutputOf(outputKey.fieldName).keyProperty ??= property;
                }
                if (property.GetCustomAttribute<OutputFieldAttribute>() is OutputFieldAttribute output)
                {
                    OutputOf(output.fieldName).property ??= property;
                }
                // Only group-typed properties with a selection, title or inline attribute become
                // groups; GroupOf returns null for the rest.
                if (typeof(IPropertyGroup).IsAssignableFrom(property.PropertyType) && GroupOf(property) is Group group)
                {
                    groups.Add(group);
                }
            }
        }

        /// <summary>
        /// A property holding a nested group: one with a selection, a title or an inline display.
        /// It is written under the inline target field, else the title's key (of the property,
        /// else of its type), else the property's name.
        /// </summary>
        private static Group GroupOf(PropertyInfo property)
        {
            var selections = property.GetCustomAttributes<AppendSelectionAttribute>().ToArray();
            var inline = property.GetCustomAttribute<DisplayPropertyGroupInlineAttribute>();
            var title = property.GetCustomAttribute<PropertyGroupTitleAttribute>();
            if (selections.Length == 0 && inline == null && title == null)
            {
                return null;
            }
            // A title on the property takes precedence over one on the property's type.
            title ??= property.PropertyType.GetCustomAttribute<PropertyGroupTitleAttribute>();
            Type type = property.PropertyType;
            var group = new Group
            {
                property = property,
                choices = selections.Length > 0 ? selections.SelectMany(s => s.Options).Cast<Type>().ToArray() :
                    type.IsAbstract || type.IsInterface ? new Type[0] : new[] { type }
            };
            // For example, an inline TargetField "Stim" with an empty DisplayName gives key and
            // title "Stim".
            if (!string.IsNullOrEmpty(inline?.TargetField))
            {
                group.key = inline.TargetField;
                group.title = string.IsNullOrEmpty(inline.DisplayName) ? inline.TargetField : inline.DisplayName;
            }
            else
            {
                group.key = title?.Key ?? property.Name;
                group.title = title?.Title ?? property.Name;
            }
            return group;
        }

        /// <summary>
        /// Only a generic group with a parent borrows that parent's display for the same key, since
        /// its own attributes cannot give defaults of type T.
        /// </summary>
        private static FieldDisplayAttribute ParentDisplay(IPropertyGroup target, string key) =>
            target.GetType().IsGenericType && target.GetParent() is IPropertyGroup parent ? Of(parent.GetType())._displays.GetValueOrDefault(key) : null;

        public JsonObject Serialize(IPropertyGroup target)
        {
            var result = new JsonObject().Add(TypeKey, _serializationString);
            if (_version > 1)
            {
                result.Add(VersionKey, _version);
            }
            foreach (var field in fields)
            {
                if (field.property != null)
                {
                    // A null value is written as JSON null and reads back as missing.
                    result[field.key] = ValueConversion.ToJson(field.property.GetValue(target));
                }
                // The variable goes under the key plus "Key": field "Level" with variable "x"
                // writes "LevelKey": "x".
                if (field.keyProperty?.GetValue(target) is string variable)
                {
                    result[field.key + "Key"] = variable;
                }
            }
            foreach (var group in groups)
            {
                // A null group is left out; Deserialize then builds the default choice.
                if (group.property.GetValue(target) is IPropertyGroup value)
                {
                    result[group.key] = value.Serialize();
                }
            }
            return result;
        }

        public void Deserialize(IPropertyGroup target, JsonObject data)
        {
            // For example, data stored at version 1 and a class at 3: the migrations to 2 and to 3
            // run in that order, and a migration to 4 is skipped. Each migration changes data in
            // place before any field is read.
            int storedVersion = data[VersionKey].IsNumber ? data[VersionKey].AsInteger : 1;
            foreach (var (toVersion, method) in _migrations)
            {
                if (toVersion > storedVersion && toVersion <= _version)
                {
                    method.Invoke(null, new object[] { data });
                }
            }

            foreach (var field in fields)
            {
                if (field.property != null)
                {
                    Type type = field.property.PropertyType;
                    // A missing or null value takes the display's default. Without any display,
                    // the property keeps whatever value it already holds.
                    if (data.TryGetValue(field.key, out JsonValue value) && !value.IsNull)
                    {
                        field.property.SetValue(target, ValueConversion.FromJson(value, type));
                    }
                    else if ((field.display ?? ParentDisplay(target, field.key)) is FieldDisplayAttribute display)
                    {
                        field.property.SetValue(target, ValueConversion.Coerce(display.Default, type));
                    }
                }
                // Clears the variable whenever the data holds no string for it.
                field.keyProperty?.SetValue(target, data[field.key + "Key"].IsString ? data[field.key + "Key"].AsString : null);
            }

            foreach (var group in groups)
            {
                if (group.choices.Length == 0)
                {
                    continue;
                }
                JsonValue value = data[group.key];
                // The first choice is used when the data names no Type.
                Type choice = group.choices[0];
                JsonObject groupData;
                if (value.IsJsonObject)
                {
                    groupData = value.AsJsonObject;
                    if (groupData[TypeKey].IsString)
                    {
                        string serializationString = groupData[TypeKey].AsString;
                        // A Type that names none of the choices throws rather than falling back to
                        // the default.
                        choice = group.choices.FirstOrDefault(c => SerializationString(c) == serializationString) ??
                            throw new ArgumentException($"\"{serializationString}\" is not a choice for {group.title} ({group.key}).");
                    }
                }
                else
                {
                    // A plain value where a group is now expected: the default choice upgrades it.
                    groupData = value.IsNull ? new JsonObject() : new JsonObject().Add("UpgradeFromValue", value);
                }
                // True allows nonpublic parameterless constructors.
                var child = (IPropertyGroup)Activator.CreateInstance(choice, true);
                // Must come before Deserialize: the child's ParentDisplay reads its parent to find
                // defaults.
                child.SetParent(target);
                child.Deserialize(groupData);
                group.property.SetValue(target, child);
            }
        }
    }
}
