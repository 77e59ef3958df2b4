// Stand-in for the LightJson package: JSON values, objects and arrays, parsed with
// Newtonsoft.Json underneath and written by JsonWriter.
using System;
using System.Globalization;

namespace LightJson
{
    public enum JsonValueType
    {
        Null,
        Boolean,
        Number,
        String,
        Object,
        Array,
    }

    /// <summary>A JSON value: null, a boolean, a number, a string, an object or an array.</summary>
    public struct JsonValue
    {
        private readonly JsonValueType _type;
        private readonly object _reference;
        private readonly double _number;

        public static readonly JsonValue Null = new JsonValue(JsonValueType.Null, 0, null);

        private JsonValue(JsonValueType type, double number, object reference)
        {
            _type = type;
            _number = number;
            _reference = reference;
        }

        public JsonValue(bool? value) : this(value.HasValue ? JsonValueType.Boolean : JsonValueType.Null, value == true ? 1 : 0, null) { }

        public JsonValue(double? value) : this(value.HasValue ? JsonValueType.Number : JsonValueType.Null, value ?? 0, null) { }

        public JsonValue(string value) : this(value == null ? JsonValueType.Null : JsonValueType.String, 0, value) { }

        public JsonValue(JsonObject value) : this(value == null ? JsonValueType.Null : JsonValueType.Object, 0, value) { }

        public JsonValue(JsonArray value) : this(value == null ? JsonValueType.Null : JsonValueType.Array, 0, value) { }

        public JsonValueType Type => _type;
        public bool IsNull => _type == JsonValueType.Null;
        public bool IsBoolean => _type == JsonValueType.Boolean;
        public bool IsNumber => _type == JsonValueType.Number;
        public bool IsInteger => IsNumber && _number == Math.Floor(_number) && Math.Abs(_number) <= int.MaxValue;
        public bool IsString => _type == JsonValueType.String;
        public bool IsJsonObject => _type == JsonValueType.Object;
        public bool IsJsonArray => _type == JsonValueType.Array;

        public bool AsBoolean => _type switch
        {
            JsonValueType.Boolean => _number == 1,
            JsonValueType.Number => _number != 0,
            JsonValueType.String => ((string)_reference).Length != 0,
            JsonValueType.Object => true,
            JsonValueType.Array => true,
            _ => false,
        };

        public double AsNumber => _type switch
        {
            JsonValueType.Boolean => _number,
            JsonValueType.Number => _number,
            JsonValueType.String => double.TryParse((string)_reference, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0,
            _ => 0,
        };

        public int AsInteger
        {
            get
            {
                double number = AsNumber;
                return number >= int.MaxValue ? int.MaxValue : number <= int.MinValue ? int.MinValue : (int)number;
            }
        }

        public string AsString => _type switch
        {
            JsonValueType.Boolean => _number == 1 ? "true" : "false",
            JsonValueType.Number => _number.ToString(CultureInfo.InvariantCulture),
            JsonValueType.String => (string)_reference,
            _ => null,
        };

        public JsonObject AsJsonObject => _reference as JsonObject;

        public JsonArray AsJsonArray => _reference as JsonArray;

        public object AsObject => _type switch
        {
            JsonValueType.Boolean => _number == 1,
            JsonValueType.Number => _number,
            _ => _reference,
        };

        /// <summary>The member of an object value, or Null when it has none.</summary>
        public JsonValue this[string key]
        {
            get => IsJsonObject ? AsJsonObject[key] : throw new InvalidOperationException("This value does not represent a JsonObject.");
            set
            {
                if (!IsJsonObject)
                {
                    throw new InvalidOperationException("This value does not represent a JsonObject.");
                }
                AsJsonObject[key] = value;
            }
        }

        /// <summary>The item of an array value, or Null past its end.</summary>
        public JsonValue this[int index]
        {
            get => IsJsonArray ? AsJsonArray[index] : throw new InvalidOperationException("This value does not represent a JsonArray.");
            set
            {
                if (!IsJsonArray)
                {
                    throw new InvalidOperationException("This value does not represent a JsonArray.");
                }
                AsJsonArray[index] = value;
            }
        }

        public static implicit operator JsonValue(bool? value) => new JsonValue(value);
        public static implicit operator JsonValue(double? value) => new JsonValue(value);
        public static implicit operator JsonValue(string value) => new JsonValue(value);
        public static implicit operator JsonValue(JsonObject value) => new JsonValue(value);
        public static implicit operator JsonValue(JsonArray value) => new JsonValue(value);

        /// <summary>
        /// Here a value of the wrong type makes these casts throw InvalidCastException; LightJson's
        /// own casts give 0, false or NaN instead.
        /// </summary>
        public static implicit operator int(JsonValue value) => value.IsInteger ? value.AsInteger : throw new InvalidCastException("This value does not represent an integer.");
        public static explicit operator int?(JsonValue value) => value.IsNull ? (int?)null : (int)value;
        public static explicit operator bool(JsonValue value) => value.IsBoolean ? value.AsBoolean : throw new InvalidCastException("This value does not represent a boolean.");
        public static explicit operator bool?(JsonValue value) => value.IsNull ? (bool?)null : (bool)value;
        public static explicit operator double(JsonValue value) => value.IsNumber ? value.AsNumber : throw new InvalidCastException("This value does not represent a number.");
        public static explicit operator double?(JsonValue value) => value.IsNull ? (double?)null : (double)value;
        public static explicit operator float(JsonValue value) => (float)(double)value;
        public static implicit operator string(JsonValue value) => value.IsString || value.IsNull ? value.AsString : throw new InvalidCastException("This value does not represent a string.");
        public static explicit operator JsonObject(JsonValue value) => value.IsJsonObject || value.IsNull ? value.AsJsonObject : throw new InvalidCastException("This value does not represent a JsonObject.");
        public static implicit operator JsonArray(JsonValue value) => value.IsJsonArray || value.IsNull ? value.AsJsonArray : throw new InvalidCastException("This value does not represent a JsonArray.");

        public static bool operator ==(JsonValue a, JsonValue b) =>
            a._type == b._type && a._number == b._number && Equals(a._reference, b._reference);

        public static bool operator !=(JsonValue a, JsonValue b) => !(a == b);

        public override bool Equals(object obj) => obj is JsonValue v ? this == v : obj == null && IsNull;

        public override int GetHashCode() => IsNull ? 0 : (_reference?.GetHashCode() ?? _number.GetHashCode());

        public static JsonValue Parse(string text) => JsonReader.Parse(text);

        public override string ToString() => ToString(false);

        public string ToString(bool pretty) => JsonWriter.Serialize(this, pretty);
    }
}
