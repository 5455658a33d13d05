using System;
using Valrozo.Documents.Compression;

internal class AttributeFilter : CompressionFilter
{
    private System.IO.FileAttributes targetAttributes;


    /// <summary>
    /// Construct an AttributeFilter that matches files of the specified attributes.
    /// </summary>
    /// <param name="attributes">The file attributes to filter on.</param>
    public AttributeFilter(System.IO.FileAttributes attributes)
        : this(attributes, FilterMode.b)
    {
    }

    /// <summary>
    /// Construct an AttributeFilter that matches items of the specified attributes, using the specified filter mode.
    /// </summary>
    /// <param name="attributes">The FileAttributes the filter will test for.</param>
    /// <param name="comparison">The filter mode.</param>
    public AttributeFilter(System.IO.FileAttributes attributes, FilterMode comparison)
        : base(comparison)
    {
        targetAttributes = attributes;
    }

    /// <summary>
    /// Determines if the specified item satisfies the criterion encapsulated in the AttributeFilter.
    /// </summary>
    public override Boolean Matches(CompressedItem item)
    {
        if (item == null) throw new ArgumentNullException("item");
        // An item matches if it has any of the given attributes, not all of them. A filter of
        // Hidden|ReadOnly matches a file that is only ReadOnly. A filter of 0 never matches.
        return ((item.Attributes & Attributes) != 0);
    }

    /// <summary>
    /// The file attributes to filter against.  
    /// </summary>
    public System.IO.FileAttributes Attributes { get { return targetAttributes; } }
}
