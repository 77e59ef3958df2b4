using System;
using System.Globalization;
using LightJson;

namespace BGC.Parameters
{
    /// <summary>
    /// Converts field and variable values to and from JSON: numbers as numbers, enums by name.
    /// </summary>
    internal static class ValueConversion
    {
        public static JsonValue ToJson(object value)
        {
            switch (value)
            {
                case null: return JsonValue.Null;
                case bool b: return b;
                case string s: return s;
                case Enum e: return e.ToString();
                case IConvertible c: return c.ToDouble(CultureInfo.InvariantCulture);
                default: return value.ToString();
            }
        }

        /// <summary>
        /// Reads an enum from its name or its number.
        /// </summary>
        public static object FromJson(JsonValue value, Type type)
        {
            if (type == typeof(string))
            {
                return value.AsString;
            }
            if (type.IsEnum)
            {
                return value.IsString ? Enum.Parse(type, value.AsString) : Enum.ToObject(type, value.AsInteger);
            }
            return type == typeof(bool) ? value.AsBoolean : Coerce(value.AsNumber, type);
        }

        /// <summary>
        /// Converts a default or a script variable to the type of the property that takes it.
        /// </summary>
        public static object Coerce(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
