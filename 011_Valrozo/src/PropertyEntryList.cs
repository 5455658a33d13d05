/*
 * Holds the entries of one property set and answers lookups by linear scan: the first entry with a
 * given id or name, or null when none matches, plus whether any entries are named and how many.
 */
using System;
using System.Collections.Generic;

internal class PropertyEntryList : List<PropertyEntry> {
    internal PropertyEntryList()
    {
    }

    internal PropertyEntry FindById(int id)
    {
        int index = 0;
        while (index < this.Count)
        {
            if (base[index].Id == id)
            {
                return base[index];
            }

            index++;
        }

        return null;
    }

    /// <summary>
    /// Uses string ==, so matching is ordinal and case-sensitive, and a null name matches the first
    /// entry whose Name is null.
    /// </summary>
    internal PropertyEntry FindByName(string name)
    {
        int index = 0;
        while (index < this.Count)
        {
            if (base[index].Name == name)
            {
                return base[index];
            }

            index++;
        }

        return null;
    }

    internal bool HasAnyNamed()
    {
        int index = 0;
        while (index < this.Count)
        {
            if (base[index].HasName())
            {
                return true;
            }

            index++;
        }

        return false;
    }

    internal int CountNamed()
    {
        int count = 0;
        int index = 0;
        while (index < this.Count)
        {
            if (base[index].HasName())
            {
                count++;
            }

            index++;
        }

        return count;
    }
}
