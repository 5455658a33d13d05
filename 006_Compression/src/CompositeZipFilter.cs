/*
 * Joins two or more compression filters, built from the constructor arguments, into one filter. An
 * entry matches unless CompressionFilter.EvaluateAll reports NoMatch for the child list under the
 * combined flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valrozo.Documents.Compression;

internal class CompositeZipFilter : CompressionFilter
{
    private CompressionFilter[] filters;

    public CompositeZipFilter(params object[] values)
        : base(FilterMode.All)
    {
        this.filters = CompressionFilter.CreateFilters(values);
        // Fewer than two children is rejected with IndexOutOfRangeException.
        if (this.filters.Length < 2) throw new IndexOutOfRangeException();
    }

    public override bool Matches(CompressedItem entry)
    {
        return (CompressionFilter.EvaluateAll(entry, this.FilterFlags, this.filters) != FilterResult.NoMatch);
    }

    public System.Collections.IEnumerable FilterItems
    {
        get
        {
            return this.filters;
        }
    }

    public override FilterMode FilterFlags
    {
        get
        {
            FilterMode returnValue = 0;
            // The getter ORs together the flags of every child, while the setter overwrites each
            // child with the same single value.
            foreach (CompressionFilter o in this.filters)
                returnValue |= o.FilterFlags;
            return returnValue;
        }
        set
        {
            foreach (CompressionFilter o in this.filters)
                o.FilterFlags = value;
        }
    }
}
