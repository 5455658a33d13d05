using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Valrozo.Documents.Compression.Tests
{
	public class StreamZipTests
	{
		private static readonly byte[] Text = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Range(0, 20000).Select(i => i + " line of text\n")));

		private static byte[] Compress(byte[] data, CompressionMethod method, CompressionLevel level)
		{
			var target = new MemoryStream();
			using (var stream = new CompressedStream(target, method, level) { Transient = true })
				stream.Write(data, 0, data.Length);
			return target.ToArray();
		}

		private static byte[] Decompress(byte[] data, CompressionMethod method)
		{
			using (var stream = new CompressedStream(new MemoryStream(data), method, CompressionLevel.Normal))
			using (var copy = new MemoryStream())
			{
				stream.CopyTo(copy);
				return copy.ToArray();
			}
		}

		[Fact]
		public void DeflatedOutputReadsInZlibAndDotNet()
		{
			using (var tool = new Tool())
			{
				byte[] packed = Compress(Text, CompressionMethod.Deflated, CompressionLevel.Highest);
				Assert.True(packed.Length < Text.Length / 3);
				File.WriteAllBytes(tool["f"], packed);
				File.WriteAllBytes(tool["input"], Text);
				tool.Ok("python3 -c \"import zlib,sys;sys.stdout.buffer.write(zlib.decompress(open('f','rb').read(),-15))\" | cmp - input");
				using (var inflate = new System.IO.Compression.DeflateStream(new MemoryStream(packed), System.IO.Compression.CompressionMode.Decompress))
				using (var copy = new MemoryStream())
				{
					inflate.CopyTo(copy);
					Assert.Equal(Text, copy.ToArray());
				}
				Assert.Equal(Text, Decompress(packed, CompressionMethod.Deflated));
			}
		}

		[Fact]
		public void BZip2OutputReadsInBzip2AndBack()
		{
			using (var tool = new Tool())
			{
				File.WriteAllBytes(tool["input"], Text);
				File.WriteAllBytes(tool["f.bz2"], Compress(Text, CompressionMethod.BZip2, CompressionLevel.Lowest));
				tool.Ok("bzip2 -t f.bz2 && bzip2 -dc f.bz2 | cmp - input && bzip2 -c input > g.bz2");
				Assert.Equal(Text, Decompress(File.ReadAllBytes(tool["g.bz2"]), CompressionMethod.BZip2));
			}
		}

		[Theory]
		[InlineData(CompressionMethod.Deflated64, CompressionLevel.Normal)]
		[InlineData(CompressionMethod.Deflated64, CompressionLevel.None)]
		[InlineData(CompressionMethod.Stored, CompressionLevel.None)]
		public void RoundTrip(CompressionMethod method, CompressionLevel level)
		{
			byte[] packed = Compress(Text, method, level);
			if (level != CompressionLevel.None)
				Assert.True(packed.Length < Text.Length / 3);
			Assert.Equal(Text, Decompress(packed, method));
		}

		[Fact]
		public void EmptyInputGivesAnEmptyStreamOfItsMethod()
		{
			using (var tool = new Tool())
			{
				File.WriteAllBytes(tool["f"], Compress(new byte[0], CompressionMethod.Deflated, CompressionLevel.Normal));
				File.WriteAllBytes(tool["f.bz2"], Compress(new byte[0], CompressionMethod.BZip2, CompressionLevel.Normal));
				tool.Ok("python3 -c \"import zlib;assert zlib.decompress(open('f','rb').read(),-15)==b''\" && bzip2 -t f.bz2");
				using (var file = File.Create(tool["empty.zip"]))
				using (var writer = new ZipWriter(file))
				{
					writer.BeginEntry(new EntryReader("a.txt") { CompressionMethod = CompressionMethod.Deflated });
					writer.BeginEntry(new EntryReader("b.txt") { CompressionMethod = CompressionMethod.Deflated64 });
					writer.BeginEntry(new EntryReader("c.txt") { CompressionMethod = CompressionMethod.BZip2 });
					writer.BeginEntry(new EntryReader("d.txt") { CompressionMethod = CompressionMethod.Deflated, Password = "pw" });
					writer.BeginEntry(new EntryReader("e.txt") { CompressionMethod = CompressionMethod.Deflated, Password = "pw" });
					writer.Write(Text, 0, Text.Length);
				}
				tool.Ok("unzip -P pw -t empty.zip && 7z t -ppw empty.zip");
			}
		}

		[Fact]
		public void BZip2ReportsDataThatIsNotBZip2OrCutShort()
		{
			var random = new byte[5000];
			new Random(6).NextBytes(random);
			Assert.Throws<CompressionException>(() => Decompress(random, CompressionMethod.BZip2));
			Assert.Throws<CompressionException>(() => Decompress(Text, CompressionMethod.BZip2));
			byte[] packed = Compress(Text, CompressionMethod.BZip2, CompressionLevel.Normal);
			Assert.Throws<CompressionException>(() => Decompress(packed.Take(packed.Length / 2).ToArray(), CompressionMethod.BZip2));
		}

		[Fact]
		public void BZip2FinalSliceGivesAllItsOutput()
		{
			byte[] packed = Compress(Text, CompressionMethod.BZip2, CompressionLevel.Normal);
			bool end = true;
			byte[] output;
			int unused;
			int count = new Bzip2Decompressor().Decompress(packed, 0, packed.Length, ref end, out output, out unused);
			Assert.Equal(Text, output.Take(count).ToArray());
		}

		[Fact]
		public void BwtHasNoCodec()
		{
			Assert.Throws<CompressionException>(() => new CompressedStream(new MemoryStream(), CompressionMethod.BWT, CompressionLevel.Normal));
		}

		private static void WriteZip(string path, params EntryReader[] entries)
		{
			using (var file = File.Create(path))
			using (var writer = new ZipWriter(file))
			{
				foreach (var entry in entries)
				{
					writer.BeginEntry(entry);
					writer.Write(Text, 0, Text.Length);
				}
			}
		}

		[Fact]
		public void ZipWriterEntriesPassUnzipAnd7z()
		{
			using (var tool = new Tool())
			{
				WriteZip(tool["plain.zip"],
					new EntryReader("a.txt") { CompressionMethod = CompressionMethod.Deflated },
					new EntryReader("dir/b.txt") { CompressionMethod = CompressionMethod.Deflated64 },
					new EntryReader("c.txt") { CompressionMethod = CompressionMethod.BZip2 });
				tool.Ok("unzip -t plain.zip && 7z t plain.zip");
				WriteZip(tool["crypto.zip"], new EntryReader("a.txt") { CompressionMethod = CompressionMethod.Deflated, Password = "pw" });
				tool.Ok("unzip -P pw -t crypto.zip");
				string output;
				Assert.NotEqual(0, tool.Run("unzip -P wrong -t crypto.zip", out output));
				WriteZip(tool["aes.zip"], new EntryReader("a.txt") { CompressionMethod = CompressionMethod.Deflated, Password = "pw", EncryptionMethod = ZipEncryptionMethod.WinZipAes });
				tool.Ok("7z t -ppw aes.zip");
			}
		}

		[Fact]
		public void ZipReaderReadsZipWriterDeflate64Entries()
		{
			var zip = new MemoryStream();
			using (var writer = new ZipWriter(zip))
			{
				writer.BeginEntry(new EntryReader("a.txt") { CompressionMethod = CompressionMethod.Deflated64 });
				writer.Write(Text, 0, Text.Length);
				writer.BeginEntry(new EntryReader("b.txt") { CompressionMethod = CompressionMethod.Deflated });
				writer.Write(Text, 0, Text.Length);
			}
			using (var reader = new ZipReader(new MemoryStream(zip.ToArray())))
			{
				foreach (string name in new[] { "a.txt", "b.txt" })
				{
					Assert.Equal(name, reader.OpenNextEntry().FileName);
					var copy = new MemoryStream();
					var buffer = new byte[4096];
					int n;
					while ((n = reader.Read(buffer, 0, buffer.Length)) > 0)
						copy.Write(buffer, 0, n);
					Assert.Equal(Text, copy.ToArray());
				}
				Assert.Null(reader.OpenNextEntry());
			}
		}

		[Theory]
		[InlineData("zip -q -r z.zip d")]
		[InlineData("zip -q -r - d > z.zip")]
		[InlineData("zip -q -fz -0 -r z.zip d")]
		public void ZipReaderReadsZipOutput(string command)
		{
			using (var tool = new Tool())
			{
				Directory.CreateDirectory(tool["d"]);
				File.WriteAllBytes(tool["d/a.txt"], Text);
				File.WriteAllText(tool["d/b.txt"], "bee");
				tool.Ok(command);
				using (var reader = new ZipReader(File.OpenRead(tool["z.zip"])))
				{
					var seen = new System.Collections.Generic.Dictionary<string, byte[]>();
					EntryReader entry;
					while ((entry = reader.OpenNextEntry()) != null)
					{
						var copy = new MemoryStream();
						var buffer = new byte[4096];
						int n;
						while ((n = reader.Read(buffer, 0, buffer.Length)) > 0)
							copy.Write(buffer, 0, n);
						seen[entry.FileName] = copy.ToArray();
					}
					Assert.Equal(Text, seen["d/a.txt"]);
					Assert.Equal("bee", Encoding.ASCII.GetString(seen["d/b.txt"]));
				}
			}
		}
	}
}
