using System.Collections.Generic;

/// <summary>
/// One entry of the data space map of an encrypted package (MS-OFFCRYPTO 2.1.6.1): its length,
/// the reference components (a type and a name each) and the name of the data space they use.
/// </summary>
internal class DataSpaceMapEntry : SizedRecord
{
	[FieldId(0UL)]
	public UInt32Field Length;
	[FieldId(1UL)]
	public UInt32Field ComponentCount;
	[FieldId(2UL)]
	public List<UInt32Field> ComponentTypes;
	[FieldId(3UL)]
	public List<UnicodeString> Components;
	[FieldId(4UL)]
	public UnicodeString DataSpaceName;

	public DataSpaceMapEntry(RecordReader reader) : base(reader)
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.Length = new UInt32Field(reader);
		this.ComponentCount = new UInt32Field(reader);
		this.ComponentTypes = new List<UInt32Field>();
		this.Components = new List<UnicodeString>();
		for (uint i = 0; i < this.ComponentCount.Value().Value; i++)
		{
			this.ComponentTypes.Add(new UInt32Field(reader));
			this.Components.Add(new UnicodeString(reader));
		}
		this.DataSpaceName = new UnicodeString(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.Length);
		writer.Write(this.ComponentCount);
		for (int i = 0; i < this.Components.Count; i++)
		{
			writer.Write(this.ComponentTypes[i]);
			this.Components[i].Render(writer);
		}
		this.DataSpaceName.Render(writer);
	}
}
