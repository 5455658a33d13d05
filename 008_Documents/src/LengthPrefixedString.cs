/// <summary>
/// Reads and writes a string as a length flag, an encoding flag, and then the characters. An
/// encoding value of 1 means UTF-16 at two bytes per character, and any other value means Latin-1
/// at one byte per character. Render recomputes both flags from Text each time, so Text is the only
/// state a caller needs to keep current.
/// </summary>
internal class LengthPrefixedString : SizedRecord
{
    [FieldId(0UL)]
    public BitFlag LengthField;
    [FieldId(1UL)]
    public BitFlag EncodingFlag;

    private string text;

    [System.Runtime.CompilerServices.SpecialName]
    public string Text()
    {
        return this.text;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Text(string value)
    {
        this.text = value;
    }

    public LengthPrefixedString(RecordReader reader) : base(reader)
    {
    }

    public LengthPrefixedString(string value)
    {
        this.LengthField = new BitFlag(new System.Nullable<ushort>((ushort)value.Length));
        this.EncodingFlag = new BitFlag(new System.Nullable<byte>((byte)1));
        this.Text(value);
    }

    public override void Render(RecordStreamWriter writer)
    {
        // The length is written from Text on every render, so Text must be set before calling, and
        // changing it is enough to change the output.
        this.LengthField.a(new System.Nullable<byte>((byte)this.Text().Length));
        writer.Write(this.LengthField);
        if (TextHelper.d(this.Text()))
        {
            this.EncodingFlag.a(new System.Nullable<byte>((byte)1));
            writer.Write(this.EncodingFlag);
            writer.Write(System.Text.Encoding.Unicode.GetBytes(this.Text()));
            return;
        }
        this.EncodingFlag.a(new System.Nullable<byte>((byte)0));
        writer.Write(this.EncodingFlag);
        writer.Write(Latin1.GetBytes(this.Text()));
    }

    public override void ReadBody(RecordReader reader)
    {
        this.LengthField = new BitFlag(reader);
        this.EncodingFlag = new BitFlag(reader);
        // If either flag is missing, no characters are read and Text stays null.
        if (!this.LengthField.a().HasValue || !this.EncodingFlag.a().HasValue)
        {
            return;
        }

        byte[] bytes;
        if (this.EncodingFlag.a().Value == 1)
        {
            // A flag of 1 means two bytes per character, so a length of 4 reads 8 bytes as UTF-16.
            bytes = reader.aa(this.LengthField.a().Value * 2ul);
            this.Text(System.Text.Encoding.Unicode.GetString(bytes));
            return;
        }

        // Any other flag value reads one byte per character and decodes it as Latin-1.
        bytes = reader.aa((ulong)this.LengthField.a().Value);
        this.Text(Latin1.GetString(bytes));
    }

    public override string ToString() => this.Text();

    private static readonly System.Text.Encoding Latin1 = System.Text.Encoding.GetEncoding("latin1");
}
