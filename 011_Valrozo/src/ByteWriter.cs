using System.IO;

/// <summary>Collects bytes written one value after another (the values of an array constant).</summary>
internal class ByteWriter
{
	private readonly MemoryStream data = new MemoryStream();

	/// <summary>Whether numbers the writer converts itself go high byte first; byte arrays go as they are.</summary>
	private readonly bool bigEndian;

	internal ByteWriter(bool bigEndian)
	{
		this.bigEndian = bigEndian;
	}

	internal void a(byte value)
	{
		this.data.WriteByte(value);
	}

	internal void a(byte[] bytes)
	{
		this.data.Write(bytes, 0, bytes.Length);
	}

	internal byte[] ToArray()
	{
		return this.data.ToArray();
	}
}
