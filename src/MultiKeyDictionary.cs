/*
 * Nests one dictionary per outer key so values are reached by two keys. Reading the outer indexer
 * creates a missing inner dictionary, while the two-key ContainsKey only looks and never adds.
 */
using System.Collections.Generic;

public class MultiKeyDictionary<T1, T2,T3> : Dictionary<T1, Dictionary<T2,T3>>

{
    public new Dictionary<T2,T3> this[T1 key]

    {
        get
        {
            if (!this.ContainsKey(key))

            {
                Add(key, new Dictionary<T2,T3>());//creates inner hashtable if it does not exist
            }

            Dictionary<T2, T3> inner;
            TryGetValue(key, out inner);
            return inner;
        }
    }
    public bool ContainsKey(T1 key1, T2 key2) // to support ContainsKey(key1, key2)
    {
        Dictionary<T2,T3> inner;
        TryGetValue(key1, out inner);
        if (inner == null)
            return false;
        return inner.ContainsKey(key2);
    }
}
