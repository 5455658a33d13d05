using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

// J6 record layer: the Workbook stream of a file LibreOffice writes, read record by record.
public class RecordTests
{
	internal static byte[] WorkbookStream(string csv)
	{
		string dir = Path.Combine(Path.GetTempPath(), "xlsrec" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, "t.csv"), csv);
		Tool.Run("libreoffice", "--headless --convert-to xls --outdir " + dir + " " + Path.Combine(dir, "t.csv"));
		byte[] file = File.ReadAllBytes(Path.Combine(dir, "t.xls"));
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
	// position from the sheet when saved, and FORMAT writes its name in UTF-16.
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
		}
		Assert.Equal(0x0809, ids[0]);
		Assert.Equal(0x000A, ids[ids.Count - 1]);
		Assert.Equal(2, ids.FindAll(id => id == 0x0006).Count);
		Assert.Equal(new[] { "041E", "041E" }, changed);
	}

	// SST [MS-XLS 2.4.265] past 8224 bytes: the workbook reader asks the count before it adds the CONTINUE
	// records; the strings split over them read whole, and the record writes the same records again.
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
		writer.Flush();
		Assert.Equal(BitConverter.ToString(data, start, end - start), BitConverter.ToString(output.ToArray()));
	}
}
