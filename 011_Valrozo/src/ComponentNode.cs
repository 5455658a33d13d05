/*
 * Fixed seven-byte formula token for the MemoryRef, MemoryValue and MemoryArray kinds listed by
 * GetRecordTypes, holding a six-byte payload behind its first byte. Read hands a new six-byte
 * buffer and the current offset to the accessor's WriteBytes, then advances the offset by six.
 * Serialize takes the base class's array and copies the payload in from index 1. Both text
 * formatters return strings from Module.Decode and do not use the payload.
 */
using System.Globalization;

internal class ComponentNode : FormulaToken {
    #region Constants

    /// <summary>
    /// One leading byte plus the six payload bytes; GetSize returns the same value as a literal, so
    /// the two must change together.
    /// </summary>
    private const int RecordSize = 0x07;
    #endregion Constants

    private byte[] payload;
    #region BaseClass Methods

    // ---------------------------------------------------------------------------------
    internal static new CellDescriptor[] GetRecordTypes() {
        return new CellDescriptor[] { new CellDescriptor(TokenKind3.MemoryRef), new CellDescriptor(TokenKind3.MemoryValue), new CellDescriptor(TokenKind3.MemoryArray) };
    }

    // ---------------------------------------------------------------------------------
    public ComponentNode() {
        // A default token starts with a zeroed six-byte payload, so Serialize always has bytes to
        // copy.
        payload = new byte[0x06];
    }

    // ---------------------------------------------------------------------------------
    public ComponentNode(BinaryAccessor A_0, int A_1, SerializationContext A_2) : base(A_0, A_1, A_2) {
    }

    // ---------------------------------------------------------------------------------
    public override int GetSize(SerializationContext A_0) {
        return 0x07;
    }

    // ---------------------------------------------------------------------------------
    public override void Read(BinaryAccessor A_0, ref int A_1, SerializationContext A_2) {
        payload = new byte[0x06];
        A_0.WriteBytes(A_1, payload, 0, payload.Length);
        A_1 += payload.Length;
    }

    // ---------------------------------------------------------------------------------
    public override byte[] Serialize(SerializationContext A_0) {
        byte[] array = base.Serialize(A_0);
        // Index 0 is left as the base serialization wrote it and the payload fills bytes 1 to 6,
        // so the base array must be at least seven bytes long or CopyTo throws.
        payload.CopyTo(array, 0x01);
        return array;
    }

    // ---------------------------------------------------------------------------------
    public override string FormatText(ExcelReferenceParser A_0, int A_1, int A_2, bool A_3) {
        return Module.Decode("", 3);
    }

    // ---------------------------------------------------------------------------------
    public override string FormatTextCulture(ExcelReferenceParser A_0, int A_1, int A_2, bool A_3, NumberFormatInfo A_4, bool A_5) {
        return Module.Decode("", 1);
    }
    #endregion BaseClass Methods
}
