/*
 * Decodes and re-encodes a packed block of cell formatting values. ReadBody pulls five containers
 * from the reader in turn: a byte-sized BitFlag, a BitField, two UInt32Field words and a last
 * BitField, with the Reserved0 flag read whole after the first. It slices each container into
 * typed BitFlag fields with GetBits. Render packs the same fields back with SetBits onto
 * zero-initialized containers and writes them in the same order. The two methods share only the
 * public fields, so a caller can change fields between reading and rendering. StyleXfRecord reads
 * one of these after its own packed word and renders it last.
 */
namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// FieldPosition on each field equals the bit count ReadBody gives it. FieldOrder appears only
    /// on the first field of each group, with values 1, 2, 4, 4 and 2 in the order of the BitFlag,
    /// BitField, UInt32Field, UInt32Field and BitField read. FieldId runs 0 to 32 in declaration
    /// order.
    /// </summary>
    internal class CellFormat2 : SizedRecord
    {
        /// <summary>
        /// Bits 0–2 of the first byte. With WrapText (1 bit), VerticalAlign (3 bits) and
        /// JustifyLast (1 bit), this group fills 3+1+3+1 = 8 bits.
        /// </summary>
        [FieldOrder(1u)]
        [FieldPosition(3u)]
        [FieldId(0UL)]
        public BitFlag HorizontalAlign;

        [FieldPosition(1u)]
        [FieldId(1UL)]
        public BitFlag WrapText;

        [FieldPosition(3u)]
        [FieldId(2UL)]
        public BitFlag VerticalAlign;

        [FieldPosition(1u)]
        [FieldId(3UL)]
        public BitFlag JustifyLast;

        /// <summary>
        /// Read and written whole, with no bit slicing, so its value round-trips unchanged.
        /// </summary>
        [FieldId(4UL)]
        public BitFlag Reserved0;

        /// <summary>
        /// Start of the 16-bit group: 4+1+1+2+2 bits, plus six single bits, gives 16 bits from
        /// Rotation through DiagonalUp.
        /// </summary>
        [FieldOrder(2u)]
        [FieldPosition(4u)]
        [FieldId(5UL)]
        public BitFlag Rotation;

        [FieldId(6UL)]
        [FieldPosition(1u)]
        public BitFlag Indent;

        [FieldPosition(1u)]
        [FieldId(7UL)]
        public BitFlag ShrinkToFit;

        [FieldId(8UL)]
        [FieldPosition(2u)]
        public BitFlag TextDirection;

        [FieldId(9UL)]
        [FieldPosition(2u)]
        public BitFlag BorderFlags;

        [FieldPosition(1u)]
        [FieldId(10UL)]
        public BitFlag LeftBorder;

        [FieldPosition(1u)]
        [FieldId(11UL)]
        public BitFlag RightBorder;

        [FieldId(12UL)]
        [FieldPosition(1u)]
        public BitFlag TopBorder;

        [FieldPosition(1u)]
        [FieldId(13UL)]
        public BitFlag BottomBorder;

        [FieldPosition(1u)]
        [FieldId(14UL)]
        public BitFlag DiagonalDown;

        [FieldPosition(1u)]
        [FieldId(15UL)]
        public BitFlag DiagonalUp;

        /// <summary>
        /// Start of the first 32-bit group: four 4-bit fields plus 7+7+2 bits for LeftStyle,
        /// RightStyle and TopStyle gives 32 bits.
        /// </summary>
        [FieldId(16UL)]
        [FieldOrder(4u)]
        [FieldPosition(4u)]
        public BitFlag FillPattern;

        [FieldId(17UL)]
        [FieldPosition(4u)]
        public BitFlag ForeColor;

        [FieldPosition(4u)]
        [FieldId(18UL)]
        public BitFlag BackColor;

        [FieldId(19UL)]
        [FieldPosition(4u)]
        public BitFlag FillGradient;

        [FieldPosition(7u)]
        [FieldId(20UL)]
        public BitFlag LeftStyle;

        [FieldPosition(7u)]
        [FieldId(21UL)]
        public BitFlag RightStyle;

        [FieldPosition(2u)]
        [FieldId(22UL)]
        public BitFlag TopStyle;

        /// <summary>
        /// Start of the second 32-bit group: three 7-bit styles plus 4+1+6 bits gives 21+11 = 32
        /// bits, ending with ProtectionFlags.
        /// </summary>
        [FieldId(23UL)]
        [FieldPosition(7u)]
        [FieldOrder(4u)]
        public BitFlag BottomStyle;

        [FieldPosition(7u)]
        [FieldId(24UL)]
        public BitFlag DiagonalStyle;

        [FieldPosition(7u)]
        [FieldId(25UL)]
        public BitFlag DiagonalBorderStyle;

        [FieldPosition(4u)]
        [FieldId(26UL)]
        public BitFlag IndentLevel;

        [FieldPosition(1u)]
        [FieldId(27UL)]
        public BitFlag ShrinkFlag;

        [FieldId(28UL)]
        [FieldPosition(6u)]
        public BitFlag ProtectionFlags;

        /// <summary>
        /// Start of the last 16-bit group: 7+7+1+1 = 16 bits, ending with BottomColor.
        /// </summary>
        [FieldOrder(2u)]
        [FieldPosition(7u)]
        [FieldId(29UL)]
        public BitFlag LeftColor;

        [FieldId(30UL)]
        [FieldPosition(7u)]
        public BitFlag RightColor;

        [FieldPosition(1u)]
        [FieldId(31UL)]
        public BitFlag TopColor;

        [FieldPosition(1u)]
        [FieldId(32UL)]
        public BitFlag BottomColor;

        /// <summary>
        /// Only forwards the reader to the SizedRecord constructor; no field is assigned here.
        /// </summary>
        public CellFormat2(RecordReader reader) : base(reader)
        {
        }

        /// <summary>
        /// Reads the containers in a fixed sequence, and each constructor advances the reader.
        /// Moving any read shifts every later field onto the wrong bytes. GetBits(out value, start,
        /// count) takes count bits beginning at bit start.
        /// </summary>
        public override void ReadBody(RecordReader reader)
        {
            // Example: a first byte of 0x2A (0010 1010) gives HorizontalAlign 2 from bits 0–2,
            // WrapText 1 from bit 3, VerticalAlign 2 from bits 4–6 and JustifyLast 0 from bit 7.
            BitFlag bitFlag1 = new BitFlag(reader);
            byte field1;
            bitFlag1.GetBits(out field1, 0, 3);
            HorizontalAlign = new BitFlag(field1);
            byte field2;
            bitFlag1.GetBits(out field2, 3, 1);
            WrapText = new BitFlag(field2);
            byte field3;
            bitFlag1.GetBits(out field3, 4, 3);
            VerticalAlign = new BitFlag(field3);
            byte field4;
            bitFlag1.GetBits(out field4, 7, 1);
            JustifyLast = new BitFlag(field4);
            // Taken straight from the reader, between the first byte and the 16-bit field.
            Reserved0 = new BitFlag(reader);
            BitField bitField1 = new BitField(reader);
            byte field5;
            bitField1.GetBits(out field5, 0, 4);
            Rotation = new BitFlag(field5);
            byte field6;
            bitField1.GetBits(out field6, 4, 1);
            Indent = new BitFlag(field6);
            byte field7;
            bitField1.GetBits(out field7, 5, 1);
            ShrinkToFit = new BitFlag(field7);
            byte field8;
            bitField1.GetBits(out field8, 6, 2);
            TextDirection = new BitFlag(field8);
            byte field9;
            bitField1.GetBits(out field9, 8, 2);
            BorderFlags = new BitFlag(field9);
            byte field10;
            bitField1.GetBits(out field10, 10, 1);
            LeftBorder = new BitFlag(field10);
            byte field11;
            bitField1.GetBits(out field11, 11, 1);
            RightBorder = new BitFlag(field11);
            byte field12;
            bitField1.GetBits(out field12, 12, 1);
            TopBorder = new BitFlag(field12);
            byte field13;
            bitField1.GetBits(out field13, 13, 1);
            BottomBorder = new BitFlag(field13);
            byte field14;
            bitField1.GetBits(out field14, 14, 1);
            DiagonalDown = new BitFlag(field14);
            byte field15;
            bitField1.GetBits(out field15, 15, 1);
            DiagonalUp = new BitFlag(field15);
            // The widest slice of this word is 7 bits, so every out variable fits in a byte.
            UInt32Field uint32Field1 = new UInt32Field(reader);
            byte field16;
            uint32Field1.GetBits(out field16, 0, 4);
            FillPattern = new BitFlag(field16);
            byte field17;
            uint32Field1.GetBits(out field17, 4, 4);
            ForeColor = new BitFlag(field17);
            byte field18;
            uint32Field1.GetBits(out field18, 8, 4);
            BackColor = new BitFlag(field18);
            byte field19;
            uint32Field1.GetBits(out field19, 12, 4);
            FillGradient = new BitFlag(field19);
            byte field20;
            // LeftStyle and RightStyle take 7 bits each, at 16–22 and 23–29, which leaves bits
            // 30–31 for TopStyle.
            uint32Field1.GetBits(out field20, 16, 7);
            LeftStyle = new BitFlag(field20);
            byte field21;
            uint32Field1.GetBits(out field21, 23, 7);
            RightStyle = new BitFlag(field21);
            byte field22;
            uint32Field1.GetBits(out field22, 30, 2);
            TopStyle = new BitFlag(field22);
            // Second 32-bit word. Its six slices cover bits 0–6, 7–13, 14–20, 21–24, 25 and 26–31
            // with no gap.
            UInt32Field uint32Field2 = new UInt32Field(reader);
            byte field23;
            uint32Field2.GetBits(out field23, 0, 7);
            BottomStyle = new BitFlag(field23);
            byte field24;
            uint32Field2.GetBits(out field24, 7, 7);
            DiagonalStyle = new BitFlag(field24);
            byte field25;
            uint32Field2.GetBits(out field25, 14, 7);
            DiagonalBorderStyle = new BitFlag(field25);
            byte field26;
            uint32Field2.GetBits(out field26, 21, 4);
            IndentLevel = new BitFlag(field26);
            byte field27;
            uint32Field2.GetBits(out field27, 25, 1);
            ShrinkFlag = new BitFlag(field27);
            byte field28;
            uint32Field2.GetBits(out field28, 26, 6);
            ProtectionFlags = new BitFlag(field28);
            // Last container: two 7-bit colors followed by two single bits at 14 and 15.
            BitField bitField2 = new BitField(reader);
            byte field29;
            bitField2.GetBits(out field29, 0, 7);
            LeftColor = new BitFlag(field29);
            byte field30;
            bitField2.GetBits(out field30, 7, 7);
            RightColor = new BitFlag(field30);
            byte field31;
            bitField2.GetBits(out field31, 14, 1);
            TopColor = new BitFlag(field31);
            byte field32;
            bitField2.GetBits(out field32, 15, 1);
            BottomColor = new BitFlag(field32);
        }

        /// <summary>
        /// Builds every container from zero, so any bit no field covers is written as 0. The
        /// BitField read in ReadBody is written here as two bytes, bitFlag2 and bitFlag3. The first
        /// UInt32Field is written as bitFlag4, bitFlag5 and bitField1.
        /// </summary>
        public override void Render(RecordStreamWriter writer)
        {
            BitFlag bitFlag1 = new BitFlag((byte)0);
            bitFlag1.SetBits(HorizontalAlign.Value().Value, 0, 3);
            bitFlag1.SetBits(WrapText.Value().Value, 3, 1);
            bitFlag1.SetBits(VerticalAlign.Value().Value, 4, 3);
            bitFlag1.SetBits(JustifyLast.Value().Value, 7, 1);
            writer.Write(bitFlag1);
            writer.Write(Reserved0);
            BitFlag bitFlag2 = new BitFlag((byte)0);
            bitFlag2.SetBits(Rotation.Value().Value, 0, 4);
            bitFlag2.SetBits(Indent.Value().Value, 4, 1);
            bitFlag2.SetBits(ShrinkToFit.Value().Value, 5, 1);
            bitFlag2.SetBits((byte)0, 7, 1);
            bitFlag2.SetBits(TextDirection.Value().Value, 6, 2);
            writer.Write(bitFlag2);
            // BorderFlags and the six single-bit border flags, read from bits 8–15 of the
            // BitField, start at bit 0 of their own byte here.
            BitFlag bitFlag3 = new BitFlag((byte)0);
            bitFlag3.SetBits(BorderFlags.Value().Value, 0, 2);
            bitFlag3.SetBits(LeftBorder.Value().Value, 2, 1);
            bitFlag3.SetBits(RightBorder.Value().Value, 3, 1);
            bitFlag3.SetBits(TopBorder.Value().Value, 4, 1);
            bitFlag3.SetBits(BottomBorder.Value().Value, 5, 1);
            bitFlag3.SetBits(DiagonalDown.Value().Value, 6, 1);
            bitFlag3.SetBits(DiagonalUp.Value().Value, 7, 1);
            writer.Write(bitFlag3);
            // FillPattern and ForeColor, read from bits 0–7 of the first word, share one byte at
            // 0–3 and 4–7.
            BitFlag bitFlag4 = new BitFlag((byte)0);
            bitFlag4.SetBits(FillPattern.Value().Value, 0, 4);
            bitFlag4.SetBits(ForeColor.Value().Value, 4, 4);
            writer.Write(bitFlag4);
            BitFlag bitFlag5 = new BitFlag((byte)0);
            bitFlag5.SetBits(BackColor.Value().Value, 0, 4);
            bitFlag5.SetBits(FillGradient.Value().Value, 4, 4);
            writer.Write(bitFlag5);
            // LeftStyle, RightStyle and TopStyle, read from bits 16–31 of the first word, are
            // packed from bit 0 of a 16-bit field as 7+7+2 bits.
            BitField bitField1 = new BitField(0);
            bitField1.SetBits(LeftStyle.Value().Value, 0, 7);
            bitField1.SetBits(RightStyle.Value().Value, 7, 7);
            bitField1.SetBits(TopStyle.Value().Value, 14, 2);
            writer.Write(bitField1);
            // Uses the same offsets as the second word in ReadBody, so these six fields come back
            // at the positions they were read from.
            UInt32Field uint32Field = new UInt32Field(0u);
            uint32Field.SetBits(BottomStyle.Value().Value, 0, 7);
            uint32Field.SetBits(DiagonalStyle.Value().Value, 7, 7);
            uint32Field.SetBits(DiagonalBorderStyle.Value().Value, 14, 7);
            uint32Field.SetBits(IndentLevel.Value().Value, 21, 4);
            uint32Field.SetBits(ShrinkFlag.Value().Value, 25, 1);
            uint32Field.SetBits(ProtectionFlags.Value().Value, 26, 6);
            writer.Write(uint32Field);
            // Uses the same offsets as the last BitField in ReadBody.
            BitField bitField2 = new BitField(0);
            bitField2.SetBits(LeftColor.Value().Value, 0, 7);
            bitField2.SetBits(RightColor.Value().Value, 7, 7);
            bitField2.SetBits(TopColor.Value().Value, 14, 1);
            bitField2.SetBits(BottomColor.Value().Value, 15, 1);
            writer.Write(bitField2);
        }
    }
}
