/*
 * Attribute formula token made of a leading byte, a flag byte and a 16-bit options word, followed
 * by a table of 16-bit entries when flag bit 0x04 is set. Read parses the flags and options and
 * sizes the table as options + 1 entries, and GetSize and Serialize follow the same layout, so the
 * three must change together. When flag bit 0x40 is set, the high byte of options is a space
 * count, which WriteEntries and the formatters render as spaces, and bit 0x04 of options marks the
 * token as tagged. Each flag bit has its own Is/Set method pair, and the other formatter branches
 * return fixed strings.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Runtime.CompilerServices;

/// <summary>
/// Attribute token carrying the volatile, IF, CHOOSE, GOTO, SUM and space options.
/// </summary>
internal class FlaggedRecord : FunctionFactory {
    #region Constants

    private const string ChooseText = "CHOOSE";
    private const string GotoText = "GOTO";
    private const string IfText = "IF";
    private const string NotImplementedText = "( tAttr not implemented )";
    /// <summary>
    /// Fixed part is the leading byte, the flag byte and the two-byte options word; GetSize and
    /// Serialize use the literals 4 and 2 instead of these constants.
    /// </summary>
    private const ushort BaseSize = 4;
    private const string SumText = "SUM";
    private const int WordSize = 2;
    internal const int ExtendedSize = 4;
    #endregion Constants

    /// <summary>
    /// Must be non-null whenever flag bit 0x04 is set, because GetSize and Serialize read it in
    /// that case; only Read allocates it.
    /// </summary>
    private ushort[] jumpTable;
    private byte flags;
    /// <summary>
    /// With flag 0x04 it holds the table entry count minus one; with flag 0x40 its high byte is the
    /// Level space count and its bit 0x04 is the HasTag marker.
    /// </summary>
    private ushort options;
    #region BaseClass Methods

    // ---------------------------------------------------------------------------------
    internal static new CellDescriptor[] CreateEntries() {
        return new CellDescriptor[] { new CellDescriptor(TokenKind3.Attribute) };
    }

    // ---------------------------------------------------------------------------------
    public FlaggedRecord() {
        // A default token has no flags, length 1 and the Attribute kind.
        flags = 0x00;
        options = 0x00;
        SetLength((byte) 0x01);
        SetKind(TokenKind3.Attribute);

    }
    // ---------------------------------------------------------------------------------
    public FlaggedRecord(byte A_0, ushort A_1) {
        SetKind(TokenKind3.Attribute);
        flags = A_0;
        options = A_1;
        // Length is 0 only when the flags are exactly 0x01; any other value, including 0, gives
        // length 1.
        SetLength((byte) ((flags == 0x01) ? 0x00 : 0x01));
    }
    // ---------------------------------------------------------------------------------
    public FlaggedRecord(int A_0, int A_1) : this((byte) A_0, (ushort) A_1) {
    }
    // ---------------------------------------------------------------------------------
    public FlaggedRecord(BinaryAccessor A_0, int A_1, SerializationContext A_2) : base(A_0, A_1, A_2) {
    }
    // ---------------------------------------------------------------------------------
    public override int GetSize(SerializationContext A_0) {
        if (IsBit4Set()) {
            // Example: options 2 made Read allocate three entries, so the size is 4 + 3*2 = 10
            // bytes.
            return 0x04 + jumpTable.Length * 0x02;
        }
        return 0x04;
    }
    // ---------------------------------------------------------------------------------
    public override void Read(BinaryAccessor A_0, ref int A_1, SerializationContext A_2) {
        // The start offset is kept so that the end position can be recomputed from GetSize after
        // parsing.
        int num = A_1;
        SetKind(TokenKind3.Attribute);
        flags = A_0.ReadByte(A_1++);
        options = A_0.ReadUInt16(A_1);
        A_1 += 0x02;
        if (IsBit4Set()) {
            // The count is options + 1, so options 0 still reads one entry.
            int num2 = options + 1;
            jumpTable = new ushort[num2];
            for (int i = 0; i < num2; ++i) {
                jumpTable[i] = A_0.ReadUInt16(A_1);
                A_1 += 0x02;
            }
        } else {
            // Length is set only for tokens without a table, by the same rule the byte/ushort
            // constructor uses.
            SetLength((byte) ((flags == 0x01) ? 0x00 : 0x01));
        }
        // Serialize puts one byte before the flags and Read starts at the flags, so the end is
        // start + GetSize - 1. Example: with no table this gives start + 3, matching the three
        // bytes read.
        A_1 = num + GetSize(A_2) - 0x01;
    }
    // ---------------------------------------------------------------------------------
    public override void WriteEntries(ExcelReferenceParser A_0, Stack A_1, bool A_2) {
        // Without flag 0x40 the base class handles the stack only when some flag is set, so a
        // token with no flags adds nothing.
        if (!IsBit64Set()) {
            if (flags != 0) {
                base.WriteEntries(A_0, A_1, A_2);
            }
            return;
        }
        string str2 = new string(' ', Level());
        // An untagged spacing token pushes itself onto the stack and builds no text.
        if (!HasTag()) {
            A_1.Push(this);
            return;
        }
        // The tagged case needs a non-empty stack or Pop throws. If the top text starts with a
        // space and ends with "(", it is set aside, the spaces go on the entry beneath it, and it
        // is pushed back. Example with level 2: " SUM(" over "A1" becomes " SUM(" over "A1  ".
        object obj = A_1.Pop();
        string text = obj.ToString();
        if (text.EndsWith("(") && text[0] == ' ') {
            text = A_1.Pop().ToString();
        } else {
            obj = null;
        }
        A_1.Push(text + str2);
        if (obj != null) {
            A_1.Push(obj);
        }
    }
    // ---------------------------------------------------------------------------------
    public override byte[] Serialize(SerializationContext A_0) {
        // The buffer is sized by GetSize, so the table length decides how many bytes follow the
        // options word.
        byte[] array = new byte[GetSize(A_0)];
        int dstOffset = 0;
        // The first byte is the constant 0x19, not the value from GetKind().
        array[dstOffset++] = 0x19;
        array[dstOffset++] = flags;
        // BitConverter produces the options bytes in machine byte order.
        Buffer.BlockCopy(BitConverter.GetBytes(options), 0, array, dstOffset, 0x02);
        dstOffset += 0x02;
        if (IsBit4Set()) {
            // BlockCopy counts bytes, so the remaining GetSize - 4 bytes equal jumpTable.Length *
            // 2 and every entry is copied.
            Buffer.BlockCopy(jumpTable, 0, array, dstOffset, GetSize(A_0) - dstOffset);
        }
        return array;
    }
    // ---------------------------------------------------------------------------------
    public override string FormatText(ExcelReferenceParser A_0, int A_1, int A_2, bool A_3) {
        // The bits are checked in a fixed priority: 0x10, 0x02, 0x08, 0x04, 0x40, then any
        // remaining flag. The first bit that is set decides the text, and a token with no flags
        // formats as an empty string.
        if (IsBit16Set()) {
            return Module.Decode("", 1);
        }
        if (IsBit2Set()) {
            return "( tAttr not implemented )";
        }
        if (IsBit8Set()) {
            return "( tAttr not implemented )";
        }
        if (IsBit4Set()) {
            return Module.Decode("", 1);
        }
        if (IsBit64Set()) {
            // Level() is not negative here because flag 0x40 is set, so the string constructor
            // receives a valid count.
            return new string(' ', Level());
        }
        if (flags != 0) {
            return Module.Decode("", 1);
        }
        return string.Empty;
    }
    // ---------------------------------------------------------------------------------
    public override string FormatTextCulture(ExcelReferenceParser A_0, int A_1, int A_2, bool A_3, NumberFormatInfo A_4, bool A_5) {
        // Same branch order as FormatText, but it passes 17 instead of 1 to Module.Decode.
        if (IsBit16Set()) {
            return Module.Decode("", 17);
        }
        if (IsBit2Set()) {
            return "( tAttr not implemented )";
        }
        if (IsBit8Set()) {
            return "( tAttr not implemented )";
        }
        if (IsBit4Set()) {
            return Module.Decode("", 17);
        }
        if (IsBit64Set()) {
            return new string(' ', Level());
        }
        if (flags != 0) {
            return Module.Decode("", 17);
        }
        return string.Empty;
    }
    #endregion BaseClass Methods

    #region Properties
    [SpecialName]
    public ushort Options() {
        return options;
    }
    [SpecialName]
    public void Options(ushort A_0) {
        options = A_0;
    }
    // ---------------------------------------------------------------------------------
    [SpecialName]
    public bool IsBit32Set() {
        return ((flags & 0x20) == 0x20);
    }
    [SpecialName]
    public void SetBit32(bool A_0) {
        // Each setter ORs its mask in or ANDs with the mask's complement (0xdf is ~0x20), leaving
        // the other bits unchanged.
        if (A_0)
            flags |= 0x20;
        else
            flags &= 0xdf;
    }
    // ---------------------------------------------------------------------------------
    [SpecialName]
    public bool IsBit8Set() {
        return ((flags & 0x08) == 0x08);
    }
    [SpecialName]
    public void SetBit8(bool A_0) {
        if (A_0)
            flags |= 0x08;
        else
            flags &= 0xf7;
    }
    // ---------------------------------------------------------------------------------
    [SpecialName]
    public bool IsBit4Set() {
        return ((flags & 0x04) == 0x04);
    }
    [SpecialName]
    public void SetBit4(bool A_0) {
        if (A_0)
            flags |= 0x04;
        else
            flags &= 0xfb;
    }
    // ---------------------------------------------------------------------------------
    [SpecialName]
    public bool IsBit2Set() {
        return ((flags & 0x02) == 0x02);
    }
    [SpecialName]
    public void SetBit2(bool A_0) {
        if (A_0)
            flags |= 0x02;
        else
            flags &= 0xfd;
    }
    // ---------------------------------------------------------------------------------
    [SpecialName]
    public bool IsBit1Set() {
        return ((flags & 0x01) == 0x01);
    }
    [SpecialName]
    public void SetBit1(bool A_0) {
        if (A_0)
            flags |= 0x01;
        else
            flags &= 0xfe;
    }
    // ---------------------------------------------------------------------------------
    [SpecialName]
    public bool IsBit64Set() {
        return ((flags & 0x40) == 0x40);
    }
    [SpecialName]
    public void SetBit64(bool A_0) {
        if (A_0)
            flags |= 0x40;
        else
            flags &= 0xbf;
    }
    // ---------------------------------------------------------------------------------
    [SpecialName]
    public bool IsBit16Set() {
        return ((flags & 0x10) == 0x10);
    }
    [SpecialName]
    public void SetBit16(bool A_0) {
        if (A_0)
            flags |= 0x10;
        else
            flags &= 0xef;
    }
    // ---------------------------------------------------------------------------------
    [SpecialName]
    public byte Flags() {
        return flags;
    }
    // ---------------------------------------------------------------------------------
    [SpecialName]
    public bool HasTag() {
        if (IsBit64Set()) {
            // The tag is bit 0x04 of options and counts only for spacing tokens; without flag 0x40
            // this returns false.
            return ((options & 0x04) > 0);
        }
        return false;
    }
    [SpecialName]
    public void SetOptionBit4(bool A_0) {
        // Only spacing tokens with flag 0x40 may change the tag; any other token throws
        // NotSupportedException.
        if (!IsBit64Set()) {
            throw new NotSupportedException();
        }
        // -5 is ...11111011 in two's complement, so the AND clears only bit 0x04.
        options = (ushort) (A_0 ? (options | 0x04) : (options & -5));
    }
    // ---------------------------------------------------------------------------------
    [SpecialName]
    public int Level() {
        if (IsBit64Set()) {
            // Example: options 0x0304 gives level 3; tokens without flag 0x40 return -1.
            return options >> 8;
        }
        return -1;
    }
    /// <summary>
    /// Stores A_0 as the space count in the high byte of options and keeps the low byte. Example:
    /// options 0x0004 with A_0 = 2 becomes 0x0204.
    /// </summary>
    [SpecialName]
    public void GetTypeCodeByIndex(int A_0) {
        if (!IsBit64Set()) {
            throw new NotSupportedException();
        }
        // The accepted range is 1 to 255 so the value fits the high byte; 0 is rejected as well.
        if (A_0 < 1) {
            throw new ArgumentOutOfRangeException("Value", A_0, Module.Decode("", 14));
        }
        if (A_0 > 0xff) {
            throw new ArgumentOutOfRangeException("Value", A_0, Module.Decode("", 14));
        }
        options = (ushort) ((options & 0xff) + (A_0 << 8));
    }
    #endregion Properties
}
