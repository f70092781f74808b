using System.Collections.Generic;

/// <summary>
/// Values are reached by two keys: T1 outer, T2 inner.
/// </summary>
public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
    //define a custom indexer
    public Dictionary<T2, T3> this[T1 key]
    {
        // Reading a missing first key stores a new empty inner dictionary, so plain lookups grow
        // the outer one. This indexer has no setter.
        get
        {
            if (!ContainsKey(key)) //checks if key1 is missing, if so it adds a new inner dictionary
                Add(key, new Dictionary<T2, T3>());

            Dictionary<T2, T3> innerDict;
            TryGetValue(key, out innerDict); //gets the dictionary associated with key1

            return innerDict; //returns the value associated with key1
        }
    }

    //custom function that checks if the dictionary contains a certain value with 2 keys given as parameters.
    public bool ContainsKey(T1 key1, T2 key2)
    {
        Dictionary<T2, T3> inner;
        TryGetValue(key1, out inner); //gets the dictionary assigned to key1
        if (inner == null) return false; //if the dictionary returns null return false

        return inner.ContainsKey(key2); //checks if the dictionary associated with key1 contains key 2 and returns the value
    }
}
