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

	// Compressed blips: a short input gets fixed Huffman codes, a long varied one dynamic codes;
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

	private static string Hex(byte[] data)
	{
		return System.BitConverter.ToString(data).Replace("-", "").ToLowerInvariant();
	}

	// Encrypted packages: the standard-encryption key from password and salt, as msoffcrypto-tool
	// derives it, and AES blocks (FIPS-197 C.1) run over the data and back.
	[Fact]
	public void StandardKeyAndAesBlocks()
	{
		byte[] salt = new byte[16];
		for (int i = 0; i < 16; i++)
		{
			salt[i] = (byte)i;
		}
		string expected = Tool.Python("from msoffcrypto.method.ecma376_standard import ECMA376Standard as S;"
			+ "print(S.makekey_from_password('secret',0x660E,0x8004,0x18,128,16,bytes(range(16))).hex())").Trim();
		Assert.Equal(expected, Hex(StreamIO.a("secret", salt, 16)));
		byte[] plain = new byte[20];
		for (int i = 0; i < 16; i++)
		{
			plain[i] = (byte)(i * 17);
		}
		AesCipher cipher = new AesCipher(AesCipher.ChainingMode.a, salt);
		byte[] encrypted = StreamIO.a(plain, new StreamIO.BlockCallback(cipher.a), 16);
		Assert.Equal(32, encrypted.Length);
		Assert.Equal("69c4e0d86a7b0430d8cdb78070b4c55a", Hex(encrypted).Substring(0, 32));
		byte[] decrypted = StreamIO.a(encrypted, new StreamIO.BlockCallback(cipher.b), 16);
		Assert.Equal(Hex(plain) + "000000000000000000000000", Hex(decrypted));
	}

	// Encrypted packages: the data space map ([MS-OFFCRYPTO] 2.1.6) as its reader and writer lay it out: an
	// 8-byte header and entry count, each entry's length counting itself, its reference components and its
	// name as UTF-16 strings after their byte count, padded to 4 bytes.
	[Fact]
	public void DataSpaceMapLayoutAndReadBack()
	{
		Manifest manifest = new Manifest();
		ArchiveEntry entry = new ArchiveEntry();
		entry.b().Add(new IdentifiedName(0, "Pkg"));
		entry.a("Space");
		manifest.Entries().Add(entry);
		MemoryStream stream = new MemoryStream();
		manifest.Save(stream);
		byte[] data = stream.ToArray();
		// 8 + (4 + 4 + (4 + 4 + 6 + 2) + (4 + 10 + 2)) bytes
		Assert.Equal(48, data.Length);
		Assert.Equal(8, System.BitConverter.ToInt32(data, 0));
		Assert.Equal(1, System.BitConverter.ToInt32(data, 4));
		Assert.Equal(40, System.BitConverter.ToInt32(data, 8));
		Assert.Equal(6, System.BitConverter.ToInt32(data, 20));
		stream.Position = 0;
		Manifest read = new Manifest(stream);
		Assert.Equal("Space", read.Entries()[0].a());
		Assert.Equal(data.Length, stream.Position);
	}
}
