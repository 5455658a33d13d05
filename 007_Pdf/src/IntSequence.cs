/*
 * Abstract base for a run of integers indexed from FirstIndex through LastIndex that writes itself
 * into a PdfArray; ICloneable.Clone forwards to Duplicate.
 */
using System;

internal abstract class IntSequence : ICloneable
{
    internal abstract void WriteTo(PdfArray array);

    internal abstract IntSequence Duplicate();

    internal abstract int FirstIndex { get; }

    internal abstract int this[int index] { get; }

    internal abstract int LastIndex { get; }

    object ICloneable.Clone()
    {
        return this.Duplicate();
    }
}
