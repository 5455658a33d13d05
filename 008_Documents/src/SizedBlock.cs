/*
 * Parses and writes a record made of a flag field, a count field and a byte payload whose length
 * the count gives. The constructor and ReadBody read the fields in the same order. Render writes
 * them back, resetting the count from the payload.
 */
using BoxHeader = BinaryDocument;

internal class SizedBlock : SizedRecord
{
    [FieldId(1UL)]
    public BitField CountField;
    [FieldId(0UL)]
    public BitField FlagField;
    [FieldId(2UL)]
    public ByteArrayValue Payload;

    public SizedBlock(BoxHeader workBook, RecordReader recordStream)
      : base(recordStream) {
        // The start offset is saved first so that the size set afterwards equals the bytes
        // consumed by the three fields.
        this.SetOffset(recordStream.i());
        this.FlagField = new BitField(recordStream);
        this.CountField = new BitField(recordStream);
        // The payload is read only when the count holds a value; otherwise Payload stays null.
        if (this.CountField != null && this.CountField.Value().HasValue)
            this.Payload = new ByteArrayValue(recordStream, (ulong)this.CountField.Value().Value);
        this.SetSize(recordStream.i() - this.GetOffset());
    }

    public override void ReadBody(RecordReader record) {
        this.FlagField = new BitField(record);
        this.CountField = new BitField(record);
        if (this.CountField != null && this.CountField.Value().HasValue)
            this.Payload = new ByteArrayValue(record, (ulong)this.CountField.Value().Value);
    }

    public override void Render(RecordStreamWriter record) {
        record.Write(this.FlagField);
        if (this.Payload != null && this.Payload.GetLength() > 0UL) {
            this.CountField.Value(new ushort?((ushort)this.Payload.GetLength()));
            record.Write(this.CountField);
            record.WriteRecord(this.Payload);
        }
        else {
            // A null or zero-length payload is written as a count of zero with no payload bytes
            // after it.
            this.CountField.Value(new ushort?((ushort)0));
            record.Write(this.CountField);
        }
    }
}
