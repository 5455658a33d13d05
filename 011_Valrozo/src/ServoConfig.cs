/*
 * Holds a fixed 14-byte servo record of seven 16-bit words and copies it to and from a
 * BinaryAccessor. The layout is: angle at 0, signed tilt at 2, acceleration at 4, step size at 6,
 * speed at 8, deceleration at 10, and a status word at 12 whose bits 0, 1, 2, 4 and 5 also carry
 * five flags. WriteFields masks the status word to those five bits, writes it, then sets each flag
 * bit from its field. Only the angle, tilt and acceleration setters check ranges. The three
 * constructors set the same defaults, including smooth and active on.
 */
using System;
using System.IO;
internal class ServoConfig : RecordBase2
{
	private const int RecordSize = 14;

	[FieldLayout(12, 5, FieldKind.Packed)]
	private bool reversed;

	[FieldLayout(12, 2, FieldKind.Packed)]
	private bool smooth;

	[FieldLayout(12, 1, FieldKind.Packed)]
	private bool calibrated;

	[FieldLayout(12, 0, FieldKind.Packed)]
	private bool homed;

	[FieldLayout(12, 4, FieldKind.Packed)]
	private bool active;

	/// <summary>
	/// Signed so the tilt range of -90 to 90 fits; it is read and written with the Int16 calls.
	/// </summary>
	[FieldLayout(2, 2, true)]
	private short tilt;

	[FieldLayout(8, 2)]
	private ushort speed;

	[FieldLayout(4, 2)]
	private ushort acceleration;

	[FieldLayout(10, 2)]
	private ushort deceleration;

	[FieldLayout(6, 2)]
	private ushort stepSize;

	/// <summary>
	/// Bit 3 and bits 6 to 15 are cleared when the record is written.
	/// </summary>
	[FieldLayout(12, 2)]
	private ushort status;

	[FieldLayout(0, 2)]
	private ushort angle;

	public ushort GetSpeed()
	{
		return speed;
	}

	public void SetSpeed(ushort value)
	{
		if (value != speed)
		{
			speed = value;
		}
	}

	public ushort GetAcceleration()
	{
		return acceleration;
	}

	/// <summary>
	/// Allows 0 to 100; a ushort can't be negative, so only values above 100 throw.
	/// </summary>
	public void SetAcceleration(ushort value)
	{
		if (value < 0 || value > 100)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 6), value, Module.Decode("", 6));
		}
		acceleration = value;
	}

	public short GetTilt()
	{
		return tilt;
	}

	/// <summary>
	/// Allows -90 to 90 inclusive; for example, 91 throws and keeps the previous tilt.
	/// </summary>
	public void SetTilt(short value)
	{
		if (value < -90 || value > 90)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 4), value, Module.Decode("", 4));
		}
		tilt = value;
	}

	public ushort GetStepSize()
	{
		return stepSize;
	}

	public void SetStepSize(ushort value)
	{
		stepSize = value;
	}

	public bool GetReversed()
	{
		return reversed;
	}

	public void SetReversed(bool value)
	{
		if (value != reversed)
		{
			reversed = value;
		}
	}

	public bool GetSmooth()
	{
		return smooth;
	}

	public void SetSmooth(bool value)
	{
		if (value != smooth)
		{
			smooth = value;
		}
	}

	public bool GetCalibrated()
	{
		return calibrated;
	}

	public void SetCalibrated(bool value)
	{
		if (value != calibrated)
		{
			calibrated = value;
		}
	}

	public bool GetHomed()
	{
		return homed;
	}

	public void SetHomed(bool value)
	{
		if (value != homed)
		{
			homed = value;
		}
	}

	public ushort GetStatus()
	{
		return status;
	}

	public ushort GetAngle()
	{
		return angle;
	}

	/// <summary>
	/// Allows 0 to 360 inclusive.
	/// </summary>
	public void SetAngle(ushort value)
	{
		if (value < 0 || value > 360)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 13), value, Module.Decode("", 13));
		}
		angle = value;
	}

	public ushort GetDeceleration()
	{
		return deceleration;
	}

	public void SetDeceleration(ushort value)
	{
		if (value != deceleration)
		{
			deceleration = value;
		}
	}

	public ServoConfig()
	{
		smooth = true;
		active = true;
		tilt = 15;
		speed = 100;
		acceleration = 30;
		deceleration = 150;
		stepSize = 100;
		angle = 20;
		SetRecordId(4154);
	}

	public ServoConfig(int size) : base(size)
	{
		smooth = true;
		active = true;
		tilt = 15;
		speed = 100;
		acceleration = 30;
		deceleration = 150;
		stepSize = 100;
		angle = 20;
		SetRecordId(4154);
	}

	public ServoConfig(Stream stream, out int bytesRead) : base(stream, out bytesRead)
	{
		smooth = true;
		active = true;
		tilt = 15;
		speed = 100;
		acceleration = 30;
		deceleration = 150;
		stepSize = 100;
		angle = 20;
		SetRecordId(4154);
	}

	public override void WriteFields(BinaryAccessor accessor, int position, SerializationContext context)
	{
		// 55 is binary 110111, which keeps bits 0, 1, 2, 4 and 5, the positions of homed,
		// calibrated, smooth, active and reversed; for example, a status of 255 becomes 55 before
		// the flag bits are rewritten.
		status &= 55;
		DataSize = GetSize(context);
		accessor.WriteUInt16(position, angle);
		position += 2;
		accessor.WriteInt16(position, tilt);
		position += 2;
		accessor.WriteUInt16(position, acceleration);
		position += 2;
		accessor.WriteUInt16(position, stepSize);
		position += 2;
		accessor.WriteUInt16(position, speed);
		position += 2;
		accessor.WriteUInt16(position, deceleration);
		position += 2;
		accessor.WriteUInt16(position, status);
		// These bits go into the status word just written at offset 12; no flag uses bit 3.
		accessor.WriteBool(position, homed, 0);
		accessor.WriteBool(position, calibrated, 1);
		accessor.WriteBool(position, smooth, 2);
		accessor.WriteBool(position, active, 4);
		accessor.WriteBool(position, reversed, 5);
	}

	public override void ReadFields(BinaryAccessor accessor, int position, int length, SerializationContext context)
	{
		angle = accessor.ReadUInt16(position);
		position += 2;
		tilt = accessor.ReadInt16(position);
		position += 2;
		acceleration = accessor.ReadUInt16(position);
		position += 2;
		stepSize = accessor.ReadUInt16(position);
		position += 2;
		speed = accessor.ReadUInt16(position);
		position += 2;
		deceleration = accessor.ReadUInt16(position);
		position += 2;
		status = accessor.ReadUInt16(position);
		// status keeps the whole word, including these flag bits.
		homed = accessor.HasBit(position, 0);
		calibrated = accessor.HasBit(position, 1);
		smooth = accessor.HasBit(position, 2);
		active = accessor.HasBit(position, 4);
		reversed = accessor.HasBit(position, 5);
	}

	internal override int GetSize(SerializationContext context)
	{
		return 14;
	}
}
