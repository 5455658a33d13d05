using System;
using System.Collections.Generic;
using Valrozo.Documents.Spreadsheets;

// The field layouts (MS-XLS) of the sheet records that the page setup, protection, page breaks,
// views, merged cells and hyperlinks of a sheet are read from and written to. The class names are
// the ones RecordFactory names for the record types; the typed wrappers (SheetRecordProperties.cs,
// XlsSheetSettings.cs) read and set the fields.

/// <summary>
/// DEFAULTROWHEIGHT (0x0225): the flags (custom height, hidden rows, thick top and bottom border),
/// then the default height in twips, kept as the height of hidden rows when fDyZero is set. The
/// field indexes are the ones RowLayoutOptions reads.
/// </summary>
internal class DefaultRowHeightRecord : BiffRecordSpecification
{
	[FieldId(2UL)]
	public BitField Unsynced;
	[FieldId(3UL)]
	public BitField ZeroHeight;
	[FieldId(4UL)]
	public BitField ThickTop;
	[FieldId(5UL)]
	public BitField ThickBottom;
	[FieldId(6UL)]
	public BitField Reserved;
	[FieldId(7UL)]
	public BitField Height;
	[FieldId(8UL)]
	public BitField HiddenHeight;

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		BitField flags = new BitField(reader);
		ushort bits;
		flags.GetBits(out bits, 0, 1);
		this.Unsynced = new BitField(bits);
		flags.GetBits(out bits, 1, 1);
		this.ZeroHeight = new BitField(bits);
		flags.GetBits(out bits, 2, 1);
		this.ThickTop = new BitField(bits);
		flags.GetBits(out bits, 3, 1);
		this.ThickBottom = new BitField(bits);
		flags.GetBits(out bits, 4, 12);
		this.Reserved = new BitField(bits);
		BitField height = new BitField(reader);
		if (this.ZeroHeight.Value == 1)
		{
			this.HiddenHeight = height;
			this.Height = new BitField((ushort?)null);
		}
		else
		{
			this.Height = height;
			this.HiddenHeight = new BitField((ushort?)null);
		}
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		BitField flags = new BitField(0);
		flags.SetBits((uint)this.Unsynced.Value.GetValueOrDefault(), 0, 1);
		flags.SetBits((uint)this.ZeroHeight.Value.GetValueOrDefault(), 1, 1);
		flags.SetBits((uint)this.ThickTop.Value.GetValueOrDefault(), 2, 1);
		flags.SetBits((uint)this.ThickBottom.Value.GetValueOrDefault(), 3, 1);
		flags.SetBits((uint)this.Reserved.Value.GetValueOrDefault(), 4, 12);
		writer.Write(flags);
		BitField height = this.ZeroHeight.Value == 1 ? this.HiddenHeight : this.Height;
		writer.Write(new BitField(height.Value ?? (this.Height.Value ?? this.HiddenHeight.Value).GetValueOrDefault()));
	}

	public override void InitializeDefaults()
	{
		this.SetAnnotations(new FieldDescriptor[]
		{
			new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), v => this.RecordType = (BitField)v, () => this.RecordType),
			new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), v => this.RecordSize = (BitField)v, () => this.RecordSize),
			new FieldDescriptor("fUnsynced", "fUnsynced", 2, typeof(BitField), v => this.Unsynced = (BitField)v, () => this.Unsynced),
			new FieldDescriptor("fDyZero", "fDyZero", 3, typeof(BitField), v => this.ZeroHeight = (BitField)v, () => this.ZeroHeight),
			new FieldDescriptor("fExAsc", "fExAsc", 4, typeof(BitField), v => this.ThickTop = (BitField)v, () => this.ThickTop),
			new FieldDescriptor("fExDsc", "fExDsc", 5, typeof(BitField), v => this.ThickBottom = (BitField)v, () => this.ThickBottom),
			new FieldDescriptor("reserved", "reserved", 6, typeof(BitField), v => this.Reserved = (BitField)v, () => this.Reserved),
			new FieldDescriptor("miyRw", "miyRw", 7, typeof(BitField), v => this.Height = (BitField)v, () => this.Height),
			new FieldDescriptor("miyRwHidden", "miyRwHidden", 8, typeof(BitField), v => this.HiddenHeight = (BitField)v, () => this.HiddenHeight)
		});
	}
}

/// <summary>DEFCOLWIDTH (0x0055): the default column width in characters.</summary>
internal class DefColWidthRecord : BiffRecordSpecification
{
	[FieldId(2UL)]
	public BitField Width;

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.Width = new BitField(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		writer.Write(this.Width);
	}
}

/// <summary>
/// A record whose body is one 16-bit value: the protection flags PROTECT, SCENPROTECT and
/// OBJPROTECT (fLock) and the sheet password hash PASSWORD (wPassword).
/// </summary>
internal class ProtectionRecord : BiffRecordSpecification
{
	[FieldId(2UL)]
	public ShortValue Value;

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.Value = new ShortValue(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		writer.Write(this.Value.Value().GetValueOrDefault());
	}
}

/// <summary>PROTECT (0x0012).</summary>
internal class ProtectRecord : ProtectionRecord
{
}

/// <summary>PASSWORD (0x0013).</summary>
internal class PasswordRecord : ProtectionRecord
{
}

/// <summary>OBJPROTECT (0x0063).</summary>
internal class ObjProtectRecord : ProtectionRecord
{
}

/// <summary>SCENPROTECT (0x00DD).</summary>
internal class ScenProtectRecord : ProtectionRecord
{
}

/// <summary>HEADER (0x0014): the header text, laid out as FOOTER (StringRecord3).</summary>
internal class PageHeaderRecord : StringRecord3
{
}

/// <summary>RIGHTMARGIN (0x0027): one number, in inches (as LEFTMARGIN, NumberedRecord).</summary>
internal class RightMarginRecord : NumberedRecord
{
}

/// <summary>TOPMARGIN (0x0028).</summary>
internal class TopMarginRecord : NumberedRecord
{
}

/// <summary>BOTTOMMARGIN (0x0029).</summary>
internal class BottomMarginRecord : NumberedRecord
{
}

/// <summary>
/// One page break (HorzBrk or VertBrk): the row (column) the break comes before, then the first
/// and last column (row) it spans.
/// </summary>
internal class PageBreakEntry : SizedRecord
{
	[FieldId(0UL)]
	public BitField Index;
	[FieldId(1UL)]
	public BitField Start;
	[FieldId(2UL)]
	public BitField End;

	public PageBreakEntry(RecordReader reader) : base(reader)
	{
	}

	public PageBreakEntry(ushort index, ushort start, ushort end)
	{
		this.Index = new BitField(index);
		this.Start = new BitField(start);
		this.End = new BitField(end);
	}

	public override void ReadBody(RecordReader reader)
	{
		this.Index = new BitField(reader);
		this.Start = new BitField(reader);
		this.End = new BitField(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.Index);
		writer.Write(this.Start);
		writer.Write(this.End);
	}
}

/// <summary>HORIZONTALPAGEBREAKS (0x001B): the count, then the row breaks.</summary>
internal class PageBreaksRecord : BiffRecordSpecification
{
	[FieldId(2UL)]
	public BitField Count;
	[FieldId(3UL)]
	public List<PageBreakEntry> Breaks;

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.Count = new BitField(reader);
		this.Breaks = new List<PageBreakEntry>();
		for (int i = 0; i < this.Count.Value.GetValueOrDefault(); i++)
		{
			this.Breaks.Add(new PageBreakEntry(reader));
		}
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		writer.Write(new BitField(this.Breaks.Count));
		foreach (PageBreakEntry item in this.Breaks)
		{
			item.Render(writer);
		}
	}
}

/// <summary>VERTICALPAGEBREAKS (0x001A): the count, then the column breaks.</summary>
internal class VerticalPageBreaksRecord : PageBreaksRecord
{
}

/// <summary>
/// HEADERFOOTER (0x089C): the future-record header, the custom view it belongs to (all zero for
/// the sheet), the flags, the four lengths and the even and first-page header and footer texts.
/// The field indexes are the ones HeaderFooterProperties reads.
/// </summary>
internal class HeaderFooterRecord : BiffRecordSpecification
{
	[FieldId(2UL)]
	public FrtHeader2 Header;
	[FieldId(3UL)]
	public GuidValue View;
	[FieldId(4UL)]
	public BitFlag DifferentOddEven;
	[FieldId(5UL)]
	public BitFlag DifferentFirst;
	[FieldId(6UL)]
	public BitFlag ScaleWithDocument;
	[FieldId(7UL)]
	public BitFlag AlignWithMargins;
	[FieldId(8UL)]
	public BitField Reserved;
	[FieldId(9UL)]
	public BitField HeaderEvenLength;
	[FieldId(10UL)]
	public BitField FooterEvenLength;
	[FieldId(11UL)]
	public BitField HeaderFirstLength;
	[FieldId(12UL)]
	public BitField FooterFirstLength;
	[FieldId(13UL)]
	public FixedString HeaderEven;
	[FieldId(14UL)]
	public FixedString FooterEven;
	[FieldId(15UL)]
	public FixedString HeaderFirst;
	[FieldId(16UL)]
	public FixedString FooterFirst;

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.Header = new FrtHeader2(reader);
		this.View = new GuidValue(reader);
		BitField flags = new BitField(reader);
		byte bit;
		flags.GetBits(out bit, 0, 1);
		this.DifferentOddEven = new BitFlag(bit);
		flags.GetBits(out bit, 1, 1);
		this.DifferentFirst = new BitFlag(bit);
		flags.GetBits(out bit, 2, 1);
		this.ScaleWithDocument = new BitFlag(bit);
		flags.GetBits(out bit, 3, 1);
		this.AlignWithMargins = new BitFlag(bit);
		ushort reserved;
		flags.GetBits(out reserved, 4, 12);
		this.Reserved = new BitField(reserved);
		this.HeaderEvenLength = new BitField(reader);
		this.FooterEvenLength = new BitField(reader);
		this.HeaderFirstLength = new BitField(reader);
		this.FooterFirstLength = new BitField(reader);
		this.HeaderEven = ReadText(reader, this.HeaderEvenLength);
		this.FooterEven = ReadText(reader, this.FooterEvenLength);
		this.HeaderFirst = ReadText(reader, this.HeaderFirstLength);
		this.FooterFirst = ReadText(reader, this.FooterFirstLength);
	}

	private static FixedString ReadText(RecordReader reader, BitField length)
	{
		return length.Value.GetValueOrDefault() > 0 ? new FixedString(reader, length.Value.Value) : null;
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		this.Header.Render(writer);
		writer.Write(this.View);
		BitField flags = new BitField(0);
		flags.SetBits((uint)this.DifferentOddEven.Value.GetValueOrDefault(), 0, 1);
		flags.SetBits((uint)this.DifferentFirst.Value.GetValueOrDefault(), 1, 1);
		flags.SetBits((uint)this.ScaleWithDocument.Value.GetValueOrDefault(), 2, 1);
		flags.SetBits((uint)this.AlignWithMargins.Value.GetValueOrDefault(), 3, 1);
		flags.SetBits((uint)this.Reserved.Value.GetValueOrDefault(), 4, 12);
		writer.Write(flags);
		FixedString[] texts = { this.HeaderEven, this.FooterEven, this.HeaderFirst, this.FooterFirst };
		foreach (FixedString text in texts)
		{
			writer.Write(new BitField(text == null || text.Text() == null ? 0 : text.Text().Length));
		}
		foreach (FixedString text in texts)
		{
			if (text != null && !string.IsNullOrEmpty(text.Text()))
			{
				text.Render(writer);
			}
		}
	}

	public override void InitializeDefaults()
	{
		this.SetAnnotations(new FieldDescriptor[]
		{
			new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), v => this.RecordType = (BitField)v, () => this.RecordType),
			new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), v => this.RecordSize = (BitField)v, () => this.RecordSize),
			new FieldDescriptor("frtHeader", "frtHeader", 2, typeof(FrtHeader2), v => this.Header = (FrtHeader2)v, () => this.Header),
			new FieldDescriptor("guidSView", "guidSView", 3, typeof(GuidValue), v => this.View = (GuidValue)v, () => this.View),
			new FieldDescriptor("fHFDiffOddEven", "fHFDiffOddEven", 4, typeof(BitFlag), v => this.DifferentOddEven = (BitFlag)v, () => this.DifferentOddEven),
			new FieldDescriptor("fHFDiffFirst", "fHFDiffFirst", 5, typeof(BitFlag), v => this.DifferentFirst = (BitFlag)v, () => this.DifferentFirst),
			new FieldDescriptor("fHFScaleWithDoc", "fHFScaleWithDoc", 6, typeof(BitFlag), v => this.ScaleWithDocument = (BitFlag)v, () => this.ScaleWithDocument),
			new FieldDescriptor("fHFAlignMargins", "fHFAlignMargins", 7, typeof(BitFlag), v => this.AlignWithMargins = (BitFlag)v, () => this.AlignWithMargins),
			new FieldDescriptor("reserved", "reserved", 8, typeof(BitField), v => this.Reserved = (BitField)v, () => this.Reserved),
			new FieldDescriptor("cchHeaderEven", "cchHeaderEven", 9, typeof(BitField), v => this.HeaderEvenLength = (BitField)v, () => this.HeaderEvenLength),
			new FieldDescriptor("cchFooterEven", "cchFooterEven", 10, typeof(BitField), v => this.FooterEvenLength = (BitField)v, () => this.FooterEvenLength),
			new FieldDescriptor("cchHeaderFirst", "cchHeaderFirst", 11, typeof(BitField), v => this.HeaderFirstLength = (BitField)v, () => this.HeaderFirstLength),
			new FieldDescriptor("cchFooterFirst", "cchFooterFirst", 12, typeof(BitField), v => this.FooterFirstLength = (BitField)v, () => this.FooterFirstLength),
			new FieldDescriptor("strHeaderEven", "strHeaderEven", 13, typeof(FixedString), v => this.HeaderEven = (FixedString)v, () => this.HeaderEven),
			new FieldDescriptor("strFooterEven", "strFooterEven", 14, typeof(FixedString), v => this.FooterEven = (FixedString)v, () => this.FooterEven),
			new FieldDescriptor("strHeaderFirst", "strHeaderFirst", 15, typeof(FixedString), v => this.HeaderFirst = (FixedString)v, () => this.HeaderFirst),
			new FieldDescriptor("strFooterFirst", "strFooterFirst", 16, typeof(FixedString), v => this.FooterFirst = (FixedString)v, () => this.FooterFirst),
			new FieldDescriptor("strHeaderEven.rgb_Unicode", "strHeaderEven.rgb_Unicode", 17, typeof(string), v => this.HeaderEven = new FixedString((string)v), () => this.HeaderEven == null ? null : this.HeaderEven.Text()),
			new FieldDescriptor("strFooterEven.rgb_Unicode", "strFooterEven.rgb_Unicode", 18, typeof(string), v => this.FooterEven = new FixedString((string)v), () => this.FooterEven == null ? null : this.FooterEven.Text()),
			new FieldDescriptor("strHeaderFirst.rgb_Unicode", "strHeaderFirst.rgb_Unicode", 19, typeof(string), v => this.HeaderFirst = new FixedString((string)v), () => this.HeaderFirst == null ? null : this.HeaderFirst.Text()),
			new FieldDescriptor("strFooterFirst.rgb_Unicode", "strFooterFirst.rgb_Unicode", 20, typeof(string), v => this.FooterFirst = new FixedString((string)v), () => this.FooterFirst == null ? null : this.FooterFirst.Text())
		});
	}
}

/// <summary>
/// WINDOW2 (0x023E): the view flags (formulas, grid, headings, frozen panes, zeros, default grid
/// colour, right to left, outline symbols, frozen without split, selected, page break preview),
/// the top row and left column shown, the grid colour, and the zoom of page break preview and of
/// the normal view. A chart sheet's WINDOW2 ends after the grid colour.
/// </summary>
internal class Window2Record : BiffRecordSpecification
{
	[FieldId(2UL)]
	public BitField Flags;
	[FieldId(3UL)]
	public BitField TopRow;
	[FieldId(4UL)]
	public BitField LeftColumn;
	[FieldId(5UL)]
	public UInt32Field GridColor;
	[FieldId(6UL)]
	public BitField PreviewScale;
	[FieldId(7UL)]
	public BitField NormalScale;
	[FieldId(8UL)]
	public UInt32Field Reserved;

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.Flags = new BitField(reader);
		this.TopRow = new BitField(reader);
		this.LeftColumn = new BitField(reader);
		this.GridColor = new UInt32Field(reader);
		if (this.RecordSize.Value.GetValueOrDefault() >= 18)
		{
			this.PreviewScale = new BitField(reader);
			this.NormalScale = new BitField(reader);
			this.Reserved = new UInt32Field(reader);
		}
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		writer.Write(this.Flags);
		writer.Write(this.TopRow);
		writer.Write(this.LeftColumn);
		writer.Write(this.GridColor);
		if (this.PreviewScale != null)
		{
			writer.Write(this.PreviewScale);
			writer.Write(this.NormalScale);
			writer.Write(this.Reserved);
		}
	}
}

/// <summary>
/// PLV (0x088B): the future-record header, the zoom of page layout view, then the flags (page
/// layout view, rulers shown, white space hidden).
/// </summary>
internal class PlvRecord : BiffRecordSpecification
{
	[FieldId(2UL)]
	public FrtHeader2 Header;
	[FieldId(3UL)]
	public BitField Scale;
	[FieldId(4UL)]
	public BitField Flags;

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.Header = new FrtHeader2(reader);
		this.Scale = new BitField(reader);
		this.Flags = new BitField(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		this.Header.Render(writer);
		writer.Write(this.Scale);
		writer.Write(this.Flags);
	}
}

/// <summary>
/// PANE (0x0041): the split position (the frozen column and row counts when the panes are frozen),
/// the top row and left column of the lower right pane, and the active pane.
/// </summary>
internal class PaneRecord : BiffRecordSpecification
{
	[FieldId(2UL)]
	public BitField X;
	[FieldId(3UL)]
	public BitField Y;
	[FieldId(4UL)]
	public BitField TopRow;
	[FieldId(5UL)]
	public BitField LeftColumn;
	[FieldId(6UL)]
	public BitFlag ActivePane;
	[FieldId(7UL)]
	public BitFlag Reserved;

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.X = new BitField(reader);
		this.Y = new BitField(reader);
		this.TopRow = new BitField(reader);
		this.LeftColumn = new BitField(reader);
		this.ActivePane = new BitFlag(reader);
		this.Reserved = new BitFlag(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		writer.Write(this.X);
		writer.Write(this.Y);
		writer.Write(this.TopRow);
		writer.Write(this.LeftColumn);
		writer.Write(this.ActivePane);
		writer.Write(new BitFlag(this.Reserved.Value.GetValueOrDefault()));
	}
}

/// <summary>
/// USERSVIEWBEGIN (0x01AA): the id of the custom view first; the rest of the body (window
/// position, zoom, view flags) is kept as read.
/// </summary>
internal class UserSViewBeginRecord : BiffRecordSpecification
{
	[FieldId(2UL)]
	public GuidValue View;
	[FieldId(3UL)]
	public ByteArrayValue Rest;

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.View = new GuidValue(reader);
		this.Rest = new ByteArrayValue(reader, (ulong)Math.Max(0, this.RecordSize.Value.GetValueOrDefault() - 16));
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		writer.Write(this.View);
		writer.Write(this.Rest.GetByteArray());
	}
}

/// <summary>
/// HLINK (0x01B8): the cells the hyperlink covers, the class id of the hyperlink object, its
/// stream version and flags (MS-OSHARED Hyperlink Object); the display name, frame, moniker,
/// location and the optional guid and time that follow are kept as bytes (Data), which
/// HyperlinkSource decodes and builds.
/// </summary>
internal class HLinkRecord : BiffRecordSpecification
{
	[FieldId(2UL)]
	public FeatureEntry Range;
	[FieldId(3UL)]
	public GuidValue ClassId;
	[FieldId(4UL)]
	public UInt32Field Version;
	[FieldId(5UL)]
	public UInt32Field Flags;
	[FieldId(6UL)]
	public ByteArrayValue Data;

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.Range = new FeatureEntry(reader);
		this.ClassId = new GuidValue(reader);
		this.Version = new UInt32Field(reader);
		this.Flags = new UInt32Field(reader);
		this.Data = new ByteArrayValue(reader, (ulong)Math.Max(0, this.RecordSize.Value.GetValueOrDefault() - 32));
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		this.Range.Render(writer);
		writer.Write(this.ClassId);
		writer.Write(this.Version);
		writer.Write(this.Flags);
		writer.Write(this.Data.GetByteArray());
	}
}

/// <summary>
/// USERBVIEW (0x01A9): a custom view of the workbook: the active sheet (efk), the view's id
/// (efm), the window's position (efn, efo) and size (efp, efq), the tab ratio, the display flags
/// with the maximized flag (efy), the merge interval and the view's name (egl).
/// </summary>
internal class SheetMetadataRecord : BiffRecordSpecification
{
	[FieldId(2UL)]
	public Int32Value Unused;
	[FieldId(3UL)]
	public BitField efk;
	[FieldId(4UL)]
	public BitField Reserved;
	[FieldId(5UL)]
	public GuidValue efm;
	[FieldId(6UL)]
	public Int32Value efn;
	[FieldId(7UL)]
	public Int32Value efo;
	[FieldId(8UL)]
	public Int32Value efp;
	[FieldId(9UL)]
	public Int32Value efq;
	[FieldId(10UL)]
	public BitField TabRatio;
	[FieldId(11UL)]
	public BitField Flags;
	[FieldId(12UL)]
	public BitFlag efy;
	[FieldId(13UL)]
	public BitField MoreFlags;
	[FieldId(14UL)]
	public BitField MergeInterval;
	[FieldId(15UL)]
	public VariableString egl;

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.Unused = new Int32Value(reader);
		this.efk = new BitField(reader);
		this.Reserved = new BitField(reader);
		this.efm = new GuidValue(reader);
		this.efn = new Int32Value(reader);
		this.efo = new Int32Value(reader);
		this.efp = new Int32Value(reader);
		this.efq = new Int32Value(reader);
		this.TabRatio = new BitField(reader);
		this.Flags = new BitField(reader);
		byte maximized;
		this.Flags.GetBits(out maximized, 7, 1);
		this.efy = new BitFlag(maximized);
		this.MoreFlags = new BitField(reader);
		this.MergeInterval = new BitField(reader);
		this.egl = new VariableString(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		writer.Write(this.Unused);
		writer.Write(this.efk);
		writer.Write(this.Reserved);
		writer.Write(this.efm);
		writer.Write(this.efn);
		writer.Write(this.efo);
		writer.Write(this.efp);
		writer.Write(this.efq);
		writer.Write(this.TabRatio);
		this.Flags.SetBits((uint)this.efy.Value.GetValueOrDefault(), 7, 1);
		writer.Write(this.Flags);
		writer.Write(this.MoreFlags);
		writer.Write(this.MergeInterval);
		this.egl.Render(writer);
	}
}

/// <summary>
/// STARTBLOCK (0x0852): the record header (rt, grbitFrt), then the kind of the chart object whose
/// future records follow (eer), its context (ees) and its two instance numbers (eet, eeu).
/// </summary>
internal class RecordAttributes : BiffRecordSpecification
{
	[FieldId(2UL)]
	public BitField FrtType;
	[FieldId(3UL)]
	public BitField FrtFlags;
	[FieldId(4UL)]
	public BitField eer;
	[FieldId(5UL)]
	public BitField ees;
	[FieldId(6UL)]
	public BitField eet;
	[FieldId(7UL)]
	public BitField eeu;

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.FrtType = new BitField(reader);
		this.FrtFlags = new BitField(reader);
		this.eer = new BitField(reader);
		this.ees = new BitField(reader);
		this.eet = new BitField(reader);
		this.eeu = new BitField(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		writer.Write(this.FrtType);
		writer.Write(this.FrtFlags);
		writer.Write(this.eer);
		writer.Write(this.ees);
		writer.Write(this.eet);
		writer.Write(this.eeu);
	}
}
