using System;
using System.Collections;
using Valrozo.Documents.Compression;

internal class NameFilter : CompressionFilter
{
    /// <summary>
    /// If true, the mask was given with a leading '&gt;'.
    /// </summary>
    private Boolean negated;
    /// <summary>
    /// The collection of masks.
    /// </summary>
    private String[] masks;

    /// <summary>
    /// Creates a mask based NameFilter.
    /// </summary>
    /// <param name="mask">The filter expression.</param>
    public NameFilter(String mask) : this(mask, FilterMode.b) { }
    /// <summary>
    /// Creates a mask based NameFilter with the specified filter mode.
    /// </summary>
    /// <param name="mask">The filter expression.</param>
    /// <param name="stringComparison">The filter mode.</param>
    public NameFilter(String mask, FilterMode stringComparison)
    : base(stringComparison)
    {
        // Whitespace is trimmed before the empty check, so an all-whitespace mask is rejected too.
        if (mask == null) throw new ArgumentNullException("mask");

        // trim trailing whitespace, as do windows path resolution
        mask = mask.TrimEnd();

        if (mask.Length == 0)
            throw new ArgumentException("The mask is an empty string, or contains only whitespace.", "mask");

        if (mask.IndexOf(System.IO.Path.DirectorySeparatorChar) != -1)
            throw new ArgumentException("The mask contains a path.", "mask");

        // The '>' prefix is stripped before splitting. Negation therefore applies to every
        // alternative in the expression, not just the first.
        if (mask.StartsWith(">"))
        {
            this.negated = true;
            mask = mask.Remove(0, 1);
        }
        // Each '|'-separated part is a separate mask. Empty parts, as in "a||b", are kept.
        this.masks = mask.Split('|');
    }
    /// <summary>
    /// Determines if the specified item matches any of the masks.
    /// </summary>
    public override Boolean Matches(CompressedItem item)
    {
        if (item == null) throw new ArgumentNullException("item");
        // The first mask that NameMatcher.a accepts decides a match, and the remaining masks are
        // not tried.
        foreach (String mask in Patterns)
        {
            if (NameMatcher.Matches(item.Name, mask, Negated))
            {
                return true;
            }
        }
        return false;
    }

    public Boolean Negated { get { return negated; } }

    public System.Collections.IEnumerable Patterns { get { return masks; } }
}
