/// <summary>
/// The XF record's fields as the cell format model (<see cref="CellFormat5"/>) reads and sets them:
/// [MS-XLS] 2.4.353 (CellXF/StyleXF) bit layout.
/// </summary>
internal partial class BoolTarget
{
	/// <summary>fls 4000: an Office Open XML gradient fill, which the 6-bit BIFF pattern cannot hold.</summary>
	private bool gradient;

	private static uint SetBits(uint bits, int shift, uint mask, int value)
	{
		return (bits & ~(mask << shift)) | (((uint)value & mask) << shift);
	}

	internal int aq() { return this.font; }
	internal int GetFontIndex() { return this.font; }
	internal void j(ushort value) { this.format = value; }

	/// <summary>1 when the record is the format of a style (fStyle), else 0.</summary>
	internal int @as() { return (this.protection & 0x0004) != 0 ? 1 : 0; }

	internal int GetParentIndex() { return this.protection >> 4; }
	internal bool IsLocked() { return (this.protection & 0x0001) != 0; }
	internal bool IsFormulaHidden() { return (this.protection & 0x0002) != 0; }
	internal bool HasQuotePrefix() { return (this.protection & 0x0008) != 0; }
	internal void SetQuotePrefix(bool value) { this.protection = value ? (ushort)(this.protection | 0x0008) : (ushort)(this.protection & ~0x0008); }

	internal Stage GetStage() { return (Stage)(this.alignment & 0x07); }
	internal bool IsWrapped() { return (this.alignment & 0x08) != 0; }
	internal Step GetStep() { return (Step)((this.alignment >> 4) & 0x07); }
	internal bool IsJustifyLast() { return (this.alignment & 0x80) != 0; }
	internal int GetRotation() { return this.rotation; }
	internal int GetIndent() { return this.indent & 0x0F; }
	internal bool IsShrinkToFit() { return (this.indent & 0x10) != 0; }
	internal int GetReadingOrder() { return (this.indent >> 6) & 0x03; }

	/// <summary>The attribute groups set: number format, font, alignment, border, pattern, protection.</summary>
	internal bool HasNumberFormat() { return (this.used & 0x04) != 0; }
	internal bool HasFont() { return (this.used & 0x08) != 0; }
	internal bool HasAlignment() { return (this.used & 0x10) != 0; }
	internal bool HasBorder() { return (this.used & 0x20) != 0; }
	internal bool HasPattern() { return (this.used & 0x40) != 0; }
	internal bool HasProtection() { return (this.used & 0x80) != 0; }

	/// <summary>Line style of a side: 0 left, 1 right, 2 top, 3 bottom, 4 diagonal.</summary>
	internal BorderStyle GetLine(int side)
	{
		return side < 4 ? (BorderStyle)((this.border1 >> (4 * side)) & 0x0F) : (BorderStyle)((this.border2 >> 21) & 0x0F);
	}

	internal void SetLine(int side, BorderStyle value)
	{
		if (side < 4)
		{
			this.border1 = BoolTarget.SetBits(this.border1, 4 * side, 0x0F, (int)value);
		}
		else
		{
			this.border2 = BoolTarget.SetBits(this.border2, 21, 0x0F, (int)value);
		}
	}

	/// <summary>Palette index of a side's colour: 0 left, 1 right, 2 top, 3 bottom, 4 diagonal.</summary>
	internal int GetLineColor(int side)
	{
		switch (side)
		{
			case 0: return (int)((this.border1 >> 16) & 0x7F);
			case 1: return (int)((this.border1 >> 23) & 0x7F);
			case 2: return (int)(this.border2 & 0x7F);
			case 3: return (int)((this.border2 >> 7) & 0x7F);
			default: return (int)((this.border2 >> 14) & 0x7F);
		}
	}

	internal void SetLineColor(int side, int index)
	{
		switch (side)
		{
			case 0: this.border1 = BoolTarget.SetBits(this.border1, 16, 0x7F, index); break;
			case 1: this.border1 = BoolTarget.SetBits(this.border1, 23, 0x7F, index); break;
			case 2: this.border2 = BoolTarget.SetBits(this.border2, 0, 0x7F, index); break;
			case 3: this.border2 = BoolTarget.SetBits(this.border2, 7, 0x7F, index); break;
			default: this.border2 = BoolTarget.SetBits(this.border2, 14, 0x7F, index); break;
		}
	}

	/// <summary>Diagonal lines shown: top-left to bottom-right (down), bottom-left to top-right (up).</summary>
	internal bool IsDiagonalDown() { return (this.border1 & 0x40000000) != 0; }
	internal bool IsDiagonalUp() { return (this.border1 & 0x80000000) != 0; }
	internal void SetDiagonalDown(bool value) { this.border1 = BoolTarget.SetBits(this.border1, 30, 1, value ? 1 : 0); }
	internal void SetDiagonalUp(bool value) { this.border1 = BoolTarget.SetBits(this.border1, 31, 1, value ? 1 : 0); }

	/// <summary>The fill pattern (fls), or 4000 for a gradient fill.</summary>
	internal int GetPattern() { return this.gradient ? 4000 : (int)(this.border2 >> 26); }

	internal void a(ushort pattern)
	{
		this.gradient = pattern == 4000;
		if (!this.gradient)
		{
			this.border2 = BoolTarget.SetBits(this.border2, 26, 0x3F, pattern);
		}
	}

	/// <summary>Palette indexes of the fill: icvFore (the pattern) and icvBack.</summary>
	internal int GetForeColor() { return this.fill & 0x7F; }
	internal int GetBackColor() { return (this.fill >> 7) & 0x7F; }
	internal void SetFillColors(int fore, int back)
	{
		this.fill = (ushort)((this.fill & 0xC000) | (fore & 0x7F) | ((back & 0x7F) << 7));
	}

	/// <summary>The record's field values less the palette indexes, for comparing two formats.</summary>
	internal long[] GetValues()
	{
		return new long[] { this.font, this.format, this.protection, this.alignment, this.rotation, this.indent, this.used,
			this.border1 & 0xC000FFFF, this.border2 & 0xFFE00000, this.gradient ? 1 : 0 };
	}
}
