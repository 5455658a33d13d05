/*
 * Reads and writes length-prefixed strings whose characters follow in UTF-16 or Latin-1.
 * VariableString can be built from text, read whole through ReadBody, or read with a character cap
 * from the caller; each path fills LengthPrefix, EncodingFlag, Bytes and the decoded Text. Render
 * ignores the stored fields and rebuilds the prefix and flag from Text, so Text alone decides what
 * is written. A zero-length string is written and read as the prefix alone, with no flag byte.
 * PlainVariableString adds no behaviour of its own and passes both of its constructors straight to
 * VariableString.
 */
namespace Valrozo.Documents.Spreadsheets.Formats {
/// <summary>
/// A string with a 16-bit length prefix, then a flag byte whose bit 0 chooses UTF-16 (1) or Latin-1
/// (0), then the characters.
/// </summary>
internal class VariableString : SizedRecord
{
    [FieldId(0UL)]
    public BitField LengthPrefix;
    [FieldId(1UL)]
    [FieldPosition(1u)]
    [FieldOrder(1u)]
    public BitFlag EncodingFlag;
    [FieldPosition(7u)]
    [FieldId(2UL)]
    public BitFlag Terminator;
    [FieldMarker]
    [FieldId(3UL)]
    public ByteArrayValue Bytes;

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
    public VariableString(string value)
    {
        // A null value gets only a zero LengthPrefix and leaves the flags, bytes and Text unset.
        if (value != null)
        {
            this.LengthPrefix = new BitField((ushort)value.Length);
            this.Terminator = new BitFlag(new System.Nullable<byte>((byte)0));
            // When TextHelper.d accepts the value, bit 0 of the flag is set and the bytes are
            // UTF-16; otherwise they are Latin-1.
            if (TextHelper.d(value))
            {
                this.EncodingFlag = new BitFlag(new System.Nullable<byte>((byte)0));
                this.EncodingFlag.a((byte)1, 0, 1);
                this.Bytes = new ByteArrayValue(System.Text.Encoding.Unicode.GetBytes(value));
            }
            else
            {
                this.EncodingFlag = new BitFlag(new System.Nullable<byte>((byte)0));
                this.EncodingFlag.a((byte)0, 0, 1);
                this.Bytes = new ByteArrayValue(Latin1.GetBytes(value));
            }
            this.Text(value);
            return;
        }
        this.LengthPrefix = new BitField(0);
    }
    public VariableString(RecordReader reader) : base(reader)
    {
    }
    /// <summary>
    /// The caller's count is clamped down to the prefix: a prefix of 5 with a count of 8 reads 5
    /// characters, while a count of 3 reads only 3. Unlike ReadBody, the flag byte is read here
    /// even when the prefix is zero.
    /// </summary>
    public VariableString(RecordReader reader, uint characterCount)
    {
        this.SetOffset(reader.i());
        this.LengthPrefix = new BitField(reader);
        BitFlag flagBits = new BitFlag(reader);
        ushort flag;
        flagBits.a(out flag, 0, 1);
        this.EncodingFlag = new BitFlag(new System.Nullable<ushort>(flag));

        System.Nullable<ushort> length = this.LengthPrefix.Value();
        if (characterCount > length.GetValueOrDefault() && length.HasValue)
        {
            characterCount = this.LengthPrefix.Value().Value;
        }

        if (this.EncodingFlag != null && this.EncodingFlag.a().HasValue)
        {
            System.Nullable<byte> encoding = this.EncodingFlag.a();
            if (encoding.GetValueOrDefault() == 1 && encoding.HasValue)
            {
                // UTF-16 takes two bytes per character, so 5 characters read 10 bytes.
                this.Bytes = new ByteArrayValue(reader, (ulong)(characterCount * 2u));
                this.Text(System.Text.Encoding.Unicode.GetString(this.Bytes.GetByteArray()));
            }
            else
            {
                System.Nullable<byte> singleByte = this.EncodingFlag.a();
                if (singleByte.GetValueOrDefault() == 0 && singleByte.HasValue)
                {
                    this.Bytes = new ByteArrayValue(reader, (ulong)characterCount);
                    this.Text(Latin1.GetString(this.Bytes.GetByteArray()));
                }
            }
        }

        // The size is the number of bytes consumed since the offset recorded at the start.
        this.SetSize(reader.i() - this.GetOffset());
    }
    public override void Render(RecordStreamWriter writer)
    {
        // The prefix always comes from Text's current length, and is 0 when Text is null.
        int length;
        if (this.Text() != null)
        {
            length = this.Text().Length;
        }
        else
        {
            length = 0;
        }
        BitField lengthField = new BitField(length);
        writer.Write(lengthField);
        System.Nullable<ushort> written = lengthField.Value();
        // A zero length writes only the prefix, with no flag byte, which matches ReadBody stopping
        // after the prefix when it reads zero.
        if (written.GetValueOrDefault() > 0 && written.HasValue)
        {
            BitFlag flag = new BitFlag(new System.Nullable<byte>((byte)0));
            if (TextHelper.d(this.Text()))
            {
                flag.a((byte)1, 0, 1);
                writer.Write(flag);
                if (this.Text() != null && this.Text().Length >= 0)
                {
                    writer.Write(System.Text.Encoding.Unicode.GetBytes(this.Text()));
                    return;
                }
            }
            else
            {
                flag.a((byte)0, 0, 1);
                writer.Write(flag);
                if (this.Text() != null && this.Text().Length >= 0)
                {
                    writer.Write(Latin1.GetBytes(this.Text()));
                }
            }
        }
    }
    public override string ToString()
    {
        return this.Text();
    }

    public string a()
    {
        return this.Text();
    }
    public override void ReadBody(RecordReader reader)
    {
        this.LengthPrefix = new BitField(reader);
        System.Nullable<ushort> length = this.LengthPrefix.Value();
        // A zero or missing length ends the read with only the prefix consumed; EncodingFlag,
        // Bytes and Text stay unset.
        if (length.GetValueOrDefault() <= 0 || !length.HasValue)
        {
            return;
        }

        BitFlag flagBits = new BitFlag(reader);
        ushort flag;
        flagBits.a(out flag, 0, 1);
        this.EncodingFlag = new BitFlag(new System.Nullable<ushort>(flag));
        if (this.EncodingFlag == null)
        {
            return;
        }

        if (!this.EncodingFlag.a().HasValue)
        {
            return;
        }
        System.Nullable<byte> encoding = this.EncodingFlag.a();
        if (encoding.GetValueOrDefault() == 1 && encoding.HasValue)
        {
            // The byte count comes from the prefix: two bytes per character for UTF-16, so a
            // prefix of 6 reads 12 bytes.
            this.Bytes = new ByteArrayValue(reader, (ulong)(this.LengthPrefix.Value().Value * 2));
            this.Text(System.Text.Encoding.Unicode.GetString(this.Bytes.GetByteArray()));
            return;
        }
        System.Nullable<byte> singleByte = this.EncodingFlag.a();
        if (singleByte.GetValueOrDefault() == 0 && singleByte.HasValue)
        {
            // Latin-1 uses one byte per character, so the byte count equals the prefix.
            this.Bytes = new ByteArrayValue(reader, (ulong)this.LengthPrefix.Value().Value);
            this.Text(Latin1.GetString(this.Bytes.GetByteArray()));
        }
    }

    private static readonly System.Text.Encoding Latin1 = System.Text.Encoding.GetEncoding("latin1");
}

internal class PlainVariableString : VariableString
{
    public PlainVariableString(string value) : base(value)
    {
    }
    public PlainVariableString(RecordReader reader) : base(reader)
    {
    }
}
}
