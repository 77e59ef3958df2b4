// Stand-in for the LightJson package: a JSON object, keeping its members in insertion order.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace LightJson
{
    public sealed class JsonObject : IEnumerable<KeyValuePair<string, JsonValue>>
    {
        /// <summary>
        /// Enumeration here gives the members in insertion order; LightJson keeps its members in a
        /// plain Dictionary, whose enumeration order .NET does not define.
        /// </summary>
        private readonly List<string> _order = new List<string>();
        private readonly Dictionary<string, JsonValue> _properties = new Dictionary<string, JsonValue>();

        public int Count => _properties.Count;

        public IEnumerable<string> Keys => _order;

        /// <summary>The value of the member, or Null when there is none; setting adds or replaces it.</summary>
        public JsonValue this[string key]
        {
            get => _properties.TryGetValue(key, out JsonValue value) ? value : JsonValue.Null;
            set
            {
                if (!_properties.ContainsKey(key))
                {
                    _order.Add(key);
                }
                _properties[key] = value;
            }
        }

        public JsonObject Add(string key) => Add(key, JsonValue.Null);

        /// <summary>Adds a member; the key must be new.</summary>
        public JsonObject Add(string key, JsonValue value)
        {
            _properties.Add(key, value);
            _order.Add(key);
            return this;
        }

        public bool Remove(string key)
        {
            _order.Remove(key);
            return _properties.Remove(key);
        }

        public JsonObject Clear()
        {
            _order.Clear();
            _properties.Clear();
            return this;
        }

        public JsonObject Rename(string oldKey, string newKey)
        {
            if (_properties.TryGetValue(oldKey, out JsonValue value))
            {
                _properties.Remove(oldKey);
                _properties[newKey] = value;
                _order[_order.IndexOf(oldKey)] = newKey;
            }
            return this;
        }

        public bool ContainsKey(string key) => _properties.ContainsKey(key);

        public bool Contains(JsonValue value) => _properties.Values.Contains(value);

        public bool TryGetValue(string key, out JsonValue value) => _properties.TryGetValue(key, out value);

        public IEnumerator<KeyValuePair<string, JsonValue>> GetEnumerator() =>
            _order.Select(k => new KeyValuePair<string, JsonValue>(k, _properties[k])).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => ToString(false);

        public string ToString(bool pretty) => JsonWriter.Serialize(this, pretty);
    }
}
