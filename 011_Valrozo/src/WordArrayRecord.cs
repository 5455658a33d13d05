/*
 * Defines small binary record types. Each one sets its own record type code in every constructor
 * and turns its fields into bytes at fixed offsets. The RecordBase2 and ExtraBase types do this in
 * WriteFields and ReadFields against a BinaryAccessor and report their sizes through GetSize,
 * GetMinSize and GetMaxSize. The RecordBase types instead build or read their own buffer in
 * Prepare and Restore. In each FieldLayout attribute, the first argument matches the byte offset
 * the read and write code uses; for packed flags, the second argument is the bit number.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;

/// <summary>
/// Record 0xD7: a 4-byte tag followed by a run of ushort words. A new instance holds one word of 0,
/// so GetSize gives 6.
/// </summary>
internal class WordArrayRecord : ExtraBase
{
    private const int HeaderSize = 4;
    private const int WordSize = 2;
    /// <summary>
    /// words must not be null when GetSize or WriteFields runs, because both read its Length.
    /// SetWords stores whatever array it is given.
    /// </summary>
    private ushort[] words;
    [FieldLayout(0, 4, false)]
    private int tag;
    public WordArrayRecord()
    {
        this.words = new ushort[0x1];
        this.SetRecordType(0xd7);
    }
    /// <summary>
    /// All three constructors set the same record type and a one-word array. The other two pass
    /// their arguments straight to the base constructor.
    /// </summary>
    public WordArrayRecord(int hidingFlags) : base(hidingFlags)
    {
        this.words = new ushort[0x1];
        this.SetRecordType(0xd7);
    }
    public WordArrayRecord(Stream tplStream, out int resultLineWrapIndex) : base(tplStream, out resultLineWrapIndex)
    {
        this.words = new ushort[0x1];
        this.SetRecordType(0xd7);
    }
    /// <summary>
    /// 4 bytes of tag plus 2 per word; for example, 3 words give 10.
    /// </summary>
    internal override int GetSize(SerializationContext context)
    {
        return 4 + this.words.Length * 2;
    }
    public override void WriteFields(BinaryAccessor data, int index, SerializationContext context)
    {
        int count = this.words.Length;
        // DataLength is set from GetSize before writing, so it matches the bytes that follow: the
        // tag at index, then each word 2 bytes further on.
        this.DataLength = this.GetSize(context);
        data.WriteInt32(index, this.tag);
        index += 4;
        for (int i = 0; i < count; i++)
        {
            data.WriteUInt16(index, this.words[i]);
            index += 2;
        }
    }
    /// <summary>
    /// Rejects a record whose GetLength() is odd. A length of 9 gives (9 - 2) % 2 = 1 and throws
    /// DataException; a length of 10 passes.
    /// </summary>
    private void ValidateLength()
    {
        int offset = 6;
        if ((this.GetLength() - 2) % 2 != 0)
        {
            throw new DataException(Module.Decode("", offset));
        }
    }
    /// <summary>
    /// The word count comes from DataLength, not from the length argument. DataLength 10 gives (10
    /// - 4) / 2 = 3 words, read from index + 4, + 6 and + 8. The previous array is replaced by a
    /// new one of that size.
    /// </summary>
    public override void ReadFields(BinaryAccessor data, int index, int length, SerializationContext context)
    {
        this.tag = data.ReadInt32(index);
        index += 4;
        this.ValidateLength();
        int count = (this.DataLength - 4) / 2;
        this.words = new ushort[count];
        for (int i = 0; i < count; i++)
        {
            this.words[i] = data.ReadUInt16(index);
            index += 2;
        }
    }
    /// <summary>
    /// Returns the stored array itself, so changing its elements changes what the next WriteFields
    /// writes.
    /// </summary>
    [SpecialName]
    public ushort[] GetWords()
    {
        return this.words;
    }
    [SpecialName]
    public void SetWords(ushort[] value)
    {
        this.words = value;
    }
    [SpecialName]
    internal override int GetMinSize()
    {
        return 4;
    }
    [SpecialName]
    public int GetTag()
    {
        return this.tag;
    }
    [SpecialName]
    public void SetTag(int value)
    {
        this.tag = value;
    }
}
/// <summary>
/// Record 0x1043: 4 bytes. A ushort at offset 0 holds rawValue, which is 65535 on a new record. The
/// ushort at offset 2 has its bits 0 and 1 also exposed as flagOne and flagTwo.
/// </summary>
internal class FlagsRecord : RecordBase2
{
    private const int SerializedSize = 4;
    [FieldLayout(2, 0, FieldKind.Packed)]
    private bool flagOne;
    [FieldLayout(2, 1, FieldKind.Packed)]
    private bool flagTwo;
    [FieldLayout(0, 2)]
    private ushort rawValue;
    [FieldLayout(2, 2)]
    private ushort modeBits;
    public FlagsRecord()
    {
        this.rawValue = 65535;
        this.SetRecordType(0x1043);
    }
    public FlagsRecord(int hidingFlags) : base(hidingFlags)
    {
        this.rawValue = 65535;
        this.SetRecordType(0x1043);
    }
    public FlagsRecord(Stream tplStream, out int resultLineWrapIndex) : base(tplStream, out resultLineWrapIndex)
    {
        this.rawValue = 65535;
        this.SetRecordType(0x1043);
    }
    internal override int GetSize(SerializationContext context)
    {
        return 4;
    }
    public override void WriteFields(BinaryAccessor data, int index, SerializationContext context)
    {
        // Only bits 0 and 1 of modeBits survive the mask (0x0007 becomes 3), and the field itself
        // keeps the masked value. The two WriteBool calls then write flagOne and flagTwo into
        // those same two bits, after the word has been written.
        this.modeBits &= 3;
        data.WriteUInt16(index, this.rawValue);
        data.WriteUInt16(index + 2, this.modeBits);
        data.WriteBool(index + 2, this.flagOne, 0);
        data.WriteBool(index + 2, this.flagTwo, 1);
        this.DataLength = 4;
    }
    /// <summary>
    /// modeBits keeps the whole word as read, while the flags copy its bits 0 and 1. Reading 0x0006
    /// gives modeBits 6, flagOne false and flagTwo true, and writing it back sends 2.
    /// </summary>
    public override void ReadFields(BinaryAccessor data, int index, int length, SerializationContext context)
    {
        this.rawValue = data.ReadUInt16(index);
        this.modeBits = data.ReadUInt16(index + 2);
        this.flagOne = data.HasBit(index + 2, 0);
        this.flagTwo = data.HasBit(index + 2, 1);
    }
    [SpecialName]
    public bool GetFlagOne()
    {
        return this.flagOne;
    }
    [SpecialName]
    public void SetFlagOne(bool value)
    {
        this.flagOne = value;
    }
    [SpecialName]
    public bool GetFlagTwo()
    {
        return this.flagTwo;
    }
    [SpecialName]
    public void SetFlagTwo(bool value)
    {
        this.flagTwo = value;
    }
    [SpecialName]
    public ushort GetRawValue()
    {
        return this.rawValue;
    }
    [SpecialName]
    public void SetRawValue(ushort value)
    {
        if (value != this.rawValue)
        {
            this.rawValue = value;
        }
    }
    /// <summary>
    /// There is no setter; modeBits changes only through ReadFields and the mask in WriteFields.
    /// </summary>
    [SpecialName]
    public ushort GetModeBits()
    {
        return this.modeBits;
    }
}
/// <summary>
/// Record 0x855: 12 bytes on write. The only data is the enabled bit, bit 4 of the 32-bit value at
/// offset 4.
/// </summary>
internal class ReservedRecord : RecordBase2
{
    internal const int MinimumSize = 6;
    internal const int FullSize = 12;
    [FieldLayout(4, 4, FieldKind.Packed)]
    private bool enabled;
    public ReservedRecord()
    {
        this.SetRecordType(0x855);
    }
    public ReservedRecord(int hidingFlags) : base(hidingFlags)
    {
        this.SetRecordType(0x855);
    }
    public ReservedRecord(Stream tplStream, out int resultLineWrapIndex) : base(tplStream, out resultLineWrapIndex)
    {
        this.SetRecordType(0x855);
    }
    internal override int GetSize(SerializationContext context)
    {
        return FullSize;
    }
    public override void WriteFields(BinaryAccessor data, int index, SerializationContext context)
    {
        // The first two bytes repeat the record's own type code, followed by a zero ushort and two
        // zero uints. index2 remembers offset 4 so the enabled bit is set after the zeros, which
        // would otherwise clear it.
        data.WriteUInt16(index, (ushort)(int)this.GetRecordType());
        index += 2;
        data.WriteUInt16(index, (ushort)0);
        index += 2;
        int index2 = index;
        data.WriteUInt32(index, 0u);
        index += 4;
        data.WriteUInt32(index, 0u);
        index += 4;
        data.WriteBool(index2, this.enabled, 4);
    }
    /// <summary>
    /// Skips the first 4 bytes and reads only bit 4 at offset 4; every other byte is rebuilt as
    /// zero on the next write.
    /// </summary>
    public override void ReadFields(BinaryAccessor data, int index, int length, SerializationContext context)
    {
        index += 4;
        this.enabled = data.HasBit(index, 4);
    }
    [SpecialName]
    public bool GetEnabled()
    {
        return this.enabled;
    }
    [SpecialName]
    public void SetEnabled(bool value)
    {
        this.enabled = value;
    }
    [SpecialName]
    internal override int GetMaxSize()
    {
        return FullSize;
    }
    /// <summary>
    /// Returns the same 6 as MinimumSize, while GetSize and GetMaxSize return FullSize (12).
    /// </summary>
    [SpecialName]
    internal override int GetMinSize()
    {
        return 6;
    }
}
/// <summary>
/// Record 0xC8: its whole data is one byte array, copied into the record buffer in Prepare and out
/// of it in Restore.
/// </summary>
internal class PayloadRecord : RecordBase
{
    private byte[] payload;
    public PayloadRecord()
    {
        this.SetRecordType(0xc8);
    }
    public PayloadRecord(int hidingFlags) : base(hidingFlags)
    {
        this.SetRecordType(0xc8);
    }
    public PayloadRecord(Stream tplStream, out int resultLineWrapIndex) : base(tplStream, out resultLineWrapIndex)
    {
        this.SetRecordType(0xc8);
    }
    /// <summary>
    /// Direct mode is switched on only for the copy, and the caller's setting is put back
    /// afterwards. payload must have been set first, by SetPayload or Restore, because its Length
    /// is read.
    /// </summary>
    public override void Prepare(SerializationContext context)
    {
        bool directMode = this.GetDirectMode();
        this.SetDirectMode(true);
        this.DataLength = this.payload.Length;
        this.WriteBytes(0, this.payload, 0, this.DataLength);
        this.SetDirectMode(directMode);
    }
    public override void Restore()
    {
        // Copies DataLength bytes from RawData into a new array, so the payload shares no storage
        // with RawData.
        this.payload = new byte[this.DataLength];
        Array.Copy(this.RawData, 0, this.payload, 0, this.DataLength);
    }
    [SpecialName]
    public byte[] GetPayload()
    {
        return this.payload;
    }
    /// <summary>
    /// Null is rejected with ArgumentNullException. Any other array, including an empty one, is
    /// stored as given, not copied.
    /// </summary>
    [SpecialName]
    public void SetPayload(byte[] value)
    {
        int offset = 0;
        if (value == null)
        {
            throw new ArgumentNullException(Module.Decode("", offset));
        }
        this.payload = value;
    }
}
/// <summary>
/// Record 0x1063: a single ushort whose bits 0 to 3 are also exposed as flags, flagOne at bit 0
/// through flagFour at bit 3. The declaration order differs from the bit order.
/// </summary>
internal class BitFlagsRecord : RecordBase2
{
    private const int SerializedSize = 2;
    [FieldLayout(0, 2, FieldKind.Packed)]
    private bool flagThree;
    [FieldLayout(0, 0, FieldKind.Packed)]
    private bool flagOne;
    [FieldLayout(0, 1, FieldKind.Packed)]
    private bool flagTwo;
    [FieldLayout(0, 3, FieldKind.Packed)]
    private bool flagFour;
    [FieldLayout(0, 2)]
    private ushort flagBits;
    public BitFlagsRecord()
    {
        this.SetRecordType(0x1063);
    }
    public BitFlagsRecord(int hidingFlags) : base(hidingFlags)
    {
        this.SetRecordType(0x1063);
    }
    public BitFlagsRecord(Stream tplStream, out int resultLineWrapIndex) : base(tplStream, out resultLineWrapIndex)
    {
        this.SetRecordType(0x1063);
    }
    internal override int GetSize(SerializationContext context)
    {
        return 2;
    }
    public override void WriteFields(BinaryAccessor data, int index, SerializationContext context)
    {
        // The mask keeps only bits 0 to 3, and the four WriteBool calls then write those same bits
        // from the flags.
        this.flagBits &= 15;
        data.WriteUInt16(index, this.flagBits);
        data.WriteBool(index, this.flagOne, 0);
        data.WriteBool(index, this.flagTwo, 1);
        data.WriteBool(index, this.flagThree, 2);
        data.WriteBool(index, this.flagFour, 3);
        this.DataLength = 2;
    }
    public override void ReadFields(BinaryAccessor data, int index, int length, SerializationContext context)
    {
        // Reading 0x0015 gives flagBits 0x15 with flagOne and flagThree true. Writing it back
        // sends 0x0005, because the mask drops bit 4.
        this.flagBits = data.ReadUInt16(index);
        this.flagOne = data.HasBit(index, 0);
        this.flagTwo = data.HasBit(index, 1);
        this.flagThree = data.HasBit(index, 2);
        this.flagFour = data.HasBit(index, 3);
    }
    [SpecialName]
    public bool GetFlagThree()
    {
        return this.flagThree;
    }
    [SpecialName]
    public void SetFlagThree(bool value)
    {
        this.flagThree = value;
    }
    [SpecialName]
    public bool GetFlagOne()
    {
        return this.flagOne;
    }
    [SpecialName]
    public void SetFlagOne(bool value)
    {
        this.flagOne = value;
    }
    [SpecialName]
    public bool GetFlagTwo()
    {
        return this.flagTwo;
    }
    [SpecialName]
    public void SetFlagTwo(bool value)
    {
        this.flagTwo = value;
    }
    [SpecialName]
    public ushort GetFlagBits()
    {
        return this.flagBits;
    }
    [SpecialName]
    public bool GetFlagFour()
    {
        return this.flagFour;
    }
    [SpecialName]
    public void SetFlagFour(bool value)
    {
        this.flagFour = value;
    }
}
/// <summary>
/// Record 0x1033 with no data: Prepare sets DataLength to 0, and Restore and ReadFields read
/// nothing.
/// </summary>
internal class NoOpRecord : RecordBase
{
    public NoOpRecord()
    {
        this.SetRecordType(0x1033);
    }
    public NoOpRecord(int hidingFlags) : base(hidingFlags)
    {
        this.SetRecordType(0x1033);
    }
    public NoOpRecord(Stream tplStream, out int resultLineWrapIndex) : base(tplStream, out resultLineWrapIndex)
    {
        this.SetRecordType(0x1033);
    }
    public override void Prepare(SerializationContext context)
    {
        this.DataLength = 0;
    }
    public override void Restore()
    {
    }
    public override void ReadFields(BinaryAccessor data, int index, int length, SerializationContext context)
    {
    }
    [SpecialName]
    internal override int GetMaxSize()
    {
        return 0;
    }
}
/// <summary>
/// Record 0x862: a fixed 20-byte layout of a short at 0, ints at 2 and 6, a short at 10, and ints
/// at 12 and 16. GetSize, GetFixedSize, GetMinSize and GetMaxSize all return 20.
/// </summary>
internal class ExtendedInfoRecord : RecordBase2
{
    internal const int RecordLength = 20;
    [FieldLayout(16, 4, true)]
    private int trailerValue;
    [FieldLayout(0, 2, true)]
    private short leadingValue;
    [FieldLayout(2, 4, true)]
    private int firstCount;
    [FieldLayout(6, 4, true)]
    private int secondCount;
    [FieldLayout(12, 4, true)]
    private int lengthField;
    [FieldLayout(10, 2, true)]
    private short flagsShort;
    public ExtendedInfoRecord()
    {
        // lengthField starts at 20 in every constructor. It is written and read like any other
        // field, so a value read back or set with SetLengthField replaces it.
        this.lengthField = 20;
        this.leadingValue = (short)(int)this.GetRecordType();
        this.SetRecordType(0x862);
    }
    public ExtendedInfoRecord(int hidingFlags) : base(hidingFlags)
    {
        this.lengthField = 20;
        this.SetRecordType(0x862);
    }
    public ExtendedInfoRecord(Stream tplStream, out int resultLineWrapIndex) : base(tplStream, out resultLineWrapIndex)
    {
        this.lengthField = 20;
        this.SetRecordType(0x862);
    }
    internal override int GetSize(SerializationContext context)
    {
        return 20;
    }
    public override void WriteFields(BinaryAccessor data, int index, SerializationContext context)
    {
        // Offsets follow the FieldLayout attributes; the fields are written in offset order, not
        // declaration order.
        data.WriteInt16(index, this.leadingValue);
        data.WriteInt32(index + 2, this.firstCount);
        data.WriteInt32(index + 6, this.secondCount);
        data.WriteInt16(index + 10, this.flagsShort);
        data.WriteInt32(index + 12, this.lengthField);
        data.WriteInt32(index + 16, this.trailerValue);
        this.DataLength = 20;
    }
    public override void ReadFields(BinaryAccessor data, int index, int length, SerializationContext context)
    {
        this.leadingValue = data.ReadInt16(index);
        this.firstCount = data.ReadInt32(index + 2);
        this.secondCount = data.ReadInt32(index + 6);
        this.flagsShort = data.ReadInt16(index + 10);
        this.lengthField = data.ReadInt32(index + 12);
        this.trailerValue = data.ReadInt32(index + 16);
    }
    [SpecialName]
    public int GetTrailerValue()
    {
        return this.trailerValue;
    }
    [SpecialName]
    public void SetTrailerValue(int value)
    {
        this.trailerValue = value;
    }
    [SpecialName]
    public short GetLeadingValue()
    {
        return this.leadingValue;
    }
    [SpecialName]
    public void SetLeadingValue(short value)
    {
        this.leadingValue = value;
    }
    [SpecialName]
    internal override int GetFixedSize()
    {
        return 20;
    }
    [SpecialName]
    internal override int GetMaxSize()
    {
        return 20;
    }
    [SpecialName]
    internal override int GetMinSize()
    {
        return 20;
    }
    [SpecialName]
    public int GetFirstCount()
    {
        return this.firstCount;
    }
    [SpecialName]
    public void SetFirstCount(int value)
    {
        this.firstCount = value;
    }
    [SpecialName]
    public int GetSecondCount()
    {
        return this.secondCount;
    }
    [SpecialName]
    public void SetSecondCount(int value)
    {
        this.secondCount = value;
    }
    [SpecialName]
    public short GetFlagsShort()
    {
        return this.flagsShort;
    }
    [SpecialName]
    public void SetFlagsShort(short value)
    {
        this.flagsShort = value;
    }
    [SpecialName]
    public int GetLengthField()
    {
        return this.lengthField;
    }
    [SpecialName]
    public void SetLengthField(int value)
    {
        this.lengthField = value;
    }
}
/// <summary>
/// Record 0xCB: one ushort at offset 0, also reachable as an object through IValueHolder.
/// </summary>
internal class WordRecord4 : RecordBase2, IValueHolder
{
    private const int SerializedSize = 2;
    [FieldLayout(0, 2)]
    private ushort wordValue;
    public WordRecord4()
    {
        this.SetRecordType(0xcb);
    }
    public WordRecord4(int hidingFlags) : base(hidingFlags)
    {
        this.SetRecordType(0xcb);
    }
    public WordRecord4(Stream tplStream, out int resultLineWrapIndex) : base(tplStream, out resultLineWrapIndex)
    {
        this.SetRecordType(0xcb);
    }
    internal override int GetSize(SerializationContext context)
    {
        return 2;
    }
    public override void WriteFields(BinaryAccessor data, int index, SerializationContext context)
    {
        data.WriteUInt16(index, this.wordValue);
        this.DataLength = 2;
    }
    public override void ReadFields(BinaryAccessor data, int index, int length, SerializationContext context)
    {
        this.wordValue = data.ReadUInt16(index);
    }
    [SpecialName]
    internal override int GetMaxSize()
    {
        return 2;
    }
    [SpecialName]
    internal override int GetMinSize()
    {
        return 2;
    }
    [SpecialName]
    object IValueHolder.GetNumber()
    {
        return this.GetNumber();
    }
    /// <summary>
    /// The cast unboxes, so the object must hold exactly a ushort: a boxed int 5 throws
    /// InvalidCastException, while a boxed (ushort)5 is stored.
    /// </summary>
    [SpecialName]
    void IValueHolder.SetNumber(object value)
    {
        this.SetWordValue((ushort)value);
    }
    [SpecialName]
    public ushort GetNumber()
    {
        return this.wordValue;
    }
    [SpecialName]
    public void SetWordValue(ushort value)
    {
        this.wordValue = value;
    }
}
/// <summary>
/// Record 0xC5: a 14-byte header of seven ushorts (version, kind, status, checksum, reserved, count
/// and nameLength at offsets 0 to 12), then an optional Unicode name. A nameLength of 65535 means
/// no name.
/// </summary>
internal class NameTableRecord : RecordBase
{
    internal const ushort NullOffset = 65535;
    private const int HeaderSize = 14;
    private string name;
    [FieldLayout(4, 2)]
    private ushort status;
    [FieldLayout(0, 2)]
    private ushort version;
    [FieldLayout(10, 2)]
    private ushort count;
    [FieldLayout(2, 2)]
    private ushort kind;
    [FieldLayout(12, 2)]
    private ushort nameLength;
    [FieldLayout(6, 2)]
    private ushort checksum;
    [FieldLayout(8, 2)]
    private ushort reserved;
    public NameTableRecord()
    {
        this.nameLength = 65535;
        this.SetRecordType(0xc5);
    }
    public NameTableRecord(int hidingFlags) : base(hidingFlags)
    {
        this.nameLength = 65535;
        this.SetRecordType(0xc5);
    }
    public NameTableRecord(Stream tplStream, out int resultLineWrapIndex) : base(tplStream, out resultLineWrapIndex)
    {
        this.nameLength = 65535;
        this.SetRecordType(0xc5);
    }
    /// <summary>
    /// RawData is replaced by a fresh 14-byte buffer on every call. When a name is present, direct
    /// mode is turned on and the string is written at offset 14, with its byte count added to
    /// DataLength.
    /// </summary>
    public override void Prepare(SerializationContext context)
    {
        this.DataLength = 14;
        this.RawData = new byte[this.DataLength];
        this.WriteUInt16(0, this.version);
        this.WriteUInt16(2, this.kind);
        this.WriteUInt16(4, this.status);
        this.WriteUInt16(6, this.checksum);
        this.WriteUInt16(8, this.reserved);
        this.WriteUInt16(10, this.count);
        this.WriteUInt16(12, this.nameLength);
        if (this.name != null)
        {
            this.SetDirectMode(true);
            this.DataLength += this.WriteUnicodeString(this.DataLength, this.name);
        }
    }
    public override void Restore()
    {
        this.version = this.ReadUInt16(0);
        this.kind = this.ReadUInt16(2);
        this.status = this.ReadUInt16(4);
        this.checksum = this.ReadUInt16(6);
        this.reserved = this.ReadUInt16(8);
        this.count = this.ReadUInt16(10);
        this.nameLength = this.ReadUInt16(12);
        // The name is read from offset 14 with nameLength as its length; 65535 leaves it null.
        if (this.nameLength != 65535)
        {
            this.name = this.ReadString(14, (int)this.nameLength);
            return;
        }
        this.name = null;
    }
    [SpecialName]
    public ushort GetStatus()
    {
        return this.status;
    }
    [SpecialName]
    public void SetStatus(ushort value)
    {
        this.status = value;
    }
    [SpecialName]
    public ushort GetVersion()
    {
        return this.version;
    }
    [SpecialName]
    public void SetVersion(ushort value)
    {
        this.version = value;
    }
    [SpecialName]
    public ushort GetCount()
    {
        return this.count;
    }
    [SpecialName]
    public void SetCount(ushort value)
    {
        this.count = value;
    }
    [SpecialName]
    public ushort GetKind()
    {
        return this.kind;
    }
    [SpecialName]
    public void SetKind(ushort value)
    {
        this.kind = value;
    }
    [SpecialName]
    public string GetName()
    {
        return this.name;
    }
    /// <summary>
    /// Keeps nameLength in step with the name: "Data" sets 4 and null sets 65535.
    /// </summary>
    [SpecialName]
    public void SetName(string value)
    {
        this.name = value;
        if (value != null)
        {
            this.nameLength = (ushort)value.Length;
            return;
        }
        this.nameLength = 65535;
    }
    [SpecialName]
    public ushort GetNameLength()
    {
        return this.nameLength;
    }
    [SpecialName]
    public ushort GetChecksum()
    {
        return this.checksum;
    }
    [SpecialName]
    public void SetChecksum(ushort value)
    {
        this.checksum = value;
    }
    [SpecialName]
    public ushort GetReserved()
    {
        return this.reserved;
    }
    [SpecialName]
    public void SetReserved(ushort value)
    {
        this.reserved = value;
    }
}
/// <summary>
/// Record 0xE2 with no data: Prepare sets DataLength to 0 and Restore calls Reset.
/// </summary>
internal class ZeroLengthRecord : RecordBase
{
    public ZeroLengthRecord()
    {
        this.SetRecordType(0xe2);
    }
    public ZeroLengthRecord(int hidingFlags) : base(hidingFlags)
    {
        this.SetRecordType(0xe2);
    }
    public ZeroLengthRecord(Stream tplStream, out int resultLineWrapIndex) : base(tplStream, out resultLineWrapIndex)
    {
        this.SetRecordType(0xe2);
    }
    public override void Prepare(SerializationContext context)
    {
        this.DataLength = 0;
    }
    public override void Restore()
    {
        this.Reset();
    }
    [SpecialName]
    internal override int GetMaxSize()
    {
        return 0;
    }
    [SpecialName]
    internal override int GetMinSize()
    {
        return 0;
    }
}
/// <summary>
/// Record 0x8C: two ushorts, firstWord at offset 0 and secondWord at offset 2, both 1 on a new
/// record.
/// </summary>
internal class WordPairRecord3 : RecordBase2
{
    private const int SerializedSize = 4;
    [FieldLayout(2, 2)]
    private ushort secondWord;
    [FieldLayout(0, 2)]
    private ushort firstWord;
    public WordPairRecord3()
    {
        this.secondWord = 1;
        this.firstWord = 1;
        this.SetRecordType(0x8c);
    }
    public WordPairRecord3(int hidingFlags) : base(hidingFlags)
    {
        this.secondWord = 1;
        this.firstWord = 1;
        this.SetRecordType(0x8c);
    }
    public WordPairRecord3(Stream tplStream, out int resultLineWrapIndex) : base(tplStream, out resultLineWrapIndex)
    {
        this.secondWord = 1;
        this.firstWord = 1;
        this.SetRecordType(0x8c);
    }
    internal override int GetSize(SerializationContext context)
    {
        return 4;
    }
    public override void WriteFields(BinaryAccessor data, int index, SerializationContext context)
    {
        data.WriteUInt16(index, this.firstWord);
        data.WriteUInt16(index + 2, this.secondWord);
        this.DataLength = 4;
    }
    public override void ReadFields(BinaryAccessor data, int index, int length, SerializationContext context)
    {
        this.firstWord = data.ReadUInt16(index);
        this.secondWord = data.ReadUInt16(index + 2);
    }
    [SpecialName]
    public ushort GetSecondWord()
    {
        return this.secondWord;
    }
    [SpecialName]
    public void SetSecondWord(ushort value)
    {
        this.secondWord = value;
    }
    [SpecialName]
    public ushort GetFirstWord()
    {
        return this.firstWord;
    }
    [SpecialName]
    public void SetFirstWord(ushort value)
    {
        this.firstWord = value;
    }
    [SpecialName]
    internal override int GetMaxSize()
    {
        return 4;
    }
    [SpecialName]
    internal override int GetMinSize()
    {
        return 4;
    }
}
/// <summary>
/// Record 0x100D: a ushort prefix at offset 0, then a string that WriteLengthPrefixedString writes
/// and ReadCountedString reads back from offset 2.
/// </summary>
internal class PrefixedStringRecord : RecordBase2
{
    internal const int KindCode = 3;
    [FieldLayout(2, 1, FieldKind.String)]
    private string text;
    [FieldLayout(0, 2)]
    private ushort prefix;
    public PrefixedStringRecord()
    {
        this.text = string.Empty;
        this.SetRecordType(0x100d);
    }
    public PrefixedStringRecord(int hidingFlags) : base(hidingFlags)
    {
        this.text = string.Empty;
        this.SetRecordType(0x100d);
    }
    public PrefixedStringRecord(Stream tplStream, out int resultLineWrapIndex) : base(tplStream, out resultLineWrapIndex)
    {
        this.text = string.Empty;
        this.SetRecordType(0x100d);
    }
    /// <summary>
    /// 4 bytes plus 2 per character, so "abc" gives 10. text must not be null here; the empty
    /// default gives 4 for a new record.
    /// </summary>
    internal override int GetSize(SerializationContext context)
    {
        return 4 + this.text.Length * 2;
    }
    public override void WriteFields(BinaryAccessor data, int index, SerializationContext context)
    {
        data.WriteUInt16(index, this.prefix);
        int start = index;
        index += 2;
        // index is passed by ref and comes back past the string, so DataLength counts the bytes
        // actually written from start.
        data.WriteLengthPrefixedString(ref index, this.text);
        this.DataLength = index - start;
    }
    public override void ReadFields(BinaryAccessor data, int index, int length, SerializationContext context)
    {
        this.prefix = data.ReadUInt16(index);
        int length2;
        this.text = data.ReadCountedString(index + 2, out length2);
    }
    [SpecialName]
    internal override int GetMinSize()
    {
        return 3;
    }
    [SpecialName]
    public string GetText()
    {
        return this.text;
    }
    [SpecialName]
    public void SetText(string value)
    {
        this.text = value;
    }
    [SpecialName]
    public ushort GetPrefix()
    {
        return this.prefix;
    }
    [SpecialName]
    public void SetPrefix(ushort value)
    {
        this.prefix = value;
    }
}
/// <summary>
/// Record 0xC9: one 8-byte double at offset 0. size is set to 8 in every constructor, and GetSize,
/// GetMinSize and GetMaxSize return it.
/// </summary>
internal class DoubleRecord : RecordBase2, IValueHolder
{
    private int size;
    [FieldLayout(0, 8, FieldKind.Double)]
    private double number;
    public DoubleRecord()
    {
        this.size = 8;
        this.SetRecordType(0xc9);
    }
    public DoubleRecord(int hidingFlags) : base(hidingFlags)
    {
        this.size = 8;
        this.SetRecordType(0xc9);
    }
    public DoubleRecord(Stream tplStream, out int resultLineWrapIndex) : base(tplStream, out resultLineWrapIndex)
    {
        this.size = 8;
        this.SetRecordType(0xc9);
    }
    internal override int GetSize(SerializationContext context)
    {
        return this.size;
    }
    public override void WriteFields(BinaryAccessor data, int index, SerializationContext context)
    {
        data.WriteDouble(index, this.number);
        this.DataLength = this.size;
    }
    public override void ReadFields(BinaryAccessor data, int index, int length, SerializationContext context)
    {
        this.number = data.ReadDouble(index);
    }
    [SpecialName]
    internal override int GetMaxSize()
    {
        return this.size;
    }
    [SpecialName]
    internal override int GetMinSize()
    {
        return this.size;
    }
    [SpecialName]
    object IValueHolder.GetNumber()
    {
        return this.GetNumber();
    }
    [SpecialName]
    void IValueHolder.SetNumber(object value)
    {
        // The cast unboxes, so the object must hold a double: a boxed int 2 throws
        // InvalidCastException, while 2.0 is stored.
        this.SetNumber((double)value);
    }
    [SpecialName]
    public double GetNumber()
    {
        return this.number;
    }
    [SpecialName]
    public void SetNumber(double value)
    {
        this.number = value;
    }
}
/// <summary>
/// Record 0xCE: 8 bytes. Year is at offset 0 and month at offset 2 as ushorts, then day, hour,
/// minute and second as single bytes at offsets 4 to 7.
/// </summary>
internal class DateTimeRecord : RecordBase2, IValueHolder
{
    private const int SerializedSize = 8;
    [FieldLayout(4, 1)]
    private byte day;
    [FieldLayout(5, 1)]
    private byte hour;
    [FieldLayout(6, 1)]
    private byte minute;
    [FieldLayout(7, 1)]
    private byte second;
    [FieldLayout(2, 2)]
    private ushort month;
    [FieldLayout(0, 2)]
    private ushort year;
    public DateTimeRecord()
    {
        this.SetRecordType(0xce);
    }
    public DateTimeRecord(int hidingFlags) : base(hidingFlags)
    {
        this.SetRecordType(0xce);
    }
    public DateTimeRecord(Stream tplStream, out int resultLineWrapIndex) : base(tplStream, out resultLineWrapIndex)
    {
        this.SetRecordType(0xce);
    }
    internal override int GetSize(SerializationContext context)
    {
        return 8;
    }
    public override void WriteFields(BinaryAccessor data, int index, SerializationContext context)
    {
        data.WriteUInt16(index, this.year);
        data.WriteUInt16(index + 2, this.month);
        data.WriteByte(index + 4, this.day);
        data.WriteByte(index + 5, this.hour);
        data.WriteByte(index + 6, this.minute);
        data.WriteByte(index + 7, this.second);
        this.DataLength = 8;
    }
    /// <summary>
    /// Fields are taken straight from the bytes, without the range checks the setters apply.
    /// </summary>
    public override void ReadFields(BinaryAccessor data, int index, int length, SerializationContext context)
    {
        this.year = data.ReadUInt16(index);
        this.month = data.ReadUInt16(index + 2);
        this.day = data.ReadByte(index + 4);
        this.hour = data.ReadByte(index + 5);
        this.minute = data.ReadByte(index + 6);
        this.second = data.ReadByte(index + 7);
    }
    [SpecialName]
    public byte GetDay()
    {
        return this.day;
    }
    /// <summary>
    /// Day is checked only against 1 to 31, not against the month, so 31 is accepted with month 2;
    /// the DateTime built in GetNumber then throws.
    /// </summary>
    [SpecialName]
    public void SetDay(byte value)
    {
        int offset = 5;
        if (value < 1 || value > 31)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", offset), value, Module.Decode("", offset));
        }
        this.day = value;
    }
    [SpecialName]
    public byte GetHour()
    {
        return this.hour;
    }
    [SpecialName]
    public void SetHour(byte value)
    {
        int offset = 15;
        if (value > 23)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", offset), value, Module.Decode("", offset));
        }
        this.hour = value;
    }
    [SpecialName]
    internal override int GetMaxSize()
    {
        return 8;
    }
    [SpecialName]
    internal override int GetMinSize()
    {
        return 8;
    }
    [SpecialName]
    public byte GetMinute()
    {
        return this.minute;
    }
    [SpecialName]
    public void SetMinute(byte value)
    {
        int offset = 2;
        if (value > 59)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", offset), value, Module.Decode("", offset));
        }
        this.minute = value;
    }
    [SpecialName]
    public ushort GetMonth()
    {
        return this.month;
    }
    [SpecialName]
    public void SetMonth(ushort value)
    {
        int offset = 2;
        if (value < 1 || value > 12)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", offset), value, Module.Decode("", offset));
        }
        this.month = value;
    }
    [SpecialName]
    public byte GetSecond()
    {
        return this.second;
    }
    [SpecialName]
    public void SetSecond(byte value)
    {
        int offset = 2;
        if (value > 59)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", offset), value, Module.Decode("", offset));
        }
        this.second = value;
    }
    [SpecialName]
    object IValueHolder.GetNumber()
    {
        // Builds a DateTime with milliseconds 0. The constructor throws
        // ArgumentOutOfRangeException for combinations it rejects, for example a new record whose
        // fields are all 0.
        return new DateTime((int)this.GetYear(), (int)this.GetMonth(), (int)this.GetDay(), (int)this.GetHour(), (int)this.GetMinute(), (int)this.GetSecond(), 0);
    }
    [SpecialName]
    void IValueHolder.SetNumber(object value)
    {
        // Each part goes through its setter and its range check. Milliseconds are dropped, so
        // 12:00:00.750 comes back from GetNumber as 12:00:00.
        DateTime dateTime = (DateTime)value;
        this.SetYear((ushort)dateTime.Year);
        this.SetMonth((ushort)(byte)dateTime.Month);
        this.SetDay((byte)dateTime.Day);
        this.SetHour((byte)dateTime.Hour);
        this.SetMinute((byte)dateTime.Minute);
        this.SetSecond((byte)dateTime.Second);
    }
    [SpecialName]
    public ushort GetYear()
    {
        return this.year;
    }
    /// <summary>
    /// Year has no range check.
    /// </summary>
    [SpecialName]
    public void SetYear(ushort value)
    {
        this.year = value;
    }
}
