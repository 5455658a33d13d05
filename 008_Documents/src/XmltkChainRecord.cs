/*
 * Reads a record made of RecordType, RecordSize and an FrtHeader2, followed by a raw byte chain
 * whose length is worked out from RecordSize. Render writes the same parts back, emitting the
 * chain only when it is present and not empty.
 */
using System;

internal class XmltkChainRecord : BiffRecordSpecification
{
	[FieldId(2uL)]
	public FrtHeader2 FrtHeader;

	[FieldId(3uL)]
	public ByteArrayValue XmltkChain;

	public XmltkChainRecord()
	{
	}

	public XmltkChainRecord(RecordReader reader)
		: base(reader)
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		SetOffset((ulong)reader.i());
		RecordType = new BitField(reader);
		RecordSize = new BitField(reader);
		FrtHeader = new FrtHeader2(reader);
		System.Nullable<ushort> nullable = RecordSize.Value();
		// Without a size value no chain is read, and XmltkChain keeps whatever it held.
		if (nullable.HasValue)
		{
			System.Nullable<ushort> nullable2 = RecordSize.Value();
			// The length is RecordSize minus what was consumed since the stored offset, plus 4.
			// With RecordSize 30 and reader.i() 16 past the offset, 30 - 16 + 4 = 18 bytes are
			// read.
			long num = (long)nullable2.Value - (long)((ulong)reader.i() - GetOffset()) + 4L;
			// A negative length reads nothing for the chain, and SetSize still records what was
			// consumed.
			if (num >= 0)
			{
				XmltkChain = new ByteArrayValue(reader, (ulong)num);
			}
		}
		SetSize((ulong)reader.i() - GetOffset());
	}

	public override void Render(RecordStreamWriter writer)
	{
		SetOffset((ulong)writer.GetOffset());
		writer.Write(RecordType);
		writer.Write(RecordSize);
		FrtHeader.Render(writer);
		// A null chain and an empty one render the same, as just the fields before it.
		if (XmltkChain != null && XmltkChain.GetByteArray().Length != 0)
		{
			writer.WriteRecord(XmltkChain);
		}
	}

	public override void InitializeDefaults()
	{
		FieldDescriptor[] array = new FieldDescriptor[4];
		array[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), this.SetRecordTypeValue, this.GetRecordTypeValue);
		array[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), this.SetRecordSizeValue, this.GetRecordSizeValue);
		array[2] = new FieldDescriptor("FrtHeader", "FrtHeader", 2, typeof(FrtHeader2), this.SetFrtHeaderValue, this.GetFrtHeaderValue);
		array[3] = new FieldDescriptor("xmltkChain", "xmltkChain", 3, typeof(ByteArrayValue), this.SetXmltkChainValue, this.GetXmltkChainValue);
		SetAnnotations(array);
	}

	private void SetRecordTypeValue(object value)
	{
		RecordType = (BitField)value;
	}

	private object GetRecordTypeValue()
	{
		return RecordType;
	}

	private void SetRecordSizeValue(object value)
	{
		RecordSize = (BitField)value;
	}

	private object GetRecordSizeValue()
	{
		return RecordSize;
	}

	private void SetFrtHeaderValue(object value)
	{
		FrtHeader = (FrtHeader2)value;
	}

	private object GetFrtHeaderValue()
	{
		return FrtHeader;
	}

	private void SetXmltkChainValue(object value)
	{
		XmltkChain = (ByteArrayValue)value;
	}

	private object GetXmltkChainValue()
	{
		return XmltkChain;
	}
}
