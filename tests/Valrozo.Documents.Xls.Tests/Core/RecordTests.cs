using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Valrozo.Documents.Xls;
using Xunit;

// BIFF record layer: the Workbook stream of a file LibreOffice writes, read record by record.
public class RecordTests
{
	internal static byte[] WorkbookStream(string csv)
	{
		return WorkbookStream("t.csv", csv, null);
	}

	// The Workbook stream of the xls LibreOffice converts a csv text, or an xlsx an openpyxl script writes, to.
	private static byte[] WorkbookStream(string name, string csv, string script)
	{
		string dir = Path.Combine(Path.GetTempPath(), "xlsrec" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		string source = Path.Combine(dir, name);
		if (script == null)
		{
			File.WriteAllText(source, csv);
		}
		else
		{
			Tool.Python("import openpyxl;from openpyxl.comments import Comment;wb=openpyxl.Workbook();" + script + "wb.save('" + source + "')");
		}
		Tool.Run("libreoffice", "--headless --convert-to xls --outdir " + dir + " " + source);
		byte[] file = File.ReadAllBytes(Path.ChangeExtension(source, ".xls"));
		Directory.Delete(dir, true);
		using (CompoundFile compound = new CompoundFile(new MemoryStream(file)))
		using (ArchiveStream stream = compound.Storage.OpenStream("Workbook"))
		{
			byte[] data = new byte[stream.Length];
			stream.Read(data, 0, data.Length);
			return data;
		}
	}

	// Each record is read to its end and written back to the same bytes; BOUNDSHEET takes its sheet's
	// position from the sheet when saved, FORMAT, HEADER and FOOTER write their text in UTF-16.
	[Fact]
	public void LibreOfficeRecordsReadAndWriteBack()
	{
		byte[] data = WorkbookStream("1,a,2.5\n=A1+1,=SUM(A1:C1),TRUE\n");
		MemoryStream input = new MemoryStream(data);
		BinaryReader reader = new BinaryReader(input);
		List<int> ids = new List<int>();
		List<string> changed = new List<string>();
		while (input.Position < input.Length)
		{
			int start = (int)input.Position;
			int id = BitConverter.ToUInt16(data, start);
			int length = BitConverter.ToUInt16(data, start + 2);
			RecordBase2 record = RecordFactory2.ReadRecord(reader, new ByteBuffer(new byte[8228]), new byte[8228]);
			Assert.Equal(start + 4 + length, input.Position);
			ids.Add(id);
			if (id == 0x0085)
			{
				continue;
			}
			MemoryStream output = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(output);
			record.WriteTo(writer, new ByteBuffer(new byte[8228]), null, 0);
			writer.Flush();
			if (BitConverter.ToString(output.ToArray()) != BitConverter.ToString(data, start, 4 + length))
			{
				changed.Add(id.ToString("X4"));
			}
			// The page setup reads HEADER as text, the margins as numbers and HCENTER as a flag.
			if (id == 0x0014)
			{
				Assert.Equal("&C&\"Times New Roman,Regular\"&12&A", ((TextItem)record).Text);
			}
			else if (id == 0x0028)
			{
				Assert.Equal(BitConverter.ToDouble(data, start + 4), ((NumericItem)record).Value);
			}
			else if (id == 0x0083)
			{
				Assert.Equal(BitConverter.ToUInt16(data, start + 4), ((FlagItem)record).Value);
			}
		}
		Assert.Equal(0x0809, ids[0]);
		Assert.Equal(0x000A, ids[ids.Count - 1]);
		Assert.Equal(2, ids.FindAll(id => id == 0x0006).Count);
		Assert.Equal(new[] { "041E", "041E", "0014", "0015" }, changed);
	}

	// SST [MS-XLS 2.4.265] past 8224 bytes: the workbook reader asks the count before it adds the CONTINUE
	// records; the strings split over them read whole, and the record writes the same records again, whose
	// length it gives the record list that lays out the offsets of the records after it.
	[Fact]
	public void SharedStringsRunOverContinueRecords()
	{
		System.Text.StringBuilder csv = new System.Text.StringBuilder();
		for (int i = 0; i < 3000; i++)
		{
			csv.Append("s" + i + "_" + new string('x', i % 40) + "\n");
		}
		byte[] data = WorkbookStream(csv.ToString());
		MemoryStream input = new MemoryStream(data);
		BinaryReader reader = new BinaryReader(input);
		BufferResizer strings = null;
		int start = 0, end = 0;
		while (end == 0)
		{
			int position = (int)input.Position;
			RecordBase2 record = RecordFactory2.ReadRecord(reader, new ByteBuffer(new byte[8228]), new byte[8228]);
			int id = BitConverter.ToUInt16(data, position);
			if (id == 0x00FC)
			{
				strings = (BufferResizer)record;
				start = position;
				Assert.Equal(3000u, strings.h());
			}
			else if (id == 0x003C && strings != null)
			{
				strings.AddContinuation(record.a4());
			}
			else if (strings != null)
			{
				end = position;
			}
		}
		object[] entries = strings.j();
		Assert.Equal(new object[] { "s0_", "s2999_" + new string('x', 39) }, new[] { entries[0], entries[2999] });
		MemoryStream output = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(output);
		Assert.Equal(end - start, strings.WriteTo(writer, new ByteBuffer(new byte[8228]), null, start));
		Assert.Equal(end - start - 4, ((IArchiveWriter)strings).SetContext(SerializationContext.Default2));
		writer.Flush();
		Assert.Equal(BitConverter.ToString(data, start, end - start), BitConverter.ToString(output.ToArray()));
	}

	// A comment (NOTE), a reference to another sheet (EXTERNSHEET) and a defined name: NOTE and EXTERNSHEET
	// write back the same; NAME stops at its formula, as the token registry holds nothing (its entry names
	// are one hidden string).
	[Fact]
	public void NoteAndExternSheetRoundTripNameStopsAtTokens()
	{
		byte[] data = WorkbookStream("n.xlsx", null, "ws=wb.active;ws.title='Data';ws['A1']=2;ws['A1'].comment=Comment('a note','me');"
			+ "wb.create_sheet('Second')['A1']='=Data!A1+1';wb.defined_names.append(openpyxl.workbook.defined_name.DefinedName('Two',attr_text='Data!$A$1'));");
		MemoryStream input = new MemoryStream(data);
		BinaryReader reader = new BinaryReader(input);
		List<int> same = new List<int>();
		while (input.Position < input.Length)
		{
			int start = (int)input.Position;
			int id = BitConverter.ToUInt16(data, start);
			int length = BitConverter.ToUInt16(data, start + 2);
			if (id == 0x0018)
			{
				Assert.Throws<ArgumentException>(() => RecordFactory2.ReadRecord(reader, new ByteBuffer(new byte[8228]), new byte[8228]));
				input.Position = start + 4 + length;
				same.Add(id);
				continue;
			}
			RecordBase2 record = RecordFactory2.ReadRecord(reader, new ByteBuffer(new byte[8228]), new byte[8228]);
			if (id == 0x001C || id == 0x0017)
			{
				MemoryStream output = new MemoryStream();
				BinaryWriter writer = new BinaryWriter(output);
				record.WriteTo(writer, new ByteBuffer(new byte[8228]), null, 0);
				writer.Flush();
				// NOTE writes its author (LibreOffice's " ") in UTF-16: the fields before it are the same.
				int compared = id == 0x001C ? 10 : length;
				Assert.Equal(BitConverter.ToString(data, start + 4, compared), BitConverter.ToString(output.ToArray(), 4, compared));
				Assert.True(id == 0x0017 || ((TextRecord)record).Text == " ");
				same.Add(id);
			}
		}
		Assert.Equal(new[] { 0x0017, 0x0018, 0x001C }, same.ToArray());
	}

	// A BOF of BIFF5 (version 0x0500) makes the reader take 8-bit strings without the flags byte (LABEL).
	[Fact]
	public void Biff5StringsReadWithoutFlagsByte()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(new ushort[] { 0x0809, 8, 0x0500, 0x0010, 0x0DBB, 0x07CC, 0x0204, 13, 1, 2, 15, 5 }.SelectMany(BitConverter.GetBytes).ToArray());
		writer.Write(System.Text.Encoding.ASCII.GetBytes("hello"));
		writer.Flush();
		stream.Position = 0;
		RecordReader reader = new RecordReader(stream);
		reader.ReadRecord();
		Assert.Equal("hello", ((NullSpan)reader.ReadEntry()).GetText());
	}

	// A text box's TXO [MS-XLS 2.4.329] with fLockText (bit 9) set, as Excel writes it, writes back the same.
	[Fact]
	public void TextObjectKeepsLockText()
	{
		byte[] data = new ushort[] { 0x01B6, 18, 0x0212, 0, 0, 0, 0, 6, 16, 0, 0 }.SelectMany(BitConverter.GetBytes).ToArray();
		RecordBase2 record = RecordFactory2.ReadRecord(new BinaryReader(new MemoryStream(data)), new ByteBuffer(new byte[8228]), new byte[8228]);
		MemoryStream output = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(output);
		record.WriteTo(writer, new ByteBuffer(new byte[8228]), null, 0);
		writer.Flush();
		Assert.Equal(BitConverter.ToString(data), BitConverter.ToString(output.ToArray()));
	}

	// A picture's drawing group (MSODRAWINGGROUP) runs over CONTINUE records: read and joined, it writes the
	// same records again and gives the record list their whole length.
	[Fact]
	public void DrawingGroupRunsOverContinueRecords()
	{
		byte[] data = WorkbookStream("p.xlsx", null, "import random,PIL.Image,openpyxl.drawing.image as d;random.seed(1);"
			+ "i=PIL.Image.new('RGB',(200,200));i.putdata([tuple(random.randrange(256) for c in 'rgb') for p in range(40000)]);"
			+ "i.save('" + Path.GetTempPath() + "xlsrec.png');wb.active.add_image(d.Image('" + Path.GetTempPath() + "xlsrec.png'),'C3');");
		MemoryStream input = new MemoryStream(data);
		BinaryReader reader = new BinaryReader(input);
		ItemBase group = null;
		int start = 0, end = 0, continued = 0;
		while (end == 0)
		{
			int position = (int)input.Position;
			int id = BitConverter.ToUInt16(data, position);
			RecordBase2 record = RecordFactory2.ReadRecord(reader, new ByteBuffer(new byte[8228]), new byte[8228]);
			if (id == 0x00EB)
			{
				group = (ItemBase)record;
				start = position;
			}
			else if (id == 0x003C && group != null)
			{
				group.AddContinuation((BinaryRecord)record);
				continued++;
			}
			else if (group != null)
			{
				end = position;
			}
		}
		group.Finish();
		MemoryStream output = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(output);
		Assert.Equal(end - start, group.WriteTo(writer, new ByteBuffer(new byte[8228]), null, start));
		writer.Flush();
		Assert.True(continued > 1);
		Assert.Equal(BitConverter.ToString(data, start, end - start), BitConverter.ToString(output.ToArray()));
		Assert.Equal(end - start - 4, ((IArchiveWriter)group).SetContext(SerializationContext.Default2));
	}

	// A formula's cached boolean result [MS-XLS 2.5.133 FormulaValue]: its value byte reads back as the value itself.
	[Fact]
	public void FormulaBooleanResultReadsItsValue()
	{
		XlsWorksheet sheet = WorkbookTests.Book().Worksheets[0];
		sheet.SetFormula(1, 1, "=2.5");
		sheet.SetFormulaBooleanValue(1, 1, true);
		Assert.Equal(1, sheet.GetCore().GridCoreAccess().GetRows().GetCellInt(1, 1));
	}

	// A text search among formulas only passes over a shared-string constant (LABELSST) holding that text.
	[Fact]
	public void TextSearchForFormulasPassesOverStringConstants()
	{
		XlsWorksheet sheet = WorkbookTests.Book().Worksheets[0];
		sheet.SetText(1, 1, "x");
		Assert.Null(sheet.GetCore().FindRangeByText("x", EntryFlags.Formulas));
		Assert.NotNull(sheet.GetCore().FindRangeByText("x", EntryFlags.Constants));
	}

	// A defined name (NAME [MS-XLS 2.4.150]) without a formula reads to its end; one the user adds writes
	// its text whole, in as many bytes as the record gives, and reads back as the same name.
	[Fact]
	public void NameRecordsReadAndWriteBack()
	{
		byte[] data = new ushort[] { 0x0018, 17, 0, 0x0200, 0, 0, 0, 0, 0, 0x6100, 0x62 }.SelectMany(BitConverter.GetBytes).Take(21).ToArray();
		RecordBase2 read = RecordFactory2.ReadRecord(new BinaryReader(new MemoryStream(data)), new ByteBuffer(new byte[8228]), new byte[8228]);
		Assert.Equal("ab", ((MetadataRecord)read).Key());
		MetadataRecord record = WorkbookTests.Book().Names.Add("Two").GetNameRecord().GetRecord();
		MemoryStream output = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(output);
		int length = record.WriteTo(writer, new ByteBuffer(new byte[8228]), null, 0);
		writer.Flush();
		output.Position = 0;
		read = RecordFactory2.ReadRecord(new BinaryReader(output), new ByteBuffer(new byte[8228]), new byte[8228]);
		Assert.Equal(length, (int)output.Position);
		Assert.Equal("Two", ((MetadataRecord)read).Key());
	}

	// The hash of a date's properties, whose Date is a date again, ends at a bounded depth: the same date hashes
	// alike and another date not (the clock's Now, Today and UtcNow left out).
	[Fact]
	public void ObjectHashEndsOnDates()
	{
		string[] now = { "Now", "Today", "UtcNow" };
		Assert.Equal(ObjectHasher.ComputeHash(new DateTime(2020, 1, 2), now), ObjectHasher.ComputeHash(new DateTime(2020, 1, 2), now));
		Assert.NotEqual(ObjectHasher.ComputeHash(new DateTime(2020, 1, 2), now), ObjectHasher.ComputeHash(new DateTime(2020, 1, 3), now));
	}

	// A picture's blip store entry (FBSE [MS-ODRAW 2.2.32]) with a name (cbName bytes of UTF-16) writes the
	// name back as it read it.
	[Fact]
	public void PictureEntryKeepsItsName()
	{
		byte[] name = System.Text.Encoding.Unicode.GetBytes("a\0");
		byte[] data = new byte[8 + 36 + name.Length];
		new ushort[] { 0x0062, 0xF007, (ushort)(36 + name.Length) }.SelectMany(BitConverter.GetBytes).ToArray().CopyTo(data, 0);
		data[8] = 6;
		data[9] = 6;
		data[8 + 33] = (byte)name.Length;
		name.CopyTo(data, 8 + 36);
		int offset = 0;
		PictureRecord record = (PictureRecord)ElementFactory.Read(null, data, ref offset);
		MemoryStream output = new MemoryStream();
		record.Write(output);
		Assert.Equal(BitConverter.ToString(data), BitConverter.ToString(output.ToArray()));
	}
}
