/*
 * Holds one fixed 8-byte record and copies it to and from a BinaryAccessor. WriteFields and
 * ReadFields walk the same offsets in the same order: start index at 0, end index at 2, offset at
 * 4 and step count at 6. Three flags are packed into bits 0 to 2 of the word at offset 6, which
 * also carries the step count. The three range-checked setters keep their values in 1 to 31999,
 * and the step count has no setter, so it changes only through ReadFields.
 */
using System;
using System.IO;
internal class ChannelConfig : RecordBase2, IInvertible
{
	private const int MaxValue = 31999;

	private const int MinValue = 1;

	private const int RecordSize = 8;

	[FieldLayout(0, 2)]
	private ushort startIndex;

	[FieldLayout(2, 2)]
	private ushort endIndex;

	[FieldLayout(6, 2)]
	private ushort stepCount;

	[FieldLayout(4, 2)]
	private ushort channelOffset;

	[FieldLayout(6, 0, FieldKind.Packed)]
	private bool enabled;

	[FieldLayout(6, 2, FieldKind.Packed)]
	private bool muted;

	[FieldLayout(6, 1, FieldKind.Packed)]
	private bool inverted;

	public ChannelConfig()
	{
		enabled = true;
		startIndex = 1;
		endIndex = 1;
		stepCount = 1;
		channelOffset = 1;
		SetRecordId(4128);
	}

	public ChannelConfig(int size) : base(size)
	{
		enabled = true;
		startIndex = 1;
		endIndex = 1;
		stepCount = 1;
		channelOffset = 1;
		SetRecordId(4128);
	}

	public ChannelConfig(Stream stream, out int bytesRead) : base(stream, out bytesRead)
	{
		enabled = true;
		startIndex = 1;
		endIndex = 1;
		stepCount = 1;
		channelOffset = 1;
		SetRecordId(4128);
	}

	/// <summary>
	/// Fixed at 8 bytes whatever the context: four 16-bit words.
	/// </summary>
	internal override int GetSize(SerializationContext context)
	{
		return 8;
	}

	public override void WriteFields(BinaryAccessor accessor, int position, SerializationContext context)
	{
		DataSize = GetSize(context);
		accessor.WriteUInt16(position, startIndex);
		position += 2;
		accessor.WriteUInt16(position, endIndex);
		position += 2;
		accessor.WriteUInt16(position, channelOffset);
		position += 2;
		// The flag bits are written into this same word after it, at bit positions 0 (enabled), 1
		// (inverted) and 2 (muted).
		accessor.WriteUInt16(position, stepCount);
		accessor.WriteBool(position, enabled, 0);
		accessor.WriteBool(position, inverted, 1);
		accessor.WriteBool(position, muted, 2);
	}

	public override void ReadFields(BinaryAccessor accessor, int position, int length, SerializationContext context)
	{
		startIndex = accessor.ReadUInt16(position);
		position += 2;
		endIndex = accessor.ReadUInt16(position);
		position += 2;
		channelOffset = accessor.ReadUInt16(position);
		position += 2;
		stepCount = accessor.ReadUInt16(position);
		// These flags come from the word that just supplied stepCount, so the raw stepCount
		// includes any set flag bits; for example, a word of 5 gives stepCount 5 with enabled and
		// muted true.
		enabled = accessor.HasBit(position, 0);
		inverted = accessor.HasBit(position, 1);
		muted = accessor.HasBit(position, 2);
	}

	public ushort GetStartIndex()
	{
		return startIndex;
	}

	public void SetStartIndex(ushort value)
	{
		// Accepts 1 to 31999 inclusive; 0 or 32000 throws ArgumentOutOfRangeException and leaves
		// startIndex unchanged.
		if (value < MinValue || value > MaxValue)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 9), value, Module.Decode("", 9));
		}
		if (value != startIndex)
		{
			startIndex = value;
		}
	}

	public bool GetEnabled()
	{
		return enabled;
	}

	public void SetEnabled(bool value)
	{
		enabled = value;
	}

	public bool GetInvertedFlag()
	{
		return inverted;
	}

	/// <summary>
	/// Code that sees this record as IInvertible reads and writes the inverted flag here, not the
	/// enabled flag returned by the public GetEnabled.
	/// </summary>
	bool IInvertible.GetEnabled()
	{
		return this.GetInvertedFlag();
	}

	public void SetInvertedFlag(bool value)
	{
		inverted = value;
	}

	void IInvertible.SetEnabled(bool value)
	{
		this.SetInvertedFlag(value);
	}

	public bool GetMuted()
	{
		return muted;
	}

	public void SetMuted(bool value)
	{
		muted = value;
	}

	public ushort GetEndIndex()
	{
		return endIndex;
	}

	public void SetEndIndex(ushort value)
	{
		// Same 1 to 31999 range as the start index; the value is not compared with startIndex.
		if (value < MinValue || value > MaxValue)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 4), value, Module.Decode("", 4));
		}
		if (value != endIndex)
		{
			endIndex = value;
		}
	}

	public ushort GetStepCount()
	{
		return stepCount;
	}

	public ushort GetOffset()
	{
		return channelOffset;
	}

	public void SetOffset(ushort value)
	{
		if (value < MinValue || value > MaxValue)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 16), value, Module.Decode("", 16));
		}
		if (value != channelOffset)
		{
			channelOffset = value;
		}
	}
}
