using System;

namespace BGC.Parameters
{
    /// <summary>
    /// Names a nested property group. On an interface it names every property of that type; on a
    /// property it names that one. The group is written under serializationKey, or under the
    /// title when the key is empty.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class | AttributeTargets.Property)]
    public class PropertyGroupTitleAttribute : Attribute
    {
        public string Title { get; set; }
        public readonly string serializationKey;

        public string Key => string.IsNullOrEmpty(serializationKey) ? Title : serializationKey;

        public PropertyGroupTitleAttribute(string title = "", string serializationKey = "")
        {
            Title = title;
            this.serializationKey = serializationKey;
        }
    }

    /// <summary>
    /// The help text of a property group.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class | AttributeTargets.Property)]
    public class PropertyGroupInfoAttribute : Attribute
    {
        public readonly string info;

        public PropertyGroupInfoAttribute(string info)
        {
            this.info = info;
        }
    }

    /// <summary>
    /// How a choice is shown in its selection list.
    /// </summary>
    public enum ChoiceRenderingModifier
    {
        None
    }

    /// <summary>
    /// Names a class that can be chosen for a property group. Its serializationString (the title
    /// when left empty) is the "Type" the group is written with and read back by.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PropertyChoiceTitleAttribute : Attribute
    {
        public readonly string title;
        public readonly string serializationString;
        public readonly ChoiceRenderingModifier renderingModifier;

        public string Descriptor { get; set; }

        public PropertyChoiceTitleAttribute(
            string title,
            string serializationString = "",
            ChoiceRenderingModifier renderingModifier = ChoiceRenderingModifier.None)
        {
            this.title = title;
            this.serializationString = string.IsNullOrEmpty(serializationString) ? title : serializationString;
            this.renderingModifier = renderingModifier;
            Descriptor = title;
        }
    }

    /// <summary>
    /// The help text of a choice.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PropertyChoiceInfoAttribute : Attribute
    {
        public readonly string info;

        public PropertyChoiceInfoAttribute(string info)
        {
            this.info = info;
        }
    }

    /// <summary>
    /// The classes a property group property can hold, the first being the default. A property
    /// may carry several: its choices are theirs, in order.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class AppendSelectionAttribute : Attribute
    {
        public object[] Options { get; set; }

        public AppendSelectionAttribute(params Type[] options)
        {
            Options = options;
        }
    }

    /// <summary>
    /// A property group edited inline with its parent's fields, written under targetField.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DisplayPropertyGroupInlineAttribute : Attribute
    {
        public string TargetField { get; set; }
        public string DisplayName { get; set; }

        public DisplayPropertyGroupInlineAttribute(string targetField = "", string displayName = "")
        {
            TargetField = targetField;
            DisplayName = displayName;
        }
    }

    /// <summary>
    /// Moves a field from its declared place in the editor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class OverrideDefaultOrderingAttribute : Attribute
    {
        public readonly int order;

        public OverrideDefaultOrderingAttribute(int order)
        {
            this.order = order;
        }
    }
}
