// Stand-in for the LightJson package: a JSON array.
using System.Collections;
using System.Collections.Generic;

namespace LightJson
{
    public sealed class JsonArray : IEnumerable<JsonValue>
    {
        private readonly List<JsonValue> _items = new List<JsonValue>();

        public JsonArray() { }

        public JsonArray(IEnumerable<JsonValue> values) => _items.AddRange(values);

        public int Count => _items.Count;

        /// <summary>The item at index, or Null past the end.</summary>
        public JsonValue this[int index]
        {
            get => index >= 0 && index < _items.Count ? _items[index] : JsonValue.Null;
            set => _items[index] = value;
        }

        public JsonArray Add(JsonValue value)
        {
            _items.Add(value);
            return this;
        }

        public JsonArray Insert(int index, JsonValue value)
        {
            _items.Insert(index, value);
            return this;
        }

        public JsonArray Remove(int index)
        {
            _items.RemoveAt(index);
            return this;
        }

        public JsonArray Clear()
        {
            _items.Clear();
            return this;
        }

        public bool Contains(JsonValue value) => _items.Contains(value);

        public int IndexOf(JsonValue value) => _items.IndexOf(value);

        public IEnumerator<JsonValue> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => ToString(false);

        public string ToString(bool pretty) => JsonWriter.Serialize(this, pretty);
    }
}
