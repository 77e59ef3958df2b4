// Stand-in for the LightJson package: parsing, with Newtonsoft.Json reading the text.
using System;
using System.IO;
using Newtonsoft.Json;

namespace LightJson.Serialization
{
    public sealed class JsonParseException : Exception
    {
        public JsonParseException(string message, Exception inner) : base(message, inner) { }
    }
}

namespace LightJson
{
    public static class JsonReader
    {
        /// <summary>Parses one JSON value; anything but white space after it is an error.</summary>
        public static JsonValue Parse(string text)
        {
            try
            {
                using (JsonTextReader reader = new JsonTextReader(new StringReader(text ?? "")))
                {
                    reader.DateParseHandling = DateParseHandling.None;
                    reader.FloatParseHandling = FloatParseHandling.Double;
                    if (!reader.Read())
                    {
                        throw new JsonReaderException("The text holds no JSON value.");
                    }
                    JsonValue value = ReadValue(reader);
                    if (reader.Read())
                    {
                        throw new JsonReaderException($"Unexpected content after the value at line {reader.LineNumber}.");
                    }
                    return value;
                }
            }
            catch (JsonReaderException e)
            {
                throw new LightJson.Serialization.JsonParseException(e.Message, e);
            }
        }

        /// <summary>Reads the next token of an object or array, which the text must close.</summary>
        private static bool ReadWithin(JsonTextReader reader) =>
            reader.Read() ? true : throw new JsonReaderException("The text ends before an object or array is closed.");

        private static JsonValue ReadValue(JsonTextReader reader)
        {
            switch (reader.TokenType)
            {
                case JsonToken.StartObject:
                    JsonObject obj = new JsonObject();
                    while (ReadWithin(reader) && reader.TokenType != JsonToken.EndObject)
                    {
                        string key = (string)reader.Value;
                        reader.Read();
                        // A repeated key overwrites the earlier member here, so the last value
                        // wins; LightJson's own reader throws a JsonParseException on a duplicate
                        // key.
                        obj[key] = ReadValue(reader);
                    }
                    return obj;
                case JsonToken.StartArray:
                    JsonArray array = new JsonArray();
                    while (ReadWithin(reader) && reader.TokenType != JsonToken.EndArray)
                    {
                        array.Add(ReadValue(reader));
                    }
                    return array;
                case JsonToken.Integer:
                    return Convert.ToDouble(reader.Value);
                case JsonToken.Float:
                    return (double)reader.Value;
                case JsonToken.String:
                    return (string)reader.Value;
                case JsonToken.Boolean:
                    return (bool)reader.Value;
                case JsonToken.Null:
                    return JsonValue.Null;
                default:
                    throw new JsonReaderException($"Unexpected token {reader.TokenType} at line {reader.LineNumber}.");
            }
        }
    }
}
