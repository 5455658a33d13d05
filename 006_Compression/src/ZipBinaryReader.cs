using System.IO;

/// <summary>
/// Finds zip signatures in a buffer.
/// </summary>
internal class ZipBinaryReader
{
	private MemoryStream stream;

	public ZipBinaryReader(MemoryStream stream)
	{
		this.stream = stream;
	}

	/// <summary>
	/// Looks from the current position for the 4-byte little-endian signature and leaves the
	/// stream right after it; false when it is not there.
	/// </summary>
	public bool FindSignature(uint signature)
	{
		return this.Find(new byte[] { (byte)signature, (byte)(signature >> 8), (byte)(signature >> 16), (byte)(signature >> 24) });
	}

	/// <summary>
	/// Looks for a 2-byte header identifier, as of an extra field.
	/// </summary>
	public bool FindSignature(ushort signature)
	{
		return this.Find(new byte[] { (byte)signature, (byte)(signature >> 8) });
	}

	public bool FindSignature(short signature)
	{
		return this.FindSignature((ushort)signature);
	}

	private bool Find(byte[] pattern)
	{
		byte[] data = this.stream.ToArray();
		long length = this.stream.Length;
		for (long index = this.stream.Position; index + pattern.Length <= length; index++)
		{
			int n = 0;
			while (n < pattern.Length && data[index + n] == pattern[n])
				n++;
			if (n == pattern.Length)
			{
				this.stream.Position = index + pattern.Length;
				return true;
			}
		}
		this.stream.Position = length;
		return false;
	}
}

/// <summary>
/// Zip field helpers.
/// </summary>
internal static class LittleEndianBytes
{
	/// <summary>
	/// A 32-bit size or offset; 0xFFFFFFFF when the value needs the ZIP64 field.
	/// </summary>
	public static uint From(long value)
	{
		return value >= 0xFFFFFFFFL ? 0xFFFFFFFFu : (uint)value;
	}

	/// <summary>
	/// A 16-bit field; 0xFFFF when the value needs the ZIP64 field.
	/// </summary>
	public static ushort From(uint value)
	{
		return value >= 0xFFFFu ? (ushort)0xFFFF : (ushort)value;
	}

	/// <summary>
	/// Entry names in zip headers use forward slashes and are relative.
	/// </summary>
	public static string NormalizeName(string name)
	{
		return name.Replace('\\', '/').Replace(Path.DirectorySeparatorChar, '/').TrimStart('/');
	}
}
