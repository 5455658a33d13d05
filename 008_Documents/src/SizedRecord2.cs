/// <summary>
/// Reads a Size field and then an EntryListRecord2 payload that is given that size. Render first
/// writes Size as it stands and renders the payload, then measures the bytes the payload took. It
/// goes back to the saved mark and writes that measured length over Size. Without a payload, Size
/// is written unchanged.
/// </summary>
internal class SizedRecord2 : SizedRecord
{
    [FieldId(0UL)]
    public BitField Size;
    [FieldId(1UL)]
    public EntryListRecord2 Payload;
    public SizedRecord2(RecordReader streamReader) : base(streamReader)
    {
    }
    public override void ReadBody(RecordReader reader)
    {
        Size = new BitField(reader);
        ushort controlLeft = Size.Value().Value;
        Payload = new EntryListRecord2(reader, controlLeft);
    }
    public override void Render(RecordStreamWriter stream)
    {
        StreamRange offsetWrite = stream.CurrentMark();
        stream.Write(Size);
        if (Payload != null)
        {
            long startOffset = stream.GetOffset();
            Payload.Render(stream);
            long totalSize = stream.GetOffset() - startOffset;
            using (var childStream = new StreamPositionRestorer(stream))
            {
                Size.Value((ushort)totalSize);
                stream.WriteMark(offsetWrite);
                stream.Write(Size);
            }
        }
    }
}
