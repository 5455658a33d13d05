using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

/// <summary>
/// Reading and writing a workbook: a BIFF8 workbook stream in a compound file (the globals substream, [MS-XLS]
/// 2.1.7.20.1, then one substream a sheet), an Office Open XML package (<see cref="DocumentPackage"/>), and the
/// delimited text of the first worksheet.
/// </summary>
internal partial class Document2
{
	/// <summary>The stream of a BIFF8 compound file that holds the workbook ([MS-XLS] 2.1.2).</summary>
	private const string WorkbookStreamName = "Workbook";

	/// <summary>The stream name of BIFF5 and BIFF7 workbooks.</summary>
	private const string BookStreamName = "Book";

	/// <summary>Local file header signature of a zip package.</summary>
	private const int ZipSignature = 0x04034B50;

	private const int BofId = 0x0809;
	private const int EofId = 0x000A;
	private const int CodePageId = 0x0042;
	private const int Window1Id = 0x003D;
	private const int FontId = 0x0031;
	private const int FormatId = 0x041E;
	private const int XfId = 0x00E0;
	private const int StyleId = 0x0293;
	private const int BoundSheetId = 0x0085;
	private const int SstId = 0x00FC;
	private const int ExternSheetId = 0x0017;
	private const int ContinueId = 0x003C;
	private const int MsoDrawingGroupId = 0x00EB;
	private const int FilePassId = 0x002F;

	/// <summary>BOF dt of the globals substream ([MS-XLS] 2.4.21).</summary>
	private const int GlobalsKind = 0x0005;

	/// <summary>BOUNDSHEET dt of a worksheet ([MS-XLS] 2.4.28).</summary>
	private const int WorksheetKind = 0x00;

	/// <summary>BOUNDSHEET dt of a chart sheet.</summary>
	private const int ChartKind = 0x02;

	/// <summary>A workbook read from a stream in the given format (see <see cref="DetectFormat"/>).</summary>
	internal Document2(OwnerContext owner, object parent, Stream stream, string password, SerializationContext format)
		: this(owner, parent, format, 0)
	{
		if (stream == null)
		{
			throw new ArgumentNullException(Module.Decode("", 4));
		}
		this.password = password;
		if (format == SerializationContext.Long)
		{
			this.package = new DocumentPackage(this, stream, password);
			List<Color> colors = null;
			this.package.LoadPages(ref colors);
			return;
		}
		this.SetLoading(true);
		try
		{
			this.ReadCompoundFile(stream);
		}
		finally
		{
			this.SetLoading(false);
		}
	}

	/// <summary>
	/// The format of a workbook stream: a zip package is Office Open XML; anything else is read in the given BIFF
	/// format (BIFF8 when Office Open XML was asked for). The stream is left where it was.
	/// </summary>
	internal static SerializationContext DetectFormat(Stream stream, SerializationContext format)
	{
		long position = stream.Position;
		int signature = ZipArchive.ReadInt32(stream);
		stream.Position = position;
		if (signature == Document2.ZipSignature)
		{
			return SerializationContext.Long;
		}
		return format == SerializationContext.Long ? SerializationContext.Default2 : format;
	}

	#region BIFF reading

	private void ReadCompoundFile(Stream stream)
	{
		MemoryStream book = new MemoryStream();
		using (CompoundFile file = this.Owner().OpenCompoundFile(stream))
		{
			IResourceTree storage = file.Storage;
			string name = Document2.WorkbookStreamName;
			if (Array.IndexOf(storage.StreamNames(), name) < 0)
			{
				name = Document2.BookStreamName;
			}
			using (ArchiveStream source = storage.OpenStream(name))
			{
				source.CopyTo(book);
			}
		}
		book.Position = 0L;
		this.ReadBiff(book);
	}

	/// <summary>Reads the globals substream, then the substream of each worksheet and chart sheet it lists.</summary>
	private void ReadBiff(Stream book)
	{
		List<FileEntry> sheets = new List<FileEntry>();
		RecordReader reader = new RecordReader(book);
		// The globals' BOF; a BIFF5 or BIFF7 one sets how the reader reads strings.
		reader.ReadRecord();
		BufferResizer strings = null;
		RootObject drawings = null;
		// The RC4 decryptor of the records after FILEPASS ([MS-XLS] 2.4.117), made from the password.
		IBlockWriter decryptor = null;
		while (!reader.IsAtEnd())
		{
			if (reader.PeekRecord() == RecordKind2.ExternalBook)
			{
				this.supBooks.Load(reader, decryptor);
				continue;
			}
			RecordBase2 record = reader.ReadEntryWith(decryptor);
			int id = (int)record.GetKind();
			if (id == Document2.EofId)
			{
				break;
			}
			if (id == Document2.ContinueId)
			{
				// The shared strings run on in the CONTINUE records that follow the SST.
				if (strings != null)
				{
					strings.AddContinuation(record.a4());
				}
				// So does the drawing group.
				if (drawings != null)
				{
					drawings.AddContinuation((BinaryRecord)record);
				}
				continue;
			}
			strings = null;
			if (drawings != null)
			{
				// MSODRAWINGGROUP: the picture store of the sheets' drawings, joined with its CONTINUE records.
				drawings.Finish();
				this.GetImageEncoder().Load(drawings);
				drawings = null;
			}
			switch (id)
			{
				case Document2.FontId:
					this.fonts.AddNode(this.Owner().a(this.fonts, (FontProperties)record));
					break;
				case Document2.FormatId:
					this.numberFormats.Add((RecordData)record);
					break;
				case Document2.XfId:
					this.cellFormats.Append(new CellFormat5(this.cellFormats, this, (BoolTarget)record));
					break;
				case Document2.StyleId:
					this.styles.Add((FlagSet)record);
					break;
				case Document2.BoundSheetId:
					sheets.Add((FileEntry)record);
					break;
				case Document2.SstId:
					strings = (BufferResizer)record;
					this.sharedStrings.Block = strings;
					break;
				case Document2.MsoDrawingGroupId:
					drawings = (RootObject)record;
					break;
				case Document2.ExternSheetId:
					this.externSheets = (RecordTable)record;
					break;
				case Document2.FilePassId:
					KeyBundle keys = ((AuthenticatedHeader)record).a();
					decryptor = new AesEncryptor();
					if (!decryptor.Initialize(keys.a(), keys.b(), keys.c(), this.password))
					{
						// A wrong password: the error an encrypted package gives for one (DocumentPackage.RetryPassword).
						throw new ArgumentException(Module.Decode("＜", 1));
					}
					break;
			}
		}
		// The built-in number formats the file does not list.
		this.numberFormats.RebuildNames();
		foreach (FileEntry entry in sheets)
		{
			book.Position = entry.EntryId;
			if ((int)entry.EntryKind == Document2.ChartKind)
			{
				ChartSeries chart = new ChartSeries(this.Owner(), this.charts, new RecordReader(book), ControlSite.Default, false, null, decryptor);
				chart.en(entry.EntryName);
				this.charts.Add(chart);
				chart.a(entry.EntryFlags);
				continue;
			}
			if ((int)entry.EntryKind != Document2.WorksheetKind)
			{
				continue;
			}
			// The sheet takes its name before the collection registers it by name.
			Worksheet sheet = this.Owner().a(this.worksheets, new RecordReader(book), ControlSite.Default, false, null, decryptor);
			sheet.en(entry.EntryName);
			this.worksheets.AddNode(sheet);
			// hsState: visible, hidden or very hidden.
			sheet.a(entry.EntryFlags);
			sheet.ReadProtection();
		}
	}

	#endregion

	#region Saving

	/// <summary>Saves the workbook to a file in its format.</summary>
	internal void Save(string path)
	{
		using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
		{
			this.Save(stream);
		}
		this.SetFileName(Path.GetFullPath(path));
	}

	/// <summary>Saves the workbook to a stream: an Office Open XML package, or a BIFF8 compound file.</summary>
	internal void Save(Stream stream)
	{
		if (stream == null)
		{
			throw new ArgumentNullException(Module.Decode("", 5));
		}
		if (this.format == SerializationContext.Long)
		{
			this.GetPackage().WriteStream(stream, WriteOptions.Option0);
			return;
		}
		MemoryStream book = new MemoryStream();
		this.WriteBiff(book);
		using (CompoundFile file = this.Owner().CreateCompoundFile())
		{
			using (ArchiveStream target = file.Storage.CreateStream(Document2.WorkbookStreamName))
			{
				book.Position = 0L;
				book.CopyTo(target);
			}
			file.SaveTo(stream);
		}
	}

	/// <summary>
	/// The workbook stream: the globals substream and the worksheets' substreams, as one record list whose offsets
	/// are laid out before it is written, so each BOUNDSHEET finds the offset of its sheet's BOF.
	/// </summary>
	private void WriteBiff(Stream book)
	{
		this.az();
		ItemCollection2 records = new ItemCollection2();
		ZipFileHeader bof = (ZipFileHeader)RecordFactory2.Create(Document2.BofId);
		bof.CompressionMethod = (ZipFileHeader.CompressionMethod2)Document2.GlobalsKind;
		records.AddItem(bof);
		records.AddItem(RecordFactory2.Create(Document2.CodePageId));
		// The workbook's protection: WINDOWPROTECT, PROTECT (structure) and PASSWORD (its hash).
		if (this.protectWindows || this.protectStructure)
		{
			RecordBase2 windows = RecordFactory2.Create(0x0019);
			windows.b(new byte[] { this.protectWindows ? (byte)1 : (byte)0, 0 });
			records.AddItem(windows);
			RecordBase2 structure = RecordFactory2.Create(0x0012);
			structure.b(new byte[] { this.protectStructure ? (byte)1 : (byte)0, 0 });
			records.AddItem(structure);
			UInt16Field password = (UInt16Field)RecordFactory2.Create(0x0013);
			password.Value(this.protectionHash);
			records.AddItem(password);
		}
		records.AddItem(RecordFactory2.Create(Document2.Window1Id));
		this.fonts.VisitNodes(records);
		this.numberFormats.Save(records);
		for (int i = 0; i < this.cellFormats.Count; i++)
		{
			records.AddItem(this.cellFormats[i].GetRecord());
		}
		foreach (CellStyle3 style in this.styles)
		{
			style.WriteTo(records);
		}
		List<Worksheet> sheets = new List<Worksheet>();
		for (int i = 0; i < this.worksheets.Count; i++)
		{
			Worksheet sheet = this.worksheets[i];
			FileEntry entry = (FileEntry)RecordFactory2.Create(Document2.BoundSheetId);
			entry.EntryName = sheet.GetName();
			entry.EntryFlags = sheet.bm();
			entry.EntryKind = (FileEntry.EntryKind2)Document2.WorksheetKind;
			entry.ExtraHeader = sheet.GetBof();
			records.AddItem(entry);
			sheets.Add(sheet);
		}
		for (int i = 0; i < this.charts.Count; i++)
		{
			ChartSeries chart = (ChartSeries)this.charts.GetByIndex(i);
			FileEntry entry = (FileEntry)RecordFactory2.Create(Document2.BoundSheetId);
			entry.EntryName = chart.GetName();
			entry.EntryKind = (FileEntry.EntryKind2)Document2.ChartKind;
			entry.ExtraHeader = chart.GetBof();
			records.AddItem(entry);
		}
		// MSODRAWINGGROUP: the picture store of the sheets' drawings.
		this.GetImageEncoder().Build(records, RecordKind2.Code235);
		this.sharedStrings.SaveTo(records);
		records.AddItem(RecordFactory2.Create(Document2.EofId));
		foreach (Worksheet sheet in sheets)
		{
			sheet.ApplyOptions(records);
		}
		for (int i = 0; i < this.charts.Count; i++)
		{
			((ChartSeries)this.charts.GetByIndex(i)).ApplyOptions(records);
		}
		records.Save();
		using (ObjectWriter writer = new ObjectWriter(book, false))
		{
			writer.WriteList(records, null);
		}
	}

	#endregion

	#region Delimited text

	/// <summary>Writes the first worksheet as delimited text (UTF-16, the worksheet's default).</summary>
	internal void SaveText(Stream stream, string separator)
	{
		this.worksheets[0].WriteStream(stream, separator);
	}

	internal void SaveText(string path, string separator)
	{
		using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
		{
			this.SaveText(stream, separator);
		}
	}

	/// <summary>
	/// Reads delimited text into the first worksheet, from cell (<paramref name="row"/>, <paramref name="column"/>) on:
	/// one row a line, one cell a field; each cell takes its text as typed (numbers and dates are read as such).
	/// </summary>
	internal void LoadText(Stream stream, string separator, int row, int column)
	{
		if (separator == null || separator.Length == 0)
		{
			throw new ArgumentException(Module.Decode("", 8));
		}
		Worksheet sheet = this.worksheets[0];
		StreamReader reader = new StreamReader(stream, Encoding.UTF8, true);
		string line;
		while ((line = reader.ReadLine()) != null)
		{
			sheet.ImportLine(line, separator, row, column);
			row++;
		}
		this.SetTextImported(true);
	}

	#endregion
}
