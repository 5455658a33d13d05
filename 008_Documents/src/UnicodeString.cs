/*
 * Stores a string as a byte count followed by its UTF-16LE bytes padded with zeros. It builds that
 * form from a .NET string and decodes it back in Text. A length of 0 stands for null and a length
 * of 4 for the empty string, and Text drops trailing zero bytes before decoding.
 */
using System;
using System.Text;

/// <summary>
/// Size-prefixed UTF-16 string.
/// </summary>
internal class UnicodeString : SizedRecord
{
	#region Fields ------------------------------------------------------------
	[FieldId(1UL)]
	public ByteArrayValue Bytes;
	[FieldId(0UL)]
	public UInt32Field Length;
	#endregion

	#region Constructors ------------------------------------------------------

	public UnicodeString(RecordReader s) : base(s)
	{
	}

	public UnicodeString(string val)
	{
		if (val != null && val.Length > 0)
		{
			byte[] buff = Encoding.Unicode.GetBytes(val);

			// For example, "ABC" is 6 bytes, so addzero is 2 and size is 8. "AB" is 4 bytes, so
			// addzero is 4 and size is 8, meaning at least one zero byte is always appended.
			int addzero = 4 - (buff.Length % 4);
			int size = buff.Length;
			// Check if we need paddings
			if (addzero > 0)
			{
				size += addzero;
			}

			this.Length = new UInt32Field((uint)size);
			byte[] buffVal = new byte[size];

			System.Buffer.BlockCopy(buff, 0, buffVal, 0, buff.Length);

			this.Bytes = new ByteArrayValue(buffVal);
		}
		else if (val == null)
		{
			this.Length = new UInt32Field(0U);
			this.Bytes = new ByteArrayValue(new byte[4]);
		}
		else
		{
			this.Length = new UInt32Field(4U);
			this.Bytes = new ByteArrayValue(new byte[4]);
		}
	}
	#endregion

	#region Internal Methods --------------------------------------------------

	public override void ReadBody(RecordReader stream)
	{
		this.Length = new UInt32Field(stream);
		// Bytes stay unset if the length field holds no value.
		if (this.Length.Value() != null)
		{
			this.Bytes = new ByteArrayValue(stream, (ulong)Length.Value().Value);
		}
	}

	public override void Render(RecordStreamWriter writer)
	{
		this.Length.Render(writer);
		if (Bytes != null)
		{
			this.Bytes.Render(writer);
		}
	}
	#endregion

	#region Properties --------------------------------------------------------
	public string Text
	{
		get
		{
			var vSize = this.Length.Value();

			if (vSize == 0U)
			{
				return null;
			}
			if (this.Length.Value() == 4U)
			{
				return string.Empty;
			}

			// Finds the last non-zero byte and rounds the decoded length up to an even count. For
			// 41 00 42 00 43 00 00 00 the offset is 4, and (4+2)&~1 gives 6 bytes, "ABC".
			int offset = Bytes.GetByteArray().Length - 1;
			while (offset >= 0)
			{
				if (Bytes.GetByteArray()[offset] != 0)
				{
					break;
				}
				offset--;
			}

			return Encoding.Unicode.GetString(Bytes.GetByteArray(), 0, (offset + 2) & ~1);
		}
	}
	#endregion
}
