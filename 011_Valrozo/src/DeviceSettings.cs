/*
 * Holds a fixed 14-byte settings record and copies it to and from a BinaryAccessor at fixed
 * offsets. The layout is: alert flags at 0, source at 2, a mode byte at 4, a level byte at 5 whose
 * bits 0 to 3 also carry four flags, and a double scale at 6 to 13. The enum-typed getters and
 * setters cast straight to and from the stored integers with no range check.
 */
using System;
using System.IO;
internal class DeviceSettings : RecordBase2
{
	internal enum PowerMode
	{
		Standby = 2,
		Running = 1
	}

	internal enum InputSource
	{
		Primary = 2,
		Extended = 9,
		Alternate = 2
	}

	/// <summary>
	/// Combinable bits; SetFlags stores Warning | Critical as 3.
	/// </summary>
	[Flags]
	internal enum AlertFlags
	{
		Warning = 2,
		Critical = 1
	}

	[FieldLayout(5, 0, FieldKind.Packed)]
	private bool enabled;

	[FieldLayout(5, 2, FieldKind.Packed)]
	private bool locked;

	[FieldLayout(5, 3, FieldKind.Packed)]
	private bool hidden;

	[FieldLayout(5, 1, FieldKind.Packed)]
	private bool armed;

	[FieldLayout(4, 1)]
	private byte mode;

	[FieldLayout(6, 8, FieldKind.Double)]
	private double scale;

	[FieldLayout(2, 2)]
	private ushort source;

	/// <summary>
	/// Shares offset 5 with the four packed flags, so the level read back includes their bits.
	/// </summary>
	[FieldLayout(5, 1)]
	private byte level;

	[FieldLayout(0, 2)]
	private ushort flags;

	internal const int RecordSize = 14;

	public byte GetLevel()
	{
		return level;
	}

	public DeviceSettings.AlertFlags GetFlags()
	{
		return (DeviceSettings.AlertFlags)flags;
	}

	public void SetFlags(DeviceSettings.AlertFlags value)
	{
		flags = (ushort)value;
	}

	public double GetScale()
	{
		return scale;
	}

	public void SetScale(double value)
	{
		scale = value;
	}

	public DeviceSettings()
	{
		SetRecordId(4156);
	}

	public DeviceSettings(int size) : base(size)
	{
		SetRecordId(4156);
	}

	public DeviceSettings(Stream stream, out int bytesRead) : base(stream, out bytesRead)
	{
		SetRecordId(4156);
	}

	public override void WriteFields(BinaryAccessor accessor, int position, SerializationContext context)
	{
		accessor.WriteUInt16(position, flags);
		accessor.WriteUInt16(position + 2, source);
		accessor.WriteByte(position + 4, mode);
		// The level goes in first, and the flag bits 0 to 3 are written into the same byte
		// afterwards.
		accessor.WriteByte(position + 5, level);
		accessor.WriteBool(position + 5, enabled, 0);
		accessor.WriteBool(position + 5, armed, 1);
		accessor.WriteBool(position + 5, locked, 2);
		accessor.WriteBool(position + 5, hidden, 3);
		accessor.WriteDouble(position + 6, scale);
		// Set last, after all 14 bytes (2+2+1+1+8) are written.
		this.DataSize = 14;
	}

	public override void ReadFields(BinaryAccessor accessor, int position, int length, SerializationContext context)
	{
		flags = accessor.ReadUInt16(position);
		source = accessor.ReadUInt16(position + 2);
		mode = accessor.ReadByte(position + 4);
		// The level takes the whole byte; for example, a byte of 5 reads as level 5 with enabled
		// (bit 0) and locked (bit 2) set.
		level = accessor.ReadByte(position + 5);
		enabled = accessor.HasBit(position + 5, 0);
		armed = accessor.HasBit(position + 5, 1);
		locked = accessor.HasBit(position + 5, 2);
		hidden = accessor.HasBit(position + 5, 3);
		scale = accessor.ReadDouble(position + 6);
	}

	public DeviceSettings.PowerMode GetMode()
	{
		return (DeviceSettings.PowerMode)mode;
	}

	public void SetMode(DeviceSettings.PowerMode value)
	{
		mode = (byte)value;
	}

	public DeviceSettings.InputSource GetSource()
	{
		return (DeviceSettings.InputSource)source;
	}

	public void SetSource(DeviceSettings.InputSource value)
	{
		source = (ushort)value;
	}

	public bool GetEnabled()
	{
		return enabled;
	}

	public void SetEnabled(bool value)
	{
		enabled = value;
	}

	public bool GetLocked()
	{
		return locked;
	}

	public void SetLocked(bool value)
	{
		locked = value;
	}

	public bool GetHidden()
	{
		return hidden;
	}

	public void SetHidden(bool value)
	{
		hidden = value;
	}

	public bool GetArmed()
	{
		return armed;
	}

	public void SetArmed(bool value)
	{
		armed = value;
	}

	/// <summary>
	/// Minimum and fixed size both equal the 14-byte layout written by WriteFields.
	/// </summary>
	internal override int GetMinSize()
	{
		return 14;
	}

	internal override int GetFixedSize()
	{
		return 14;
	}
}
