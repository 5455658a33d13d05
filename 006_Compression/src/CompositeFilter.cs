using System;
using System.Collections;
using Valrozo.Documents.Compression;

/// <summary>
///   A compound filter combining its component filters.
/// </summary>
internal class CompositeFilter : CompressionFilter
{
    private CompressionFilter[] filters;


    /// <summary>
    /// Constructor that takes an array of expressions representing the component filters.
    /// </summary>
    /// <param name="components">The component filters.</param>
    public CompositeFilter(params Object[] components)
        : base(FilterMode.a)
    {
        // Fewer than two components after conversion is refused, so FilterFlags always has
        // components to combine.
        filters = CompressionFilter.CreateFilters(components);
        // check for minimum number of filters
        if (filters.Length < 2)
            throw new IndexOutOfRangeException();
    }

    /// <summary>
    /// Determines if the specified item satisfies the criterion encapsulated in the filter.
    /// </summary>
    public override bool Matches(CompressedItem item)
    {
        if (item == null) throw new ArgumentNullException("item");
        // Every result of EvaluateAny counts as a match except FilterResult.a.
        return !(CompressionFilter.EvaluateAny(item, FilterFlags, filters) == FilterResult.a);
    }

    /// <summary>
    /// Array of components filters for this instance.
    /// </summary>
    public IEnumerable Filters { get { return filters; } }

    /// <summary>
    /// Extends the base property.  Combines the flags of the component filters, and sets
    /// the flags on each of them.
    /// </summary>
    public override FilterMode FilterFlags
    {
        // The getter ORs the component flags. The value passed to the base constructor is never
        // reported.
        get
        {
            FilterMode comparison = 0;
            foreach (CompressionFilter c in filters)
            {
                comparison |= c.FilterFlags;
            }
            return comparison;
        }
        // Every component receives the same value, so reading FilterFlags right after setting it
        // returns that value.
        set
        {
            foreach (CompressionFilter c in filters)
            {
                c.FilterFlags = value;
            }
        }
    }
}
