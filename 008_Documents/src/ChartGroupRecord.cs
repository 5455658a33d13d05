/*
 * Reads and writes a chart group record made of a RecordType and RecordSize header, a Cxi field,
 * and an optional trailing GroupBits byte array whose length is taken from RecordSize. ReadBody
 * and Render must handle the fields in the same order, so that a record read and rendered again
 * keeps its layout. InitializeDefaults exposes all four fields by index through paired setter and
 * getter delegates.
 */
using System;
/// <summary>
/// Represents a chart group record with its index and group bits.
/// </summary>
internal class ChartGroupRecord : BiffRecordSpecification
{
    /// <summary>
    /// The index of the chart group.
    /// </summary>
    [FieldId(2UL)]
    public BitField Cxi;
    /// <summary>
    /// The group bits.
    /// </summary>
    [FieldId(3UL)]
    public ByteArrayValue GroupBits;
    public ChartGroupRecord()
    {
    }
    public ChartGroupRecord(RecordReader reader) : base(reader)
    {
    }
    /// <summary>
    /// Create the generic property descriptor.
    /// </summary>
    public override void InitializeDefaults()
    {
        // Four descriptors, indexed 0 to 3 to match the FieldId values, each pairing a setter and
        // a getter.
        FieldDescriptor[] array = new FieldDescriptor[4];
        array[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(this.AccessRecordType), new ComputeDelegate(this.AccessRecordType));
        array[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(this.AccessRecordSize), new ComputeDelegate(this.AccessRecordSize));
        array[2] = new FieldDescriptor("cxi", "cxi", 2, typeof(BitField), new NotifyEventHandler(this.AccessCxi), new ComputeDelegate(this.AccessCxi));
        array[3] = new FieldDescriptor("rggrbit", "rggrbit", 3, typeof(ByteArrayValue), new NotifyEventHandler(this.AccessGroupBits), new ComputeDelegate(this.AccessGroupBits));
        base.SetAnnotations(array);
    }
    /// <inheritdoc />
    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write(Cxi);
        // GroupBits stays null when the record read had a RecordSize of 2 or less, and then
        // nothing follows Cxi in the output.
        if (GroupBits != null)
        {
            // An empty GroupBits array is skipped as well, so only the header and Cxi are written.
            if (GroupBits.GetLength() > 0ul)
            {
                writer.WriteRecord(GroupBits);
            }
        }
    }
    /// <inheritdoc />
    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        Cxi = new BitField(reader);
        System.Nullable<ushort> recordSize = RecordSize.Value();
        // Example: a RecordSize of 10 gives a GroupBits array of length 8, while a RecordSize of 2
        // leaves GroupBits null.
        if (recordSize.Value > 2)
            GroupBits = new ByteArrayValue(reader, (ulong)(RecordSize.Value().Value - 2));
    }
    /// <summary>
    /// sets the recordtype for serialization.
    /// </summary>
    private void AccessRecordType(object value) => RecordType = (BitField)value;
    private object AccessRecordType() => RecordType;
    /// <summary>
    /// sets the recordsize for serialization.
    /// </summary>
    private void AccessRecordSize(object value) => RecordSize = (BitField)value;
    private object AccessRecordSize() => RecordSize;
    private void AccessCxi(object value) => this.Cxi = (BitField)value;
    private object AccessCxi() => this.Cxi;
    private void AccessGroupBits(object value) => this.GroupBits = (ByteArrayValue)value;
    private object AccessGroupBits() => this.GroupBits;
}
