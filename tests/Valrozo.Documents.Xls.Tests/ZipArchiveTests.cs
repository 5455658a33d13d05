/*
 * Checks the package's ZipArchive in both directions with the command-line unzip and zip tools run
 * through Tool.Run. An archive it writes must pass unzip's integrity test and give back an entry's
 * exact text. An archive made by zip must load with both of its entries readable.
 */
using System.IO;
using System.Text;
using Xunit;

public class ZipArchiveTests
{
	// Zip container: the archive the package writes passes unzip's test, and a zip made by zip reads
	// back entry by entry.
	[Fact]
	public void WrittenArchivePassesUnzipAndZipFileReadsBack()
	{
		// 3000 repeated characters plus a short tail make a long entry, and unzip -p must print it
		// back exactly, tail included.
		string text = new string('x', 3000) + "end";
		string path = Path.GetTempFileName();
		using (ZipArchive archive = new ZipArchive())
		{
			archive.CreateEntry("xl/workbook.xml", new MemoryStream(Encoding.UTF8.GetBytes(text)), true, FileAttributes.Normal);
			archive.CreateEntry("[Content_Types].xml", new MemoryStream(Encoding.UTF8.GetBytes("<Types/>")), true, FileAttributes.Normal);
			using (FileStream stream = File.Create(path))
			{
				archive.WriteArchive(stream, false);
			}
		}
		Assert.Contains("No errors detected", Tool.Run("unzip", "-t " + path));
		Assert.Equal(text, Tool.Run("unzip", "-p " + path + " xl/workbook.xml"));

		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, "a.txt"), text);
		File.WriteAllText(Path.Combine(dir, "b.txt"), "short");
		string made = Path.Combine(dir, "made.zip");
		Tool.Run("/bin/sh", "-c \"cd " + dir + " && zip -q made.zip a.txt b.txt\"");
		using (ZipArchive archive = new ZipArchive())
		{
			archive.LoadFromFile(made);
			Assert.Equal(2, archive.Count);
			Assert.Equal(text, new StreamReader(archive.GetEntry("a.txt").DataStream).ReadToEnd());
			Assert.Equal("short", new StreamReader(archive.GetEntry("b.txt").DataStream).ReadToEnd());
		}
		Directory.Delete(dir, true);
		File.Delete(path);
	}
}
