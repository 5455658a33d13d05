/*
 * Formula token holding a literal string of at most 255 characters plus an encoding flag.
 * Serialize writes a three-byte header followed by the text, encoded as UTF-16 when the flag is 1
 * and through RecordBase2's encoding otherwise, and GetSize computes the length from the same
 * flag. Read takes the flag from the byte after the offset and lets ReadCountedString return both
 * the text and how far to advance. Both formatters return the text in double quotes with any
 * embedded quotes doubled.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;

/// <summary>String token: <tt>&lt;<strong>tStr</strong>&gt;</tt></summary>
internal class ElementNode : FormulaToken {
    #region BaseMembers

    /// <summary>
    /// A value of 1 means two bytes per character in GetSize and UTF-16 in Serialize; any other
    /// value makes GetSize count one byte per character.
    /// </summary>
    public byte EncodingId;
    public string Text2;
    #endregion BaseMembers

    #region BaseClass Methods

    // ---------------------------------------------------------------------------------
    internal static new CellDescriptor[] GetRecordTypes() {
        return new CellDescriptor[] { new CellDescriptor(TokenKind3.String) };
    }

    // ---------------------------------------------------------------------------------
    public ElementNode() {
        Text2 = string.Empty;
        EncodingId = 0x01;
    }

    // ---------------------------------------------------------------------------------
    public ElementNode(string A_0) {
        // Sets the kind to String, then routes the text through the setter so the 255-character
        // limit and the UTF-16 flag apply.
        Text2 = string.Empty;
        EncodingId = 0x01;
        SetKind(TokenKind3.String);
        Text(A_0);
    }

    // ---------------------------------------------------------------------------------
    public ElementNode(BinaryAccessor A_0, int A_1, SerializationContext A_2) : base(A_0, A_1, A_2) {
        Text2 = string.Empty;
        EncodingId = 0x01;
    }

    // ---------------------------------------------------------------------------------
    public override int GetSize(SerializationContext A_0) {
        if (EncodingId == 0x01) {
            // Example: "abc" with flag 1 gives 3*2+3 = 9 bytes, and with any other flag 3+3 = 6
            // bytes.
            return (Text2.Length * 0x02) + 0x03;
        }
        return Text2.Length + 0x03;
    }

    // ---------------------------------------------------------------------------------
    public override void Read(BinaryAccessor A_0, ref int A_1, SerializationContext A_2) {
        EncodingId = A_0.ReadByte(A_1 + 0x01);
        int num;
        // ReadCountedString starts at the same offset and reports through num how many bytes the
        // offset must advance.
        Text2 = A_0.ReadCountedString(A_1, out num);
        A_1 += num;
    }

    // ---------------------------------------------------------------------------------
    public override byte[] Serialize(SerializationContext A_0) {
        byte[] array4;
        if (EncodingId == 0x01) {
            array4 = Encoding.Unicode.GetBytes(Text2);
        } else {
            array4 = RecordBase2.GetEncoding().GetBytes(Text2);
        }
        // Layout: byte 0 is the kind, byte 1 the character count, byte 2 the encoding flag, and
        // the encoded text starts at byte 3.
        byte[] array5 = new byte[array4.Length + 0x03];
        array5[0] = (byte) GetKind();
        // The cast keeps only the low byte, and the setter's 255-character limit is what keeps the
        // count within it.
        array5[0x01] = (byte) Text2.Length;
        array5[0x02] = EncodingId;
        array4.CopyTo(array5, 0x03);
        return array5;
    }

    // ---------------------------------------------------------------------------------
    public override string FormatText(ExcelReferenceParser A_0, int A_1, int A_2, bool A_3) {
        string text;
        if ((text = Text2) != null) {
            // Example: He said "hi" becomes "He said ""hi""", the doubled-quote escape that
            // formula text uses.
            text = text.Replace("\"", "\"\"");
        }
        return "\"" + text + "\"";
    }

    // ---------------------------------------------------------------------------------
    public override string FormatTextCulture(ExcelReferenceParser A_0, int A_1, int A_2, bool A_3, NumberFormatInfo A_4, bool A_5) {
        string text;
        if ((text = Text2) != null) {
            text = text.Replace("\"", "\"\"");
        }
        return "\"" + text + "\"";
    }
    #endregion BaseClass Methods

    #region Properties

    // ---------------------------------------------------------------------------------
    [SpecialName]
    public string Text() {
        return Text2;
    }
    [SpecialName]
    public void Text(string A_0) {
        // More than 255 characters throws ArgumentOutOfRangeException because Serialize stores the
        // count in a single byte; a null argument fails at the Length access.
        if (A_0.Length > 0xff) {
            throw new ArgumentOutOfRangeException("strValue", Module.Decode("", 8));
        }
        Text2 = A_0;
        // Any newly set text is marked as UTF-16, whatever flag the token held before.
        EncodingId = 0x01;
    }
    #endregion Properties
}
