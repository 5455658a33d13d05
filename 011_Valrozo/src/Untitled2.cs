/*
 * RecordBlock2 holds a rectangle of four header fields plus a byte payload that
 * ExcelReferenceParser turns into FormulaToken objects. Reading fills entries, payloadLength and
 * payload in that order and then parses the tokens from those same bytes. Assigning tokens
 * re-encodes them, so payload and tokens stay in step. CellRecord3 is a cell-reference token with
 * two wire layouts chosen by SerializationContext: a kind byte followed by two 16-bit values under
 * Default2, or by two 32-bit values under Long.
 */
using System;
using System.Drawing;
using System.IO;

internal class RecordBlock2 : RecordBase2, IPageLayout {
    /// <summary>
    /// Added to payloadLength by GetSize; for example, a 20-byte payload gives 30 under Default2
    /// and 40 under any other context.
    /// </summary>
    private const int HeaderSize = 10;
    private byte[] payload;
    private FormulaToken[] blocks;
    [FieldLayout(4, 1)]
    private int left;
    [FieldLayout(0, 2)]
    private int top;
    [FieldLayout(5, 1)]
    private int width;
    [FieldLayout(2, 2)]
    private int height;
    [FieldLayout(8, 2)]
    private ushort payloadLength;
    [FieldLayout(6, 2)]
    private ushort entries;

    public RecordBlock2() {
        this.z(1212);
    }

    public RecordBlock2(int recordLength) : base(recordLength) {
        this.z(1212);
    }

    public RecordBlock2(Stream stream, out int bytesRead) : base(stream, out bytesRead) {
        this.z(1212);
    }

    internal override int GetSize(SerializationContext context) {
        int size = HeaderSize + payloadLength;
        if (context != SerializationContext.Default2) {
            size += 10;
        }
        return size;
    }

    public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context) {
        // The base fields are written first, then the entry count, the payload length and the
        // payload, and dataSize ends up as the offset just past the payload; payload must hold at
        // least payloadLength bytes.
        offset = StoredRecord.ReadFields(this, accessor, offset, context);
        accessor.WriteUInt16(offset, entries);
        offset += 2;
        accessor.WriteUInt16(offset, payloadLength);
        offset += 2;
        accessor.WriteByteRange(offset, payload, 0, payloadLength);
        dataSize = offset + payloadLength;
    }

    public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context) {
        offset = StoredRecord.WriteFields(this, accessor, offset, context);
        entries = accessor.ReadUInt16(offset);
        offset += 2;
        payloadLength = accessor.ReadUInt16(offset);
        offset += 2;
        // The buffer is sized from the length read from the stream, so a length of zero gives an
        // empty array.
        payload = new byte[payloadLength];
        accessor.WriteBytesAdvance(offset, payload);
        int consumed;
        // The tokens are parsed from the same offset the payload bytes came from; the consumed
        // count is not used.
        blocks = ExcelReferenceParser.a(accessor, offset, payloadLength, out consumed, context);
    }

    public byte[] Payload() {
        return payload;
    }

    public void Payload(byte[] value) {
        payload = value;
        // A null payload is stored as null with a length of zero.
        payloadLength = value == null ? (ushort)0 : (ushort)value.Length;
    }

    public ushort PayloadLength() {
        return payloadLength;
    }

    /// <summary>First column.</summary>
    public int Entries() {
        return left;
    }

    public void Left(int value) {
        left = value;
    }

    /// <summary>First row.</summary>
    public int Top() {
        return top;
    }

    public void Top(int value) {
        top = value;
    }

    public FormulaToken[] Blocks() {
        return blocks;
    }

    /// <summary>The tokens, and their bytes.</summary>
    public void Blocks(FormulaToken[] value) {
        int length;
        blocks = value;
        // Payload sets the length from the encoded array, and the next line then replaces it with
        // the length the encoder reports.
        Payload(ExcelReferenceParser.EncodeTokens(value, out length, SerializationContext.Default2));
        payloadLength = (ushort)length;
    }

    FormulaToken[] IPageLayout.Columns() {
        return this.Blocks();
    }

    /// <summary>Last column.</summary>
    public int Width() {
        return width;
    }

    public void Width(int value) {
        width = value;
    }

    /// <summary>Last row.</summary>
    public int Height() {
        return height;
    }

    public void Height(int value) {
        height = value;
    }

    public int Level() {
        return this.Height();
    }

    internal override int GetFixedSize(){ return 8; }

    public ushort GetEntries() {
        return entries;
    }
}

internal class CellRecord3 : CellRef {
    /// <summary>
    /// Each call builds a new two-element array, numeric first and textual second.
    /// </summary>
    internal static CellDescriptor[] CreateKinds() {
        CellDescriptor[] kinds = new CellDescriptor[2];
        kinds[0] = new CellDescriptor(TokenKind3.Numeric);
        kinds[1] = new CellDescriptor(TokenKind3.Textual);
        return kinds;
    }

    public CellRecord3() {
    }

    public CellRecord3(int row, int column) {
        Row = row;
        Column = column;
    }

    public CellRecord3(BinaryAccessor accessor, int offset, SerializationContext context) : base(accessor, offset, context) {
    }

    public override TokenKind3 Kind() {
        return TokenKind3.Composite;
    }

    /// <summary>
    /// One kind byte plus two 32-bit values gives 9 under Long; every other context gets 1 + 2 + 2
    /// = 5.
    /// </summary>
    public override int GetSize(SerializationContext context) {
        if (context == SerializationContext.Long) {
            return 9;
        }
        return 5;
    }

    public override void Read(BinaryAccessor accessor, ref int offset, SerializationContext context) {
        // Default2 advances the offset by 4 and Long by 8; any other context reads nothing and
        // leaves the offset unchanged.
        if (context == SerializationContext.Default2) {
            Row = accessor.ReadUInt16(offset);
            offset += 2;
            Column = (byte)accessor.ReadUInt16(offset);
            offset += 2;
        } else if (context == SerializationContext.Long) {
            Row = accessor.ReadInt32(offset);
            offset += 4;
            Column = accessor.ReadInt32(offset);
            offset += 4;
        }
    }

    protected override FormulaToken ShiftWithin(CellRef origin, int index, Rectangle bounds, int shift, int rowOffset, int columnOffset, Document2 document) {
        // The origin, index, bounds and shift arguments are ignored; the cell is only moved by the
        // row and column offsets.
        return this.MoveClamped(rowOffset, columnOffset, document);
    }

    public override byte[] Serialize(SerializationContext context) {
        byte[] bytes = new byte[GetSize(context)];
        // The first byte is the kind code from w(), and the coordinates start at byte 1.
        bytes[0] = (byte)w();
        if (context == SerializationContext.Long) {
            int position = 1;
            // BitConverter writes in the machine's byte order.
            BitConverter.GetBytes(Row).CopyTo(bytes, position);
            position += 4;
            BitConverter.GetBytes(Column).CopyTo(bytes, position);
            return bytes;
        }
        // The casts keep only the low 16 bits, so row 70000 is written as 4464.
        BitConverter.GetBytes((ushort)Row).CopyTo(bytes, 1);
        BitConverter.GetBytes((ushort)Column).CopyTo(bytes, 3);
        return bytes;
    }

    public override string FormatText(ExcelReferenceParser parser, int row, int column, bool relative) {
        int key = 18;
        return Module.Decode("", key) + CellRange2.FormatAddress(Column + 1, Row + 1) + Module.Decode("", key);
    }

    /// <summary>
    /// Both axes always report relative, and any attempt to set either one throws.
    /// </summary>
    public override bool IsRowRelative {
        get { return true; }
        set { throw new NotSupportedException(); }
    }

    public override bool IsColumnRelative {
        get { return true; }
        set { throw new NotSupportedException(); }
    }
}
