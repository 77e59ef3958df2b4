using System;

namespace BGC.Parameters
{
    /// <summary>
    /// Declares, on a property group class, one editable field: its key, label and default. The
    /// property that holds the value names the same key in <see cref="DisplayInputFieldAttribute"/>,
    /// and the key is the field's name in the group's JSON.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public abstract class FieldDisplayAttribute : Attribute
    {
        public readonly string fieldName;
        public readonly string displayTitle;

        protected FieldDisplayAttribute(string fieldName, string displayTitle)
        {
            this.fieldName = fieldName;
            this.displayTitle = displayTitle;
        }

        /// <summary>
        /// The value a field takes when the JSON has none.
        /// </summary>
        public abstract object Default { get; }
    }

    public class IntFieldDisplayAttribute : FieldDisplayAttribute
    {
        public int DefaultValue { get; set; }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        public string Postfix { get; set; }

        public override object Default => DefaultValue;

        /// <summary>
        /// lower and upper are the older names of minValue and maxValue; the tighter limit wins.
        /// </summary>
        public IntFieldDisplayAttribute(
            string fieldName,
            string displayTitle,
            int defaultVal = 0,
            int minValue = int.MinValue,
            int maxValue = int.MaxValue,
            string postfix = "",
            int lower = int.MinValue,
            int upper = int.MaxValue)
            : base(fieldName, displayTitle)
        {
            DefaultValue = defaultVal;
            MinValue = Math.Max(minValue, lower);
            MaxValue = Math.Min(maxValue, upper);
            Postfix = postfix;
        }
    }

    public class DoubleFieldDisplayAttribute : FieldDisplayAttribute
    {
        public double DefaultValue { get; set; }
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
        public double MinDragValue { get; set; }
        public double MaxDragValue { get; set; }
        public int Decimals { get; set; }
        public string Units { get; set; }

        public override object Default => DefaultValue;

        /// <summary>
        /// suffix and unitLabel both name the unit shown after the value.
        /// </summary>
        public DoubleFieldDisplayAttribute(
            string fieldName,
            string displayTitle,
            double defaultVal = 0.0,
            double minValue = double.MinValue,
            double maxValue = double.MaxValue,
            string suffix = "",
            string unitLabel = "",
            double minDragValue = double.MinValue,
            double maxDragValue = double.MaxValue)
            : base(fieldName, displayTitle)
        {
            DefaultValue = defaultVal;
            MinValue = minValue;
            MaxValue = maxValue;
            Units = string.IsNullOrEmpty(unitLabel) ? suffix : unitLabel;
            MinDragValue = minDragValue;
            MaxDragValue = maxDragValue;
        }
    }

    public class BoolDisplayAttribute : FieldDisplayAttribute
    {
        public bool DefaultValue { get; set; }

        public override object Default => DefaultValue;

        public BoolDisplayAttribute(string fieldName, string displayTitle, bool defaultVal = false)
            : base(fieldName, displayTitle)
        {
            DefaultValue = defaultVal;
        }
    }

    public class StringFieldDisplayAttribute : FieldDisplayAttribute
    {
        public string DefaultValue { get; set; }

        public override object Default => DefaultValue;

        public StringFieldDisplayAttribute(string fieldName, string displayTitle, string defaultVal = "")
            : base(fieldName, displayTitle)
        {
            DefaultValue = defaultVal;
        }
    }

    /// <summary>
    /// A string field edited over several lines.
    /// </summary>
    public class MultiLineStringFieldDisplayAttribute : StringFieldDisplayAttribute
    {
        public MultiLineStringFieldDisplayAttribute(string fieldName, string displayTitle, string defaultVal = "")
            : base(fieldName, displayTitle, defaultVal)
        {
        }
    }

    /// <summary>
    /// A string field holding a script.
    /// </summary>
    public class ScriptFieldDisplayAttribute : StringFieldDisplayAttribute
    {
        public ScriptFieldDisplayAttribute(string fieldName, string displayTitle, string defaultVal = "")
            : base(fieldName, displayTitle, defaultVal)
        {
        }
    }

    /// <summary>
    /// A string field picked from the list that the named static method of the group returns.
    /// </summary>
    public class StringDropdownDisplayAttribute : StringFieldDisplayAttribute
    {
        public string GetListName { get; set; }

        public StringDropdownDisplayAttribute(
            string fieldName,
            string displayTitle,
            string defaultVal = "",
            bool allowCustomValue = false,
            string getListName = "")
            : base(fieldName, displayTitle, defaultVal)
        {
            GetListName = getListName;
        }
    }

    /// <summary>
    /// An enum field. The named static method (of the group, or of choiceHost) returns the
    /// choices as <see cref="ValueNamePair"/>s; the default is the enum's int value or the enum
    /// value itself.
    /// </summary>
    public class EnumDropdownDisplayAttribute : FieldDisplayAttribute
    {
        public object DefaultValue { get; set; }
        public Type ChoiceHost { get; set; }
        public string NamingFunction { get; set; }

        public override object Default => DefaultValue;

        public EnumDropdownDisplayAttribute(string fieldName, string displayTitle)
            : base(fieldName, displayTitle)
        {
            DefaultValue = 0;
        }

        public EnumDropdownDisplayAttribute(string fieldName, string displayTitle, int defaultVal, string namingFunction)
            : this(fieldName, displayTitle, defaultVal, null, namingFunction)
        {
        }

        public EnumDropdownDisplayAttribute(string fieldName, string displayTitle, int defaultVal, Type choiceHost, string namingFunction)
            : base(fieldName, displayTitle)
        {
            DefaultValue = defaultVal;
            ChoiceHost = choiceHost;
            NamingFunction = namingFunction;
        }
    }
}
