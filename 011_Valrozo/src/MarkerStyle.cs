/// <summary>0x1016 SERIESLIST [MS-XLS 2.4.253]: the series of a chart group, by their index.</summary>
internal class MarkerStyle : RecordBase2
{
	private ushort[] values = new ushort[0];

	public MarkerStyle()
	{
		// 4118 is 0x1016, the record type in the summary.
		this.SetRecordType(4118);
	}

	internal void SetValues(ushort[] value) { this.values = value; }

	internal override int GetSize(SerializationContext context)
	{
		// Two bytes of count plus two per index, so three indexes need 8 bytes.
		return 2 + 2 * this.values.Length;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, (ushort)this.values.Length);
		for (int i = 0; i < this.values.Length; i++)
		{
			accessor.WriteUInt16(offset + 2 + 2 * i, this.values[i]);
		}
		this.dataSize = this.GetSize(context);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		// The stored count is capped by what the payload holds. A count of 10 in an 8-byte payload
		// reads min(10, 3) = 3 indexes.
		this.values = new ushort[System.Math.Min(accessor.ReadUInt16(offset), (length - 2) / 2)];
		for (int i = 0; i < this.values.Length; i++)
		{
			this.values[i] = accessor.ReadUInt16(offset + 2 + 2 * i);
		}
	}

	public override object Clone()
	{
		MarkerStyle copy = (MarkerStyle)base.Clone();
		// The array is copied, so the clone and the original never share indexes.
		copy.values = (ushort[])this.values.Clone();
		return copy;
	}
}
