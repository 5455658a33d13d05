using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using Valrozo.Documents.Spreadsheets;

/// <summary>
/// The settings of a sheet substream beside its cells: page setup and margins, header and footer,
/// protection, default row height and column width, page breaks, views, custom views, merged
/// cells, hyperlinks and the background picture. The getters are the ones the workbook reader
/// (SpreadsheetConverter) calls, the setters (the letters) the ones the workbook writer calls;
/// a setter makes the record when the sheet has none, in the place MS-XLS gives it.
/// </summary>
internal partial class PageSetupSource
{
	/// <summary>The order of the records of a worksheet substream (MS-XLS 2.1.7.20.5).</summary>
	private static readonly short[] RecordOrder =
	{
		0x0809, 0x005E, 0x020B, 0x000C, 0x000D, 0x000F, 0x0011, 0x0010, 0x005F, 0x002A, 0x002B, 0x0082,
		0x0080, 0x0225, 0x0081, 0x0097, 0x0098, 0x001B, 0x001A, 0x0014, 0x0015, 0x0083, 0x0084, 0x0026,
		0x0027, 0x0028, 0x0029, 0x004D, 0x00A1, 0x0033, 0x089C, 0x00E9, 0x0012, 0x00DD, 0x0063, 0x0013,
		0x0055, 0x007D, 0x0200, 0x00EC, 0x005D, 0x01B6, 0x001C, 0x023E, 0x088B, 0x00A0, 0x0041, 0x001D,
		0x01AA, 0x01AB, 0x00E5, 0x01B8, 0x0800
	};

	private const short SetupType = 0x00A1;

	/// <summary>
	/// The indexes of the records of the sheet itself: custom view blocks and the substreams of
	/// embedded charts left out.
	/// </summary>
	private IEnumerable<int> SheetRecordIndexes()
	{
		bool view = false;
		int nested = 0;
		for (int i = 0; i < this.records.Count; i++)
		{
			short type = this.records[i].RecordTypeId();
			if (type == 0x0809 && i > 0)
			{
				nested++;
			}
			if (type == 0x01AA)
			{
				view = true;
			}
			if (!view && nested == 0)
			{
				yield return i;
			}
			if (type == 0x01AB)
			{
				view = false;
			}
			if (type == 0x000A && nested > 0)
			{
				nested--;
			}
		}
	}

	private BiffRecord Find(short type)
	{
		foreach (int i in this.SheetRecordIndexes())
		{
			if (this.records[i].RecordTypeId() == type)
			{
				return this.records[i];
			}
		}
		return null;
	}

	private List<BiffRecord> FindAll(short type)
	{
		List<BiffRecord> found = new List<BiffRecord>();
		foreach (int i in this.SheetRecordIndexes())
		{
			if (this.records[i].RecordTypeId() == type)
			{
				found.Add(this.records[i]);
			}
		}
		return found;
	}

	/// <summary>The record of the type, made from the default body when the sheet has none.</summary>
	private BiffRecord Put(short type, params byte[] body)
	{
		BiffRecord record = this.Find(type);
		if (record == null)
		{
			record = Record(type, body);
			this.Insert(record);
		}
		return record;
	}

	/// <summary>
	/// Inserts the record after the last record of the sheet that MS-XLS puts before it or beside
	/// it (records of the same type included), past the CONTINUE records of that one.
	/// </summary>
	private void Insert(BiffRecord record)
	{
		int rank = Array.IndexOf(RecordOrder, record.RecordTypeId());
		int at = 0;
		foreach (int i in this.SheetRecordIndexes())
		{
			int other = Array.IndexOf(RecordOrder, this.records[i].RecordTypeId());
			if (other >= 0 && other <= rank)
			{
				at = i + 1;
			}
		}
		while (at < this.records.Count && this.records[at].RecordTypeId() == 0x003C)
		{
			at++;
		}
		this.records.Insert(at, record);
		if (at < this.cellTable)
		{
			this.cellTable++;
		}
	}

	private static byte[] Body(BiffRecord record)
	{
		byte[] bytes = record.GetSpecification().ToBytes();
		byte[] body = new byte[bytes.Length - 4];
		Array.Copy(bytes, 4, body, 0, body.Length);
		return body;
	}

	// ---- page setup (SETUP) and margins

	/// <summary>The page setup record, or null when the sheet has none.</summary>
	public PageSetupProperties Setup
	{
		get
		{
			BiffRecord record = this.Find(SetupType);
			return record == null ? null : new PageSetupProperties(record);
		}
	}

	/// <summary>
	/// True when the printer settings are absent (fNoPls): paper size, scale, resolutions, copies
	/// and orientation are then undefined.
	/// </summary>
	public bool IsDefaultSetup()
	{
		return this.Setup != null && this.Setup.NoPrinterSettings.GetValueOrDefault() == 1;
	}

	private PageSetupProperties PutSetup()
	{
		byte[] body = new byte[34];
		BitConverter.GetBytes((ushort)100).CopyTo(body, 2);
		BitConverter.GetBytes((ushort)1).CopyTo(body, 4);
		BitConverter.GetBytes((ushort)1).CopyTo(body, 6);
		BitConverter.GetBytes((ushort)1).CopyTo(body, 8);
		BitConverter.GetBytes((ushort)0x0006).CopyTo(body, 10);
		BitConverter.GetBytes((ushort)300).CopyTo(body, 12);
		BitConverter.GetBytes((ushort)300).CopyTo(body, 14);
		BitConverter.GetBytes(0.3).CopyTo(body, 16);
		BitConverter.GetBytes(0.3).CopyTo(body, 24);
		BitConverter.GetBytes((ushort)1).CopyTo(body, 32);
		return new PageSetupProperties(this.Put(SetupType, body));
	}

	/// <summary>The setup of the printer counts from now on (fNoPls cleared).</summary>
	private PageSetupProperties PutPrinterSetup()
	{
		PageSetupProperties setup = this.PutSetup();
		setup.NoPrinterSettings = 0;
		return setup;
	}

	private int? PrinterValue(Func<PageSetupProperties, ushort?> field)
	{
		if (this.Setup == null || this.IsDefaultSetup())
		{
			return null;
		}
		ushort? value = field(this.Setup);
		return value.HasValue ? new int?(value.Value) : null;
	}

	private int? SetupValue(Func<PageSetupProperties, ushort?> field)
	{
		if (this.Setup == null)
		{
			return null;
		}
		ushort? value = field(this.Setup);
		return value.HasValue ? new int?(value.Value) : null;
	}

	private bool? SetupFlag(Func<PageSetupProperties, byte?> field)
	{
		if (this.Setup == null)
		{
			return null;
		}
		byte? value = field(this.Setup);
		return value.HasValue ? new bool?(value.Value > 0) : null;
	}

	public int? GetPaperSize()
	{
		return this.PrinterValue(s => s.PaperSize);
	}

	public int? GetScale()
	{
		return this.PrinterValue(s => s.Scale);
	}

	public int? GetFirstPageNumber()
	{
		return this.SetupValue(s => s.FirstPageNumber);
	}

	public int? GetFitToWidth()
	{
		return this.SetupValue(s => s.FitToWidth);
	}

	public int? GetFitToHeight()
	{
		return this.SetupValue(s => s.FitToHeight);
	}

	public bool? GetBlackAndWhite()
	{
		return this.SetupFlag(s => s.NoColor);
	}

	public bool? GetDraft()
	{
		return this.SetupFlag(s => s.DraftQuality);
	}

	public bool? GetUseFirstPageNumber()
	{
		return this.SetupFlag(s => s.UseFirstPageNumber);
	}

	public int? GetHorizontalResolution()
	{
		return this.PrinterValue(s => s.HorizontalResolution);
	}

	public int? GetVerticalResolution()
	{
		return this.PrinterValue(s => s.VerticalResolution);
	}

	public int? GetCopies()
	{
		return this.PrinterValue(s => s.Copies);
	}

	/// <summary>The paper size.</summary>
	public void a(ushort? paperSize)
	{
		this.PutPrinterSetup().PaperSize = paperSize;
	}

	/// <summary>The scale, in percent.</summary>
	public void b(ushort scale)
	{
		this.PutPrinterSetup().Scale = scale;
	}

	/// <summary>The number of the first page.</summary>
	public void e(ushort firstPage)
	{
		this.PutSetup().FirstPageNumber = firstPage;
	}

	/// <summary>The number of pages the sheet is fitted to across.</summary>
	public void d(ushort fitToWidth)
	{
		this.PutSetup().FitToWidth = fitToWidth;
	}

	/// <summary>The number of pages the sheet is fitted to down.</summary>
	public void g(ushort fitToHeight)
	{
		this.PutSetup().FitToHeight = fitToHeight;
	}

	/// <summary>The orientation: 0 portrait, 1 landscape.</summary>
	public void c(byte landscape)
	{
		PageSetupProperties setup = this.PutPrinterSetup();
		setup.Portrait = (byte)(landscape == 0 ? 1 : 0);
		setup.NoOrientation = 0;
	}

	/// <summary>The page order: 1 over then down, 0 down then over.</summary>
	public void d(byte leftToRight)
	{
		this.PutSetup().LeftToRightOrder = leftToRight;
	}

	/// <summary>Prints without colour.</summary>
	public void d(bool blackAndWhite)
	{
		this.PutSetup().NoColor = (byte)(blackAndWhite ? 1 : 0);
	}

	/// <summary>Prints in draft quality.</summary>
	public void b(bool draft)
	{
		this.PutSetup().DraftQuality = (byte)(draft ? 1 : 0);
	}

	/// <summary>Prints the comments as displayed (1) or not at all (0).</summary>
	public void a(byte comments)
	{
		this.PutSetup().PrintNotes = comments;
	}

	/// <summary>Uses the first page number set.</summary>
	public void h(bool useFirstPageNumber)
	{
		this.PutSetup().UseFirstPageNumber = (byte)(useFirstPageNumber ? 1 : 0);
	}

	/// <summary>How cell errors print: 0 as displayed, 1 blank, 2 dashes, 3 #N/A.</summary>
	public void b(byte errors)
	{
		this.PutSetup().PrintErrors = errors;
	}

	/// <summary>The horizontal resolution, in dots per inch.</summary>
	public void f(ushort resolution)
	{
		this.PutPrinterSetup().HorizontalResolution = resolution;
	}

	/// <summary>The vertical resolution, in dots per inch.</summary>
	public void c(ushort resolution)
	{
		this.PutPrinterSetup().VerticalResolution = resolution;
	}

	/// <summary>The number of copies.</summary>
	public void a(ushort copies)
	{
		this.PutPrinterSetup().Copies = copies;
	}

	private double? GetMargin(short type)
	{
		BiffRecord record = this.Find(type);
		return record == null ? null : new NumberHolderOne(record).Amount;
	}

	private void SetMargin(short type, double value)
	{
		new NumberHolderOne(this.Put(type, new byte[8])).Amount = value;
	}

	public double? GetLeftMargin()
	{
		return this.GetMargin(0x0026);
	}

	public double? GetRightMargin()
	{
		return this.GetMargin(0x0027);
	}

	public double? GetTopMargin()
	{
		return this.GetMargin(0x0028);
	}

	public double? GetBottomMargin()
	{
		return this.GetMargin(0x0029);
	}

	public double? GetHeaderMargin()
	{
		return this.Setup == null ? null : this.Setup.HeaderMargin;
	}

	public double? GetFooterMargin()
	{
		return this.Setup == null ? null : this.Setup.FooterMargin;
	}

	/// <summary>The left margin, in inches.</summary>
	public void f(double margin)
	{
		this.SetMargin(0x0026, margin);
	}

	/// <summary>The right margin.</summary>
	public void c(double margin)
	{
		this.SetMargin(0x0027, margin);
	}

	/// <summary>The top margin.</summary>
	public void a(double margin)
	{
		this.SetMargin(0x0028, margin);
	}

	/// <summary>The bottom margin.</summary>
	public void g(double margin)
	{
		this.SetMargin(0x0029, margin);
	}

	/// <summary>The header margin (kept in SETUP).</summary>
	public void d(double margin)
	{
		this.PutSetup().HeaderMargin = margin;
	}

	/// <summary>The footer margin (kept in SETUP).</summary>
	public void e(double margin)
	{
		this.PutSetup().FooterMargin = margin;
	}

	// ---- header and footer

	public RgbUnicodeTextOne Header
	{
		get
		{
			BiffRecord record = this.Find(0x0014);
			return record == null ? null : new RgbUnicodeTextOne(record);
		}
	}

	public RgbUnicodeTextTwo Footer
	{
		get
		{
			BiffRecord record = this.Find(0x0015);
			return record == null ? null : new RgbUnicodeTextTwo(record);
		}
	}

	/// <summary>The even and first page headers and footers of the sheet (not of a custom view).</summary>
	public HeaderFooterProperties HeaderFooter
	{
		get
		{
			BiffRecord record = this.Find(0x089C);
			return record == null ? null : new HeaderFooterProperties(record);
		}
	}

	// ---- protection

	private SheetFlagPart GetFlag(short type)
	{
		BiffRecord record = this.Find(type);
		return record == null ? null : new SheetFlagPart(record);
	}

	public SheetFlagPart GetSheetProtection()
	{
		return this.GetFlag(0x0012);
	}

	public SheetFlagPart GetScenarioProtection()
	{
		return this.GetFlag(0x00DD);
	}

	public SheetFlagPart GetObjectProtection()
	{
		return this.GetFlag(0x0063);
	}

	public SheetFlagPart GetPasswordOfSheet()
	{
		return this.GetFlag(0x0013);
	}

	// ---- default row height and column width

	private RowLayoutOptions RowLayout()
	{
		BiffRecord record = this.Find(0x0225);
		return record == null ? null : new RowLayoutOptions(record);
	}

	private RowLayoutOptions PutRowLayout()
	{
		return new RowLayoutOptions(this.Put(0x0225, 0, 0, 0xFF, 0));
	}

	private bool? RowFlag(Func<RowLayoutOptions, ushort?> field)
	{
		RowLayoutOptions layout = this.RowLayout();
		if (layout == null)
		{
			return null;
		}
		ushort? value = field(layout);
		return value.HasValue ? new bool?(value.Value > 0) : null;
	}

	public ushort? GetDefaultColumnWidth()
	{
		BiffRecord record = this.Find(0x0055);
		return record == null ? null : ((DefColWidthRecord)record.GetSpecification()).Width.Value;
	}

	/// <summary>The default row height in twips (of hidden rows when rows are hidden by default).</summary>
	public ushort? GetDefaultRowHeight()
	{
		RowLayoutOptions layout = this.RowLayout();
		if (layout == null)
		{
			return null;
		}
		return layout.ZeroRowHeight.GetValueOrDefault() > 0 ? layout.HiddenRowHeight : layout.RowHeight;
	}

	public bool? GetZeroHeight()
	{
		return this.RowFlag(l => l.ZeroRowHeight);
	}

	public bool? GetCustomHeight()
	{
		return this.RowFlag(l => l.Unsynced);
	}

	public bool? GetThickTop()
	{
		return this.RowFlag(l => l.ExpandAscending);
	}

	public bool? GetThickBottom()
	{
		return this.RowFlag(l => l.ExpandDescending);
	}

	/// <summary>The default column width, in characters (the fraction is dropped).</summary>
	public void h(double width)
	{
		((DefColWidthRecord)this.Put(0x0055, 8, 0).GetSpecification()).Width.Value = (ushort)width;
	}

	/// <summary>The default row height, in twips.</summary>
	public void b(short height)
	{
		RowLayoutOptions layout = this.PutRowLayout();
		if (layout.ZeroRowHeight.GetValueOrDefault() > 0)
		{
			layout.HiddenRowHeight = (ushort)height;
		}
		else
		{
			layout.RowHeight = (ushort)height;
		}
	}

	/// <summary>Rows are hidden by default.</summary>
	public void a(bool zeroHeight)
	{
		RowLayoutOptions layout = this.PutRowLayout();
		ushort? height = this.GetDefaultRowHeight();
		layout.ZeroRowHeight = (ushort)(zeroHeight ? 1 : 0);
		layout.RowHeight = zeroHeight ? null : height;
		layout.HiddenRowHeight = zeroHeight ? height : null;
	}

	/// <summary>The default row height differs from the font's.</summary>
	public void g(bool customHeight)
	{
		this.PutRowLayout().Unsynced = (ushort)(customHeight ? 1 : 0);
	}

	/// <summary>Rows have a thick top border by default.</summary>
	public void f(bool thickTop)
	{
		this.PutRowLayout().ExpandAscending = (ushort)(thickTop ? 1 : 0);
	}

	/// <summary>Rows have a thick bottom border by default.</summary>
	public void e(bool thickBottom)
	{
		this.PutRowLayout().ExpandDescending = (ushort)(thickBottom ? 1 : 0);
	}

	// ---- page breaks

	private List<PageBreakEntry> Breaks(short type)
	{
		BiffRecord record = this.Find(type);
		return record == null ? null : ((PageBreaksRecord)record.GetSpecification()).Breaks;
	}

	public SheetRecordList<RowBreakSource> RowBreaks
	{
		get
		{
			List<PageBreakEntry> breaks = this.Breaks(0x001B);
			return breaks == null ? null : new SheetRecordList<RowBreakSource>(breaks.ConvertAll(b => new RowBreakSource(b)));
		}
	}

	public SheetRecordList<ColumnBreakSource> ColumnBreaks
	{
		get
		{
			List<PageBreakEntry> breaks = this.Breaks(0x001A);
			return breaks == null ? null : new SheetRecordList<ColumnBreakSource>(breaks.ConvertAll(b => new ColumnBreakSource(b)));
		}
	}

	/// <summary>A manual page break before the row, across all columns.</summary>
	public void AddRowBreak(uint row)
	{
		((PageBreaksRecord)this.Put(0x001B, 0, 0).GetSpecification()).Breaks.Add(new PageBreakEntry((ushort)row, 0, 255));
	}

	/// <summary>A manual page break before the column, across all rows.</summary>
	public void AddColumnBreak(uint column)
	{
		((PageBreaksRecord)this.Put(0x001A, 0, 0).GetSpecification()).Breaks.Add(new PageBreakEntry((ushort)column, 0, 65535));
	}

	// ---- views

	/// <summary>The views of the sheet: each WINDOW2 with the PLV and PANE that follow it.</summary>
	public List<SheetViewSource> SheetViews
	{
		get
		{
			List<SheetViewSource> views = new List<SheetViewSource>();
			foreach (int i in this.SheetRecordIndexes())
			{
				BiffRecord record = this.records[i];
				switch (record.RecordTypeId())
				{
				case 0x023E:
					views.Add(new SheetViewSource(new WindowPart(record)));
					break;
				case 0x088B:
					if (views.Count > 0)
					{
						views[views.Count - 1].PageLayout = new PageLayoutViewPart(record);
					}
					break;
				case 0x0041:
					if (views.Count > 0)
					{
						views[views.Count - 1].Pane = new PanePart(record);
					}
					break;
				}
			}
			return views;
		}
	}

	/// <summary>The custom views: each block from USERSVIEWBEGIN to USERSVIEWEND.</summary>
	public List<CustomSheetSource> GetCustomSheetViews()
	{
		List<CustomSheetSource> views = new List<CustomSheetSource>();
		CustomSheetSource view = null;
		foreach (BiffRecord record in this.records)
		{
			if (record.RecordTypeId() == 0x01AA)
			{
				view = new CustomSheetSource(record);
				views.Add(view);
			}
			else if (record.RecordTypeId() == 0x01AB)
			{
				view = null;
			}
			else if (view != null)
			{
				view.Records.Add(record);
			}
		}
		return views;
	}

	// ---- merged cells

	public IEnumerable<MergeSource> MergeCells
	{
		get
		{
			foreach (BiffRecord record in this.FindAll(0x00E5))
			{
				yield return new MergeSource(record);
			}
		}
	}

	/// <summary>Merges the range; a MERGECELLS record holds up to 1026 ranges.</summary>
	public void MergeCellRange(uint firstRow, uint firstColumn, uint lastRow, uint lastColumn)
	{
		List<BiffRecord> merges = this.FindAll(0x00E5);
		BiffRecord record = merges.Count > 0 ? merges[merges.Count - 1] : null;
		if (record == null || ((RangeListRecord)record.GetSpecification()).RangeRefs.Count >= 1026)
		{
			record = Record(0x00E5, 0, 0);
			this.Insert(record);
		}
		((RangeListRecord)record.GetSpecification()).RangeRefs.Add(new MergeRange((ushort)firstRow, (ushort)lastRow, (ushort)firstColumn, (ushort)lastColumn));
	}

	// ---- hyperlinks

	public SheetRecordList<HyperlinkSource> Hyperlinks
	{
		get
		{
			return new SheetRecordList<HyperlinkSource>(this.FindAll(0x01B8).ConvertAll(r => new HyperlinkSource(r)));
		}
	}

	/// <summary>
	/// A hyperlink on the range to an address (a URL, or a place in the workbook such as
	/// Sheet2!A1), with a description.
	/// </summary>
	public void AddHyperlink(int firstRow, int firstColumn, int lastRow, int lastColumn, string description, string address)
	{
		this.Insert(Record(0x01B8, HyperlinkSource.Build(firstRow, firstColumn, lastRow, lastColumn, description, address)));
	}

	// ---- background picture (BkHim)

	/// <summary>The BkHim record of the background picture, or null.</summary>
	public BiffRecord BackgroundPictureBlipStore
	{
		get { return this.Find(0x00E9); }
	}

	/// <summary>
	/// The background picture: a bitmap (cf 9: a BITMAPCOREHEADER and 24-bit pixel rows, bottom
	/// up) or an image in its own format (cf 14); its data runs on in CONTINUE records.
	/// </summary>
	public Image GetBackgroundPicture()
	{
		int at = this.records.IndexOf(this.BackgroundPictureBlipStore);
		MemoryStream data = new MemoryStream();
		byte[] body = Body(this.records[at]);
		data.Write(body, 0, body.Length);
		for (int i = at + 1; i < this.records.Count && this.records[i].RecordTypeId() == 0x003C; i++)
		{
			body = Body(this.records[i]);
			data.Write(body, 0, body.Length);
		}
		byte[] bytes = data.ToArray();
		int format = BitConverter.ToUInt16(bytes, 0);
		int length = BitConverter.ToInt32(bytes, 4);
		MemoryStream image = new MemoryStream();
		if (format == 0x0009)
		{
			BinaryWriter writer = new BinaryWriter(image);
			writer.Write((byte)'B');
			writer.Write((byte)'M');
			writer.Write(14 + length);
			writer.Write(0);
			writer.Write(14 + BitConverter.ToInt32(bytes, 8));
		}
		image.Write(bytes, 8, length);
		image.Position = 0L;
		return new Bitmap(image);
	}

	/// <summary>Sets the background picture, written as a 24-bit bitmap.</summary>
	public void a(Bitmap picture)
	{
		int at = this.records.IndexOf(this.BackgroundPictureBlipStore);
		if (at >= 0)
		{
			int count = 1;
			while (at + count < this.records.Count && this.records[at + count].RecordTypeId() == 0x003C)
			{
				count++;
			}
			this.records.RemoveRange(at, count);
			if (at < this.cellTable)
			{
				this.cellTable -= count;
			}
		}
		int stride = (picture.Width * 3 + 3) & ~3;
		MemoryStream data = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(data);
		writer.Write((ushort)0x0009);
		writer.Write((ushort)0x0001);
		writer.Write(12 + stride * picture.Height);
		writer.Write(12);
		writer.Write((ushort)picture.Width);
		writer.Write((ushort)picture.Height);
		writer.Write((ushort)1);
		writer.Write((ushort)24);
		using (Bitmap rgb = picture.Clone(new Rectangle(0, 0, picture.Width, picture.Height), PixelFormat.Format24bppRgb))
		{
			BitmapData bits = rgb.LockBits(new Rectangle(0, 0, rgb.Width, rgb.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
			byte[] row = new byte[stride];
			for (int y = rgb.Height - 1; y >= 0; y--)
			{
				System.Runtime.InteropServices.Marshal.Copy(new IntPtr(bits.Scan0.ToInt64() + (long)y * bits.Stride), row, 0, rgb.Width * 3);
				writer.Write(row);
			}
			rgb.UnlockBits(bits);
		}
		byte[] bytes = data.ToArray();
		for (int offset = 0; offset < bytes.Length; offset += 8224)
		{
			byte[] chunk = new byte[Math.Min(8224, bytes.Length - offset)];
			Array.Copy(bytes, offset, chunk, 0, chunk.Length);
			BiffRecord record = Record(offset == 0 ? 0x00E9 : 0x003C, chunk);
			if (offset == 0)
			{
				this.Insert(record);
				at = this.records.IndexOf(record);
			}
			else
			{
				this.records.Insert(++at, record);
				if (at < this.cellTable)
				{
					this.cellTable++;
				}
			}
		}
	}
}

internal partial class SheetSource
{
	/// <summary>A manual page break before the row.</summary>
	public void a(uint row)
	{
		this.Source.AddRowBreak(row);
	}

	/// <summary>A manual page break before the column.</summary>
	public void b(uint column)
	{
		this.Source.AddColumnBreak(column);
	}
}

/// <summary>The items of a list of sheet records (hyperlinks, page breaks).</summary>
internal class SheetRecordList<T>
{
	private readonly List<T> items;

	public SheetRecordList(List<T> items)
	{
		this.items = items;
	}

	public List<T> GetItems()
	{
		return this.items;
	}
}

/// <summary>PROTECT, SCENPROTECT, OBJPROTECT (fLock) or PASSWORD (the password hash).</summary>
internal class SheetFlagPart : BiffRecord
{
	public SheetFlagPart(BiffRecord record)
		: base(record)
	{
	}

	public short? GetValue()
	{
		return ((ProtectionRecord)this.GetSpecification()).Value.Value();
	}
}

/// <summary>A manual row break (HorzBrk): the row it comes before.</summary>
internal class RowBreakSource
{
	public BitField Index;
	public BitField Start;
	public BitField End;

	public RowBreakSource(PageBreakEntry entry)
	{
		this.Index = entry.Index;
		this.Start = entry.Start;
		this.End = entry.End;
	}
}

/// <summary>A manual column break (VertBrk): the column it comes before.</summary>
internal class ColumnBreakSource : RowBreakSource
{
	public ColumnBreakSource(PageBreakEntry entry)
		: base(entry)
	{
	}
}

/// <summary>One view of the sheet: its window (WINDOW2), page layout view (PLV) and pane (PANE).</summary>
internal class SheetViewSource
{
	private readonly WindowPart window;

	public PageLayoutViewPart PageLayout;

	public PanePart Pane;

	public SheetViewSource(WindowPart window)
	{
		this.window = window;
	}

	public WindowPart GetWindow2ExtendedRecord()
	{
		return this.window;
	}

	public PageLayoutViewPart GetCommonViewProperties()
	{
		return this.PageLayout;
	}

	public PanePart GetPane()
	{
		return this.Pane;
	}
}

/// <summary>WINDOW2: the view flags, the top left cell and the zooms.</summary>
internal class WindowPart : BiffRecord
{
	public WindowPart(BiffRecord record)
		: base(record)
	{
	}

	private Window2Record Window()
	{
		return (Window2Record)this.GetSpecification();
	}

	private byte? Flag(int bit)
	{
		byte value;
		this.Window().Flags.GetBits(out value, bit, 1);
		return value;
	}

	public byte? GetShowFormula()
	{
		return this.Flag(0);
	}

	public byte? GetShowGridLines()
	{
		return this.Flag(1);
	}

	public byte? GetShowHeadingsHints()
	{
		return this.Flag(2);
	}

	public byte? GetFrozen()
	{
		return this.Flag(3);
	}

	public byte? GetShowZerosValues()
	{
		return this.Flag(4);
	}

	public byte? GetChartsDefaultColor()
	{
		return this.Flag(5);
	}

	public byte? GetMirrored()
	{
		return this.Flag(6);
	}

	public byte? GetFrozenNoSplit()
	{
		return this.Flag(8);
	}

	public byte? GetPageBreakPreview()
	{
		return this.Flag(11);
	}

	public ushort? GetTopRow()
	{
		return this.Window().TopRow.Value;
	}

	public ushort? GetLeftColumn()
	{
		return this.Window().LeftColumn.Value;
	}

	/// <summary>The zoom of the normal view, in percent; 0 stands for 100.</summary>
	public ushort? GetScaleFactor()
	{
		return this.Window().NormalScale == null ? null : this.Window().NormalScale.Value;
	}

	public ushort? GetPageBreakPreviewScale()
	{
		return this.Window().PreviewScale == null ? null : this.Window().PreviewScale.Value;
	}
}

/// <summary>PLV: page layout view and its zoom.</summary>
internal class PageLayoutViewPart : BiffRecord
{
	public PageLayoutViewPart(BiffRecord record)
		: base(record)
	{
	}

	public byte? GetSheetLayoutViewSettings()
	{
		byte value;
		((PlvRecord)this.GetSpecification()).Flags.GetBits(out value, 0, 1);
		return value;
	}

	public ushort? GetMagnificationFactor()
	{
		return ((PlvRecord)this.GetSpecification()).Scale.Value;
	}
}

/// <summary>PANE: the split, the top left cell of the lower right pane and the active pane.</summary>
internal class PanePart : BiffRecord
{
	public PanePart(BiffRecord record)
		: base(record)
	{
	}

	private PaneRecord Pane()
	{
		return (PaneRecord)this.GetSpecification();
	}

	public ushort? GetXSplit()
	{
		return this.Pane().X.Value;
	}

	public ushort? GetYSplit()
	{
		return this.Pane().Y.Value;
	}

	public ushort? GetTopRow()
	{
		return this.Pane().TopRow.Value;
	}

	public ushort? GetLeftColumn()
	{
		return this.Pane().LeftColumn.Value;
	}

	public byte? GetActivePane()
	{
		return this.Pane().ActivePane.Value;
	}
}

/// <summary>
/// A custom view of the sheet: the id in USERSVIEWBEGIN, then its own margins and page setup.
/// </summary>
internal class CustomSheetSource
{
	private readonly BiffRecord begin;

	public readonly List<BiffRecord> Records = new List<BiffRecord>();

	public CustomSheetSource(BiffRecord begin)
	{
		this.begin = begin;
	}

	private BiffRecord Find(short type)
	{
		return this.Records.Find(r => r.RecordTypeId() == type);
	}

	private double? Margin(short type)
	{
		BiffRecord record = this.Find(type);
		return record == null ? null : new NumberHolderOne(record).Amount;
	}

	public Guid? GetViewId()
	{
		return ((UserSViewBeginRecord)this.begin.GetSpecification()).View.GetGuid();
	}

	public BiffRecord GetLeftMarginRecord()
	{
		return this.Find(0x0026);
	}

	public BiffRecord GetRightMarginRecord()
	{
		return this.Find(0x0027);
	}

	public BiffRecord GetTopMarginRecord()
	{
		return this.Find(0x0028);
	}

	public BiffRecord GetBottomMarginRecord()
	{
		return this.Find(0x0029);
	}

	public double? GetLeftMargin()
	{
		return this.Margin(0x0026);
	}

	public double? GetRightMargin()
	{
		return this.Margin(0x0027);
	}

	public double? GetTopMargin()
	{
		return this.Margin(0x0028);
	}

	public double? GetBottomMargin()
	{
		return this.Margin(0x0029);
	}

	public double? GetHeaderMargin()
	{
		return this.GetPrintSetup() == null ? null : this.GetPrintSetup().HeaderMargin;
	}

	public double? GetFooterMargin()
	{
		return this.GetPrintSetup() == null ? null : this.GetPrintSetup().FooterMargin;
	}

	public PageSetupProperties GetPrintSetup()
	{
		BiffRecord record = this.Find(0x00A1);
		return record == null ? null : new PageSetupProperties(record);
	}
}

/// <summary>MERGECELLS: the merged ranges.</summary>
internal class MergeSource : BiffRecord
{
	public MergeSource(BiffRecord record)
		: base(record)
	{
	}

	public List<MergeRange> GetAreas()
	{
		return ((RangeListRecord)this.GetSpecification()).RangeRefs;
	}
}

/// <summary>
/// HLINK: the range and the hyperlink object (MS-OSHARED 2.3.7.1). The address is the target of
/// a URL or file moniker, or else the location in the workbook; the description is the display
/// name.
/// </summary>
internal class HyperlinkSource : BiffRecord
{
	private const uint HasMoniker = 0x01;
	private const uint IsAbsolute = 0x02;
	private const uint SiteGaveDisplayName = 0x04;
	private const uint HasLocation = 0x08;
	private const uint HasDisplayName = 0x10;
	private const uint HasFrameName = 0x80;
	private const uint MonikerSavedAsString = 0x100;
	private static readonly Guid StdHyperlink = new Guid("79EAC9D0-BAF9-11CE-8C82-00AA004BA90B");
	private static readonly Guid UrlMoniker = new Guid("79EAC9E0-BAF9-11CE-8C82-00AA004BA90B");
	private static readonly Guid FileMoniker = new Guid("00000303-0000-0000-C000-000000000046");

	private string address;
	private string description;

	public HyperlinkSource(BiffRecord record)
		: base(record)
	{
		this.Decode();
	}

	public FeatureEntry GetRange()
	{
		return ((HLinkRecord)this.GetSpecification()).Range;
	}

	public string GetHyperlink()
	{
		return this.address;
	}

	public string GetDescription()
	{
		return this.description;
	}

	private static string ReadString(BinaryReader reader)
	{
		int count = reader.ReadInt32();
		return Encoding.Unicode.GetString(reader.ReadBytes(count * 2)).TrimEnd('\0');
	}

	private void Decode()
	{
		HLinkRecord link = (HLinkRecord)this.GetSpecification();
		uint flags = link.Flags.Value().GetValueOrDefault();
		BinaryReader reader = new BinaryReader(new MemoryStream(link.Data.GetByteArray()));
		try
		{
			if ((flags & HasDisplayName) != 0)
			{
				this.description = ReadString(reader);
			}
			if ((flags & HasFrameName) != 0)
			{
				ReadString(reader);
			}
			if ((flags & HasMoniker) != 0)
			{
				if ((flags & MonikerSavedAsString) != 0)
				{
					this.address = ReadString(reader);
				}
				else
				{
					Guid moniker = new Guid(reader.ReadBytes(16));
					if (moniker == UrlMoniker)
					{
						int length = reader.ReadInt32();
						byte[] url = reader.ReadBytes(length);
						string text = Encoding.Unicode.GetString(url);
						int end = text.IndexOf('\0');
						this.address = end < 0 ? text : text.Substring(0, end);
					}
					else if (moniker == FileMoniker)
					{
						reader.ReadUInt16();
						byte[] ansi = reader.ReadBytes(reader.ReadInt32());
						reader.ReadBytes(24);
						int size = reader.ReadInt32();
						if (size > 0)
						{
							int bytes = reader.ReadInt32();
							reader.ReadUInt16();
							this.address = Encoding.Unicode.GetString(reader.ReadBytes(bytes));
						}
						else
						{
							this.address = Encoding.Default.GetString(ansi).TrimEnd('\0');
						}
					}
					else
					{
						return;
					}
				}
			}
			if ((flags & HasLocation) != 0)
			{
				string location = ReadString(reader);
				this.address = this.address == null ? location : this.address + "#" + location;
			}
		}
		catch (EndOfStreamException)
		{
		}
	}

	private static void WriteString(BinaryWriter writer, string text)
	{
		writer.Write(text.Length + 1);
		writer.Write(Encoding.Unicode.GetBytes(text + "\0"));
	}

	/// <summary>
	/// The body of an HLINK record: an address with a scheme (http:, mailto:, file: …) becomes a
	/// URL moniker, any other address a location in the workbook.
	/// </summary>
	public static byte[] Build(int firstRow, int firstColumn, int lastRow, int lastColumn, string description, string address)
	{
		MemoryStream data = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(data);
		writer.Write((ushort)firstRow);
		writer.Write((ushort)lastRow);
		writer.Write((ushort)firstColumn);
		writer.Write((ushort)lastColumn);
		writer.Write(StdHyperlink.ToByteArray());
		writer.Write(2);
		Uri uri;
		bool url = Uri.TryCreate(address, UriKind.Absolute, out uri);
		uint flags = url ? HasMoniker | IsAbsolute : HasLocation;
		if (!string.IsNullOrEmpty(description))
		{
			flags |= HasDisplayName | SiteGaveDisplayName;
		}
		writer.Write(flags);
		if (!string.IsNullOrEmpty(description))
		{
			WriteString(writer, description);
		}
		if (url)
		{
			writer.Write(UrlMoniker.ToByteArray());
			byte[] text = Encoding.Unicode.GetBytes(address + "\0");
			writer.Write(text.Length);
			writer.Write(text);
		}
		else
		{
			WriteString(writer, address);
		}
		return data.ToArray();
	}
}

/// <summary>A row height in twips, as a height in points.</summary>
internal class RowHeightDecoder
{
	private readonly double twips;

	public RowHeightDecoder(double twips)
	{
		this.twips = twips;
	}

	public double Decode()
	{
		return this.twips / 20.0;
	}

	public double a()
	{
		return this.Decode();
	}
}

/// <summary>A row height in points, as a height in twips.</summary>
internal class RowHeightConverter
{
	private readonly double points;

	public RowHeightConverter(double points)
	{
		this.points = points;
	}

	public short a()
	{
		return (short)Math.Round(this.points * 20.0);
	}
}
