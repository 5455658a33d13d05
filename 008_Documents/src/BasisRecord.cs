/*
 * Defines binary record layouts that are read field by field from a RecordReader and written back
 * with a RecordStreamWriter. Each class's ReadBody and Render walk the same fields in the same
 * order, so a record read and then rendered comes out in that layout again. The
 * BiffRecordSpecification subclasses also register FieldDescriptors in InitializeDefaults, so each
 * field can be reached by name or index through a paired setter and getter. The SizedRecord
 * subclasses pack several small values into one byte or 32-bit word with GetBits and SetBits. Some
 * records decide which optional parts exist from a value read earlier, such as an encryption type,
 * a password word or an item count.
 */
using System;

/// <summary>
/// Five fixed fields follow the inherited RecordType and RecordSize. The stream order follows the
/// FieldId numbers, not the declaration order: Ifnt (id 6) is declared first but read and written
/// last.
/// </summary>
internal class BasisRecord : BiffRecordSpecification
{
    [FieldId(2UL)]
    public BitField DmixBasis;

    [FieldId(3UL)]
    public BitField DmiyBasis;

    [FieldId(6UL)]
    public WordFieldValue Ifnt;

    [FieldId(5UL)]
    public BitField Scab;

    [FieldId(4UL)]
    public BitField TwpHeightBasis;

    public BasisRecord()
    {
    }

    public BasisRecord(RecordReader vals)
        : base(vals)
    {
    }

    /// <summary>
    /// Each descriptor's index matches its array slot and its FieldId, and slots 0 and 1 cover the
    /// inherited RecordType and RecordSize. Casting the same method name to NotifyEventHandler
    /// picks the overload that takes an object (the setter), and casting it to ComputeDelegate
    /// picks the overload that returns one (the getter).
    /// </summary>
    public override void InitializeDefaults()
    {
        FieldDescriptor[] array = new FieldDescriptor[7];
        array[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), (NotifyEventHandler)RecordTypeValue, (ComputeDelegate)RecordTypeValue);
        array[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), (NotifyEventHandler)RecordSizeValue, (ComputeDelegate)RecordSizeValue);
        array[2] = new FieldDescriptor("dmixBasis", "dmixBasis", 2, typeof(BitField), (NotifyEventHandler)DmixBasisValue, (ComputeDelegate)DmixBasisValue);
        array[3] = new FieldDescriptor("dmiyBasis", "dmiyBasis", 3, typeof(BitField), (NotifyEventHandler)DmiyBasisValue, (ComputeDelegate)DmiyBasisValue);
        array[4] = new FieldDescriptor("twpHeightBasis", "twpHeightBasis", 4, typeof(BitField), (NotifyEventHandler)TwpHeightBasisValue, (ComputeDelegate)TwpHeightBasisValue);
        array[5] = new FieldDescriptor("scab", "scab", 5, typeof(BitField), (NotifyEventHandler)ScabValue, (ComputeDelegate)ScabValue);
        array[6] = new FieldDescriptor("ifnt", "ifnt", 6, typeof(WordFieldValue), (NotifyEventHandler)IfntValue, (ComputeDelegate)IfntValue);
        SetAnnotations(array);
    }

    /// <summary>
    /// The order of these reads is the wire order, and each constructor takes its bytes from the
    /// reader where the previous one stopped, so moving one line shifts every field after it.
    /// </summary>
    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        DmixBasis = new BitField(reader);
        DmiyBasis = new BitField(reader);
        TwpHeightBasis = new BitField(reader);
        Scab = new BitField(reader);
        Ifnt = new WordFieldValue(reader);
    }

    /// <summary>
    /// Must mirror ReadBody step for step. Ifnt is handed over as a BitField, so it goes through
    /// the same Write overload as the other fields.
    /// </summary>
    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write(DmixBasis);
        writer.Write(DmiyBasis);
        writer.Write(TwpHeightBasis);
        writer.Write(Scab);
        writer.Write((BitField)Ifnt);
    }

    /// <summary>
    /// Each setter casts the boxed value to the field's type, so passing a value of another type
    /// through a descriptor throws InvalidCastException instead of storing it.
    /// </summary>
    private void RecordTypeValue(object value) { RecordType = (BitField)value; }
    private object RecordTypeValue() { return RecordType; }
    private void RecordSizeValue(object value) { RecordSize = (BitField)value; }
    private object RecordSizeValue() { return RecordSize; }
    private void DmixBasisValue(object value) { DmixBasis = (BitField)value; }
    private object DmixBasisValue() { return DmixBasis; }
    private void DmiyBasisValue(object value) { DmiyBasis = (BitField)value; }
    private object DmiyBasisValue() { return DmiyBasis; }
    private void TwpHeightBasisValue(object value) { TwpHeightBasis = (BitField)value; }
    private object TwpHeightBasisValue() { return TwpHeightBasis; }
    private void ScabValue(object value) { Scab = (BitField)value; }
    private object ScabValue() { return Scab; }
    private void IfntValue(object value) { Ifnt = (WordFieldValue)value; }
    private object IfntValue() { return Ifnt; }
}

/// <summary>
/// After the common type and size, the body starts with a nested FrtHeader2 that reads and renders
/// itself, followed by seven fixed fields.
/// </summary>
internal class FeatureRecord : BiffRecordSpecification
{
    [FieldId(2UL)]
    public FrtHeader2 FrtHeader; //frtHeader

    [FieldId(3UL)]
    public BitField Isf; //isf

    [FieldId(4UL)]
    public BitFlag Reserved1; //reserved1

    [FieldId(5UL)]
    public UInt32Field Reserved2; //reserved2

    [FieldId(6UL)]
    public BitField Cref; //cref

    [FieldId(7UL)]
    public UInt32Field CbFeatData; //cbFeatData

    [FieldId(8UL)]
    public BitField Reserved3; //reserved3

    public System.Collections.Generic.List<FeatureEntry> Features;

    public FeatureRecord()
    {
    }

    public FeatureRecord(RecordReader vals)
        : base(vals)
    {
    }

    /// <summary>
    /// Nine descriptors: the two inherited header fields and the seven declared fields with
    /// FieldIds 2 to 8. The Features list has no descriptor and is not touched by ReadBody or
    /// Render.
    /// </summary>
    public override void InitializeDefaults()
    {
        FieldDescriptor[] array = new FieldDescriptor[9];
        array[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), (NotifyEventHandler)RecordTypeValue, (ComputeDelegate)RecordTypeValue);
        array[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), (NotifyEventHandler)RecordSizeValue, (ComputeDelegate)RecordSizeValue);
        array[2] = new FieldDescriptor("frtHeader", "frtHeader", 2, typeof(FrtHeader2), (NotifyEventHandler)FrtHeaderValue, (ComputeDelegate)FrtHeaderValue);
        array[3] = new FieldDescriptor("isf", "isf", 3, typeof(BitField), (NotifyEventHandler)IsfValue, (ComputeDelegate)IsfValue);
        array[4] = new FieldDescriptor("reserved1", "reserved1", 4, typeof(BitFlag), (NotifyEventHandler)Reserved1Value, (ComputeDelegate)Reserved1Value);
        array[5] = new FieldDescriptor("reserved2", "reserved2", 5, typeof(UInt32Field), (NotifyEventHandler)Reserved2Value, (ComputeDelegate)Reserved2Value);
        array[6] = new FieldDescriptor("cref", "cref", 6, typeof(BitField), (NotifyEventHandler)CrefValue, (ComputeDelegate)CrefValue);
        array[7] = new FieldDescriptor("cbFeatData", "cbFeatData", 7, typeof(UInt32Field), (NotifyEventHandler)CbFeatDataValue, (ComputeDelegate)CbFeatDataValue);
        array[8] = new FieldDescriptor("reserved3", "reserved3", 8, typeof(BitField), (NotifyEventHandler)Reserved3Value, (ComputeDelegate)Reserved3Value);
        SetAnnotations(array);
    }

    /// <summary>
    /// The read order matches the descriptor order: isf, reserved1 and reserved2 come straight
    /// after frtHeader in the stream and among the descriptors. Render must keep
    /// this stream order.
    /// </summary>
    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        FrtHeader = new FrtHeader2(reader);
        Isf = new BitField(reader);
        Reserved1 = new BitFlag(reader);
        Reserved2 = new UInt32Field(reader);
        Cref = new BitField(reader);
        CbFeatData = new UInt32Field(reader);
        Reserved3 = new BitField(reader);
    }

    /// <summary>
    /// FrtHeader writes itself into the same writer right after the size, so its length decides
    /// where Isf starts in the output.
    /// </summary>
    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(RecordType);
        writer.Write(RecordSize);
        FrtHeader.Render(writer);
        writer.Write(Isf);
        writer.Write(Reserved1);
        writer.Write(Reserved2);
        writer.Write(Cref);
        writer.Write(CbFeatData);
        writer.Write(Reserved3);
    }

    /// <summary>
    /// The accessor methods are listed in a different order from the fields. This has no effect,
    /// because each descriptor binds to its own pair by delegate.
    /// </summary>
    private void RecordTypeValue(object value) { RecordType = (BitField)value; }
    private object RecordTypeValue() { return RecordType; }
    private void RecordSizeValue(object value) { RecordSize = (BitField)value; }
    private object RecordSizeValue() { return RecordSize; }
    private void FrtHeaderValue(object value) { FrtHeader = (FrtHeader2)value; }
    private object FrtHeaderValue() { return FrtHeader; }
    private void CrefValue(object value) { Cref = (BitField)value; }
    private object CrefValue() { return Cref; }
    private void CbFeatDataValue(object value) { CbFeatData = (UInt32Field)value; }
    private object CbFeatDataValue() { return CbFeatData; }
    private void Reserved3Value(object value) { Reserved3 = (BitField)value; }
    private object Reserved3Value() { return Reserved3; }
    private void IsfValue(object value) { Isf = (BitField)value; }
    private object IsfValue() { return Isf; }
    private void Reserved1Value(object value) { Reserved1 = (BitFlag)value; }
    private object Reserved1Value() { return Reserved1; }
    private void Reserved2Value(object value) { Reserved2 = (UInt32Field)value; }
    private object Reserved2Value() { return Reserved2; }
}

/// <summary>
/// The first 32-bit word of this record holds two values. FlagBit sits in bit 0 and ValueBits fills
/// the remaining 31 bits, as the FieldPosition widths 1 and 31 show. Length, Data and a nested
/// ReferenceRecord2 follow it.
/// </summary>
internal class ExtendedHeader : SizedRecord
{
    [FieldPosition(1u)]
    [FieldOrder(4u)]
    [FieldId(0UL)]
    public BitFlag FlagBit;

    [FieldId(1UL)]
    [FieldPosition(31u)]
    public UInt32Field ValueBits;

    [FieldId(2UL)]
    public UInt32Field Length;

    [FieldId(3UL)]
    public VariableString Data;

    [FieldId(4UL)]
    public ReferenceRecord2 Nested;

    public ExtendedHeader(RecordReader x)
        : base(x)
    {
    }

    /// <summary>
    /// Reads one word and splits it, then reads the other parts in sequence from the same reader.
    /// </summary>
    public override void ReadBody(RecordReader reader)
    {
        UInt32Field obj = new UInt32Field(reader);
        // The arguments are the start bit and the width. For example, a word with bit 0 set and 2
        // in bits 1 to 31 gives FlagBit 1 and ValueBits 2.
        obj.GetBits(out byte value, 0, 1);
        this.FlagBit = new BitFlag(value);
        obj.GetBits(out uint value2, 1, 31);
        this.ValueBits = new UInt32Field(value2);
        this.Length = new UInt32Field(reader);
        this.Data = new VariableString(reader);
        this.Nested = new ReferenceRecord2(reader);
    }

    /// <summary>
    /// Rebuilds the packed word from the two fields rather than from stored bytes, so edits to
    /// FlagBit or ValueBits show up in the output. Both fields must hold a value, or Nullable.Value
    /// throws InvalidOperationException.
    /// </summary>
    public override void Render(RecordStreamWriter x)
    {
        // Starting from zero means every bit written comes from a field. Bits outside the value a
        // field contributes are not kept from the read.
        UInt32Field bits = new UInt32Field(0u);
        bits.SetBits(this.FlagBit.Value().Value, 0, 1);
        bits.SetBits(this.ValueBits.Value().Value, 1, 31);
        x.Write(bits);
        x.Write((UInt32Field)this.Length);
        this.Data.Render(x);
        this.Nested.Render(x);
    }
}

/// <summary>
/// A 32-bit header followed by a body that this code does not break into fields.
/// </summary>
internal class ReferenceRecord2 : SizedRecord
{
    [FieldId(0UL)]
    public UInt32Field Header;

    [FieldId(1UL)]
    public UnsupportedBody Payload;

    public ReferenceRecord2(RecordReader x)
        : base(x)
    {
    }

    public override void ReadBody(RecordReader reader)
    {
        Header = new UInt32Field(reader);
        Payload = new UnsupportedBody(reader);
    }

    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(Header);
        Payload.Render(writer);
    }
}

/// <summary>
/// Defines no ReadBody or Render of its own, so reading and writing this body are left entirely to
/// SizedRecord.
/// </summary>
internal class UnsupportedBody : SizedRecord
{
    public UnsupportedBody(RecordReader x) : base(x) { }
}

/// <summary>
/// A 32-bit header, a one-byte item count, and then that many packed FlagByte entries.
/// </summary>
internal class EntryListBlock : SizedRecord
{
    [FieldId(0UL)]
    public UInt32Field Header;

    [FieldId(1UL)]
    public BitFlag Count;

    [FieldId(2UL)]
    public System.Collections.Generic.List<FlagByte> Items;

    public EntryListBlock(RecordReader x) : base(x) { }

    public override void ReadBody(RecordReader reader)
    {
        Header = new UInt32Field(reader);
        Count = new BitFlag(reader);
        Items = new System.Collections.Generic.List<FlagByte>();
        // A missing or zero count leaves Items as an empty list rather than null, and nothing
        // after the count byte is read.
        if (!Count.Value().HasValue || Count.Value().Value <= 0)
        {
            return;
        }

        // With a count of 3, three FlagByte entries are built one after another, each taking the
        // next byte from the reader.
        for (int i = 0; i < Count.Value().Value; i++)
        {
            Items.Add(new FlagByte(reader));
        }
    }

    /// <summary>
    /// The count is written from the list, not from the value that was read, so the output always
    /// matches the entries that follow it.
    /// </summary>
    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(Header);
        if (Items != null && Items.Count > 0)
        {
            // Count is overwritten in place before it is written, so after Render the record's
            // Count matches Items.Count cast to a byte.
            Count.Value((byte)Items.Count);
            writer.Write(Count);
            for (int i = 0; i < Items.Count; i++)
            {
                Items[i].Render(writer);
            }
        }
        else 
        {
            // A null or empty list is written as a count of 0, so reading it back gives an empty
            // Items list. Count itself must be non-null here.
            Count.Value((byte)0);
            writer.Write(Count);
        }
    }
}

/// <summary>
/// Unpacks one byte into two single-bit flags (bits 0 and 1) and a six-bit Code (bits 2 to 7). The
/// widths 1 + 1 + 6 fill the byte. Extra is not read or written here.
/// </summary>
internal class FlagByte : SizedRecord
{
    [FieldOrder(1u)]
    [FieldPosition(1u)]
    [FieldId(0UL)]
    public BitFlag IsFirst;

    [FieldPosition(1u)]
    [FieldId(1UL)]
    public BitFlag IsLast;

    [FieldId(2UL)]
    [FieldPosition(6u)]
    public BitFlag Code;

    public ByteArrayValue Extra;

    public FlagByte(RecordReader x) : base(x) { }

    /// <summary>
    /// Reads a single byte and splits it by start bit and width. For example, IsFirst 1, IsLast 0
    /// and Code 5 come from a byte with bit 0 set, bit 1 clear and 5 in bits 2 to 7.
    /// </summary>
    public override void ReadBody(RecordReader reader)
    {
        BitFlag obj = new BitFlag(reader);
        obj.GetBits(out byte value, 0, 1);
        this.IsFirst = new BitFlag(value);
        obj.GetBits(out byte value2, 1, 1);
        this.IsLast = new BitFlag(value2);
        obj.GetBits(out byte value3, 2, 6);
        this.Code = new BitFlag(value3);
    }

    /// <summary>
    /// Rebuilds the byte from zero out of the three fields, which must all hold values. Code must
    /// fit in six bits to land only in bits 2 to 7.
    /// </summary>
    public override void Render(RecordStreamWriter x)
    {
        BitFlag obj = new BitFlag((byte)0);
        obj.SetBits(this.IsFirst.Value().Value, 0, 1);
        obj.SetBits(this.IsLast.Value().Value, 1, 1);
        obj.SetBits(this.Code.Value().Value, 2, 6);
        x.Write(obj);
    }
}

/// <summary>
/// One 32-bit word holding eight single-bit flags in bits 0 to 7 and a 24-bit Reserved value in
/// bits 8 to 31.
/// </summary>
internal class OptionFlags : SizedRecord
{
    [FieldOrder(4u)]
    [FieldPosition(1u)]
    [FieldId(0UL)]
    public BitFlag Flag0;

    [FieldId(1UL)]
    [FieldPosition(1u)]
    public BitFlag Flag1;

    [FieldId(2UL)]
    [FieldPosition(1u)]
    public BitFlag Flag2;

    [FieldId(3UL)]
    [FieldPosition(1u)]
    public BitFlag Flag3;

    [FieldId(4UL)]
    [FieldPosition(1u)]
    public BitFlag Flag4;

    [FieldId(5UL)]
    [FieldPosition(1u)]
    public BitFlag Flag5;

    [FieldId(6UL)]
    [FieldPosition(1u)]
    public BitFlag Flag6;

    [FieldId(7UL)]
    [FieldPosition(1u)]
    public BitFlag Flag7;

    [FieldId(8UL)]
    [FieldPosition(24u)]
    public UInt32Field Reserved;

    public OptionFlags(RecordReader x) : base(x) { }

    /// <summary>
    /// Every flag is taken from the same word, read only once. For example, a word with only bits 0
    /// and 3 set gives Flag0 = 1, Flag3 = 1, all other flags 0 and Reserved 0.
    /// </summary>
    public override void ReadBody(RecordReader x)
    {
        UInt32Field obj = new UInt32Field(x);

        obj.GetBits(out byte bit0, 0, 1);
        this.Flag0 = new BitFlag(bit0);
        obj.GetBits(out byte bit1, 1, 1);
        this.Flag1 = new BitFlag(bit1);
        obj.GetBits(out byte bit2, 2, 1);
        this.Flag2 = new BitFlag(bit2);
        obj.GetBits(out byte bit3, 3, 1);
        this.Flag3 = new BitFlag(bit3);
        obj.GetBits(out byte bit4, 4, 1);
        this.Flag4 = new BitFlag(bit4);
        obj.GetBits(out byte bit5, 5, 1);
        this.Flag5 = new BitFlag(bit5);
        obj.GetBits(out byte bit6, 6, 1);
        this.Flag6 = new BitFlag(bit6);
        obj.GetBits(out byte bit7, 7, 1);
        this.Flag7 = new BitFlag(bit7);
        // The top 24 bits are kept as Reserved, so Render can write them back unchanged.
        obj.GetBits(out uint reserved, 8, 24);
        this.Reserved = new UInt32Field(reserved);
    }

    /// <summary>
    /// Packs the nine fields back into a zeroed word in the same bit positions ReadBody used. Each
    /// field must hold a value, or Nullable.Value throws.
    /// </summary>
    public override void Render(RecordStreamWriter x)
    {
        UInt32Field obj = new UInt32Field(0u);
        obj.SetBits(this.Flag0.Value().Value, 0, 1);
        obj.SetBits(this.Flag1.Value().Value, 1, 1);
        obj.SetBits(this.Flag2.Value().Value, 2, 1);
        obj.SetBits(this.Flag3.Value().Value, 3, 1);
        obj.SetBits(this.Flag4.Value().Value, 4, 1);
        obj.SetBits(this.Flag5.Value().Value, 5, 1);
        obj.SetBits(this.Flag6.Value().Value, 6, 1);
        obj.SetBits(this.Flag7.Value().Value, 7, 1);
        obj.SetBits(this.Reserved.Value().Value, 8, 24);
        x.Write(obj);
    }
}

/// <summary>
/// After the type and size, a 16-bit EncryptionType decides which one of three header records
/// follows. Only the matching header field is set, and the other two stay null.
/// </summary>
internal class EncryptionInfo2 : BiffRecordSpecification
{
    [FieldId(2UL)]
    public BitField EncryptionType; //wEncryptionType

    public ReferencePairRecord XorObfuscation;

    public Rc4EncryptionInfo Rc4EncryptionHeader;

    public EncryptionInfo3 Rc4CryptoApiEncryptionHeader;

    public EncryptionInfo2()
    {
    }

    public EncryptionInfo2(RecordReader vals)
        : base(vals)
    {
    }

    /// <summary>
    /// The three optional headers get descriptors at indices 3 to 5 even though at most one of them
    /// is non-null after a read, so their getters can return null.
    /// </summary>
    public override void InitializeDefaults()
    {
        FieldDescriptor[] array = new FieldDescriptor[6];
        array[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), (NotifyEventHandler)RecordTypeValue, (ComputeDelegate)RecordTypeValue);
        array[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), (NotifyEventHandler)RecordSizeValue, (ComputeDelegate)RecordSizeValue);
        array[2] = new FieldDescriptor("wEncryptionType", "wEncryptionType", 2, typeof(BitField), (NotifyEventHandler)EncryptionTypeValue, (ComputeDelegate)EncryptionTypeValue);
        array[3] = new FieldDescriptor("XORObfuscation", "XORObfuscation", 3, typeof(ReferencePairRecord), (NotifyEventHandler)XorObfuscationValue, (ComputeDelegate)XorObfuscationValue);
        array[4] = new FieldDescriptor("RC4EncryptionHeader", "RC4EncryptionHeader", 4, typeof(Rc4EncryptionInfo), (NotifyEventHandler)Rc4EncryptionHeaderValue, (ComputeDelegate)Rc4EncryptionHeaderValue);
        array[5] = new FieldDescriptor("RC4CryptoAPIEncryptionHeader", "RC4CryptoAPIEncryptionHeader", 5, typeof(EncryptionInfo3), (NotifyEventHandler)Rc4CryptoApiEncryptionHeaderValue, (ComputeDelegate)Rc4CryptoApiEncryptionHeaderValue);
        SetAnnotations(array);
    }

    /// <summary>
    /// The branch taken depends on EncryptionType and, for type 1, on the next 16-bit value in the
    /// stream.
    /// </summary>
    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader); 
        EncryptionType = new BitField(reader);
        // With no EncryptionType value, reading stops after the type and no header is built.
        if (!EncryptionType.Value().HasValue)
        {
            return;
        }

        ushort wEncryptionType = EncryptionType.Value().Value;
        // Type 0 reads a ReferencePairRecord and nothing else.
        if (wEncryptionType == 0)
        {
            XorObfuscation = new ReferencePairRecord(reader);
            return;
        }

        if (wEncryptionType != 1)
        {
            return;
        }

        // The next 16-bit value is looked at to choose the header class, and the chosen
        // constructor then reads from the same reader.
        ushort? version = reader.PeekUInt16();
        if (!version.HasValue)
        {
            return;
        }

        ushort valuetype = version.Value;
        if (valuetype == 1)
        {
            Rc4EncryptionHeader = new Rc4EncryptionInfo(reader);
        }
        else
        {
            // For example, type 1 followed by 3 builds an EncryptionInfo3, and type 1 followed by
            // 1 builds an Rc4EncryptionInfo. Any other value leaves both headers null.
            if (valuetype != 2 && valuetype != 3 && valuetype != 4)
            {
                return;
            }

            Rc4CryptoApiEncryptionHeader = new EncryptionInfo3(reader);
        }

    }

    /// <summary>
    /// Chooses what to write by EncryptionType, as ReadBody does. For type 1, it writes whichever
    /// header is non-null instead of checking the value again.
    /// </summary>
    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write((BitField)EncryptionType);
        ushort wEncryptionType = EncryptionType.Value().Value;
        if (wEncryptionType == 0)
        {
            XorObfuscation.Render(writer);
            return;
        }

        if (wEncryptionType != 1)
        {
            return;
        }

        // If both type-1 headers were set, only Rc4EncryptionHeader would be written. ReadBody
        // only ever sets one of them.
        if (Rc4EncryptionHeader != null)
        {
            Rc4EncryptionHeader.Render(writer);
            return;
        }

        if (Rc4CryptoApiEncryptionHeader != null)
        {
            Rc4CryptoApiEncryptionHeader.Render(writer);
        }
        
    }

    private void RecordTypeValue(object value) { RecordType = (BitField)value; }
    private object RecordTypeValue() { return RecordType; }
    private void RecordSizeValue(object value) { RecordSize = (BitField)value; }
    private object RecordSizeValue() { return RecordSize; }
    private void EncryptionTypeValue(object value) { EncryptionType = (BitField)value; }
    private object EncryptionTypeValue() { return EncryptionType; }
    private void XorObfuscationValue(object value) { XorObfuscation = (ReferencePairRecord)value; }
    private object XorObfuscationValue() { return XorObfuscation; }
    private void Rc4EncryptionHeaderValue(object value) { Rc4EncryptionHeader = (Rc4EncryptionInfo)value; }
    private object Rc4EncryptionHeaderValue() { return Rc4EncryptionHeader; }
    private void Rc4CryptoApiEncryptionHeaderValue(object value){ Rc4CryptoApiEncryptionHeader = (EncryptionInfo3)value; }
    private object Rc4CryptoApiEncryptionHeaderValue() { return Rc4CryptoApiEncryptionHeader; }       
}

/// <summary>
/// Three fixed 16-bit fields follow the type and size. A variable string follows them only when
/// ResPass is greater than zero.
/// </summary>
internal class FileSharingRecord : BiffRecordSpecification
{
    [FieldId(2UL)]
    public BitField ReadOnlyRecommended; //fReadOnlyRec

    [FieldId(3UL)]
    public BitField ResPass; //wResPass

    [FieldId(4UL)]
    public BitField NoResPass; //iNoResPass

    public VariableString PasswordData;

    public FileSharingRecord()
    {
    }

    public FileSharingRecord(RecordReader vals)
        : base(vals)
    {
    }

    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader); 
        ReadOnlyRecommended = new BitField(reader);
        ResPass = new BitField(reader);
        NoResPass = new BitField(reader); 
        // The extra string is present only when ResPass has a positive value. With ResPass 0,
        // reading stops after NoResPass.
        if (ResPass.Value().HasValue && ResPass.Value().Value > 0)
        {
            PasswordData = new VariableString(reader);
        }
    }

    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write((BitField)ReadOnlyRecommended);
        writer.Write((BitField)ResPass);
        writer.Write((BitField)NoResPass);
        // Adds a null check on PasswordData to the read-side condition, so a record with a
        // positive ResPass and no string is written without one.
        if (ResPass.Value().HasValue && ResPass.Value().Value > 0 && PasswordData != null)
        {
            PasswordData.Render(writer);
        }
    }

    /// <summary>
    /// PasswordData has no descriptor, so it can only be reached through the public field.
    /// </summary>
    public override void InitializeDefaults()
    {
        FieldDescriptor[] array = new FieldDescriptor[5];
        array[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), (NotifyEventHandler)RecordTypeValue, (ComputeDelegate)RecordTypeValue);
        array[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), (NotifyEventHandler)RecordSizeValue, (ComputeDelegate)RecordSizeValue);
        array[2] = new FieldDescriptor("fReadOnlyRec", "fReadOnlyRec", 2, typeof(BitField), (NotifyEventHandler)ReadOnlyRecommendedValue, (ComputeDelegate)ReadOnlyRecommendedValue);
        array[3] = new FieldDescriptor("wResPass", "wResPass", 3, typeof(BitField), (NotifyEventHandler)ResPassValue, (ComputeDelegate)ResPassValue);
        array[4] = new FieldDescriptor("iNoResPass", "iNoResPass", 4, typeof(BitField), (NotifyEventHandler)NoResPassValue, (ComputeDelegate)NoResPassValue);
        SetAnnotations(array);
    }

    private void RecordTypeValue(object value) { RecordType = (BitField)value; }
    private object RecordTypeValue() { return RecordType; }
    private void RecordSizeValue(object value) { RecordSize = (BitField)value; }
    private object RecordSizeValue() { return RecordSize; }
    private void ReadOnlyRecommendedValue(object value) { ReadOnlyRecommended = (BitField)value; }
    private object ReadOnlyRecommendedValue() { return ReadOnlyRecommended; }
    private void ResPassValue(object value) { ResPass = (BitField)value; }
    private object ResPassValue() { return ResPass; }
    private void NoResPassValue(object value) { NoResPass = (BitField)value; }
    private object NoResPassValue() { return NoResPass; }       
}

/// <summary>
/// Holds only the common type and size, with no body fields of its own.
/// </summary>
internal class GenericRecord : BiffRecordSpecification
{
    public GenericRecord()
    {
    }

    public GenericRecord(RecordReader vals)
        : base(vals)
    {
    }

    public override void InitializeDefaults()
    {
        FieldDescriptor[] array = new FieldDescriptor[2];
        array[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), (NotifyEventHandler)RecordTypeValue, (ComputeDelegate)RecordTypeValue);
        array[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), (NotifyEventHandler)RecordSizeValue, (ComputeDelegate)RecordSizeValue);
        SetAnnotations(array);
    }

    /// <summary>
    /// Reads just the two header fields. Any body bytes that follow are left to SizedRecord or the
    /// caller.
    /// </summary>
    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
    }

    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(RecordType);
        writer.Write(RecordSize);
    }

    private void RecordTypeValue(object value)
    {
        RecordType = (BitField)value; 
    }

    private object RecordTypeValue()
    {
        return RecordType;
    }

    private void RecordSizeValue(object value)
    {
        RecordSize = (BitField)value;
    }

    private object RecordSizeValue()
    {
        return RecordSize;
    }
}

/// <summary>
/// The type and size followed by a single variable-length string.
/// </summary>
internal class StringRecord2 : BiffRecordSpecification
{
    [FieldId(2UL)]
    public VariableString Rgch;
    public StringRecord2()
    {
    }

    public StringRecord2(RecordReader vals)
        : base(vals)
    {
    }

    public override void InitializeDefaults()
    {
        FieldDescriptor[] array = new FieldDescriptor[3];
        array[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), (NotifyEventHandler)RecordTypeValue, (ComputeDelegate)RecordTypeValue);
        array[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), (NotifyEventHandler)RecordSizeValue, (ComputeDelegate)RecordSizeValue);
        array[2] = new FieldDescriptor("rgch", "rgch", 2, typeof(VariableString), (NotifyEventHandler)RgchValue, (ComputeDelegate)RgchValue);
        SetAnnotations(array);
    }

    /// <summary>
    /// VariableString reads as much as its own encoding needs, starting right after the size.
    /// </summary>
    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader); 
        Rgch = new VariableString(reader);
    }

    /// <summary>
    /// Rgch must be non-null here, because it renders itself into the writer after the header.
    /// </summary>
    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(RecordType);
        writer.Write(RecordSize);
        Rgch.Render(writer);
    }

    private void RecordTypeValue(object value) { RecordType = (BitField)value; }
    private object RecordTypeValue() { return RecordType; }
    private void RecordSizeValue(object value) { RecordSize = (BitField)value; }
    private object RecordSizeValue() { return RecordSize; }
    private void RgchValue(object value) { Rgch = (VariableString)value; }
    private object RgchValue() { return Rgch; }
}
