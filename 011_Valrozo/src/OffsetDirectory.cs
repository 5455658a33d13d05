/*
 * Lists PropertyOffset entries; FindOffset scans them in order and returns the b of the first
 * entry whose ccc equals the id, or -1 when none does.
 */
using System;
using System.Collections.Generic;

internal class OffsetDirectory : List<PropertyOffset> {
    internal int FindOffset(int id)
    {
        int index = 0;
        while (index < this.Count)
        {
            if (base[index].ccc == id)
            {
                return base[index].b;
            }

            index++;
        }

        return -1;
    }
}
