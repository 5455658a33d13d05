/// <summary>
/// 0x1024 DEFAULTTEXT [MS-XLS 2.4.88]: which text the TEXT record after it is the default for.
/// </summary>
internal class GroupElement : RecordBase2
{
	/// <summary>The id values of [MS-XLS] 2.4.88, in their order.</summary>
	internal enum GroupType : ushort
	{
		DataLabels = 0,
		DataLabelsAll = 1,
		AllText = 2,
		AxisTitles = 3,
	}

	private GroupType type;

	public GroupElement()
	{
		this.SetRecordType(4132);
	}

	internal void SetType(GroupType value) { this.type = value; }

	internal override int GetFixedSize()
	{
		return 2;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, (ushort)this.type);
		this.dataSize = 2;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.type = (GroupType)accessor.ReadUInt16(offset);
	}
}
