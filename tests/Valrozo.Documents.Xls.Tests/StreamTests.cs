using System.IO;
using System.IO.Compression;
using System.Text;
using Xunit;

public class StreamTests
{
	private static byte[] Deflate(byte[] data)
	{
		MemoryStream output = new MemoryStream();
		using (DeflateStream deflate = new DeflateStream(output, CompressionMode.Compress, true))
		{
			deflate.Write(data, 0, data.Length);
		}
		return output.ToArray();
	}

	private static byte[] Inflate(byte[] compressed, bool raw)
	{
		Inflater inflater = new Inflater(new MemoryStream(compressed), raw);
		MemoryStream output = new MemoryStream();
		byte[] buffer = new byte[1000];
		int count;
		while ((count = inflater.Read(buffer, 0, buffer.Length)) > 0)
		{
			output.Write(buffer, 0, count);
		}
		return output.ToArray();
	}

	// J14 compressed blips: a short input gets fixed Huffman codes, a long varied one dynamic codes;
	// a zlib header (0x78 0x9C) is read before the blocks.
	[Fact]
	public void InflaterReadsFixedAndDynamicBlocks()
	{
		byte[] small = Encoding.ASCII.GetBytes("picture picture picture");
		StringBuilder text = new StringBuilder();
		for (int i = 0; i < 3000; i++)
		{
			text.Append(i * 7919 % 1009).Append(i % 3 == 0 ? ';' : ',');
		}
		byte[] large = Encoding.ASCII.GetBytes(text.ToString());
		Assert.Equal(small, Inflate(Deflate(small), true));
		Assert.Equal(large, Inflate(Deflate(large), true));
		byte[] deflated = Deflate(large);
		byte[] zlib = new byte[deflated.Length + 2];
		zlib[0] = 0x78;
		zlib[1] = 0x9C;
		deflated.CopyTo(zlib, 2);
		Assert.Equal(large, Inflate(zlib, false));
	}
}
