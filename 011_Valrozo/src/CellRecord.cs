/*
 * Holds one conditional-format rule as a 12-byte fixed header followed by up to six optional
 * format blocks and then the two formulas. The header carries kind, comparison, both formula
 * lengths, a 32-bit flag word and a 16-bit second flag word. ReadFields and WriteFields walk the
 * blocks in the same order, each block present only when its flag bit, 25 through 30, is set, so
 * the running position after one block is where the next one starts. The flag word is shared
 * state: some of its low bits mark fields as not specified, its presence bits decide what is read
 * and written, and the typed accessors below flip those bits. The font block is created lazily
 * with its default values the first time any font accessor, Equals or WriteFields touches it.
 */
using System;

/// <summary>
/// 0x01B1 CF [MS-XLS 2.4.42]: one rule of a conditional format (<see cref="CellFormat2"/>): its kind and comparison,
/// the format it applies (a DXFN, 2.5.98: number format, font, alignment, borders, pattern, protection, each block
/// present or not, each field specified or not) and its two formulas. The font's colour, weight, italic,
/// strikeout, super/subscript and underline, the four borders and the pattern are read and set by field; the
/// number format, alignment and protection blocks are kept as read.
/// </summary>
internal class CellRecord : RecordBase2
{
	/// <summary>
	/// Sets bits 0 through 21 and leaves bits 25 through 30 clear, so on a new rule every inverted
	/// "specified" accessor below returns false and no format block is present.
	/// </summary>
	private const uint AllUnspecified = 0x003FFFFF;

	/// <summary>
	/// A new rule starts with kind and comparison both 1; each is stored and written as a single
	/// byte, so enum values above 255 lose their high bits when set.
	/// </summary>
	private byte kind = 1;
	private byte comparison = 1;
	private uint flags = AllUnspecified;
	/// <summary>
	/// Only bit 0 is examined: it decides whether the number-format block carries its own length.
	/// </summary>
	private ushort flags2;
	/// <summary>
	/// The number-format, alignment and protection blocks are kept as raw bytes and written back as
	/// they are; null means the block was absent when read.
	/// </summary>
	private byte[] numberBlock;
	private byte[] fontBlock;
	private byte[] alignmentBlock;
	/// <summary>
	/// Two words holding the four border styles and colours; the setters in the Borders region pack
	/// their fields into them.
	/// </summary>
	private uint borders;
	private uint borders2;
	private ushort pattern;
	private ushort patternColors;
	private byte[] protectionBlock;
	private FormulaToken[] formula1;
	private FormulaToken[] formula2;

	public CellRecord()
	{
		this.z(0x01B1);
	}

	#region Reading and writing

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.kind = accessor.ReadByte(offset);
		this.comparison = accessor.ReadByte(offset + 1);
		int cce1 = accessor.ReadUInt16(offset + 2);
		int cce2 = accessor.ReadUInt16(offset + 4);
		this.flags = accessor.ReadUInt32(offset + 6);
		this.flags2 = accessor.ReadUInt16(offset + 10);
		// The optional blocks follow the 12-byte header in a fixed order (number, font, alignment,
		// borders, pattern, protection), each advancing position by its size, and WriteFields must
		// keep the same order. Example: with only the font and pattern bits set, the formulas
		// start at offset + 12 + 118 + 4 = offset + 134.
		int position = offset + 12;
		this.numberBlock = null;
		if (this.Bit(25))
		{
			// With flags2 bit 0 set, the block's first 16-bit word gives its whole length,
			// including that word; otherwise the block is taken as exactly 2 bytes.
			int size = (this.flags2 & 1) != 0 ? accessor.ReadUInt16(position) : 2;
			this.numberBlock = CellRecord.ReadBytes(accessor, position, size);
			position += size;
		}
		this.fontBlock = null;
		if (this.Bit(26))
		{
			this.fontBlock = CellRecord.ReadBytes(accessor, position, 118);
			position += 118;
		}
		this.alignmentBlock = null;
		if (this.Bit(27))
		{
			this.alignmentBlock = CellRecord.ReadBytes(accessor, position, 8);
			position += 8;
		}
		if (this.Bit(28))
		{
			this.borders = accessor.ReadUInt32(position);
			this.borders2 = accessor.ReadUInt32(position + 4);
			position += 8;
		}
		if (this.Bit(29))
		{
			this.pattern = accessor.ReadUInt16(position);
			this.patternColors = accessor.ReadUInt16(position + 2);
			position += 4;
		}
		this.protectionBlock = null;
		if (this.Bit(30))
		{
			this.protectionBlock = CellRecord.ReadBytes(accessor, position, 2);
			position += 2;
		}
		int end = position;
		// A zero length leaves that formula null. The second formula starts at the end the first
		// one reports, or at position itself when cce1 is 0, because end was seeded with position.
		this.formula1 = cce1 == 0 ? null : ExcelReferenceParser.a(accessor, position, cce1, out end, context);
		this.formula2 = cce2 == 0 ? null : ExcelReferenceParser.a(accessor, end, cce2, out end, context);
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		int cce1 = 0;
		int cce2 = 0;
		// Both formulas are encoded before anything is written because their lengths go into the
		// header at offsets 2 and 4.
		byte[] rgce1 = this.formula1 == null ? new byte[0] : ExcelReferenceParser.EncodeTokens(this.formula1, out cce1, context);
		byte[] rgce2 = this.formula2 == null ? new byte[0] : ExcelReferenceParser.EncodeTokens(this.formula2, out cce2, context);
		accessor.WriteByte(offset, this.kind);
		accessor.WriteByte(offset + 1, this.comparison);
		accessor.WriteUInt16(offset + 2, (ushort)cce1);
		accessor.WriteUInt16(offset + 4, (ushort)cce2);
		accessor.WriteInt32(offset + 6, (int)this.flags);
		accessor.WriteUInt16(offset + 10, this.flags2);
		int position = offset + 12;
		if (this.Bit(25) && this.numberBlock != null)
		{
			accessor.WriteByteArray(position, this.numberBlock);
			position += this.numberBlock.Length;
		}
		// The font block is written whenever bit 26 is set, even if no font accessor ever ran;
		// FontBlock then supplies the default block, so the 118 bytes are always emitted.
		if (this.Bit(26))
		{
			accessor.WriteByteArray(position, this.FontBlock());
			position += 118;
		}
		if (this.Bit(27) && this.alignmentBlock != null)
		{
			accessor.WriteByteArray(position, this.alignmentBlock);
			position += 8;
		}
		if (this.Bit(28))
		{
			accessor.WriteInt32(position, (int)this.borders);
			accessor.WriteInt32(position + 4, (int)this.borders2);
			position += 8;
		}
		if (this.Bit(29))
		{
			accessor.WriteUInt16(position, this.pattern);
			accessor.WriteUInt16(position + 2, this.patternColors);
			position += 4;
		}
		if (this.Bit(30) && this.protectionBlock != null)
		{
			accessor.WriteByteArray(position, this.protectionBlock);
			position += 2;
		}
		accessor.WriteByteArray(position, rgce1);
		position += rgce1.Length;
		accessor.WriteByteArray(position, rgce2);
		position += rgce2.Length;
		// dataSize records the bytes actually written: header, blocks and both formulas.
		this.dataSize = position - offset;
	}

	public override object Clone()
	{
		CellRecord copy = (CellRecord)base.Clone();
		// The byte blocks get fresh copies so setters on the copy leave this record unchanged; the
		// formula arrays are cloned shallowly, so both records share the FormulaToken objects.
		copy.numberBlock = CellRecord.Copy(this.numberBlock);
		copy.fontBlock = CellRecord.Copy(this.fontBlock);
		copy.alignmentBlock = CellRecord.Copy(this.alignmentBlock);
		copy.protectionBlock = CellRecord.Copy(this.protectionBlock);
		copy.formula1 = this.formula1 == null ? null : (FormulaToken[])this.formula1.Clone();
		copy.formula2 = this.formula2 == null ? null : (FormulaToken[])this.formula2.Clone();
		return copy;
	}

	public override bool Equals(object obj)
	{
		CellRecord other = obj as CellRecord;
		if (other == null)
		{
			return false;
		}
		// Calling FontBlock on both sides creates the default font block wherever none existed, so
		// a record without a font block equals one whose block still holds the defaults; the other
		// blocks match null only with null.
		return this.kind == other.kind && this.comparison == other.comparison && this.flags == other.flags
			&& this.borders == other.borders && this.borders2 == other.borders2 && this.pattern == other.pattern
			&& this.patternColors == other.patternColors && CellRecord.SameBytes(this.FontBlock(), other.FontBlock())
			&& CellRecord.SameBytes(this.numberBlock, other.numberBlock) && CellRecord.SameBytes(this.alignmentBlock, other.alignmentBlock)
			&& CellRecord.SameBytes(this.protectionBlock, other.protectionBlock)
			&& FormulaToken.AreEqual(this.formula1, other.formula1) && FormulaToken.AreEqual(this.formula2, other.formula2);
	}

	public override int GetHashCode()
	{
		// Only the scalar fields are mixed in, so records that Equals treats as equal always hash
		// alike; the byte blocks and formulas never affect the hash.
		return this.kind ^ (this.comparison << 8) ^ (int)this.flags ^ (int)this.borders ^ (int)this.borders2 ^ (this.pattern << 16) ^ this.patternColors;
	}

	private static byte[] ReadBytes(BinaryAccessor accessor, int offset, int count)
	{
		byte[] bytes = new byte[count];
		accessor.WriteBytes(offset, bytes, 0, count);
		return bytes;
	}

	private static byte[] Copy(byte[] bytes)
	{
		return bytes == null ? null : (byte[])bytes.Clone();
	}

	private static bool SameBytes(byte[] first, byte[] second)
	{
		// Null matches only null.
		if (first == null || second == null)
		{
			return first == second;
		}
		if (first.Length != second.Length)
		{
			return false;
		}
		for (int i = 0; i < first.Length; i++)
		{
			if (first[i] != second[i])
			{
				return false;
			}
		}
		return true;
	}

	#endregion

	#region Flags of the DXFN

	/// <summary>
	/// Tests one bit of the flag word; bit 17, for example, is mask 0x20000.
	/// </summary>
	private bool Bit(int bit)
	{
		return (this.flags & (1u << bit)) != 0;
	}

	/// <summary>
	/// Sets or clears that one bit and leaves all the others as they are.
	/// </summary>
	private void Bit(int bit, bool value)
	{
		this.flags = value ? this.flags | (1u << bit) : this.flags & ~(1u << bit);
	}

	/// <summary>The pattern's foreground colour is specified (icvFNinch clear).</summary>
	internal bool l() { return !this.Bit(17); }
	/// <summary>
	/// The "specified" accessors store the inverse: passing true clears bit 17, and passing false
	/// sets it; the border and pattern pairs below work the same way.
	/// </summary>
	internal void a(bool value) { this.Bit(17, !value); }

	/// <summary>The pattern's background colour is specified (icvBNinch clear).</summary>
	internal bool m() { return !this.Bit(18); }
	internal void q(bool value) { this.Bit(18, !value); }

	/// <summary>The fill pattern is specified (flsNinch clear).</summary>
	internal bool ab() { return !this.Bit(16); }
	internal void l(bool value) { this.Bit(16, !value); }

	/// <summary>The left, right, top and bottom borders are specified (glLeftNinch … glBottomNinch clear).</summary>
	internal bool an() { return !this.Bit(10); }
	internal void n(bool value) { this.Bit(10, !value); }
	internal bool at() { return !this.Bit(11); }
	internal void o(bool value) { this.Bit(11, !value); }
	internal bool aj() { return !this.Bit(12); }
	internal void h(bool value) { this.Bit(12, !value); }
	internal bool f() { return !this.Bit(13); }
	internal void i(bool value) { this.Bit(13, !value); }

	/// <summary>The font, border and pattern blocks are present (ibitAtrFnt, ibitAtrBdr, ibitAtrPat).</summary>
	internal bool ak() { return this.Bit(26); }
	/// <summary>
	/// Presence bits are not inverted: true sets bit 26, 28 or 29 and makes ReadFields and
	/// WriteFields include that block.
	/// </summary>
	internal void m(bool value) { this.Bit(26, value); }
	internal bool i() { return this.Bit(28); }
	internal void b(bool value) { this.Bit(28, value); }
	internal bool o() { return this.Bit(29); }
	internal void d(bool value) { this.Bit(29, value); }

	#endregion

	#region Rule

	/// <summary>
	/// kind and comparison are handed out as the stored byte cast to the enum, with no range check.
	/// </summary>
	internal LineStyle2 g() { return (LineStyle2)this.kind; }
	internal void a(LineStyle2 value) { this.kind = (byte)value; }

	internal AlignmentKind y() { return (AlignmentKind)this.comparison; }
	internal void a(AlignmentKind value) { this.comparison = (byte)value; }

	/// <summary>The first and second formulas.</summary>
	internal FormulaToken[] d() { return this.formula1; }
	/// <summary>
	/// The arrays are stored and returned by reference; setting null makes WriteFields write a zero
	/// length and no tokens for that formula.
	/// </summary>
	internal void a(FormulaToken[] value) { this.formula1 = value; }
	internal FormulaToken[] ai() { return this.formula2; }
	internal void b(FormulaToken[] value) { this.formula2 = value; }

	#endregion

	#region Font (DXFFntD, 2.5.94)

	/// <summary>The font block; a new one specifies nothing.</summary>
	private byte[] FontBlock()
	{
		// The block is created on first use. Colour at 80 and offsets 64 and 108 are set to
		// uint.MaxValue. The word at 88 gets 0x82, which is the italic bit 0x02 and the strikeout
		// bit 0x80 that c and f clear. The words at 92, 96, 100 and 116 are set to 1, the value g,
		// e and c write for "not specified".
		if (this.fontBlock == null)
		{
			this.fontBlock = new byte[118];
			CellRecord.Write(this.fontBlock, 64, uint.MaxValue);
			CellRecord.Write(this.fontBlock, 80, uint.MaxValue);
			CellRecord.Write(this.fontBlock, 88, 0x82u);
			CellRecord.Write(this.fontBlock, 92, 1u);
			CellRecord.Write(this.fontBlock, 96, 1u);
			CellRecord.Write(this.fontBlock, 100, 1u);
			CellRecord.Write(this.fontBlock, 108, uint.MaxValue);
			CellRecord.Write(this.fontBlock, 116, 1u);
		}
		return this.fontBlock;
	}

	private uint Read(int offset)
	{
		// Every font read goes through FontBlock, so even a getter creates the default block; the
		// block still reaches the stream only when bit 26 is set.
		return BitConverter.ToUInt32(this.FontBlock(), offset);
	}

	private void Write(int offset, uint value)
	{
		CellRecord.Write(this.FontBlock(), offset, value);
	}

	private static void Write(byte[] bytes, int offset, uint value)
	{
		BitConverter.GetBytes(value).CopyTo(bytes, offset);
	}

	/// <summary>The font colour; uint.MaxValue when not specified.</summary>
	internal uint h() { return this.Read(80); }
	internal void b(uint value) { this.Write(80, value); }

	/// <summary>The font weight (bls).</summary>
	internal ushort aa() { return BitConverter.ToUInt16(this.FontBlock(), 72); }
	internal void a(ushort value) { BitConverter.GetBytes(value).CopyTo(this.FontBlock(), 72); }

	/// <summary>Italic (ts.ftsItalic).</summary>
	internal bool w() { return (this.Read(68) & 0x02) != 0; }
	/// <summary>
	/// A read-modify-write on the 32-bit word at 68 that changes only bit 1 (0x02) and keeps the
	/// other style bits; the strikeout pair below does the same with 0x80.
	/// </summary>
	internal void j(bool value) { this.Write(68, value ? this.Read(68) | 0x02 : this.Read(68) & ~0x02u); }

	/// <summary>Strikeout (ts.ftsStrikeout).</summary>
	internal bool r() { return (this.Read(68) & 0x80) != 0; }
	internal void k(bool value) { this.Write(68, value ? this.Read(68) | 0x80 : this.Read(68) & ~0x80u); }

	/// <summary>Super- or subscript (sss).</summary>
	internal FillMode u() { return (FillMode)BitConverter.ToUInt16(this.FontBlock(), 74); }
	/// <summary>
	/// Stored as the 16-bit word at 74, separate from the weight word at 72.
	/// </summary>
	internal void a(FillMode value) { BitConverter.GetBytes((ushort)value).CopyTo(this.FontBlock(), 74); }

	/// <summary>Underline (uls).</summary>
	internal Direction2 b() { return (Direction2)this.FontBlock()[76]; }
	/// <summary>
	/// Only the single byte at 76 is read or written, so the enum value is truncated to one byte.
	/// </summary>
	internal void a(Direction2 value) { this.FontBlock()[76] = (byte)value; }

	/// <summary>Weight and italic, strikeout, super/subscript and underline are specified (their Ninch fields clear).</summary>
	internal void c(bool value)
	{
		// One call marks weight and italic together: true writes 0 at 100 and clears bit 1 at 88;
		// false writes 1 and sets that bit again.
		this.Write(100, value ? 0u : 1u);
		this.Write(88, value ? this.Read(88) & ~0x02u : this.Read(88) | 0x02);
	}

	/// <summary>
	/// f does the same for strikeout with bit 7 (0x80) at 88, while g and e write 0 for specified
	/// and 1 for not specified at 92 and 96.
	/// </summary>
	internal void f(bool value) { this.Write(88, value ? this.Read(88) & ~0x80u : this.Read(88) | 0x80); }
	internal void g(bool value) { this.Write(92, value ? 0u : 1u); }
	internal void e(bool value) { this.Write(96, value ? 0u : 1u); }

	#endregion

	#region Borders (DXFBdr, 2.5.95) and pattern (DXFPat, 2.5.97)

	/// <summary>
	/// Extracts a field of the given width at the given shift. Example: Field(0x00000025, 4, 4) =
	/// (0x25 &gt;&gt; 4) &amp; 0xF = 2.
	/// </summary>
	private static uint Field(uint word, int shift, int bits)
	{
		return (word >> shift) & ((1u << bits) - 1);
	}

	private static uint Field(uint word, int shift, int bits, uint value)
	{
		// Replaces the field and keeps every other bit; value is masked to the field's width, so
		// writing 0x85 into a 7-bit colour stores 0x05.
		uint mask = ((1u << bits) - 1) << shift;
		return (word & ~mask) | ((value << shift) & mask);
	}

	/// <summary>The line styles of the left, right, top and bottom borders.</summary>
	internal BorderStyle aq() { return (BorderStyle)CellRecord.Field(this.borders, 0, 4); }
	internal void a(BorderStyle value) { this.borders = CellRecord.Field(this.borders, 0, 4, (uint)value); }
	internal BorderStyle af() { return (BorderStyle)CellRecord.Field(this.borders, 4, 4); }
	internal void c(BorderStyle value) { this.borders = CellRecord.Field(this.borders, 4, 4, (uint)value); }
	internal BorderStyle @as() { return (BorderStyle)CellRecord.Field(this.borders, 8, 4); }
	internal void d(BorderStyle value) { this.borders = CellRecord.Field(this.borders, 8, 4, (uint)value); }
	internal BorderStyle s() { return (BorderStyle)CellRecord.Field(this.borders, 12, 4); }
	internal void b(BorderStyle value) { this.borders = CellRecord.Field(this.borders, 12, 4, (uint)value); }

	/// <summary>The palette colours of the left, right, top and bottom borders.</summary>
	internal uint n() { return CellRecord.Field(this.borders, 16, 7); }
	internal void e(uint value) { this.borders = CellRecord.Field(this.borders, 16, 7, value); }
	internal uint q() { return CellRecord.Field(this.borders, 23, 7); }
	internal void f(uint value) { this.borders = CellRecord.Field(this.borders, 23, 7, value); }
	internal uint ao() { return CellRecord.Field(this.borders2, 0, 7); }
	internal void c(uint value) { this.borders2 = CellRecord.Field(this.borders2, 0, 7, value); }
	internal uint ac() { return CellRecord.Field(this.borders2, 7, 7); }
	internal void d(uint value) { this.borders2 = CellRecord.Field(this.borders2, 7, 7, value); }

	/// <summary>The fill pattern.</summary>
	internal CellStyleKey a() { return (CellStyleKey)(this.pattern >> 10); }
	internal void a(CellStyleKey value) { this.pattern = (ushort)((this.pattern & 0x03FF) | (((int)value & 0x3F) << 10)); }

	/// <summary>The pattern's foreground and background palette colours.</summary>
	internal ushort ad() { return (ushort)(this.patternColors & 0x7F); }
	internal void b(ushort value) { this.patternColors = (ushort)((this.patternColors & ~0x7F) | (value & 0x7F)); }
	internal ushort al() { return (ushort)((this.patternColors >> 7) & 0x7F); }
	internal void c(ushort value) { this.patternColors = (ushort)((this.patternColors & ~0x3F80) | ((value & 0x7F) << 7)); }

	#endregion
}
