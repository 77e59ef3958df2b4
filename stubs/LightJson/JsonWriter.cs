// Stand-in for the LightJson package: writes values as JSON text, compact or indented.
using System.Globalization;
using System.Linq;
using System.Text;

namespace LightJson
{
    public static class JsonWriter
    {
        public static string Serialize(JsonValue value, bool pretty = false)
        {
            StringBuilder builder = new StringBuilder();
            Write(builder, value, pretty, 0);
            return builder.ToString();
        }

        private static void Write(StringBuilder b, JsonValue value, bool pretty, int depth)
        {
            switch (value.Type)
            {
                case JsonValueType.Null:
                    b.Append("null");
                    break;
                case JsonValueType.Boolean:
                    b.Append(value.AsBoolean ? "true" : "false");
                    break;
                case JsonValueType.Number:
                    double number = value.AsNumber;
                    // A NaN or infinite number is written as null in this stub, unlike LightJson,
                    // which throws a JsonSerializationException for it.
                    b.Append(double.IsNaN(number) || double.IsInfinity(number) ? "null" : number.ToString("R", CultureInfo.InvariantCulture));
                    break;
                case JsonValueType.String:
                    WriteString(b, value.AsString);
                    break;
                case JsonValueType.Object:
                    WriteItems(b, '{', '}', value.AsJsonObject.Select(kv => (kv.Key, kv.Value)).ToList(), pretty, depth);
                    break;
                case JsonValueType.Array:
                    WriteItems(b, '[', ']', value.AsJsonArray.Select(v => ((string)null, v)).ToList(), pretty, depth);
                    break;
            }
        }

        private static void WriteItems(StringBuilder b, char open, char close,
            System.Collections.Generic.List<(string key, JsonValue value)> items, bool pretty, int depth)
        {
            b.Append(open);
            for (int i = 0; i < items.Count; i++)
            {
                if (i > 0)
                {
                    b.Append(',');
                }
                if (pretty)
                {
                    b.Append('\n').Append(' ', (depth + 1) * 2);
                }
                if (items[i].key != null)
                {
                    WriteString(b, items[i].key);
                    b.Append(pretty ? ": " : ":");
                }
                Write(b, items[i].value, pretty, depth + 1);
            }
            if (pretty && items.Count > 0)
            {
                b.Append('\n').Append(' ', depth * 2);
            }
            b.Append(close);
        }

        private static void WriteString(StringBuilder b, string s)
        {
            b.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': b.Append("\\\""); break;
                    case '\\': b.Append("\\\\"); break;
                    case '\n': b.Append("\\n"); break;
                    case '\r': b.Append("\\r"); break;
                    case '\t': b.Append("\\t"); break;
                    case '\b': b.Append("\\b"); break;
                    case '\f': b.Append("\\f"); break;
                    default:
                        if (c < 0x20)
                        {
                            b.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            b.Append(c);
                        }
                        break;
                }
            }
            b.Append('"');
        }
    }
}
