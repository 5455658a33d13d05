/*
 * Serializes a 10-byte header of five 16-bit values (id, sequence, extra, checksum and the text's
 * character count) followed by the text, or by two zero bytes when there is no text. The enabled
 * flag shares bit 1 of the extra field's first byte. GetSize and WriteFields both pad the text
 * part to an even length. The Text setter keeps textLength in step, so both methods can test the
 * count instead of the string.
 */
using System.Text;

internal class TextRecord : RecordBase2
{
    private const int HeaderSize = 10;

	[FieldLayout(4, 1, FieldKind.Packed)]
	private bool isEnabled;

	private string text;

	[FieldLayout(8, 2)]
	private ushort textLength;

	[FieldLayout(2, 2)]
	private ushort sequence;

	[FieldLayout(6, 2)]
	private ushort checksum;

	[FieldLayout(4, 2)]
	private ushort extra;

	[FieldLayout(0, 2)]
	private ushort id;

	public TextRecord()
	{
		text = string.Empty;
		isEnabled = false;
		this.z(28);
	}

	public TextRecord(int recordLength)
		: base(recordLength)
	{
		text = string.Empty;
		this.z(28);
	}

	public TextRecord(System.IO.Stream stream, out int bytesRead)
		: base(stream, out bytesRead)
	{
		text = string.Empty;
		this.z(28);
	}

	internal override int GetSize(SerializationContext context)
	{
		int size;
		if (textLength > 0)
		{
			// Example: "abc" is 6 bytes, plus 1 gives 7, rounded up to 8, so the size is 18. With
			// no text, the size is 10 + 2 = 12.
			size = System.Text.Encoding.Unicode.GetByteCount(text) + 1;
			if (size % 2 != 0)
			{
				size++;
			}
		}
		else
		{
			size = 2;
		}
		return 10 + size;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		GetSize(SerializationContext.Default2);
		dataSize = 0;
		int start = offset;
		accessor.WriteUInt16(offset, id);
		accessor.WriteUInt16(offset + 2, sequence);
		accessor.WriteUInt16(offset + 4, extra);
		// The flag is written after extra, so its bit is applied on top of that value. ReadFields
		// reads extra with the bit still inside it.
		accessor.WriteBool(offset + 4, isEnabled, 1);
		accessor.WriteUInt16(offset + 6, checksum);
		accessor.WriteUInt16(offset + 8, textLength);
		offset += 10;
		if (textLength <= 0)
		{
			accessor.WriteByte(offset++, (byte)0);
			accessor.WriteByte(offset++, (byte)0);
			dataSize = offset - start;
			return;
		}
		accessor.WriteStringRef(ref offset, text);
		dataSize = offset - start;
		// An odd total gets one trailing zero byte so that dataSize stays even.
		if (dataSize % 2 != 0)
		{
			accessor.WriteByte(offset, (byte)0);
			dataSize++;
		}
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		id = accessor.ReadUInt16(offset);
		sequence = accessor.ReadUInt16(offset + 2);
		extra = accessor.ReadUInt16(offset + 4);
		isEnabled = accessor.HasBit(offset + 4, 1);
		checksum = accessor.ReadUInt16(offset + 6);
		textLength = accessor.ReadUInt16(offset + 8);
		if (textLength > 0)
		{
			int bytesRead;
			text = accessor.ReadEncodedString(offset + 10, textLength, out bytesRead, false);
		}
	}

	public string Text
	{
		get
		{
			return text;
		}
		set
		{
			text = value;
			ushort count;
			// A null text sets the count to 0, so GetSize and WriteFields never touch the null
			// string.
			if (value == null)
			{
				count = 0;
			}
			else
			{
				count = (ushort)text.Length;
			}
			textLength = count;
		}
	}

	public ushort Sequence
	{
		get
		{
			return sequence;
		}
		set
		{
			sequence = value;
		}
	}

	public bool IsEnabled
	{
		get
		{
			return isEnabled;
		}
		set
		{
			isEnabled = value;
		}
	}

	internal override int GetFixedSize()
	{
		return 8;
	}

	public ushort Checksum
	{
		get
		{
			return checksum;
		}
		set
		{
			checksum = value;
		}
	}

	public ushort Extra
	{
		get
		{
			return extra;
		}
	}

	public ushort Id
	{
		get
		{
			return id;
		}
		set
		{
			id = value;
		}
	}
}
