using System.Collections.Generic;
using BGC.Parameters;
using LightJson;

namespace BGC.Scripting
{
    /// <summary>
    /// A store of script variables, each keeping the value (and so the type) it was last given.
    /// </summary>
    public class RuntimeContext
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public void SetValue(string key, object value) => _values[key] = value;

        public bool TryGetValue(string key, out object value) => _values.TryGetValue(key, out value);

        /// <summary>
        /// Every variable under its name: numbers, booleans and strings as themselves, enums by name.
        /// </summary>
        public JsonObject Serialize()
        {
            var result = new JsonObject();
            foreach (var pair in _values)
            {
                result.Add(pair.Key, ValueConversion.ToJson(pair.Value));
            }
            return result;
        }
    }
}
