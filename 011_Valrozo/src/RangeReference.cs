/*
 * Links a RangeListRecord.RangeEntry to a Worksheet and exposes both the entry and a CellRange
 * built from it through the IHorizontalPageBreak members. Constructors store their one-based
 * inputs zero-based by subtracting 1, and Area adds 1 back when it asks the worksheet's range
 * access for cells. Every constructor except the one taking three integers chains through the
 * private two-argument constructor. That constructor sets the default style and kind and looks up
 * the Worksheet through GetAs, throwing if none is found.
 */
using System;
using System.Windows.Forms;

internal class RangeReference : ProxyWrapper, IHorizontalPageBreak
{
    private PageBreakStyle style;
    private RangeListRecord.RangeEntry range;
    private Worksheet worksheet;
    private NodeKind kind;
    private RangeReference(OwnerContext owner, System.Object target) : base(owner, target)
    {
        style = PageBreakStyle.b;
        kind = NodeKind.b;
        BindWorksheet();
    }

    internal RangeReference(OwnerContext owner, System.Object target, System.Int32 firstIndex, System.Int32 lastIndex, System.Int32 stride) : base(owner, target)
    {
        range = new RangeListRecord.RangeEntry();
        // Example: a firstIndex of 5 is stored as 4, while 0 wraps to 65535 through the ushort
        // cast.
        range.FirstIndex((System.UInt16)(firstIndex - 1));
        range.LastIndex((System.UInt16)(lastIndex - 1));
        range.Stride((System.UInt16)(stride - 1));
    }

    public RangeReference(OwnerContext owner, System.Object target, CellRange area) : this(owner, target)
    {
        range = new RangeListRecord.RangeEntry();
        // The first row goes into FirstIndex, the first column into LastIndex and the column end
        // into Stride, each minus 1.
        range.FirstIndex((System.UInt16)(area.FirstRow() - 1));
        range.LastIndex((System.UInt16)(area.FirstColumn() - 1));
        range.Stride((System.UInt16)(area.GetColumnEnd() - 1));
    }

    public RangeReference(OwnerContext owner, System.Object target, RangeListRecord.RangeEntry entry) : this(owner, target)
    {
        range = entry;
        kind = NodeKind.b;
    }

    private RangeReference(OwnerContext owner, System.Object target, RecordReader reader) : this(owner, target)
    {

    }

    public RangeReference CloneFor(System.Object target)
    {

        RangeReference clone = (RangeReference)MemberwiseClone();
        // SetTarget and BindWorksheet rebind the copy to the new target's Worksheet, so this call
        // throws when that target has none.
        clone.SetTarget(target);
        clone.BindWorksheet();
        range = (RangeListRecord.RangeEntry)range.Clone();

        return clone;
    }

    private void BindWorksheet()
    {
        System.Object found;

        System.Int32 messageId = 11;

        // GetAs looks up a Worksheet for the current target. A null result ends construction with
        // ArgumentNullException.
        found = GetAs(typeof(Worksheet));
        if (found == null)
        {

            throw new System.ArgumentNullException(Module.Decode("", messageId));
        }

        worksheet = (Worksheet)found;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public PageBreakStyle Style()
    {
        return style;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public RangeListRecord.RangeEntry Range()
    {

        System.Int32 messageId = 1;

        // Throws instead of returning null, so callers can rely on getting a non-null entry.
        if (range == null)
        {

            throw new System.ArgumentNullException(Module.Decode("", messageId));
        }

        return range;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Range(RangeListRecord.RangeEntry entry)
    {
        range = entry;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public CellRange Area()
    {

        // Adds 1 to each stored value, returning to the one-based numbering that the constructors
        // subtracted from.
        return worksheet.GetRangeAccess().GetCellByBounds(range.FirstIndex() + 1, range.LastIndex() + 1, range.FirstIndex() + 1, range.Stride() + 1);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Area(CellRange area)
    {

        // Uses the same mapping as the CellRange constructor: first row to FirstIndex, first
        // column to LastIndex and column end to Stride, each minus 1.
        range.LastIndex((System.UInt16)(area.FirstColumn() - 1));
        range.Stride((System.UInt16)(area.GetColumnEnd() - 1));
        range.FirstIndex((System.UInt16)(area.FirstRow() - 1));
    }

    [System.Runtime.CompilerServices.SpecialName]
    public System.Int32 GetOwnerProxy()
    {
        // Returns the stored zero-based value, without the +1 that Area applies.
        return range.FirstIndex();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public NodeKind GetTargetProxy()
    {
        return kind;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Kind(NodeKind value)
    {
        kind = value;
    }
}
