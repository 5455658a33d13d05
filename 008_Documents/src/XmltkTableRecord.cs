/*
 * Reads and writes a record holding RecordType, RecordSize, an FrtHeader2, a 32-bit byte count, a
 * token chain of that many bytes and a trailing 32-bit field. When Tokens() returns a non-empty
 * array, the chain is read through a new RecordReader over several segments: the current reader's
 * source segment, then one trimmed segment per token. Otherwise the chain comes from the original
 * reader, and a null or zero count skips it. Render writes the fields back in the same order and
 * writes the chain under the same count rule.
 */
using System;
using System.Collections.Generic;

internal class XmltkTableRecord : BiffRecordSpecification
{
	[FieldId(2uL)]
	public FrtHeader2 FrtHeader;

	[FieldId(3uL)]
	public UInt32Field ChainByteCount;

	[FieldId(4uL)]
	[FieldMarker]
	public TokenChainField XmltkChain;

	[FieldId(5uL)]
	public UInt32Field Unused;

	public XmltkTableRecord()
	{
	}

	public XmltkTableRecord(RecordReader reader)
		: base(reader)
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		SetOffset((ulong)reader.i());
		RecordType = new BitField(reader);
		RecordSize = new BitField(reader);
		FrtHeader = new FrtHeader2(reader);
		ChainByteCount = new UInt32Field(reader);
		System.Nullable<uint> nullable = ChainByteCount.a();
		RecordReader tailReader = reader;
		// A null or zero count leaves XmltkChain unread, and Unused then comes straight from the
		// original reader.
		if (nullable.HasValue && nullable.Value > 0)
		{
			if (Tokens() != null && Tokens().Length > 0)
			{
				List<ByteSegment> list = new List<ByteSegment>();
				// The cast throws InvalidCastException if reader.f() returns anything other than a
				// SingleSegmentSource. The list order is the order in which the chain reader
				// reads.
				list.Add(((SingleSegmentSource)reader.f()).GetSourceSegment());
				for (int i = 0; i < Tokens().Length; i++)
				{
					// Each token segment skips 4 + 12 = 16 bytes: its offset and start position
					// move forward 16 and its length shrinks by 16. For example, a token of length
					// 100 at offset 0 yields 84 bytes starting at offset 16.
					ByteSegment item = new ByteSegment(Tokens()[i].GetData(), Tokens()[i].GetOffset() + 4 + 12, Tokens()[i].GetStartPosition() + 4 + 12, Tokens()[i].GetLength() - 4 - 12);
					list.Add(item);
				}
				MultiSegmentSource set = new MultiSegmentSource(list);
				RecordReader chainReader = new RecordReader(set);
				// The count is the length handed to TokenChainField in both branches.
				XmltkChain = new TokenChainField(chainReader, ChainByteCount.a().Value);
				tailReader = chainReader;
			}
			else
			{
				XmltkChain = new TokenChainField(reader, ChainByteCount.a().Value);
			}
		}
		// Unused is read from the reader that read the chain. When continuations were used, this
		// is the separate chain reader, positioned just after the chain.
		Unused = new UInt32Field(tailReader);
		// The size is measured on the same reader that read Unused, so when there are tokens it
		// comes from the combined reader.
		SetSize((ulong)tailReader.i() - GetOffset());
	}

	public override void InitializeDefaults()
	{
		FieldDescriptor[] array = new FieldDescriptor[6];
		array[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), this.SetRecordTypeValue, this.GetRecordTypeValue);
		array[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), this.SetRecordSizeValue, this.GetRecordSizeValue);
		array[2] = new FieldDescriptor("FrtHeader", "FrtHeader", 2, typeof(FrtHeader2), this.SetFrtHeaderValue, this.GetFrtHeaderValue);
		array[3] = new FieldDescriptor("cb", "cb", 3, typeof(UInt32Field), this.SetChainByteCountValue, this.GetChainByteCountValue);
		// The true argument appears only on this descriptor, the one whose field carries
		// FieldMarker.
		array[4] = new FieldDescriptor("xmltkChain", "xmltkChain", 4, typeof(TokenChainField), true, this.SetXmltkChainValue, this.GetXmltkChainValue);
		array[5] = new FieldDescriptor("unused", "unused", 5, typeof(UInt32Field), this.SetUnusedValue, this.GetUnusedValue);
		SetAnnotations(array);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(RecordType);
		writer.Write(RecordSize);
		FrtHeader.Render(writer);
		writer.Write(ChainByteCount);
		System.Nullable<uint> nullable = ChainByteCount.a();
		if (nullable.HasValue && ChainByteCount.a().Value > 0 && XmltkChain != null)
		{
			XmltkChain.Render(writer);
		}
		// Unused is written even when the chain is skipped, matching ReadBody, which reads it in
		// every case.
		writer.Write(Unused);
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

	private void SetChainByteCountValue(object value)
	{
		ChainByteCount = (UInt32Field)value;
	}

	private object GetChainByteCountValue()
	{
		return ChainByteCount;
	}

	private void SetXmltkChainValue(object value)
	{
		XmltkChain = (TokenChainField)value;
	}

	private object GetXmltkChainValue()
	{
		return XmltkChain;
	}

	private void SetUnusedValue(object value)
	{
		Unused = (UInt32Field)value;
	}

	private object GetUnusedValue()
	{
		return Unused;
	}
}
