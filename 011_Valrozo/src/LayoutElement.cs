/// <summary>
/// 0x1002 CHART [MS-XLS 2.4.50]: the chart area's position and size in points, each a FixedPoint (16.16).
/// </summary>
internal class LayoutElement : RecordBase2
{
	private int left;
	private int top;
	private int width;
	private int height;

	public LayoutElement()
	{
		this.SetRecordType(4098);
	}

	private static int ToFixed(double value)
	{
		return (int)(value * 65536);
	}

	internal void SetLeft(double value) { this.left = ToFixed(value); }
	internal void SetTop(double value) { this.top = ToFixed(value); }
	internal void SetWidth(double value) { this.width = ToFixed(value); }
	internal void SetHeight(double value) { this.height = ToFixed(value); }

	internal override int GetFixedSize()
	{
		return 16;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteInt32(offset, this.left);
		accessor.WriteInt32(offset + 4, this.top);
		accessor.WriteInt32(offset + 8, this.width);
		accessor.WriteInt32(offset + 12, this.height);
		this.dataSize = 16;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.left = accessor.ReadInt32(offset);
		this.top = accessor.ReadInt32(offset + 4);
		this.width = accessor.ReadInt32(offset + 8);
		this.height = accessor.ReadInt32(offset + 12);
	}
}
