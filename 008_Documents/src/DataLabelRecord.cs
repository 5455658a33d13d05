/*
 * Describes, parses and re-emits one fixed-layout record of positioning, color and label-display
 * settings. InitializeDefaults registers a descriptor for each of the 29 fields, each with a
 * setter and a getter lambda. ReadBody fills the fields from a RecordReader in stream order, and
 * Render writes them back in exactly that order. Two 16-bit words carry packed flags: ReadBody
 * splits each word into small BitFlag or BitField values with GetBits, and Render rebuilds each
 * word from zero with SetBits before writing it. The descriptor array, the ReadBody sequence, the
 * Render sequence and the FieldId attributes must stay aligned whenever a field is added or moved.
 */
using System;

internal class DataLabelRecord : BiffRecordSpecification
{
    public override void InitializeDefaults()
    {
        // The array size must equal the highest descriptor index plus one. Each index equals the
        // FieldId attribute on the matching field (Anchor is 2 through TextRotation at 28), and
        // indices 0 and 1 go to RecordType and RecordSize.
        FieldDescriptor[] typeInfo = new FieldDescriptor[29];
        typeInfo[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), (Object value) => this.RecordType = (BitField)value, () => this.RecordType);
        typeInfo[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), (Object value) => this.RecordSize = (BitField)value, () => this.RecordSize);
        typeInfo[2] = new FieldDescriptor("at", "at", 2, typeof(BitFlag), (Object value) => this.Anchor = (BitFlag)value, () => this.Anchor);
        typeInfo[3] = new FieldDescriptor("vat", "vat", 3, typeof(BitFlag), (Object value) => this.VerticalAnchor = (BitFlag)value, () => this.VerticalAnchor);
        typeInfo[4] = new FieldDescriptor("wBkgMode", "wBkgMode", 4, typeof(BitField), (Object value) => this.BackgroundMode = (BitField)value, () => this.BackgroundMode);
        typeInfo[5] = new FieldDescriptor("rgbText", "rgbText", 5, typeof(ColorValue), (Object value) => this.TextColor = (ColorValue)value, () => this.TextColor);
        typeInfo[6] = new FieldDescriptor("x", "x", 6, typeof(Int32Value), (Object value) => this.X = (Int32Value)value, () => this.X);
        typeInfo[7] = new FieldDescriptor("y", "y", 7, typeof(Int32Value), (Object value) => this.Y = (Int32Value)value, () => this.Y);
        typeInfo[8] = new FieldDescriptor("dx", "dx", 8, typeof(Int32Value), (Object value) => this.DeltaX = (Int32Value)value, () => this.DeltaX);
        typeInfo[9] = new FieldDescriptor("dy", "dy", 9, typeof(Int32Value), (Object value) => this.DeltaY = (Int32Value)value, () => this.DeltaY);
        // The Index4 argument on packed entries matches the bit width that ReadBody and Render use
        // and the FieldPosition attribute on the field: One for single-bit flags, Three for
        // Unused2, Four for DataLabelPosition, Ten for Unused3 and Two for ReadingOrder.
        // ErrorCode.Packed appears only here and on DataLabelPosition, which are the first members
        // of the two packed words.
        typeInfo[10] = new FieldDescriptor("fAutoColor", "fAutoColor", 10, typeof(BitFlag), new Index4?(Index4.One), new ErrorCode?(ErrorCode.Packed), (Object value) => this.AutoColor = (BitFlag)value, () => this.AutoColor);
        typeInfo[11] = new FieldDescriptor("fShowKey", "fShowKey", 11, typeof(BitFlag), new Index4?(Index4.One), (Object value) => this.ShowKey = (BitFlag)value, () => this.ShowKey);
        typeInfo[12] = new FieldDescriptor("fShowValue", "fShowValue", 12, typeof(BitFlag), new Index4?(Index4.One), (Object value) => this.ShowValue = (BitFlag)value, () => this.ShowValue);
        typeInfo[13] = new FieldDescriptor("unused1", "unused1", 13, typeof(BitFlag), new Index4?(Index4.One), (Object value) => this.Unused1 = (BitFlag)value, () => this.Unused1);
        typeInfo[14] = new FieldDescriptor("fAutoText", "fAutoText", 14, typeof(BitFlag), new Index4?(Index4.One), (Object value) => this.AutoText = (BitFlag)value, () => this.AutoText);
        typeInfo[15] = new FieldDescriptor("fGenerated", "fGenerated", 15, typeof(BitFlag), new Index4?(Index4.One), (Object value) => this.Generated = (BitFlag)value, () => this.Generated);
        typeInfo[16] = new FieldDescriptor("fDeleted", "fDeleted", 16, typeof(BitFlag), new Index4?(Index4.One), (Object value) => this.Deleted = (BitFlag)value, () => this.Deleted);
        typeInfo[17] = new FieldDescriptor("fAutoMode", "fAutoMode", 17, typeof(BitFlag), new Index4?(Index4.One), (Object value) => this.AutoMode = (BitFlag)value, () => this.AutoMode);
        // Unused2 spans three bits (8 to 10), even though it is typed BitFlag like the one-bit
        // entries.
        typeInfo[18] = new FieldDescriptor("unused2", "unused2", 18, typeof(BitFlag), new Index4?(Index4.Three), (Object value) => this.Unused2 = (BitFlag)value, () => this.Unused2);
        typeInfo[19] = new FieldDescriptor("fShowLabelAndPerc", "fShowLabelAndPerc", 19, typeof(BitFlag), new Index4?(Index4.One), (Object value) => this.ShowLabelAndPercent = (BitFlag)value, () => this.ShowLabelAndPercent);
        typeInfo[20] = new FieldDescriptor("fShowPercent", "fShowPercent", 20, typeof(BitFlag), new Index4?(Index4.One), (Object value) => this.ShowPercent = (BitFlag)value, () => this.ShowPercent);
        typeInfo[21] = new FieldDescriptor("fShowBubbleSizes", "fShowBubbleSizes", 21, typeof(BitFlag), new Index4?(Index4.One), (Object value) => this.ShowBubbleSizes = (BitFlag)value, () => this.ShowBubbleSizes);
        typeInfo[22] = new FieldDescriptor("fShowLabel", "fShowLabel", 22, typeof(BitFlag), new Index4?(Index4.One), (Object value) => this.ShowLabel = (BitFlag)value, () => this.ShowLabel);
        typeInfo[23] = new FieldDescriptor("reserved", "reserved", 23, typeof(BitFlag), new Index4?(Index4.One), (Object value) => this.Reserved = (BitFlag)value, () => this.Reserved);
        typeInfo[24] = new FieldDescriptor("icvText", "icvText", 24, typeof(ColorIndex), (Object value) => this.TextColorIndex = (ColorIndex)value, () => this.TextColorIndex);
        // DataLabelPosition opens the second packed word and is four bits wide.
        typeInfo[25] = new FieldDescriptor("dlp", "dlp", 25, typeof(BitFlag), new Index4?(Index4.Four), new ErrorCode?(ErrorCode.Packed), (Object value) => this.DataLabelPosition = (BitFlag)value, () => this.DataLabelPosition);
        typeInfo[26] = new FieldDescriptor("unused3", "unused3", 26, typeof(BitField), new Index4?(Index4.Ten), (Object value) => this.Unused3 = (BitField)value, () => this.Unused3);
        typeInfo[27] = new FieldDescriptor("iReadingOrder", "iReadingOrder", 27, typeof(BitFlag), new Index4?(Index4.Two), (Object value) => this.ReadingOrder = (BitFlag)value, () => this.ReadingOrder);
        typeInfo[28] = new FieldDescriptor("trot", "trot", 28, typeof(BitField), (Object value) => this.TextRotation = (BitField)value, () => this.TextRotation);
        base.SetAnnotations(typeInfo);
    }

    /// <summary>
    /// Each constructor taking the reader consumes its bytes in turn, so this sequence is the
    /// record's byte layout. Moving or dropping one line would shift every field read after it.
    /// </summary>
    public override void ReadBody(RecordReader reader)
    {
        this.RecordType = new BitField(reader);
        this.RecordSize = new BitField(reader);
        this.Anchor = new BitFlag(reader);
        this.VerticalAnchor = new BitFlag(reader);
        this.BackgroundMode = new BitField(reader);
        this.TextColor = new ColorValue(reader);
        this.X = new Int32Value(reader);
        this.Y = new Int32Value(reader);
        this.DeltaX = new Int32Value(reader);
        this.DeltaY = new Int32Value(reader);
        // The first flag word is read whole and then split. Bits 0 to 7 are single flags, bits 8
        // to 10 are Unused2, and bits 11 to 15 are single flags, so all 16 bits are accounted for.
        BitField flags = new BitField(reader);
        Byte b;
        flags.GetBits(out b, 0, 1);
        this.AutoColor = new BitFlag(new Byte?(b));
        Byte b2;
        flags.GetBits(out b2, 1, 1);
        this.ShowKey = new BitFlag(new Byte?(b2));
        Byte b3;
        flags.GetBits(out b3, 2, 1);
        this.ShowValue = new BitFlag(new Byte?(b3));
        Byte b4;
        flags.GetBits(out b4, 3, 1);
        this.Unused1 = new BitFlag(new Byte?(b4));
        Byte b5;
        flags.GetBits(out b5, 4, 1);
        this.AutoText = new BitFlag(new Byte?(b5));
        Byte b6;
        flags.GetBits(out b6, 5, 1);
        this.Generated = new BitFlag(new Byte?(b6));
        Byte b7;
        flags.GetBits(out b7, 6, 1);
        this.Deleted = new BitFlag(new Byte?(b7));
        Byte b8;
        flags.GetBits(out b8, 7, 1);
        this.AutoMode = new BitFlag(new Byte?(b8));
        Byte b9;
        // A three-bit slice fits in a byte and holds 0 to 7.
        flags.GetBits(out b9, 8, 3);
        this.Unused2 = new BitFlag(new Byte?(b9));
        Byte b10;
        flags.GetBits(out b10, 11, 1);
        this.ShowLabelAndPercent = new BitFlag(new Byte?(b10));
        Byte b11;
        flags.GetBits(out b11, 12, 1);
        this.ShowPercent = new BitFlag(new Byte?(b11));
        Byte b12;
        flags.GetBits(out b12, 13, 1);
        this.ShowBubbleSizes = new BitFlag(new Byte?(b12));
        Byte b13;
        flags.GetBits(out b13, 14, 1);
        this.ShowLabel = new BitFlag(new Byte?(b13));
        Byte b14;
        flags.GetBits(out b14, 15, 1);
        this.Reserved = new BitFlag(new Byte?(b14));
        // TextColorIndex sits between the two packed words in the stream, so it must be read here
        // and not after flags2.
        this.TextColorIndex = new ColorIndex(reader);
        // Second packed word: bits 0 to 3 give DataLabelPosition (0 to 15), bits 4 to 13 give
        // Unused3, and bits 14 to 15 give ReadingOrder (0 to 3).
        BitField flags2 = new BitField(reader);
        Byte b15;
        flags2.GetBits(out b15, 0, 4);
        this.DataLabelPosition = new BitFlag(new Byte?(b15));
        UInt16 bits;
        // Ten bits can reach 1023, which exceeds a byte, so this slice is read into a UInt16
        // rather than a Byte.
        flags2.GetBits(out bits, 4, 10);
        this.Unused3 = new BitField(bits);
        Byte b16;
        flags2.GetBits(out b16, 14, 2);
        this.ReadingOrder = new BitFlag(new Byte?(b16));
        // TextRotation is the last field in the record.
        this.TextRotation = new BitField(reader);
    }

    /// <summary>
    /// Captures the writer's offset before anything is written, so the stored offset points at the
    /// start of RecordType.
    /// </summary>
    public override void Render(RecordStreamWriter writer)
    {
        base.SetOffset((ulong)writer.GetOffset());
        writer.Write(this.RecordType);
        writer.Write(this.RecordSize);
        writer.Write(this.Anchor);
        writer.Write(this.VerticalAnchor);
        writer.Write(this.BackgroundMode);
        // TextColor renders itself against the writer, unlike the other fields, which go through
        // writer.Write.
        this.TextColor.Render(writer);
        writer.Write(this.X);
        writer.Write(this.Y);
        writer.Write(this.DeltaX);
        writer.Write(this.DeltaY);
        // Built from zero and filled with the same start bits and widths that ReadBody uses. For
        // example, ShowValue = 1 (bit 2) and ShowLabel = 1 (bit 14), with all other flags 0, gives
        // 4 + 16384 = 16388.
        BitField value = new BitField(0);
        value.SetBits(this.AutoColor.Value().Value, 0, 1);
        value.SetBits(this.ShowKey.Value().Value, 1, 1);
        value.SetBits(this.ShowValue.Value().Value, 2, 1);
        value.SetBits(this.Unused1.Value().Value, 3, 1);
        value.SetBits(this.AutoText.Value().Value, 4, 1);
        value.SetBits(this.Generated.Value().Value, 5, 1);
        value.SetBits(this.Deleted.Value().Value, 6, 1);
        value.SetBits(this.AutoMode.Value().Value, 7, 1);
        value.SetBits(this.Unused2.Value().Value, 8, 3);
        value.SetBits(this.ShowLabelAndPercent.Value().Value, 11, 1);
        value.SetBits(this.ShowPercent.Value().Value, 12, 1);
        value.SetBits(this.ShowBubbleSizes.Value().Value, 13, 1);
        value.SetBits(this.ShowLabel.Value().Value, 14, 1);
        value.SetBits(this.Reserved.Value().Value, 15, 1);
        writer.Write(value);
        // ReadBody builds this field with the ColorIndex reader constructor, but here it is cast
        // to BitField so that writer.Write accepts it.
        writer.Write((BitField)this.TextColorIndex);
        // For example, DataLabelPosition = 5, Unused3 = 0 and ReadingOrder = 2 give 5 + 2 × 16384
        // = 32773.
        BitField value2 = new BitField(0);
        value2.SetBits(this.DataLabelPosition.Value().Value, 0, 4);
        // Unused3 holds up to ten bits in a UInt16, and it is cast to uint to match the SetBits
        // argument used here.
        value2.SetBits((uint)this.Unused3.Value().Value, 4, 10);
        value2.SetBits(this.ReadingOrder.Value().Value, 14, 2);
        writer.Write(value2);
        writer.Write(this.TextRotation);
    }

    public DataLabelRecord()
    {
    }

    public DataLabelRecord(RecordReader reader) : base(reader)
    {
    }

    [FieldId(2UL)]
    public BitFlag Anchor;

    [FieldId(3UL)]
    public BitFlag VerticalAnchor;

    [FieldId(4UL)]
    public BitField BackgroundMode;

    [FieldId(5UL)]
    public ColorValue TextColor;

    [FieldId(6UL)]
    public Int32Value X;

    [FieldId(7UL)]
    public Int32Value Y;

    [FieldId(8UL)]
    public Int32Value DeltaX;

    [FieldId(9UL)]
    public Int32Value DeltaY;

    /// <summary>
    /// FieldOrder(2u) marks AutoColor as the first member of the first packed word, and
    /// FieldPosition gives its width in bits.
    /// </summary>
    [FieldOrder(2u)]
    [FieldId(10UL)]
    [FieldPosition(1u)]
    public BitFlag AutoColor;

    [FieldPosition(1u)]
    [FieldId(11UL)]
    public BitFlag ShowKey;

    [FieldId(12UL)]
    [FieldPosition(1u)]
    public BitFlag ShowValue;

    [FieldPosition(1u)]
    [FieldId(13UL)]
    public BitFlag Unused1;

    [FieldPosition(1u)]
    [FieldId(14UL)]
    public BitFlag AutoText;

    [FieldPosition(1u)]
    [FieldId(15UL)]
    public BitFlag Generated;

    [FieldPosition(1u)]
    [FieldId(16UL)]
    public BitFlag Deleted;

    [FieldId(17UL)]
    [FieldPosition(1u)]
    public BitFlag AutoMode;

    /// <summary>
    /// Width 3 matches the GetBits and SetBits calls at bit 8.
    /// </summary>
    [FieldId(18UL)]
    [FieldPosition(3u)]
    public BitFlag Unused2;

    [FieldId(19UL)]
    [FieldPosition(1u)]
    public BitFlag ShowLabelAndPercent;

    [FieldPosition(1u)]
    [FieldId(20UL)]
    public BitFlag ShowPercent;

    [FieldId(21UL)]
    [FieldPosition(1u)]
    public BitFlag ShowBubbleSizes;

    [FieldId(22UL)]
    [FieldPosition(1u)]
    public BitFlag ShowLabel;

    [FieldId(23UL)]
    [FieldPosition(1u)]
    public BitFlag Reserved;

    [FieldId(24UL)]
    public ColorIndex TextColorIndex;

    /// <summary>
    /// FieldOrder(2u) marks this as the first member of the second packed word, and it is four bits
    /// wide.
    /// </summary>
    [FieldId(25UL)]
    [FieldPosition(4u)]
    [FieldOrder(2u)]
    public BitFlag DataLabelPosition;

    /// <summary>
    /// This field is typed BitField rather than BitFlag because its ten bits do not fit the
    /// byte-sized slices the flags use.
    /// </summary>
    [FieldPosition(10u)]
    [FieldId(26UL)]
    public BitField Unused3;

    /// <summary>
    /// Two bits wide (14 and 15), so the value ranges from 0 to 3.
    /// </summary>
    [FieldPosition(2u)]
    [FieldId(27UL)]
    public BitFlag ReadingOrder;

    [FieldId(28UL)]
    public BitField TextRotation;
}
