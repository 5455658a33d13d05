/*
 * Reads and writes a three-field record: the RecordType and RecordSize header followed by a single
 * Id, all held as BitField values in that order. InitializeDefaults registers one descriptor per
 * field. ReadBody consumes the fields from the reader in sequence, and Render records its start
 * offset and then writes them back in the same sequence.
 */
using System;

internal class IdRecord2 : BiffRecordSpecification
{
    public override void InitializeDefaults()
    {
        FieldDescriptor[] typeInfo = new FieldDescriptor[3];
        typeInfo[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), (Object value) => this.RecordType = (BitField)value, () => this.RecordType);
        typeInfo[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), (Object value) => this.RecordSize = (BitField)value, () => this.RecordSize);
        typeInfo[2] = new FieldDescriptor("id", "id", 2, typeof(BitField), (Object value) => this.Id = (BitField)value, () => this.Id);
        base.SetAnnotations(typeInfo);
    }

    /// <summary>
    /// The order here defines the byte layout and must match Render.
    /// </summary>
    public override void ReadBody(RecordReader reader)
    {
        this.RecordType = new BitField(reader);
        this.RecordSize = new BitField(reader);
        this.Id = new BitField(reader);
    }

    public override void Render(RecordStreamWriter writer)
    {
        base.SetOffset((ulong)writer.GetOffset());
        writer.Write(this.RecordType);
        writer.Write(this.RecordSize);
        writer.Write(this.Id);
    }

    public IdRecord2()
    {
    }

    public IdRecord2(RecordReader reader) : base(reader)
    {
    }

    /// <summary>
    /// FieldId 2 matches descriptor index 2 in InitializeDefaults.
    /// </summary>
    [FieldId(2UL)]
    public BitField Id;
}
