using System;

namespace RosterViewerLib.SimpleFramework.Media;

/// <summary>
/// A small list held in a struct. The default value is an empty list; copies of a list share its
/// items until one of them grows.
/// </summary>
public struct FrugalStructList<T>
{
    private T[]? items;
    private int count;

    /// <summary>
    /// The number of items in the list.
    /// </summary>
    public int Count => count;

    /// <summary>
    /// The item at the given index.
    /// </summary>
    public T this[int index]
    {
        get
        {
            if (index < 0 || index >= count)
                throw new ArgumentOutOfRangeException(nameof(index));
            return items![index];
        }
    }

    /// <summary>
    /// Adds an item at the end of the list.
    /// </summary>
    public void Add(T value)
    {
        if (items == null)
            items = new T[2];
        else if (count == items.Length)
            Array.Resize(ref items, items.Length * 2);
        items[count] = value;
        count++;
    }
}
