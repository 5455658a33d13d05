/*
 * Uses the same layout as UnicodeString but with UTF-8 bytes: a byte count, then the encoded text
 * zero-padded, with length 0 meaning null and length 4 with a zero first byte meaning the empty
 * string.
 */
using System;
using System.Text;

/// <summary>
/// Size-prefixed UTF-8 string.
/// </summary>
internal class Utf8String : SizedRecord
{
	#region Fields ------------------------------------------------------------
	[FieldId(1UL)]
	public ByteArrayValue Bytes;
	[FieldId(0UL)]
	public UInt32Field Length;
	#endregion

	#region Constructors ------------------------------------------------------

	public Utf8String(RecordReader s) : base(s)
	{
	}

	public Utf8String(string val)
	{
		if (val != null && val.Length > 0)
		{
			byte[] buff = Encoding.UTF8.GetBytes(val);

			// For example, "abc" is 3 bytes, so addzero is 1 and size is 4. "abcd" is 4 bytes, so
			// addzero is 4 and size is 8.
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
		this.Bytes = new ByteArrayValue(stream, (ulong)this.Length.Value().Value);
	}

	public override void Render(RecordStreamWriter writer)
	{
		this.Length.Render(writer);
		this.Bytes.Render(writer);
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
			// The first-byte test lets a 3-byte string such as "abc", which is also stored with
			// length 4, reach the decoding below instead of being read as empty.
			if (this.Length.Value() == 4U && Bytes.GetByteArray()[0] == 0)
			{
				return string.Empty;
			}

			int offset = Bytes.GetByteArray().Length - 1;
			while (offset >= 0)
			{
				if (Bytes.GetByteArray()[offset] != 0)
				{
					break;
				}
				offset--;
			}

			// Decodes up to and including the last non-zero byte, so trailing zeros are dropped
			// with the padding. For 61 62 63 00 the offset is 2, giving 3 bytes.
			return Encoding.UTF8.GetString(Bytes.GetByteArray(), 0, offset + 1);
		}
	}
	#endregion
}
