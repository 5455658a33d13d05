/// <summary>
/// Reads and writes a string whose character count is supplied by the caller rather than stored in
/// the stream. A leading flag byte comes first; its bit 0 selects two bytes per character, decoded
/// as UTF-16, or one byte per character, decoded as Latin-1. The reading constructor records the
/// start offset, runs ReadBody and stores the number of bytes consumed as the size. Render writes
/// the flag byte and the encoded characters but no count, so whoever reads it back must know the
/// count.
/// </summary>
internal class FixedString : SizedRecord
{
    [FieldId(0UL)]
    [FieldOrder(1u)]
    [FieldPosition(1u)]
    public BitFlag LengthField;

    [FieldPosition(7u)]
    [FieldId(1UL)]
    public BitFlag EncodingFlag;

    [FieldMarker]
    [FieldId(2UL)]
    public ByteArrayValue Bytes;

    public ulong ByteCount;

    private string text;

    public override void ReadBody(RecordReader reader)
    {
        // Only bit 0 of the leading flag byte is kept, and it picks the encoding of the characters
        // that follow.
        BitFlag flagBits = new BitFlag(reader);
        ushort flag;
        flagBits.a(out flag, 0, 1);
        this.LengthField = new BitFlag(new System.Nullable<ushort>(flag));

        if (this.LengthField == null)
        {
            return;
        }
        if (!this.LengthField.a().HasValue)
        {
            return;
        }

        System.Nullable<byte> encoding = this.LengthField.a();
        System.Nullable<byte> singleByte;
        if (encoding.GetValueOrDefault() == 1 && encoding.HasValue)
        {
            // ByteCount counts characters, so UTF-16 reads twice as many bytes: a count of 5 reads
            // 10 bytes.
            this.Bytes = new ByteArrayValue(reader, this.ByteCount * 2ul);
            this.Text(System.Text.Encoding.Unicode.GetString(this.Bytes.GetByteArray()));
            return;
        }

        singleByte = this.LengthField.a();
        if (singleByte.GetValueOrDefault() == 0)
        {
            // With bit 0 clear, one byte is read per character and decoded as Latin-1.
            this.Bytes = new ByteArrayValue(reader, this.ByteCount);
            this.Text(Latin1.GetString(this.Bytes.GetByteArray()));
        }
    }

    public override void Render(RecordStreamWriter writer)
    {
        BitFlag flag = new BitFlag(new System.Nullable<byte>((byte)0));
        // When TextHelper.d accepts the text, bit 0 is set and UTF-16 bytes follow; otherwise bit
        // 0 stays clear and single-byte bytes follow.
        if (TextHelper.d(this.Text()))
        {
            flag.a((byte)1, 0, 1);
            writer.Write(flag);
            if (this.Text() == null || this.Text().Length < 0)
            {
                return;
            }
            writer.Write(System.Text.Encoding.Unicode.GetBytes(this.Text()));
            return;
        }

        flag.a((byte)0, 0, 1);
        writer.Write(flag);

        if (this.Text() != null && this.Text().Length >= 0)
        {
            writer.Write(System.Text.Encoding.ASCII.GetBytes(this.Text()));
        }
    }

    public override string ToString()
    {
        return this.Text();
    }

    /// <summary>
    /// The size set afterwards is the reader's position minus the recorded offset, that is, the
    /// bytes this read consumed.
    /// </summary>
    public FixedString(RecordReader reader, ulong byteCount)
    {
        this.ByteCount = byteCount;
        this.SetOffset(reader.i());
        this.ReadBody(reader);
        this.SetSize(reader.i() - this.GetOffset());
    }

    public FixedString(string value)
    {
        this.EncodingFlag = new BitFlag(new System.Nullable<byte>((byte)0));
        if (TextHelper.d(value))
        {
            this.LengthField = new BitFlag(new System.Nullable<byte>((byte)0));
            this.LengthField.a((byte)1, 0, 1);
            this.Text(value);
            return;
        }
        this.LengthField = new BitFlag(new System.Nullable<byte>((byte)0));
        this.LengthField.a((byte)0, 0, 1);
        this.Text(value);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string Text() => this.text;

    [System.Runtime.CompilerServices.SpecialName]
    public void Text(string value) => this.text = value;

    private static readonly System.Text.Encoding Latin1 = System.Text.Encoding.GetEncoding("latin1");
}
