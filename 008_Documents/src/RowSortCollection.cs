/*
 * Defines a schema element whose two attributes, "ref" as a string and "count" as an unsigned
 * integer, live in attribute slots 0 and 1, and whose child "row" elements become RowSortMapItem
 * objects. CreateItem and CreateRow turn a code byte and a name into the matching value or child.
 */
using System.Collections.Generic;

#pragma warning disable 1591

internal class RowSortCollection : CompositeSchemaElement
{
    public RowSortCollection() : base()
    {
    }

    public RowSortCollection(params XmlNode[] A_0)
        : base(A_0)
    {
    }

    public RowSortCollection(IEnumerable<XmlNode> A_0)
        : base(A_0)
    {
    }

    public RowSortCollection(string A_0)
        : base(A_0)
    {
    }

    /// <summary>
    /// Under code 0, "ref" and "count" get their typed values; any other code or name falls through
    /// to the base element.
    /// </summary>
    internal override ChildElement CreateItem(byte A_0, string A_1)
    {
        if (A_0 == 0)
        {
            if ("ref" == A_1)
                return new StringValue();
            if ("count" == A_1)
                return new UIntValue();
        }
        return base.CreateItem(A_0, A_1);
    }

    public override XmlNode Clone(bool A_0)
    {
        return this.TypedClone<RowSortCollection>(A_0);
    }

    /// <summary>
    /// Only the pair (32, "row") yields a child; every other pair returns null.
    /// </summary>
    internal override XmlNode CreateRow(byte A_0, string A_1)
    {
        if (32 == A_0 && "row" == A_1)
            return new RowSortMapItem();
        return null;
    }

    /// <summary>
    /// True when either of the two lowest option bits is set: an option value of 2 gives 3 &amp; 2
    /// = 2, so true, while 4 gives 0.
    /// </summary>
    internal override bool IsFlagSet(Options A_0)
    {
        return (3 & (int)A_0) > 0;
    }

    internal override byte[] KeyCodes
    {
        get { return RowSortCollection.nim; }
    }

    internal override string[] KeyNames
    {
        get { return RowSortCollection.nin; }
    }

    /// <summary>
    /// Slot 1 is the "count" position in nin.
    /// </summary>
    public UIntValue CountNode
    {
        get { return (UIntValue)this.AttributeSlots()[1]; }
        set { this.AttributeSlots()[1] = value; }
    }

    internal override int TypeId
    {
        get { return 12533; }
    }

    public override string RowSortMap
    {
        get { return "rowSortMap"; }
    }

    internal override byte TypeCode
    {
        get { return 32; }
    }

    /// <summary>
    /// Slot 0 is the "ref" position in nin.
    /// </summary>
    public StringValue RefNode
    {
        get { return (StringValue)this.AttributeSlots()[0]; }
        set { this.AttributeSlots()[0] = value; }
    }

    /// <summary>
    /// One code per name in nin, in the same order.
    /// </summary>
    private static byte[] nim = new byte[2];
    private static string[] nin = new string[2]
    {
    "ref",
    "count"
    };
}
