/*
 * Holds a record that lists series entries: a count field followed by that many BitField items.
 * ReadBody reads the header, then the count, then loops over that many item reads. Render ignores
 * the stored count and rewrites it from the list length, so when writing, the list decides the
 * count.
 */
using System;
using System.Collections.Generic;

internal class SeriesListRecord : BiffRecordSpecification
{
    [FieldId(2UL)]
    public BitField SeriesCount;

    [FieldId(3UL)]
    public List<BitField> SeriesItems;

    public SeriesListRecord() { }
    public SeriesListRecord(RecordReader reader) : base(reader) { }

    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        SeriesCount = new BitField(reader);
        SeriesItems = new List<BitField>();
        ushort? count = SeriesCount.Value();
        // A missing or zero count leaves SeriesItems empty but non-null, so callers can iterate it
        // after any read.
        if (count.HasValue && count.Value > 0)
        {
            // The loop reads the count again on each pass, and it cannot be null here because of
            // the check above.
            for (int i = 0; i < SeriesCount.Value().Value; i++)
            {
                SeriesItems.Add(new BitField(reader));
            }
        }
    }

    public override void InitializeDefaults()
    {
        FieldDescriptor[] fields = new FieldDescriptor[4];
        fields[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField),
            new NotifyEventHandler(SetRecordType), new ComputeDelegate(GetRecordType));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField),
            new NotifyEventHandler(SetRecordSize), new ComputeDelegate(GetRecordSize));
        fields[2] = new FieldDescriptor("cser", "cser", 2, typeof(BitField),
            new NotifyEventHandler(SetSeriesCount), new ComputeDelegate(GetSeriesCount));
        fields[3] = new FieldDescriptor("rgiser", "rgiser", 3, typeof(List<BitField>),
            new NotifyEventHandler(SetSeriesItems), new ComputeDelegate(GetSeriesItems));
        SetAnnotations(fields);
    }

    public override void Render(RecordStreamWriter writer)
    {
        SetOffset((ulong)writer.GetOffset());
        writer.Write(RecordType);
        writer.Write(RecordSize);
        if (SeriesItems != null && SeriesItems.Count > 0)
        {
            // The count is recomputed from the list before writing, so the two cannot disagree.
            // The ushort cast wraps above 65535: a 70000-item list would write a count of 4464.
            SeriesCount.Value((ushort)SeriesItems.Count);
            writer.Write(SeriesCount);
            for (int i = 0; i < SeriesItems.Count; i++)
            {
                writer.Write(SeriesItems[i]);
            }
            return;
        }
        // A null or empty list writes a count of zero and no items. This overwrites the value of
        // the existing SeriesCount rather than creating a new field.
        SeriesCount.Value((ushort)0);
        writer.Write(SeriesCount);
    }

    private void SetRecordType(object value)
    {
        RecordType = (BitField)value;
    }

    private object GetRecordType()
    {
        return RecordType;
    }

    private void SetRecordSize(object value)
    {
        RecordSize = (BitField)value;
    }

    private object GetRecordSize()
    {
        return RecordSize;
    }

    private void SetSeriesCount(object value)
    {
        SeriesCount = (BitField)value;
    }

    private object GetSeriesCount()
    {
        return SeriesCount;
    }

    private void SetSeriesItems(object value)
    {
        SeriesItems = (List<BitField>)value;
    }

    private object GetSeriesItems()
    {
        return SeriesItems;
    }
}
