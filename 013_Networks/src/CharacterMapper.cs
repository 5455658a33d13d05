/*
 * Tests characters against per-code-page range tables inherited from CharsetTables. It keeps the
 * selected code page, its ranges and a cursor on the last matched range, so lookups of nearby
 * characters walk only a few ranges. FindRange must be called first to pick a table. IsSupported
 * then moves the cursor forward or backward and reads a mask byte from the shared Buffer.
 */
using System;

internal class CharacterMapper : CharsetTables
{
    private int currentCodePage;

    private CharsetTables.Range currentRange;

    private int currentIndex;

    private CharsetTables.Range[] ranges;

    public bool FindRange(int codePage)
    {
        // A fresh mapper's code page is 0, so FindRange(0) returns true at once with no table
        // loaded.
        if (codePage == this.currentCodePage)
        {
            return true;
        }
        this.currentCodePage = codePage;
        // Clearing ranges first means an unmatched code page leaves no table, and IsSupported then
        // returns false.
        this.ranges = null;
        // Code page 1200 returns true with no table, so IsSupported returns false for every
        // character.
        if (codePage == 1200)
        {
            return true;
        }
        // The search runs from the last slot, so if two slots share a key, the later one is used.
        for (int i = Slots.Length - 1; i >= 0; i--)
        {
            if (Slots[i].Key == codePage)
            {
                this.ranges = Slots[i].Ranges;
                // The cursor starts at the middle range, e.g. 7 ranges gives index 3. An empty
                // range array would fail here.
                this.currentIndex = this.ranges.Length / 2;
                this.currentRange = this.ranges[this.currentIndex];
                return true;
            }
        }
        return false;
    }

    public bool IsSupported(char ch)
    {
        if (this.ranges == null)
        {
            return false;
        }
        // The walk assumes ranges are sorted ascending and do not overlap. A character inside the
        // current range skips both loops.
        if (ch > this.currentRange.End)
        {
            int i = this.currentIndex;
            while (true)
            {
                if (++i >= this.ranges.Length)
                {
                    return true;
                }
                if (ch > this.ranges[i].End)
                {
                    continue;
                }
                // A character in the gap between two ranges, or beyond the last or first range,
                // returns true.
                if (ch < this.ranges[i].Start)
                {
                    return true;
                }
                // A character equal to a range's Start returns false without reading Buffer and
                // without moving the cursor.
                if (ch == this.ranges[i].Start)
                {
                    return false;
                }
                this.currentIndex = i;
                this.currentRange = this.ranges[i];
                break;
            }
        }
        else if (ch < this.currentRange.Start)
        {
            int i = this.currentIndex;
            while (true)
            {
                if (--i < 0)
                {
                    return true;
                }
                if (ch < this.ranges[i].Start)
                {
                    continue;
                }
                if (ch > this.ranges[i].End)
                {
                    return true;
                }
                if (ch == this.ranges[i].Start)
                {
                    return false;
                }
                this.currentIndex = i;
                this.currentRange = this.ranges[i];
                break;
            }
        }
        // An Index of 65535 marks a range with no buffer bytes.
        if (this.currentRange.Index == 65535)
        {
            return false;
        }
        // Example: Start 0x100, Index 40 and ch 0x105 read Buffer[45]. The result is true when
        // that byte has none of Mask's bits set.
        return (Buffer[this.currentRange.Index + (ch - this.currentRange.Start)] & this.currentRange.Mask) == 0;
    }
}
