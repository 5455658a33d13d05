/*
 * Serializes a 16-byte header followed by an optional label. The header starts with 2155 as a
 * 16-bit value and zeroes bytes 4 to 11. It packs level and five flags into the byte at offset 12
 * and puts the label's character count at offset 14. ReadFields reads only from offset 12 onward.
 * The Label setter keeps labelLength in step with the string, and GetSize and both Fields methods
 * test labelLength rather than the string itself.
 */
using System.Text;

internal class LabeledRecord : RecordBase2
{
    internal const int headerSize = 12;

	[FieldLayout(12, 4, FieldKind.Packed)]
	private bool isVisible;

	[FieldLayout(12, 1, FieldKind.Packed)]
	private bool isSelected;

	[FieldLayout(12, 3, FieldKind.Packed)]
	private bool isPinned;

	[FieldLayout(12, 0, FieldKind.Packed)]
	private bool isHidden;

	[FieldLayout(12, 2, FieldKind.Packed)]
	private bool isLocked;

	[FieldLayout(12, 1)]
	private byte level;

	private string label;

	[FieldLayout(14, 2)]
	private ushort labelLength;

	public LabeledRecord()
	{
		this.z(2155);
	}

	public LabeledRecord(int recordLength)
		: base(recordLength)
	{
		this.z(2155);
	}

	public LabeledRecord(System.IO.Stream stream, out int bytesRead)
		: base(stream, out bytesRead)
	{
		this.z(2155);
	}

	internal override int GetSize(SerializationContext context)
	{
		// Example: the label "abc" gives labelLength 3 and a size of 16 + 1 + 6 = 23, at two bytes
		// per UTF-16 character. A null or empty label leaves the size at 16.
		int size = 16;
		if (labelLength > 0)
		{
			size += 1 + System.Text.Encoding.Unicode.GetByteCount(label);
		}
		return size;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		int start = offset;
		accessor.WriteInt16(offset, (short)2155);
		int position = offset + 4;
		int end = offset + 12;
		while (position < end)
		{
			accessor.WriteByte(position, (byte)0);
			position++;
		}
		// Level is written to this byte first and the flags after it, so bits 0 to 4 are applied
		// on top of the level value. ReadFields returns level with those bits still inside it.
		accessor.WriteByte(offset + 12, level);
		accessor.WriteBool(offset + 12, isHidden, 0);
		accessor.WriteBool(offset + 12, isSelected, 1);
		accessor.WriteBool(offset + 12, isLocked, 2);
		accessor.WriteBool(offset + 12, isPinned, 3);
		accessor.WriteBool(offset + 12, isVisible, 4);
		accessor.WriteUInt16(offset + 14, labelLength);
		offset += 16;
		if (labelLength > 0)
		{
			accessor.WriteStringRef(ref offset, label);
		}
		dataSize = offset - start;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		level = accessor.ReadByte(offset + 12);
		isHidden = accessor.HasBit(offset + 12, 0);
		isSelected = accessor.HasBit(offset + 12, 1);
		isLocked = accessor.HasBit(offset + 12, 2);
		isPinned = accessor.HasBit(offset + 12, 3);
		isVisible = accessor.HasBit(offset + 12, 4);
		labelLength = accessor.ReadUInt16(offset + 14);
		if (labelLength > 0)
		{
			int bytesRead;
			// labelLength counts characters, not bytes, and is passed as the length to read. When
			// it is 0, the label keeps whatever value it already had.
			label = accessor.ReadEncodedString(offset + 16, labelLength, out bytesRead, false);
		}
	}

	public string Label
	{
		get
		{
			return label;
		}
		set
		{
			label = value;
			ushort count;
			if (value != null)
			{
				count = (ushort)value.Length;
			}
			else
			{
				count = 0;
			}
			labelLength = count;
		}
	}

	public int LabelLength
	{
		get
		{
			return labelLength;
		}
	}

	public bool IsVisible
	{
		get
		{
			return isVisible;
		}
		set
		{
			isVisible = value;
		}
	}

	public bool IsSelected
	{
		get
		{
			return isSelected;
		}
		set
		{
			isSelected = value;
		}
	}

	public bool IsPinned
	{
		get
		{
			return isPinned;
		}
		set
		{
			isPinned = value;
		}
	}

	public bool IsHidden
	{
		get
		{
			return isHidden;
		}
		set
		{
			isHidden = value;
		}
	}

	public bool IsLocked
	{
		get
		{
			return isLocked;
		}
		set
		{
			isLocked = value;
		}
	}

	public byte Level
	{
		get
		{
			return level;
		}
	}
}
