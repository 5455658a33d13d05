using System;
using System.Collections;

/// <summary>
/// The fields of a pivot cache (<see cref="CursorItem"/>), one a source column, in column order.
/// </summary>
internal class ItemCollection3
{
    private ArrayList fields = new ArrayList();

    public int Count
    {
        get { return fields.Count; }
    }

    /// <summary>The field at a column of the cache.</summary>
    public PageInfo a(int index)
    {
        return (PageInfo)fields[index];
    }

    /// <summary>Adds a field named by its column's header text.</summary>
    public PageInfo a(string name)
    {
        PageInfo field = new PageInfo(name);
        fields.Add(field);
        return field;
    }
}
