/*
 * Holds one width per index, starting at firstIndex, so LastIndex comes from the array length; it
 * is written into a PdfArray as the first index followed by a nested array of the widths.
 */
using System;

internal class WidthSequence : IntSequence
{
    private int firstIndex;
    private int[] widths;

    public WidthSequence(int firstIndex, int[] widths)
    {
        // An empty array passes this check and gives a LastIndex of firstIndex - 1.
        if (widths == null)
        {
            throw new ArgumentNullException("widths");
        }
        this.firstIndex = firstIndex;
        // The caller's array is kept by reference, not copied.
        this.widths = (int[])widths;
    }

    internal override void WriteTo(PdfArray array)
    {
        array.Add((ContentEntry)new PdfInteger(this.FirstIndex));
        PdfArray widthArray = new PdfArray(this.widths);
        array.Add((ContentEntry)widthArray);
    }

    internal override IntSequence Duplicate()
    {
        object clone = this.MemberwiseClone();
        WidthSequence copy = clone as WidthSequence;
        // MemberwiseClone would share the widths array, so it is cloned to keep the copy
        // independent.
        copy.widths = (int[])this.widths.Clone();
        return (IntSequence)copy;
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
            if (index < this.FirstIndex || index > this.LastIndex)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            // Offsets from firstIndex: with firstIndex 10 and widths {500, 600}, index 11 returns
            // 600.
            return this.widths[index - this.FirstIndex];
        }
    }

    internal override int LastIndex
    {
        get
        {
            // With firstIndex 10 and three widths this gives 12; with an empty array it is 9, so
            // every index throws.
            return this.FirstIndex + (int)this.widths.Length - 1;
        }
    }
}
