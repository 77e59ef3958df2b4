using System;

namespace Storage
{
    /// <summary>
    /// A key and its value, serializable where a dictionary is not, kept in lists by assets and
    /// scene objects.
    /// </summary>
    [Serializable]
    public class KVPDictionaryForSOs<K, V>
    {
        public K key;
        public V value;
    }
}
