using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// IMPORTANT: because the <see cref="TKey"/> type can't safely be:<br/>
/// <see cref="EnumAsIntAttribute"/>, <see cref="UnsafeGenericAttribute"/>, <see cref="QuaternionAsEuler"/>, or <see cref="NullableAttribute"/> or <see cref="SerializeReference"/>.<br/>
/// Since these aren't supported by Unity's standard serializer.<br/>
/// Consider including <see cref="ClampedListAttribute"/> or <see cref="SeeThroughListAttribute"/> to modify the view of the list. <br/>
/// Also consider using the <see cref="SplitAttribute"/> to be able to see the dictionary in a full view. <br/>
/// Also consider the <see cref="DropDown"/> to be able to have the dictionary's keys be populated by a pre-set number of values. <br/>
/// Dictionaries are superior when compared to our previous implementation of <see cref="KVPList{T1, T2}"/> because the dictionary comes with methods that can only be used on a dictionary type. Additionally, dictionaries enforce uniqueness for each key.
/// </summary>
[Serializable]
public class KDictionary
{
    public class SplitAttribute : PropertyAttribute
    {
        public float Key { get; protected set; }
        public float Value { get; protected set; }

        /// <summary>
        /// Adding this to an array or a list lets you edit it in a "Split-view"<br/>
        /// The key defines the width of the left-hand side of the view, and the value is the width of the right side.<br/>
        /// The total is always 1, so, for example, 0.3f and 0.7f means 30% of the space in left table and 70% in the right.
        /// </summary>
        /// <param name="key">The width of the left table</param>
        /// <param name="value">The width of the right table</param>
        public SplitAttribute(float key, float value)
        {
            Key = key;
            Value = value;
        }
    }
}

/// <summary>
/// Unity serializes the two parallel lists; a Dictionary view is built lazily from them. keys and
/// values must stay the same length, or building the view reads past the end of values.
/// </summary>
[Serializable]
public class KDictionary<TKey, TValue> : KDictionary, IDictionary<TKey, TValue>
{
    [SerializeField]
    private List<TKey> keys = new List<TKey>();
    [SerializeField]
    private List<TValue> values = new List<TValue>();

    private Dictionary<TKey, TValue> cache;

    /// <summary>
    /// The backing lists are returned as they are; editing them directly does not refresh an
    /// already built view.
    /// </summary>
    public List<TKey> Keys => keys;
    ICollection<TKey> IDictionary<TKey, TValue>.Keys => keys;

    public List<TValue> Values => values;
    ICollection<TValue> IDictionary<TKey, TValue>.Values => values;

    /// <summary>
    /// Counts list entries, including null and repeated keys, so it can be larger than
    /// Dictionary.Count.
    /// </summary>
    public int Count => keys.Count;
    public bool IsReadOnly => false;

    public bool Cached => cache != null;
    public Dictionary<TKey, TValue> Dictionary
    {
        get
        {
            if (cache == null)
            {
                // Null keys are skipped and, for a repeated key, the first entry wins.
                cache = new Dictionary<TKey, TValue>();
                for (int i = 0; i < keys.Count; i++)
                {
                    if (keys[i] != null && !cache.ContainsKey(keys[i]))
                    {
                        cache.Add(keys[i], values[i]);
                    }
                }
            }
            return cache;
        }
    }

    public TValue this[TKey key]
    {
        get { return Dictionary[key]; }
        set
        {
            // Assignment updates the first matching entry only.
            int i = keys.IndexOf(key);
            if (i < 0)
            {
                Add(key, value);
            }
            else
            {
                values[i] = value;
                if (Cached) Dictionary[key] = value;
            }
        }
    }

    public bool TryGetValue(TKey key, out TValue value)
    {
        return Dictionary.TryGetValue(key, out value);
    }

    public TValue GetValueOrDefault(TKey key)
    {
        return Dictionary.GetValueOrDefault(key);
    }

    public bool ContainsKey(TKey key)
    {
        return Dictionary.ContainsKey(key);
    }

    /// <summary>
    /// Only the key is compared; the value of item is ignored.
    /// </summary>
    public bool Contains(KeyValuePair<TKey, TValue> item)
    {
        return ContainsKey(item.Key);
    }


    /// <summary>
    /// Repeated keys are not rejected here; the lists accept them, while the view's Dictionary.Add
    /// throws on a repeat once it has been built.
    /// </summary>
    public void Add(TKey key, TValue value)
    {
        keys.Add(key);
        values.Add(value);
        if (Cached) Dictionary.Add(key, value);
    }


    public void Add(KeyValuePair<TKey, TValue> item)
    {
        Add(item.Key, item.Value);
    }

    /// <summary>
    /// Removes the first matching entry only.
    /// </summary>
    public bool Remove(TKey key)
    {
        int i = keys.IndexOf(key);
        if (i < 0) return false;

        keys.RemoveAt(i);
        values.RemoveAt(i);
        if (Cached) Dictionary.Remove(key);

        return true;
    }


    public bool Remove(KeyValuePair<TKey, TValue> item)
    {
        return Remove(item.Key);
    }

    public void Clear()
    {
        keys.Clear();
        values.Clear();
        if (Cached) Dictionary.Clear();
    }



    /// <summary>
    /// Copies from the view, so null and repeated keys are left out.
    /// </summary>
    public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
    {
        ((ICollection)Dictionary).CopyTo(array, arrayIndex);
    }

    /// <summary>
    /// Enumerates the view, so null and repeated keys are left out, in the view's order.
    /// </summary>
    public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
    {
        return Dictionary.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return Dictionary.GetEnumerator();
    }
}
