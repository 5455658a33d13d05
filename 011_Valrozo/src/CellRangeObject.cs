/*
 * Treats a target object as a one-column cell range on its worksheet. The range is kept in a
 * RangeTableRecord.RangeEntry anchor as zero-based values: column in StartCode, first row in
 * EndCode and the GetRowStart value in MappedValue. Every public constructor chains to the
 * two-argument one, so the worksheet is found before any anchor is built.
 */
using System;
using System.Web;
using System.Reflection;
using System.Xml.Serialization;

internal class CellRangeObject : ProxyWrapper, IPageBreak
{
    /// <summary>
    /// MemberwiseClone copies field references, so the copy looks up the worksheet again for its
    /// new target and gets its own anchor from anchor.Clone() instead of sharing this one. A null
    /// anchor makes that call throw NullReferenceException.
    /// </summary>
    public CellRangeObject CloneFor(object target)
    {
        CellRangeObject copy = (CellRangeObject)MemberwiseClone();
        copy.SetTarget(target);
        copy.LoadWorksheet();
        copy.anchor = (RangeTableRecord.RangeEntry)(anchor.Clone());
        return copy;
    }
    public CellRange Range
    {
        get
        {
            // Adds 1 to each stored value and passes the column twice, so the range spans one
            // column. For column 3, first row 5 and row start 9, the anchor holds 2, 4 and 8, and
            // this call receives 5, 3, 9, 3.
            return worksheet.GetRangeAccess().GetCellByBounds((int)anchor.EndCode() + 1, anchor.StartCode() + 1, (int)anchor.MappedValue() + 1, anchor.StartCode() + 1);
        }
        set
        {
            anchor.StartCode((ushort)(value.FirstColumn() - 1));
            anchor.EndCode((ushort)(value.FirstRow() - 1));
            anchor.MappedValue((ushort)(value.GetRowStart() - 1));
        }
    }
    public int FirstRow
    {
        get { return anchor.StartCode(); }
    }
    private void LoadWorksheet()
    {
        object owner = GetAs(typeof(Worksheet));
        if (owner == null)
            throw new System.ArgumentNullException(Module.Decode("", 14));
        this.worksheet = (Worksheet)owner;
    }
    public RangeTableRecord.RangeEntry Anchor
    {
        // Throws when no anchor was set, as after the two-argument constructor or the reader
        // constructor.
        get
        {
            if (anchor == null)
                throw new System.ArgumentNullException(Module.Decode("", 18));
            return anchor;
        }
        set { anchor = value; }
    }
    public NodeKind Kind
    {
        get { return kind; }
        set { kind = value; }
    }
    public CellRangeObject(OwnerContext context, object target) : base(context, target)
    {
        kind = NodeKind.b;
        LoadWorksheet();
    }
    public CellRangeObject(OwnerContext context, object target, CellRange range) : this(context, target)
    {
        anchor = new RangeTableRecord.RangeEntry();
        anchor.StartCode((ushort)(range.FirstColumn() - 1));
        anchor.EndCode((ushort)(range.FirstRow() - 1));
        anchor.MappedValue((ushort)(range.GetRowStart() - 1));
    }
    public CellRangeObject(OwnerContext context, object target, int firstIndex, int lastIndex, int column) : this(context, target)
    {
        anchor = new RangeTableRecord.RangeEntry();
        anchor.StartCode((ushort)(column - 1));
        anchor.EndCode((ushort)(firstIndex - 1));
        anchor.MappedValue((ushort)(lastIndex - 1));
    }
    public CellRangeObject(OwnerContext context, object target, RangeTableRecord.RangeEntry entry) : this(context, target)
    {
        anchor = entry;
        kind = NodeKind.b;
    }
    private CellRangeObject(OwnerContext context, object target, RecordReader reader) : this(context, target)
    {
    }
    private Worksheet worksheet;
    private NodeKind kind;
    private RangeTableRecord.RangeEntry anchor;
}
