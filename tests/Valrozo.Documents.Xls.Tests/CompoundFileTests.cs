using System;
using System.IO;
using System.Text;
using Xunit;

public class CompoundFileTests
{
	private static byte[] Bytes(int count, int seed)
	{
		byte[] data = new byte[count];
		for (int i = 0; i < count; i++)
		{
			data[i] = (byte)(i * 7 + seed);
		}
		return data;
	}

	private static string Md5(byte[] data)
	{
		return System.BitConverter.ToString(System.Security.Cryptography.MD5.Create().ComputeHash(data)).Replace("-", "").ToLowerInvariant().Substring(0, 8);
	}

	private static void Write(IResourceTree tree, string name, byte[] data)
	{
		using (ArchiveStream stream = tree.CreateStream(name))
		{
			stream.Write(data, 0, data.Length);
		}
	}

	// Compound file container: streams in sectors and in the mini stream, and a storage, as olefile reads them,
	// and as the file reads them back.
	[Fact]
	public void SavedFileIsReadByOlefileAndByItself()
	{
		byte[] big = Bytes(70000, 1), small = Bytes(300, 2), inner = Bytes(5000, 3);
		MemoryStream output = new MemoryStream();
		using (CompoundFile file = new CompoundFile())
		{
			Write(file.Storage, "Workbook", big);
			Write(file.Storage, "\u0005SummaryInformation", small);
			using (IResourceTree tree = file.Storage.CreateTree("Sub"))
			{
				Write(tree, "Data", inner);
			}
			file.SaveTo(output);
		}
		string path = Path.GetTempFileName();
		File.WriteAllBytes(path, output.ToArray());
		string listed = Tool.Python("import olefile,hashlib;o=olefile.OleFileIO('" + path + "');"
			+ "print(sorted('/'.join(e)+':'+str(o.get_size(e))+':'+hashlib.md5(o.openstream(e).read()).hexdigest()[:8] for e in o.listdir()))");
		File.Delete(path);
		Assert.Contains("'Sub/Data:5000:" + Md5(inner), listed);
		Assert.Contains("'Workbook:70000:" + Md5(big), listed);
		Assert.Contains("'\\x05SummaryInformation:300:" + Md5(small), listed);

		output.Position = 0;
		using (CompoundFile file = new CompoundFile(output))
		{
			Assert.Equal(new[] { "Sub" }, file.Storage.TreeNames());
			using (ArchiveStream stream = file.Storage.OpenStream("Workbook"))
			{
				byte[] read = new byte[stream.Length];
				stream.Read(read, 0, read.Length);
				Assert.Equal(big, read);
			}
			using (IResourceTree tree = file.Storage.OpenTree("Sub"))
			using (ArchiveStream stream = tree.OpenStream("Data"))
			{
				byte[] read = new byte[stream.Length];
				stream.Read(read, 0, read.Length);
				Assert.Equal(inner, read);
			}
		}
	}

	// A stream too short for the compound-file signature is sniffed as text, as a longer text is (whose hidden
	// XML marker then takes it for SpreadsheetML), not handed to the compound-file parser, by the collection
	// and by the workbook's own open.
	[Fact]
	public void ShortStreamIsSniffedAsText()
	{
		DocumentCollection documents = new OwnerContext().GetDocuments();
		foreach (string text in new[] { "1\r\n", "1,2\r\n" })
		{
			Exception error = Xunit.Record.Exception(() => documents.OpenStream(new MemoryStream(Encoding.ASCII.GetBytes(text)), RecordKind3.Unknown));
			Assert.Equal("SpreadsheetXmlReader", Assert.IsType<TypeInitializationException>(error).TypeName);
			error = Xunit.Record.Exception(() => WorkbookTests.Book().Open(new MemoryStream(Encoding.ASCII.GetBytes(text))));
			Assert.Equal("SpreadsheetXmlReader", Assert.IsType<TypeInitializationException>(error).TypeName);
		}
	}

	// With 4096-byte sectors (sector shift 12) the header fills sector -1, so sector n starts at (n + 1) * 4096:
	// a saved file whose parts each fit one sector, moved to such sectors (each zero-padded), reads back its stream.
	[Fact]
	public void SectorPositionFollowsTheSectorSize()
	{
		byte[] data = new byte[512];
		new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 }.CopyTo(data, 0);
		data[24] = 0x3E; data[26] = 4; data[28] = 0xFE; data[29] = 0xFF; data[30] = 12; data[32] = 6;
		FileHeader2 header = new FileHeader2(new MemoryStream(data));
		Assert.Equal(4096, header.GetSectorPosition(0));
		Assert.Equal(3 * 4096, header.GetSectorPosition(2));

		byte[] small = Bytes(300, 2);
		MemoryStream output = new MemoryStream();
		using (CompoundFile file = new CompoundFile())
		{
			Write(file.Storage, "Small", small);
			file.SaveTo(output);
		}
		byte[] v3 = output.ToArray(), v4 = new byte[(v3.Length / 512) * 4096];
		for (int sector = 0; sector < v3.Length / 512; sector++)
		{
			Array.Copy(v3, sector * 512, v4, sector * 4096, 512);
		}
		v4[26] = 4; v4[30] = 12;
		using (CompoundFile file = new CompoundFile(new MemoryStream(v4)))
		using (ArchiveStream stream = file.Storage.OpenStream("Small"))
		{
			byte[] read = new byte[stream.Length];
			stream.Read(read, 0, read.Length);
			Assert.Equal(small, read);
		}
	}
}
