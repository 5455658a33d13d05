/*
 * An ArrayList of sections; GetSection returns null for any item that is not a PropertySet.
 */
using System.Collections;

internal class PropertySetList : ArrayList {
    internal PropertySet GetSection(int index)
    {
        return base[index] as PropertySet;
    }

    internal void SetSection(int index, PropertySet section)
    {
        base[index] = section;
    }
}
