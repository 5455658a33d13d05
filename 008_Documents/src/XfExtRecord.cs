/*
 * Reads and writes a fixed-layout record: record type and size, an FrtHeader2, a reserved
 * BitField, an XF count and a 32-bit checksum, with no variable-length part. ReadBody, Render and
 * the descriptor table list the six fields in the same order.
 */
using System.Runtime.CompilerServices;
using System.Web;
using System.Xml.Serialization;
internal class XfExtRecord : BiffRecordSpecification
{
	[FieldId(2uL)]
	public FrtHeader2 FrtHeader;

	[FieldId(3uL)]
	public BitField Reserved;

	[FieldId(4uL)]
	public BitField XfCount;

	[FieldId(5uL)]
	public UInt32Field Checksum;

	public XfExtRecord(RecordReader reader) : base(reader)
	{
	}

	public XfExtRecord()
	{
	}

	/// <summary>
	/// Registers six descriptors indexed 0-5, each binding a field's name string, its type and its
	/// getter/setter pair. The names cxfs and crc differ from the C# field names.
	/// </summary>
	public override void InitializeDefaults()
	{
		FieldDescriptor[] descriptors = new FieldDescriptor[6];
		descriptors[0] = new FieldDescriptor("RecordType", "RecordType", new int?(0), typeof(BitField), RecordTypeValue, new ComputeDelegate(RecordTypeValue));
		descriptors[1] = new FieldDescriptor("RecordSize", "RecordSize", new int?(1), typeof(BitField), RecordSizeValue, new ComputeDelegate(RecordSizeValue));
		descriptors[2] = new FieldDescriptor("FrtHeader", "FrtHeader", new int?(2), typeof(FrtHeader2), FrtHeaderValue, new ComputeDelegate(FrtHeaderValue));
		descriptors[3] = new FieldDescriptor("reserved", "reserved", new int?(3), typeof(BitField), ReservedValue, new ComputeDelegate(ReservedValue));
		descriptors[4] = new FieldDescriptor("cxfs", "cxfs", new int?(4), typeof(BitField), XfCountValue, new ComputeDelegate(XfCountValue));
		descriptors[5] = new FieldDescriptor("crc", "crc", new int?(5), typeof(UInt32Field), ChecksumValue, new ComputeDelegate(ChecksumValue));
		SetAnnotations(descriptors);
	}

	public override void ReadBody(RecordReader reader)
	{
		RecordType = new BitField(reader);
		RecordSize = new BitField(reader);
		FrtHeader = new FrtHeader2(reader);
		Reserved = new BitField(reader);
		XfCount = new BitField(reader);
		Checksum = new UInt32Field(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(RecordType);
		writer.Write(RecordSize);
		FrtHeader.Render(writer);
		writer.Write(Reserved);
		writer.Write(XfCount);
		// Checksum is written exactly as stored. Nothing in this class recomputes it from the
		// other fields, so edits to them leave it unchanged.
		writer.Write(Checksum);
	}

	/// <summary>
	/// Setter overloads cast the incoming object to the field type, so passing the wrong type
	/// throws InvalidCastException at assignment. Getters return the field as it is.
	/// </summary>
	private void RecordTypeValue(object value)
	{
		RecordType = (BitField)value;
	}

	private object RecordTypeValue()
	{
		return RecordType;
	}

	private void RecordSizeValue(object value)
	{
		RecordSize = (BitField)value;
	}

	private object RecordSizeValue()
	{
		return RecordSize;
	}

	private void FrtHeaderValue(object value)
	{
		FrtHeader = (FrtHeader2)value;
	}

	private object FrtHeaderValue()
	{
		return FrtHeader;
	}

	private void ReservedValue(object value)
	{
		Reserved = (BitField)value;
	}

	private object ReservedValue()
	{
		return Reserved;
	}

	private void XfCountValue(object value)
	{
		XfCount = (BitField)value;
	}

	private object XfCountValue()
	{
		return XfCount;
	}

	private void ChecksumValue(object value)
	{
		Checksum = (UInt32Field)value;
	}

	private object ChecksumValue()
	{
		return Checksum;
	}
}
