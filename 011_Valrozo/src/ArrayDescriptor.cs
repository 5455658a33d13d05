/*
 * Describes an array shape either by a rank from 1 to 3 or by a copied list of per-dimension
 * lengths, with CellRef as the default element type; instances built from lengths keep the default
 * rank of 1.
 */
using System;

internal sealed class ArrayDescriptor
{
    private int[] lengths;

    private int rank = 1;

    private Type elementType;

    private ArrayDescriptor()
    {
    }

    public ArrayDescriptor(params int[] lengths)
        : this(typeof(CellRef), lengths)
    {
    }

    public ArrayDescriptor(int rank)
    {
        if (rank < 1 || rank > 3)
        {
            throw new ArgumentOutOfRangeException();
        }

        this.rank = rank;
        this.elementType = typeof(CellRef);
    }

    public ArrayDescriptor(Type elementType, int rank)
    {
        this.elementType = elementType;
        this.rank = rank;
    }

    public ArrayDescriptor(Type elementType, params int[] lengths)
    {
        this.lengths = new int[lengths.Length];
        lengths.CopyTo(this.lengths, 0);
        this.elementType = elementType;
    }

    public int Length()
    {
        if (this.lengths == null)
        {
            return 0;
        }

        return this.lengths.Length;
    }

    public int Rank()
    {
        return this.rank;
    }

    public int ElementAt(int index)
    {
        // With no lengths or an out-of-range index, this returns the rank instead, so a descriptor
        // built with rank 2 returns 2 for ElementAt(0).
        if (this.lengths == null || index < 0 || index >= this.lengths.Length)
        {
            return this.Rank();
        }

        return this.lengths[index];
    }

    public Type ElementType()
    {
        return this.elementType;
    }
}
