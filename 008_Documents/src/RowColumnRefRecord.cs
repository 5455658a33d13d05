/*
 * Holds two counted-list records. RowColumnRefRecord reads a count and that many FeatureEntry
 * items for rows, then a second count and its column entries. RangeListRecord reads one count and
 * that many MergeRange items, but only when the count is between 1 and 1026. On write, both
 * records reset each count from the size of its list before writing it, so the written counts
 * match the lists that are emitted. In both records RecordSize is written as stored.
 */
using System;
using System.Collections.Generic;

internal class RowColumnRefRecord : BiffRecordSpecification
{
    [FieldId(2UL)]
    public BitField RowRefCount;

    [FieldId(3UL)]
    public List<FeatureEntry> RowRefs;

    [FieldId(4UL)]
    public BitField ColumnRefCount;

    [FieldId(5UL)]
    public List<FeatureEntry> ColumnRefs;

    /// <summary>
    /// Each setter casts the incoming object to the field's type, so a mismatched object throws
    /// InvalidCastException. The getter returns the field as it is.
    /// </summary>
    private void AccessRecordType(object value)
    {
        RecordType = (BitField)value;
    }

    private object AccessRecordType()
    {
        return RecordType;
    }

    private void AccessRecordSize(object value)
    {
        RecordSize = (BitField)value;
    }

    private object AccessRecordSize()
    {
        return RecordSize;
    }

    private void AccessRowRefCount(object value)
    {
        RowRefCount = (BitField)value;
    }

    private object AccessRowRefCount()
    {
        return RowRefCount;
    }

    private void AccessRowRefs(object value)
    {
        RowRefs = (List<FeatureEntry>)value;
    }

    private object AccessRowRefs()
    {
        return RowRefs;
    }

    private void AccessColumnRefCount(object value)
    {
        ColumnRefCount = (BitField)value;
    }

    private object AccessColumnRefCount()
    {
        return ColumnRefCount;
    }

    private void AccessColumnRefs(object value)
    {
        ColumnRefs = (List<FeatureEntry>)value;
    }

    private object AccessColumnRefs()
    {
        return ColumnRefs;
    }

    public RowColumnRefRecord()
    {
    }

    public RowColumnRefRecord(RecordReader reader)
        : base(reader)
    {
    }

    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        RowRefCount = new BitField(reader);
        // A missing or zero row count leaves RowRefs null rather than empty. Render treats null
        // and empty alike and writes a count of 0.
        if (RowRefCount.Value() != null && (RowRefCount.Value() ?? 0) > 0)
        {
            // The list's capacity is set from the count so adding the entries does not cause it to
            // grow again.
            RowRefs = new List<FeatureEntry>(RowRefCount.Value().Value);
            for (int i = 0; i < RowRefCount.Value().Value; i++)
            {
                RowRefs.Add(new FeatureEntry(reader));
            }
        }
        // The column count is read only after every row entry, so the column count's position in
        // the stream depends on how many row entries there are.
        ColumnRefCount = new BitField(reader);
        if (ColumnRefCount.Value() != null && (ColumnRefCount.Value() ?? 0) > 0)
        {
            ColumnRefs = new List<FeatureEntry>(ColumnRefCount.Value().Value);
            // A null column count would make this comparison false, but the guard above already
            // rules that out.
            for (int i = 0; i < ColumnRefCount.Value(); i++)
            {
                ColumnRefs.Add(new FeatureEntry(reader));
            }
        }
    }

    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(RecordType);
        writer.Write(RecordSize);
        if (RowRefs != null && RowRefs.Count > 0)
        {
            // The count is cast to ushort. For example, 65536 entries would give a written count
            // of 0, while every entry is still rendered.
            RowRefCount.Value((ushort)RowRefs.Count);
            writer.Write(RowRefCount);
            for (int i = 0; i < RowRefs.Count; i++)
            {
                RowRefs[i].Render(writer);
            }
        }
        else
        {
            // Writing 0 changes the existing RowRefCount object in place, so RowRefCount must
            // already be set before Render runs.
            RowRefCount.Value(0);
            writer.Write(RowRefCount);
        }
        if (ColumnRefs != null && ColumnRefs.Count > 0)
        {
            ColumnRefCount.Value((ushort)ColumnRefs.Count);
            writer.Write(ColumnRefCount);
            for (int i = 0; i < ColumnRefs.Count; i++)
            {
                ColumnRefs[i].Render(writer);
            }
        }
        else
        {
            ColumnRefCount.Value(0);
            writer.Write(ColumnRefCount);
        }
    }

    public override void InitializeDefaults()
    {
        SetAnnotations(new FieldDescriptor[6]
        {
            new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(AccessRecordType), new ComputeDelegate(AccessRecordType)),
            new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(AccessRecordSize), new ComputeDelegate(AccessRecordSize)),
            new FieldDescriptor("crefRw", "crefRw", 2, typeof(BitField), new NotifyEventHandler(AccessRowRefCount), new ComputeDelegate(AccessRowRefCount)),
            new FieldDescriptor("refRow", "refRow", 3, typeof(List<FeatureEntry>), new NotifyEventHandler(AccessRowRefs), new ComputeDelegate(AccessRowRefs)),
            new FieldDescriptor("crefCol", "crefCol", 4, typeof(BitField), new NotifyEventHandler(AccessColumnRefCount), new ComputeDelegate(AccessColumnRefCount)),
            new FieldDescriptor("refCol", "refCol", 5, typeof(List<FeatureEntry>), new NotifyEventHandler(AccessColumnRefs), new ComputeDelegate(AccessColumnRefs))
        });
    }
}

/// <summary>
/// Holds a count followed by that many MergeRange entries. On write, the count is reset from the
/// list size before it is written.
/// </summary>
internal class RangeListRecord : BiffRecordSpecification
{
    [FieldId(2UL)]
    public BitField CmcsCount;

    [FieldId(3UL)]
    public List<MergeRange> RangeRefs;

    private void AccessRecordType(object value)
    {
        RecordType = (BitField)value;
    }

    private object AccessRecordType()
    {
        return RecordType;
    }

    private void AccessRecordSize(object value)
    {
        RecordSize = (BitField)value;
    }

    private object AccessRecordSize()
    {
        return RecordSize;
    }

    private void AccessCmcsCount(object value)
    {
        CmcsCount = (BitField)value;
    }

    private object AccessCmcsCount()
    {
        return CmcsCount;
    }

    private void AccessRangeRefs(object value)
    {
        RangeRefs = (List<MergeRange>)value;
    }

    private object AccessRangeRefs()
    {
        return RangeRefs;
    }

    public RangeListRecord()
    {
    }

    public RangeListRecord(RecordReader reader)
        : base(reader)
    {
    }

    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        CmcsCount = new BitField(reader);
        // The list is always created, so a count of zero or an out-of-range count leaves it empty
        // rather than null.
        RangeRefs = new List<MergeRange>();
        // A count above 1026 reads no entries, and the following bytes are left unread. For
        // example, a stored count of 2000 gives an empty list, and Render would then write a count
        // of 0.
        if (CmcsCount.Value() != null && (CmcsCount.Value() ?? 0) > 0 && (CmcsCount.Value() ?? 0) <= 1026)
        {
            for (int i = 0; i < CmcsCount.Value(); i++)
            {
                RangeRefs.Add(new MergeRange(reader));
            }
        }
    }

    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(RecordType);
        writer.Write(RecordSize);
        if (RangeRefs != null && RangeRefs.Count > 0)
        {
            // Counts beyond 65535 wrap when cast to ushort, while all entries are still written
            // below.
            CmcsCount.Value((ushort)RangeRefs.Count);
            writer.Write(CmcsCount);
            foreach (MergeRange item in RangeRefs)
            {
                item.Render(writer);
            }
        }
        else
        {
            // Writing 0 changes the existing CmcsCount object in place, so CmcsCount must already
            // be set before Render runs.
            CmcsCount.Value(0);
            writer.Write(CmcsCount);
        }
    }

    public override void InitializeDefaults()
    {
        SetAnnotations(new FieldDescriptor[4]
        {
            new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(AccessRecordType), new ComputeDelegate(AccessRecordType)),
            new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(AccessRecordSize), new ComputeDelegate(AccessRecordSize)),
            new FieldDescriptor("cmcs", "cmcs", 2, typeof(BitField), new NotifyEventHandler(AccessCmcsCount), new ComputeDelegate(AccessCmcsCount)),
            new FieldDescriptor("rgref", "rgref", 3, typeof(List<MergeRange>), default(Index4?), default(ErrorCode?), default(FunctionId2?), true, new NotifyEventHandler(AccessRangeRefs), new ComputeDelegate(AccessRangeRefs))
        });
    }
}
