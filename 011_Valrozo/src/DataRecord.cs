using System;

/// <summary>
/// 0x104B SERAUXTREND [MS-XLS 2.4.257]: a trendline: its kind, its order or period (Version), its intercept
/// (Offset; not set is the NaN of DefaultDouble), whether the equation and R-squared show (Enabled, Visible), and
/// how far it goes forward and back (Scale, Ratio).
/// </summary>
internal class DataRecord : RecordBase2
{
	/// <summary>regt: polynomial (linear with order 1), exponential, logarithmic, power, moving average.</summary>
	internal enum RecordKind : byte
	{
		Unset = 0,
		Exponential = 1,
		Logarithmic = 2,
		Power = 3,
		MovingAverage = 4,
	}

	internal static readonly double DefaultDouble = BitConverter.Int64BitsToDouble(-1L);

	internal RecordKind Kind;
	internal byte Version = 1;
	internal double Offset = DefaultDouble;
	internal bool Enabled;
	internal bool Visible;
	internal double Scale;
	internal double Ratio;

	public DataRecord()
	{
		this.SetRecordType(4171);
	}

	/// <summary>The kind of a trendline type; a linear line is a polynomial.</summary>
	internal void SetKind(IValueNode value)
	{
		this.Kind = value == IValueNode.AtEnd ? RecordKind.Unset : (RecordKind)value;
	}

	internal override int GetFixedSize()
	{
		return 28;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteByte(offset, (byte)this.Kind);
		accessor.WriteByte(offset + 1, this.Version);
		accessor.WriteDouble(offset + 2, this.Offset);
		accessor.WriteByte(offset + 10, this.Enabled ? (byte)1 : (byte)0);
		accessor.WriteByte(offset + 11, this.Visible ? (byte)1 : (byte)0);
		accessor.WriteDouble(offset + 12, this.Scale);
		accessor.WriteDouble(offset + 20, this.Ratio);
		this.dataSize = 28;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.Kind = (RecordKind)accessor.ReadByte(offset);
		this.Version = accessor.ReadByte(offset + 1);
		this.Offset = accessor.ReadDouble(offset + 2);
		this.Enabled = accessor.ReadByte(offset + 10) != 0;
		this.Visible = accessor.ReadByte(offset + 11) != 0;
		this.Scale = accessor.ReadDouble(offset + 12);
		this.Ratio = accessor.ReadDouble(offset + 20);
	}
}
