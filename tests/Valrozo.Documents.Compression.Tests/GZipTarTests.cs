using System;
using System.IO;
using System.Linq;
using System.Text;
using Valrozo.Documents.Compression.GZip;
using Valrozo.Documents.Compression.Tar;
using Xunit;

namespace Valrozo.Documents.Compression.Tests
{
	public class GZipTarTests
	{
		private static readonly byte[] Text = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat("hello\n", 1000)));

		private static byte[] ReadAll(Stream stream)
		{
			using (stream)
			using (var copy = new MemoryStream())
			{
				stream.CopyTo(copy);
				return copy.ToArray();
			}
		}

		private static void Write(CompressedFile file, byte[] data)
		{
			using (var stream = file.OpenWrite(true, FileShare.None))
				stream.Write(data, 0, data.Length);
		}

		[Fact]
		public void GZipFileWritesWhatGzipReads()
		{
			using (var tool = new Tool())
			{
				File.WriteAllBytes(tool["input"], Text);
				var gz = new GZipFile(new FileCompressedFile(tool["a.gz"]), "data.txt");
				Write(gz, Text);
				tool.Ok("gzip -t a.gz && gunzip -c a.gz | cmp - input");
				tool.Ok("mkdir n && cp a.gz n/x.gz && cd n && gunzip -N x.gz && cmp data.txt ../input");

				// Comment and date grow the header: the archive is rewritten and stays valid.
				var when = new DateTime(2020, 5, 6, 7, 8, 10);
				gz.Comment = "a comment";
				gz.LastWriteDateTime = when;
				tool.Ok("gzip -t a.gz");
				var back = new GZipFile(new FileCompressedFile(tool["a.gz"]));
				Assert.Equal("data.txt", back.Name);
				Assert.Equal("a comment", back.Comment);
				Assert.Equal(when, back.LastWriteDateTime);
				Assert.Equal(Text.Length, back.Size);
				Assert.Equal(Text, ReadAll(back.OpenRead(FileShare.Read)));
			}
		}

		[Fact]
		public void GZipFileWrittenNothingIsAnEmptyGzip()
		{
			using (var tool = new Tool())
			{
				Write(new GZipFile(new FileCompressedFile(tool["e.gz"]), "e.bin"), new byte[0]);
				tool.Ok("gzip -t e.gz && test -z \"$(gunzip -c e.gz)\"");
				var back = new GZipFile(new FileCompressedFile(tool["e.gz"]));
				Assert.Equal("e.bin", back.Name);
				Assert.Empty(ReadAll(back.OpenRead(FileShare.Read)));
			}
		}

		[Fact]
		public void GZipFileReadsGzipOutputAndReportsDamage()
		{
			using (var tool = new Tool())
			{
				File.WriteAllBytes(tool["data.txt"], Text);
				tool.Ok("gzip -c data.txt > b.gz");
				var gz = new GZipFile(new FileCompressedFile(tool["b.gz"]));
				Assert.Equal("data.txt", gz.Name);
				Assert.Equal(Text, ReadAll(gz.OpenRead(FileShare.Read)));

				byte[] bytes = File.ReadAllBytes(tool["b.gz"]);
				bytes[bytes.Length - 8] ^= 0xFF;
				File.WriteAllBytes(tool["b.gz"], bytes);
				var damaged = new GZipFile(new FileCompressedFile(tool["b.gz"]));
				Assert.ThrowsAny<CompressionException>(() => ReadAll(damaged.OpenRead(FileShare.Read)));
			}
		}

		[Fact]
		public void TarArchiveAddsFilesAndFoldersAndUpdates()
		{
			using (var tool = new Tool())
			{
				File.WriteAllBytes(tool["input"], Text);
				var tar = new TarArchive(tool["x.tar"]);
				Write(tar.GetFile("a.txt"), Text);
				tar.GetFolder("sub").Create();
				Write(tar.GetFile("sub/b.txt"), Encoding.ASCII.GetBytes("bee"));
				string[] list = tool.Ok("tar -tvf x.tar").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
				Assert.Equal(new[] { "a.txt", "sub", "sub/b.txt" }, list.Select(l => l.Substring(l.LastIndexOf(' ') + 1)).ToArray());
				Assert.StartsWith("d", list[1]);
				tool.Ok("tar -xOf x.tar a.txt | cmp - input");

				tar.BeginUpdate();
				Write(tar.GetFile("a.txt"), Encoding.ASCII.GetBytes("new"));
				Write(tar.GetFile("c.txt"), Encoding.ASCII.GetBytes("sea"));
				tar.EndUpdate();
				Assert.Equal("new", tool.Ok("tar -xOf x.tar a.txt"));
				Assert.Equal("sea", tool.Ok("tar -xOf x.tar c.txt"));
				Assert.Equal("bee", tool.Ok("tar -xOf x.tar sub/b.txt"));
			}
		}

		[Fact]
		public void TarArchiveReadsUstarWithLongPath()
		{
			using (var tool = new Tool())
			{
				string deep = string.Join("/", Enumerable.Repeat("folder-with-a-long-name", 6));
				tool.Ok("mkdir -p " + deep + " && printf deep > " + deep + "/f.txt && printf top > t.txt && tar --format=ustar -cf u.tar t.txt folder-with-a-long-name");
				var tar = new TarArchive(tool["u.tar"]);
				Assert.Equal("top", Encoding.ASCII.GetString(ReadAll(((CompressedFile)tar.GetFile("t.txt")).OpenRead(FileShare.Read))));
				Assert.Equal("deep", Encoding.ASCII.GetString(ReadAll(tar.GetFile(deep + "/f.txt").OpenRead(FileShare.Read))));
				Assert.Equal(new[] { "t.txt", "folder-with-a-long-name" }, tar.GetItems().Select(i => i.Name).ToArray());
			}
		}

		[Fact]
		public void TarItemGeneratesANameNotTaken()
		{
			var tar = new TarArchive(new MemoryStream());
			Write(tar.GetFile("a.txt"), Encoding.ASCII.GetBytes("a"));
			Write(tar.GetFile("a{2}.txt"), Encoding.ASCII.GetBytes("b"));
			Assert.Equal("/a{3}.txt", tar.TarHandler.b("/a.txt", false).GenerateUniqueName());
		}

		[Fact]
		public void TarArchiveOverStreamRewritesAnEntry()
		{
			var stream = new MemoryStream();
			var tar = new TarArchive(stream);
			Write(tar.GetFile("a.txt"), Encoding.ASCII.GetBytes("old"));
			Write(tar.GetFile("b.txt"), Encoding.ASCII.GetBytes("bee"));
			Write(tar.GetFile("a.txt"), Encoding.ASCII.GetBytes("new"));
			var back = new TarArchive(new MemoryStream(stream.ToArray()));
			Assert.Equal(new[] { "b.txt", "a.txt" }, back.GetItems().Select(i => i.Name).ToArray());
			Assert.Equal("new", Encoding.ASCII.GetString(ReadAll(back.GetFile("a.txt").OpenRead(FileShare.Read))));
		}
	}
}
