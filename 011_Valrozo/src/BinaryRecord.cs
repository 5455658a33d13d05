using System.Text;

/// <summary>
/// 0x003C CONTINUE [MS-XLS 2.4.58]: the rest of the record before it, kept as bytes; the text
/// pieces of a text box start with the high-byte flag.
/// </summary>
internal class BinaryRecord : RecordBase2
{
	public BinaryRecord()
	{
		this.SetRecordType(60);
	}

	internal void a(byte[] data)
	{
		this.b(data);
	}

	internal void a(int length)
	{
		this.SetLength(length);
	}

	/// <summary><paramref name="count"/> characters at <paramref name="offset"/>, after their high-byte flag.</summary>
	internal string b(int offset, int count)
	{
		byte[] data = this.a4();
		bool wide = data[offset] != 0;
		return wide ? Encoding.Unicode.GetString(data, offset + 1, count * 2) : RecordBase2.GetEncoding().GetString(data, offset + 1, count);
	}

	/// <summary>Writes <paramref name="text"/> at <paramref name="offset"/> after its high-byte flag; returns the bytes written.</summary>
	internal int c(int offset, string text)
	{
		bool wide = false;
		for (int i = 0; i < text.Length; i++)
		{
			wide |= text[i] > 0xFF;
		}
		byte[] chars = wide ? Encoding.Unicode.GetBytes(text) : RecordBase2.GetEncoding().GetBytes(text);
		byte[] data = this.a4();
		if (data == null || data.Length < offset + 1 + chars.Length)
		{
			byte[] grown = new byte[offset + 1 + chars.Length];
			if (data != null)
			{
				System.Array.Copy(data, grown, System.Math.Min(data.Length, grown.Length));
			}
			data = grown;
			this.b(data);
		}
		data[offset] = wide ? (byte)1 : (byte)0;
		chars.CopyTo(data, offset + 1);
		return 1 + chars.Length;
	}
}
