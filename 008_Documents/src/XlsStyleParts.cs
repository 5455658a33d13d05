using System;
using System.Collections.Generic;
using Valrozo.Documents.Spreadsheets;

// The style records of the workbook globals and the column records of a sheet as the style
// mapper reads and fills them (SpreadsheetStyleMapper2): each wraps its record and spells its
// fields the way the mapper calls them.

/// <summary>FONT: size in points (from twips), name, family, charset, styles, underline, script, colour.</summary>
internal class FontPart : BiffRecord
{
	public FontPart(BiffRecord record)
		: base(record)
	{
	}

	private FontRecord Font()
	{
		return (FontRecord)this.GetSpecification();
	}

	private static bool? Flag(BitFlag flag)
	{
		byte? value = flag == null ? null : flag.Value();
		return value.HasValue ? new bool?(value.Value != 0) : null;
	}

	private static BitFlag Flag(bool? value)
	{
		return new BitFlag(value.HasValue ? new byte?(value.Value ? (byte)1 : (byte)0) : null);
	}

	/// <summary>The size in points.</summary>
	public double? i()
	{
		ushort? twips = this.Font().DyHeight.Value();
		return twips.HasValue ? new double?(twips.Value / 20.0) : null;
	}

	public void a(double? points)
	{
		if (points.HasValue)
		{
			this.Font().DyHeight.Value(new ushort?((ushort)Math.Round(points.Value * 20.0)));
		}
	}

	public string e()
	{
		return this.Font().FontName == null ? null : this.Font().FontName.Text();
	}

	public void a(string name)
	{
		this.Font().FontName = new LengthPrefixedString(name);
	}

	public byte? n()
	{
		return this.Font().BFamily.Value();
	}

	public void c(byte? family)
	{
		this.Font().BFamily.Value(family);
	}

	public byte? l()
	{
		return this.Font().BCharSet.Value();
	}

	public void a(byte? charset)
	{
		this.Font().BCharSet.Value(charset);
	}

	public bool? b()
	{
		return Flag(this.Font().FItalic);
	}

	public void f(bool? italic)
	{
		this.Font().FItalic = Flag(italic);
	}

	public bool? c()
	{
		return Flag(this.Font().FStrikeOut);
	}

	public void a(bool? strike)
	{
		this.Font().FStrikeOut = Flag(strike);
	}

	public bool? a()
	{
		return Flag(this.Font().FOutline);
	}

	public void c(bool? outline)
	{
		this.Font().FOutline = Flag(outline);
	}

	public bool? o()
	{
		return Flag(this.Font().FShadow);
	}

	public void g(bool? shadow)
	{
		this.Font().FShadow = Flag(shadow);
	}

	/// <summary>Bold: a weight of 700 (400 is normal).</summary>
	public bool? j()
	{
		ushort? weight = this.Font().Bls.Value();
		return weight.HasValue ? new bool?(weight.Value >= 700) : null;
	}

	public void e(bool? bold)
	{
		if (bold.HasValue)
		{
			this.Font().Bls.Value(new ushort?(bold.Value ? (ushort)700 : (ushort)400));
		}
	}

	/// <summary>The underline code (1 single, 2 double, 33 and 34 their accounting forms).</summary>
	public byte? p()
	{
		return this.Font().Uls.Value();
	}

	public void b(byte? underline)
	{
		this.Font().Uls.Value(underline);
	}

	/// <summary>The script code (1 superscript, 2 subscript).</summary>
	public ushort? g()
	{
		return this.Font().Sss.Value();
	}

	public void a(ushort? script)
	{
		this.Font().Sss.Value(script);
	}

	/// <summary>The colour index.</summary>
	public ushort? f()
	{
		return this.Font().Icv.Value();
	}

	public void c(ushort? color)
	{
		this.Font().Icv.Value(color);
	}
}

/// <summary>
/// XF: number format, font, the style or cell kind and its parent style, and the alignment,
/// border and fill fields (i).
/// </summary>
internal class CellFormatPart : BiffRecord
{
	public CellFormatPart(BiffRecord record)
		: base(record)
	{
	}

	private StyleXfRecord Xf()
	{
		return (StyleXfRecord)this.GetSpecification();
	}

	public ushort? h()
	{
		return this.Xf().FormatIndex.Value();
	}

	public void b(ushort? format)
	{
		this.Xf().FormatIndex.Value(format);
	}

	public ushort? j()
	{
		return this.Xf().FontIndex.Value();
	}

	public void c(ushort? font)
	{
		this.Xf().FontIndex.Value(font);
	}

	/// <summary>The parent style XF of a cell XF.</summary>
	public ushort? k()
	{
		return this.Xf().ParentXf.Value();
	}

	public void a(ushort? parent)
	{
		this.Xf().ParentXf.Value(parent);
	}

	/// <summary>True for a style XF.</summary>
	public bool a()
	{
		return this.Xf().Style.Value().GetValueOrDefault() != 0;
	}

	public void a(bool style)
	{
		this.Xf().Style.Value(new byte?(style ? (byte)1 : (byte)0));
	}

	public bool IsCellStyle()
	{
		return this.a();
	}

	/// <summary>Makes the XF a style XF, which has no parent (0xFFF).</summary>
	public void g()
	{
		this.a(true);
		this.a(new ushort?((ushort)0x0FFF));
	}

	/// <summary>Makes the XF a cell XF.</summary>
	public void c()
	{
		this.a(false);
	}

	public CellFormat2 i()
	{
		return this.Xf().CellXf;
	}
}

/// <summary>STYLE: the XF it names, and either a user name (c) or a built-in style id (b).</summary>
internal class CellStylePart : BiffRecord
{
	public CellStylePart(BiffRecord record)
		: base(record)
	{
	}

	private StyleRecord Style()
	{
		return (StyleRecord)this.GetSpecification();
	}

	public string c()
	{
		return this.Style().UserText == null ? null : this.Style().UserText.Text();
	}

	public void a(string name)
	{
		this.Style().UserText = new VariableString(name);
	}

	public ushort? e()
	{
		return this.Style().XfIndex.Value();
	}

	public void a(ushort? xf)
	{
		this.Style().XfIndex.Value(xf);
	}

	public bool? f()
	{
		byte? builtIn = this.Style().BuiltInFlag.Value();
		return builtIn.HasValue ? new bool?(builtIn.Value != 0) : null;
	}

	/// <summary>Makes the style a built-in one.</summary>
	public void d()
	{
		this.Style().BuiltInFlag.Value(new byte?(1));
		if (this.Style().BuiltInData == null)
		{
			this.Style().BuiltInData = new FlagPairRecord();
		}
	}

	/// <summary>The built-in style id (istyBuiltIn).</summary>
	public byte? b()
	{
		return this.Style().BuiltInData == null ? null : this.Style().BuiltInData.FirstFlag.Value();
	}

	public void a(byte? id)
	{
		this.d();
		this.Style().BuiltInData.FirstFlag.Value(id);
	}
}

/// <summary>FORMAT: a number format id (a) and its format code (b).</summary>
internal class NumberFormatRecord2 : BiffRecord
{
	public NumberFormatRecord2(BiffRecord record)
		: base(record)
	{
	}

	private NumberFormatRecord Format()
	{
		return (NumberFormatRecord)this.GetSpecification();
	}

	public ushort? a()
	{
		return this.Format().Ifmt.Value();
	}

	public void a(ushort? id)
	{
		this.Format().Ifmt.Value(id);
	}

	public string b()
	{
		return this.Format().StFormat == null ? null : this.Format().StFormat.Text();
	}

	public void a(string code)
	{
		this.Format().StFormat = new VariableString(code);
	}
}

/// <summary>
/// COLINFO: a range of columns with their width (1/256 of a character), XF and flags (hidden,
/// custom width, best fit, phonetic, outline level).
/// </summary>
internal class ColumnPart : BiffRecord
{
	public ColumnPart(BiffRecord record)
		: base(record)
	{
	}

	private ColInfoRecord Column()
	{
		return (ColInfoRecord)this.GetSpecification();
	}

	private byte? Bits(int start, int count)
	{
		BitField flags = this.Column().Flags;
		if (!flags.Value().HasValue)
		{
			return null;
		}
		byte bits;
		flags.GetBits(out bits, start, count);
		return bits;
	}

	private void SetBits(byte? value, int start, int count)
	{
		if (value.HasValue)
		{
			this.Column().Flags.SetBits((uint)value.Value, start, count);
		}
	}

	public ushort? GetFirstColIndex()
	{
		return this.Column().FirstColumn.Value();
	}

	public void c(ushort? column)
	{
		this.Column().FirstColumn.Value(column);
	}

	public ushort? GetLastColIndex()
	{
		return this.Column().LastColumn.Value();
	}

	public void b(ushort? column)
	{
		this.Column().LastColumn.Value(column);
	}

	public ushort? GetWidth()
	{
		return this.Column().Width.Value();
	}

	public void a(ushort? width)
	{
		this.Column().Width.Value(width);
	}

	public ushort? GetStyleIndex()
	{
		return this.Column().XfIndex.Value();
	}

	public void d(ushort? xf)
	{
		this.Column().XfIndex.Value(xf);
	}

	public byte? GetHidden()
	{
		return this.Bits(0, 1);
	}

	public void d(byte? hidden)
	{
		this.SetBits(hidden, 0, 1);
	}

	public byte? GetCustomWidth()
	{
		return this.Bits(1, 1);
	}

	public void a(byte? custom)
	{
		this.SetBits(custom, 1, 1);
	}

	public byte? GetAutoSized()
	{
		return this.Bits(2, 1);
	}

	public void e(byte? bestFit)
	{
		this.SetBits(bestFit, 2, 1);
	}

	public byte? GetShowPhonetic()
	{
		return this.Bits(3, 1);
	}

	public void b(byte? phonetic)
	{
		this.SetBits(phonetic, 3, 1);
	}

	public byte? GetOutlineLevel()
	{
		return this.Bits(8, 3);
	}

	/// <summary>The first column and the outline level, as the column table (PageRegistry) spells them.</summary>
	public ushort? f()
	{
		return this.GetFirstColIndex();
	}

	public byte? g()
	{
		return this.Bits(8, 3);
	}

	public void c(byte? level)
	{
		this.SetBits(level, 8, 3);
	}
}

/// <summary>COLINFO (0x007D): first and last column, width, XF index, flags and an unused word.</summary>
internal class ColInfoRecord : BiffRecordSpecification
{
	[FieldId(2UL)]
	public BitField FirstColumn;
	[FieldId(3UL)]
	public BitField LastColumn;
	[FieldId(4UL)]
	public BitField Width;
	[FieldId(5UL)]
	public BitField XfIndex;
	[FieldId(6UL)]
	public BitField Flags;
	[FieldId(7UL)]
	public BitField Unused;

	public ColInfoRecord()
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.FirstColumn = new BitField(reader);
		this.LastColumn = new BitField(reader);
		this.Width = new BitField(reader);
		this.XfIndex = new BitField(reader);
		this.Flags = new BitField(reader);
		this.Unused = new BitField(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		writer.Write(this.FirstColumn);
		writer.Write(this.LastColumn);
		writer.Write(this.Width);
		writer.Write(this.XfIndex);
		writer.Write(this.Flags);
		writer.Write(this.Unused);
	}

	public override void InitializeDefaults()
	{
		this.SetAnnotations(new FieldDescriptor[]
		{
			new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), v => this.RecordType = (BitField)v, () => this.RecordType),
			new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), v => this.RecordSize = (BitField)v, () => this.RecordSize),
			new FieldDescriptor("colFirst", "colFirst", 2, typeof(BitField), v => this.FirstColumn = (BitField)v, () => this.FirstColumn),
			new FieldDescriptor("colLast", "colLast", 3, typeof(BitField), v => this.LastColumn = (BitField)v, () => this.LastColumn),
			new FieldDescriptor("coldx", "coldx", 4, typeof(BitField), v => this.Width = (BitField)v, () => this.Width),
			new FieldDescriptor("ixfe", "ixfe", 5, typeof(BitField), v => this.XfIndex = (BitField)v, () => this.XfIndex),
			new FieldDescriptor("flags", "flags", 6, typeof(BitField), v => this.Flags = (BitField)v, () => this.Flags),
			new FieldDescriptor("unused2", "unused2", 7, typeof(BitField), v => this.Unused = (BitField)v, () => this.Unused)
		});
	}
}

/// <summary>PALETTE (0x0092): the colours that replace the default ones from index 8 on.</summary>
internal class PaletteRecord : BiffRecordSpecification
{
	[FieldId(2UL)]
	public BitField Count;
	[FieldId(3UL)]
	public List<ColorValue> Colours;

	public PaletteRecord()
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.Count = new BitField(reader);
		this.Colours = new List<ColorValue>();
		for (int i = 0; i < this.Count.Value().GetValueOrDefault(); i++)
		{
			this.Colours.Add(new ColorValue(reader));
		}
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		writer.Write(this.Count);
		foreach (ColorValue colour in this.Colours)
		{
			colour.Render(writer);
		}
	}

	public List<ColorValue> GetColours()
	{
		return this.Colours;
	}
}
