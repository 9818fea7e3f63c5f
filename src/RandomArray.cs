/*
 * Keeps a list that items are added to, shuffled in place and read by index; after Mix, Get sees
 * the shuffled order.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomArray<T>
{
    private readonly List<T> _items = new List<T>();

    public void Add(T item)
    {
        _items.Add(item);
    }

    /// <summary>
    /// Shuffles the items in place (Fisher-Yates).
    /// </summary>
    public void Mix()
    {
        for (var i = _items.Count - 1; i > 0; i--)
        {
            // The int Range excludes its maximum, so i + 1 lets an item stay where it is.
            var j = Random.Range(0, i + 1);
            var item = _items[i];
            _items[i] = _items[j];
            _items[j] = item;
        }
    }

    public int Count
    {
        get { return _items.Count; }
    }

    public T Get(int index)
    {
        return _items[index];
    }
}
