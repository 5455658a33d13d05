/*
 * Represents one width shared by every index from firstIndex through lastIndex, written into a
 * PdfArray as three integers: first, last, width.
 */
using System;

internal class RangeSequence : IntSequence
{
    private int firstIndex;
    private int lastIndex;
    private int width;

    public RangeSequence(int firstIndex, int lastIndex, int width)
    {
        // Equal bounds are allowed and give a one-index range; only a reversed range is rejected,
        // and the width is not checked.
        if (firstIndex > lastIndex)
        {
            throw new ArgumentOutOfRangeException();
        }
        this.firstIndex = firstIndex;
        this.lastIndex = lastIndex;
        this.width = width;
    }

    internal override void WriteTo(PdfArray array)
    {
        // Appends three entries, for example 32, 126, 500 for indices 32 to 126 that all have
        // width 500.
        array.Add((ContentEntry)new PdfInteger(this.FirstIndex));
        array.Add((ContentEntry)new PdfInteger(this.LastIndex));
        array.Add((ContentEntry)new PdfInteger(this.width));
    }

    internal override IntSequence Duplicate()
    {
        // A shallow copy is enough here because all three fields are value types.
        object clone = this.MemberwiseClone();
        return clone as IntSequence;
    }

    internal override int FirstIndex
    {
        get
        {
            return this.firstIndex;
        }
    }

    internal override int this[int index]
    {
        get
        {
            // Every index in range returns the same width; with bounds 32 and 126, index 127
            // throws.
            if (index < this.FirstIndex || index > this.LastIndex)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            return this.width;
        }
    }

    internal override int LastIndex
    {
        get
        {
            return this.lastIndex;
        }
    }
}
