/*
 * Reads and writes a five-field record: the RecordType and RecordSize header followed by LinkObj,
 * LinkVar1 and LinkVar2, all held as BitField values. InitializeDefaults registers a descriptor
 * for each field, ReadBody consumes them in stream order, and Render writes them in that same
 * order after capturing its start offset. The nested LinkKind enum gives names to a set of 16-bit
 * codes.
 */
using System;

internal class ObjectLinkRecord2 : BiffRecordSpecification
{
    public override void InitializeDefaults()
    {
        // Descriptor indices 0 to 4 must stay equal to the FieldId attributes on the fields
        // (LinkObj 2, LinkVar1 3, LinkVar2 4).
        FieldDescriptor[] typeInfo = new FieldDescriptor[5];
        typeInfo[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), (Object value) => this.RecordType = (BitField)value, () => this.RecordType);
        typeInfo[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), (Object value) => this.RecordSize = (BitField)value, () => this.RecordSize);
        typeInfo[2] = new FieldDescriptor("wLinkObj", "wLinkObj", 2, typeof(BitField), (Object value) => this.LinkObj = (BitField)value, () => this.LinkObj);
        typeInfo[3] = new FieldDescriptor("wLinkVar1", "wLinkVar1", 3, typeof(BitField), (Object value) => this.LinkVar1 = (BitField)value, () => this.LinkVar1);
        typeInfo[4] = new FieldDescriptor("wLinkVar2", "wLinkVar2", 4, typeof(BitField), (Object value) => this.LinkVar2 = (BitField)value, () => this.LinkVar2);
        base.SetAnnotations(typeInfo);
    }

    /// <summary>
    /// Each field consumes its bytes from the reader in turn, so swapping two lines would swap the
    /// values read.
    /// </summary>
    public override void ReadBody(RecordReader reader)
    {
        this.RecordType = new BitField(reader);
        this.RecordSize = new BitField(reader);
        this.LinkObj = new BitField(reader);
        this.LinkVar1 = new BitField(reader);
        this.LinkVar2 = new BitField(reader);
    }

    public override void Render(RecordStreamWriter writer)
    {
        // The offset is taken before the header is written, so it marks where RecordType begins.
        base.SetOffset((ulong)writer.GetOffset());
        writer.Write(this.RecordType);
        writer.Write(this.RecordSize);
        writer.Write(this.LinkObj);
        writer.Write(this.LinkVar1);
        writer.Write(this.LinkVar2);
    }

    public ObjectLinkRecord2()
    {
    }

    public ObjectLinkRecord2(RecordReader reader) : base(reader)
    {
    }

    [FieldId(2UL)]
    public BitField LinkObj;

    [FieldId(3UL)]
    public BitField LinkVar1;

    [FieldId(4UL)]
    public BitField LinkVar2;

    /// <summary>
    /// The values are not contiguous: 5, 6 and 8 to 11 have no member. A stored number cast to
    /// LinkKind still converts, but yields an unnamed value.
    /// </summary>
    public enum LinkKind : UInt16
    {
        Code1 = 1,

        Code2 = 2,

        Code3 = 3,

        Code4 = 4,

        Code7 = 7,

        Code12 = 12
    }
}
