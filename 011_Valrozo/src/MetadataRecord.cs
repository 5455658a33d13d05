/*
 * Record of type 24 that carries a 14-byte header, a key, a block of formula tokens and four
 * strings (author, title, subtitle, description) whose lengths sit in the header. Writing first
 * encodes the token array so that payloadSize is current, sizes the record with GetSize, then
 * emits header, key, token bytes and strings in that order. Reading walks the same order and
 * checks the bytes consumed against RecordSize. When flagZeroFive is set, a key found in KeyNames
 * is stored as its index instead of as text. Several bits live both in their own bool fields and
 * in the flags word, which also packs a 6-bit Index.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

internal class MetadataRecord : RecordBase2, ICloneable
{
    /// <summary>
    /// Bytes 0 to 13 hold the flags word, tag, keyLength, payloadSize, secondaryWord, extra and the
    /// four string lengths, as laid out by WriteHeader and ReadHeader.
    /// </summary>
    private const int HeaderSize = 14;
    /// <summary>
    /// 4032 is 0xFC0, which covers bits 6 to 11 of flags and holds Index in the range 0 to 63.
    /// </summary>
    internal const ushort IndexMask = 4032;
    /// <summary>
    /// Cached token encoding, refreshed by the Items setter in the Long context and again by
    /// WriteFields with the context actually being written.
    /// </summary>
    private byte[] encodedItems;
    private FormulaToken[] items;
    [FieldLayout(1, 4, FieldKind.Packed)]
    private bool flagOneFour;
    [FieldLayout(0, 5, FieldKind.Packed)]
    private bool flagZeroFive;
    [FieldLayout(0, 4, FieldKind.Packed)]
    private bool flagZeroFour;
    [FieldLayout(11, 1)]
    private byte titleLength;
    [FieldLayout(0, 3, FieldKind.Packed)]
    private bool flagZeroThree;
    [FieldLayout(12, 1)]
    private byte subtitleLength;
    [FieldLayout(2, 1)]
    private byte tag;
    [FieldLayout(10, 1)]
    private byte authorLength;
    [FieldLayout(0, 2, FieldKind.Packed)]
    private bool flagZeroTwo;
    [FieldLayout(0, 1, FieldKind.Packed)]
    private bool flagZeroOne;
    [FieldLayout(0, 0, FieldKind.Packed)]
    private bool flagZeroZero;
    [FieldLayout(3, 1)]
    private byte keyLength;
    [FieldLayout(13, 1)]
    private byte descriptionLength;
    private string title = string.Empty;
    private string subtitle = string.Empty;
    private string author = string.Empty;
    private string key = string.Empty;
    private string description = string.Empty;
    [FieldLayout(4, 2)]
    private ushort payloadSize;
    [FieldLayout(8, 2)]
    private ushort extra;
    /// <summary>
    /// Raw flag word; on read bits 0 to 5 and 12 are copied into the bool fields, and on write
    /// those bits are overwritten from the bool fields.
    /// </summary>
    [FieldLayout(0, 2)]
    private ushort flags;
    [FieldLayout(6, 2)]
    private ushort secondaryWord;

    /// <summary>
    /// The position of each name serves as the one-byte index form of a key; the static constructor
    /// fills the table once.
    /// </summary>
    internal static readonly string[] KeyNames;

    public MetadataRecord()
    {
        SetRecordType(24);
    }

    public MetadataRecord(int length) : base(length)
    {
        SetRecordType(24);
    }

    public MetadataRecord(Stream stream, out int bytesRead) : base(stream, out bytesRead)
    {
        SetRecordType(24);
    }

    /// <summary>
    /// Items goes through its setter so that the clone also gets its own encodedItems and
    /// payloadSize, computed in the Long context.
    /// </summary>
    public override object Clone()
    {
        MetadataRecord copy = (MetadataRecord)base.Clone();
        copy.Items(DeepCopyHelper.DeepCloneValueArray(items));
        return copy;
    }

    /// <summary>
    /// Returns 0 for null or empty strings, otherwise the UTF-16 byte count plus one, so "abc"
    /// gives 6 + 1 = 7.
    /// </summary>
    private int GetLength(string value)
    {
        if (value == null)
            return 0;
        if (value.Length <= 0)
            return 0;
        return Encoding.Unicode.GetByteCount(value) + 1;
    }

    /// <summary>
    /// The key costs its UTF-16 bytes plus one, except when flagZeroFive is set and KeyNames
    /// contains it; then it costs two bytes, matching the zero byte and index byte that WriteFields
    /// emits.
    /// </summary>
    internal override int GetSize(SerializationContext context)
    {
        int length = HeaderSize;
        var encoding = Encoding.Unicode;
        if (!FlagZeroFive2())
        {
            length += encoding.GetByteCount(key) + 1;
        }
        else if (Array.IndexOf(KeyNames, key) == -1)
        {
            length += encoding.GetByteCount(key) + 1;
        }
        else
        {
            length += 2;
        }
        length += RecordTable3.ComputeSize(items, context, true);
        length += GetLength(author);
        length += GetLength(title);
        length += GetLength(subtitle);
        return length + GetLength(description);
    }

    /// <summary>
    /// Writes the whole flags word first, then overwrites bits 0 to 5 of the low byte and bit 4 of
    /// the high byte from the bool fields, so those fields take precedence; Index bits 6 to 11 pass
    /// through unchanged.
    /// </summary>
    private void WriteHeader(BinaryAccessor accessor, int offset)
    {
        accessor.WriteUInt16(offset, flags);
        accessor.WriteBool(offset, flagZeroZero, 0);
        accessor.WriteBool(offset, flagZeroOne, 1);
        accessor.WriteBool(offset, flagZeroTwo, 2);
        accessor.WriteBool(offset, flagZeroThree, 3);
        accessor.WriteBool(offset, flagZeroFour, 4);
        accessor.WriteBool(offset, flagZeroFive, 5);
        offset += 1;
        accessor.WriteBool(offset, flagOneFour, 4);
        offset += 1;
        accessor.WriteByte(offset, tag);
        offset += 1;
        accessor.WriteByte(offset, keyLength);
        offset += 1;
        accessor.WriteUInt16(offset, payloadSize);
        offset += 2;
        accessor.WriteUInt16(offset, secondaryWord);
        offset += 2;
        accessor.WriteUInt16(offset, extra);
        offset += 2;
        accessor.WriteByte(offset, authorLength);
        offset += 1;
        accessor.WriteByte(offset, titleLength);
        offset += 1;
        accessor.WriteByte(offset, subtitleLength);
        offset += 1;
        accessor.WriteByte(offset, descriptionLength);
        offset += 1;
    }

    /// <summary>
    /// Tokens are encoded before anything else because WriteHeader stores payloadSize and GetSize
    /// counts the tokens; a null or empty array clears both.
    /// </summary>
    public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
    {
        if (items == null || items.Length <= 0)
        {
            encodedItems = null;
            payloadSize = 0;
        }
        else
        {
            int size;
            encodedItems = ExcelReferenceParser.EncodeTokens(items, out size, context);
            payloadSize = (ushort)size;
        }

        RecordSize = GetSize(context);
        WriteHeader(accessor, offset);
        offset += HeaderSize;

        // Without flagZeroFive the key is always written as a string.
        if (!FlagZeroFive2())
        {
            accessor.WriteStringRef(ref offset, key);
        }
        else
        {
            // In the compact form a zero byte comes first. The key text is then written starting
            // at that same byte, or, for a KeyNames entry, the index goes in the next byte for two
            // bytes in total (index 3 writes 0x00 0x03).
            accessor.WriteByte(offset, (byte)0);
            int index = IndexOfKey(key);
            if (index == -1)
            {
                accessor.WriteStringRef(ref offset, key);
            }
            else
            {
                accessor.WriteByte(offset + 1, (byte)index);
                offset += 2;
            }
        }

        // A zero keyLength is marked by a single zero byte, which ReadFields steps over.
        if (keyLength == 0)
        {
            accessor.WriteByte(offset, (byte)0);
            offset++;
        }

        if (encodedItems != null)
        {
            accessor.WriteByteRange(offset, encodedItems, 0, encodedItems.Length);
            offset += encodedItems.Length;
        }

        // The strings follow the tokens in the fixed order author, title, subtitle, description,
        // the same order that ReadFields reads them.
        accessor.WriteStringRef(ref offset, author);
        accessor.WriteStringRef(ref offset, title);
        accessor.WriteStringRef(ref offset, subtitle);
        accessor.WriteStringRef(ref offset, description);
    }

    /// <summary>
    /// True when IndexOfKey finds the key; a null key throws ArgumentNullException instead of
    /// returning false.
    /// </summary>
    internal static bool IsKnownKey(string key)
    {
        int num = 3;
        if (key == null)
        {
            throw new ArgumentNullException(Module.Decode("\u0259څٞ\u0700ۢހ\u0902नॐ๠ཾྵᙲᙽᙺ᚛ᛔᘏᘖᘒᘔᘚᘜᘞᘠℿ゙㉻㉼ﬥƯƛƥợƥưữÿ䥖䥏䥜䥊䥓䘸䙞䘸䘽䘶䘸䘆䘒䙠䙝䘸䘙䘦䘸䘦䙜䙏䘸䘯䘸䘵䘸䘸䘸䘆䘒䘑䘑䙏䘸䙡䙙䘸", num));
        }

        return IndexOfKey(key) >= 0;
    }

    /// <summary>
    /// Mirrors WriteHeader: each bool comes from its bit in the first two bytes while flags keeps
    /// the full word, so Index reads correctly after loading.
    /// </summary>
    private void ReadHeader(BinaryAccessor accessor, int offset)
    {
        flags = accessor.ReadUInt16(offset);
        flagZeroZero = accessor.HasBit(offset, 0);
        flagZeroOne = accessor.HasBit(offset, 1);
        flagZeroTwo = accessor.HasBit(offset, 2);
        flagZeroThree = accessor.HasBit(offset, 3);
        flagZeroFour = accessor.HasBit(offset, 4);
        flagZeroFive = accessor.HasBit(offset, 5);
        flagOneFour = accessor.HasBit(offset + 1, 4);
        tag = accessor.ReadByte(offset + 2);
        keyLength = accessor.ReadByte(offset + 3);
        payloadSize = accessor.ReadUInt16(offset + 4);
        secondaryWord = accessor.ReadUInt16(offset + 6);
        extra = accessor.ReadUInt16(offset + 8);
        authorLength = accessor.ReadByte(offset + 10);
        titleLength = accessor.ReadByte(offset + 11);
        subtitleLength = accessor.ReadByte(offset + 12);
        descriptionLength = accessor.ReadByte(offset + 13);
    }

    public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
    {
        ReadHeader(accessor, offset);
        int position = offset + HeaderSize;

        // A keyLength of 0 means only the placeholder byte written by WriteFields, so the position
        // steps over it.
        if (keyLength == 0)
        {
            position++;
        }
        else
        {
            key = accessor.ReadFixedString(ref position, keyLength);
        }

        // In the compact form, a one-character key holds a KeyNames index as its character code; a
        // key whose only character has code 2 becomes KeyNames[2]. Codes at or beyond
        // KeyNames.Length stay as read.
        if (FlagZeroFive2() && key.Length == 1 && key[0] < KeyNames.Length)
        {
            key = KeyNames[key[0]];
        }

        try
        {
            // Tokens occupy payloadSize bytes. DecodeTokens returns, through position, the point
            // where the strings start, and the Items setter re-encodes the tokens to refresh
            // encodedItems.
            Items(ExcelReferenceParser.DecodeTokens(accessor, position, payloadSize, out position, context));
        }
        catch (Exception)
        {
            throw;
        }

        // Each string is read with the length stored in the header, which is why the header has to
        // be read first.
        author = accessor.ReadFixedString(ref position, authorLength);
        title = accessor.ReadFixedString(ref position, titleLength);
        subtitle = accessor.ReadFixedString(ref position, subtitleLength);
        description = accessor.ReadFixedString(ref position, descriptionLength);

        // The bytes consumed from offset must equal RecordSize; otherwise a DataException is
        // thrown.
        if (position - offset != RecordSize)
        {
            throw new DataException(Module.Decode("\u0259څٞ\u0700ۢހ\u0902नॐ๠ཾྵᙲᙽᙺ᚛ᛔᘏᘖᘚᘜᘞᘠᘜᘞᘚℿゟ゙㉫㉩㉧㉇㉧㉫㉩ﬡƺʅƛƥœƥƬɓƥøφġበУॊȺȮᛒᛧᛶᛥᛢ஡ಳರ०ሱፔ႟ჟ჉ಶರ୥ලൢၿᓽᑯᑯᑠᑯᑩᑥւ܀ҸӘҺӑӛҪӎӱ䠱䡥䠱䠖䠟䠡䝨䘛䟞䘕䝦䠌䠞䝂䠟䠙䝔䘛䝁䠷䠔䠾䠟䘛䡁䡊䡑䠫䡐䠤䠨䠜䠿䠟䘛䝀䝀䡊䠙䠹䡅䘛", 10));
        }
    }

    /// <summary>
    /// Ordinal, linear scan of KeyNames that returns the first matching position or -1; null
    /// throws, and an empty key returns -1 without scanning.
    /// </summary>
    internal static int IndexOfKey(string key)
    {
        if (key == null)
        {
            throw new ArgumentNullException(Module.Decode("\u0231ڪ۞܆ܜޚऐऽ๜༊ᙨᙥᙥᙦᙖᙲᙼᙘᙧᘮᙛᙦᙢ᙭ᙛᙑᙈᙐ᚜ᚙ᚛ᛔᛜᵢᘸᙠ᚛ᙦᙞᘸὖʈἜᙹἻኽᙹᾞᄂកᚸᙢὰ᚛ἰᙹᚲἡᾞᙺἾᓸᔊᕑᘶᘸᘶᘲᙪᘵᙅᙯᙽᙯᙦᙳᙨᙘᙆᙞᙘᐣᗹᗽᗽᗳᗽᗬᗨˬˌːрଖଙଳାຖໞዸᴟᴢᴵᴶᴢᴿႩጦᢖዺዳᔭᑇᓲᔫᔠᔣᔚᔫᔩᔗᔣᔜᔁᔖᔞᔥᔹᏲᏢᔜᕪᕴᕹᕴᕧᕳᕘᕈጜዝᴧ", 10));
        }

        if (key.Length <= 0)
        {
            return -1;
        }

        for (int num = 0; num < KeyNames.Length; num++)
        {
            if (key == KeyNames[num])
            {
                return num;
            }
        }

        return -1;
    }

    #region Accessors

    /// <summary>
    /// Setting also stores the character count in titleLength as a byte, so counts above 255 wrap
    /// (300 characters store 44); null stores 0.
    /// </summary>
    public string Title
    {
        get
        {
            return title;
        }
        set
        {
            title = value;
            titleLength = title == null ? (byte)0 : (byte)title.Length;
        }
    }

    public byte TitleLength => titleLength;

    /// <summary>
    /// Hides a base member of the same name and reports the token byte count from the header or
    /// from the last encoding.
    /// </summary>
    public new ushort PayloadSize => payloadSize;

    public FormulaToken[] Items()
    {
        return items;
    }

    /// <summary>
    /// Encodes in the Long context right away so that payloadSize and encodedItems follow the
    /// array; null resets both. WriteFields re-encodes with its own context before writing.
    /// </summary>
    public void Items(FormulaToken[] value)
    {
        items = value;
        if (value != null)
        {
            int size;
            encodedItems = ExcelReferenceParser.EncodeTokens(value, out size, SerializationContext.Long);
            payloadSize = (ushort)size;
        }
        else
        {
            payloadSize = 0;
            encodedItems = null;
        }
    }

    /// <summary>
    /// Bits 6 to 11 of flags shifted down, so flags 0x0140 gives 5.
    /// </summary>
    public ushort Index
    {
        get
        {
            return (ushort)(RecordBase2.GetMasked(flags, IndexMask) >> 6);
        }
        set
        {
            // Six bits hold 0 to 63, so larger values throw.
            if (value > 63)
            {
                throw new ArgumentOutOfRangeException(Module.Decode("\x02c6ϰ϶І\u033a\u0344Ϣ\u03be૘\u0b24\u0b2c\u0b3d\u0b43\u0b43\u0b4b\u0b53\u0b5b\u0b63෬System", 6));
            }
            // The value is shifted into bits 6 to 11, so 5 becomes 320 (0x140) under IndexMask.
            RecordBase2.SetMasked(ref flags, IndexMask, (ushort)(value << 6));
        }
    }

    public bool FlagOneFour2
    {
        get
        {
            return flagOneFour;
        }
        set
        {
            flagOneFour = value;
        }
    }

    /// <summary>
    /// Same length rule as Title: the character count cast to a byte, or 0 for null.
    /// </summary>
    public string Subtitle
    {
        get
        {
            return subtitle;
        }
        set
        {
            subtitle = value;
            subtitleLength = subtitle == null ? (byte)0 : (byte)subtitle.Length;
        }
    }

    public byte SubtitleLength => subtitleLength;

    public ushort Extra()
    {
        return extra;
    }

    public void Extra(ushort value)
    {
        extra = value;
    }

    /// <summary>
    /// Switches the key to the compact KeyNames index form in GetSize, WriteFields and ReadFields.
    /// </summary>
    public bool FlagZeroFive2()
    {
        return flagZeroFive;
    }

    public void FlagZeroFive2(bool value)
    {
        flagZeroFive = value;
    }

    public bool FlagZeroFour
    {
        get
        {
            return flagZeroFour;
        }
        set
        {
            flagZeroFour = value;
        }
    }

    public bool FlagZeroThree()
    {
        return flagZeroThree;
    }

    public void FlagZeroThree(bool value)
    {
        flagZeroThree = value;
    }

    public bool FlagZeroTwo()
    {
        return flagZeroTwo;
    }

    public void FlagZeroTwo(bool value)
    {
        flagZeroTwo = value;
    }

    public bool FlagZeroOne2()
    {
        return flagZeroOne;
    }

    public void FlagZeroOne2(bool value)
    {
        flagZeroOne = value;
    }

    public bool FlagZeroZero2()
    {
        return flagZeroZero;
    }

    public void FlagZeroZero2(bool value)
    {
        flagZeroZero = value;
    }

    public byte Tag
    {
        get
        {
            return tag;
        }
        set
        {
            tag = value;
        }
    }

    /// <summary>
    /// Same length rule as Title: the character count cast to a byte, or 0 for null.
    /// </summary>
    public string Author
    {
        get
        {
            return author;
        }
        set
        {
            author = value;
            authorLength = author == null ? (byte)0 : (byte)author.Length;
        }
    }

    public byte TagByte => tag;

    internal override int GetFixedSize() => HeaderSize;

    public string Key()
    {
        return key;
    }

    /// <summary>
    /// A KeyNames entry gets keyLength 1, the single-character index form that ReadFields expands
    /// back to the name; any other key stores its character count cast to a byte. IsKnownKey runs
    /// first and throws on null.
    /// </summary>
    public void Key(string value)
    {
        key = value;
        if (IsKnownKey(key))
        {
            keyLength = 1;
        }
        else if (key != null)
        {
            keyLength = (byte)key.Length;
        }
        else
        {
            keyLength = 0;
        }
    }

    public byte KeywordLength => keyLength;

    public ushort SecondaryWord => secondaryWord;

    /// <summary>
    /// Same length rule as Title: the character count cast to a byte, or 0 for null.
    /// </summary>
    public string Description
    {
        get
        {
            return description;
        }
        set
        {
            description = value;
            descriptionLength = description == null ? (byte)0 : (byte)description.Length;
        }
    }

    public byte DescriptionLength => descriptionLength;

    #endregion Accessors

    /// <summary>
    /// Fills the 14 KeyNames entries once, before the type is first used; their order fixes the
    /// index each key is written with.
    /// </summary>
    static MetadataRecord()
    {
        int num = 4;
        KeyNames = new string[]
        {
            Module.Decode("", num),
            Module.Decode("", num),
            Module.Decode("", num),
            Module.Decode("", num),
            Module.Decode("", num),
            Module.Decode("", num),
            Module.Decode("", num),
            Module.Decode("", num),
            Module.Decode("", num),
            Module.Decode("", num),
            Module.Decode("", num),
            Module.Decode("", num),
            Module.Decode("", num),
            Module.Decode("", num)
        };
    }
}
