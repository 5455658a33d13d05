/*
 * Reads and writes a sheet extension record: record type and size, an FrtHeader2, three BitFields
 * including Ixfe, a count, and that many ExtRecordEntry items. ReadBody and Render walk the fields
 * in the same order. InitializeDefaults registers a getter/setter pair for each field, so fields
 * can be reached through descriptors.
 */
using System.Collections.Generic;
internal class ExtSheetRecord : BiffRecordSpecification
{
	[FieldId(2uL)]
	public FrtHeader2 ExtFrtHeader;

	[FieldId(3uL)]
	public BitField Reserved1;

	[FieldId(4uL)]
	public BitField Ixfe;

	[FieldId(5uL)]
	public BitField Reserved2;

	[FieldId(6uL)]
	public BitField ExtCount;

	[FieldId(7uL)]
	public List<ExtRecordEntry> ExtEntries;

	public ExtSheetRecord(RecordReader reader) : base(reader)
	{
	}

	public ExtSheetRecord()
	{
	}

	/// <summary>
	/// ExtCount is written as stored and is not recomputed from ExtEntries here. Code that adds or
	/// removes entries has to update it to keep the count and the entries in step.
	/// </summary>
	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(RecordType);
		writer.Write(RecordSize);
		ExtFrtHeader.Render(writer);
		writer.Write(Reserved1);
		writer.Write(Ixfe);
		writer.Write(Reserved2);
		writer.Write(ExtCount);
		if (ExtEntries != null && ExtEntries.Count > 0)
		{
			foreach (ExtRecordEntry item in ExtEntries)
			{
				item.Render(writer);
			}
		}
	}

	/// <summary>
	/// RecordType and RecordSize are read first, in the same order Render writes them.
	/// </summary>
	public override void ReadBody(RecordReader reader)
	{
		RecordType = new BitField(reader);
		RecordSize = new BitField(reader);
		ExtFrtHeader = new FrtHeader2(reader);
		Reserved1 = new BitField(reader);
		Ixfe = new BitField(reader);
		Reserved2 = new BitField(reader);
		ExtCount = new BitField(reader);
		if (ExtCount.Value().HasValue)
		{
			// The list is pre-sized to the count. An absent count leaves ExtEntries null, which
			// Render treats as no entries.
			ExtEntries = new List<ExtRecordEntry>(ExtCount.Value().Value);
			for (int i = 0; i < ExtCount.Value().Value; i++)
			{
				ExtEntries.Add(new ExtRecordEntry(reader));
			}
		}
	}

	public override void InitializeDefaults()
	{
		// There is one descriptor per field, indexed 0 to 7 in field-id order. The name strings
		// given here, such as cexts and rgExt, differ from the C# field names.
		FieldDescriptor[] descriptors = new FieldDescriptor[8];
		descriptors[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), RecordTypeValue, new ComputeDelegate(RecordTypeValue));
		descriptors[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), RecordSizeValue, new ComputeDelegate(RecordSizeValue));
		descriptors[2] = new FieldDescriptor("frtHeader", "frtHeader", 2, typeof(FrtHeader2), ExtFrtHeaderValue, new ComputeDelegate(ExtFrtHeaderValue));
		descriptors[3] = new FieldDescriptor("reserved1", "reserved1", 3, typeof(BitField), Reserved1Value, new ComputeDelegate(Reserved1Value));
		descriptors[4] = new FieldDescriptor("ixfe", "ixfe", 4, typeof(BitField), IxfeValue, new ComputeDelegate(IxfeValue));
		descriptors[5] = new FieldDescriptor("reserved2", "reserved2", 5, typeof(BitField), Reserved2Value, new ComputeDelegate(Reserved2Value));
		descriptors[6] = new FieldDescriptor("cexts", "cexts", 6, typeof(BitField), ExtCountValue, new ComputeDelegate(ExtCountValue));
		descriptors[7] = new FieldDescriptor("rgExt", "rgExt", 7, typeof(List<ExtRecordEntry>), ExtEntriesValue, new ComputeDelegate(ExtEntriesValue));
		SetAnnotations(descriptors);
	}

	/// <summary>
	/// Each field has a setter overload taking the new value and a getter overload returning it.
	/// The delegate type decides which overload a descriptor argument binds to. Setters cast, so a
	/// value of the wrong type throws InvalidCastException.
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

	private void ExtFrtHeaderValue(object value)
	{
		ExtFrtHeader = (FrtHeader2)value;
	}

	private object ExtFrtHeaderValue()
	{
		return ExtFrtHeader;
	}

	private void Reserved1Value(object value)
	{
		Reserved1 = (BitField)value;
	}

	private object Reserved1Value()
	{
		return Reserved1;
	}

	private void IxfeValue(object value)
	{
		Ixfe = (BitField)value;
	}

	private object IxfeValue()
	{
		return Ixfe;
	}

	private void Reserved2Value(object value)
	{
		Reserved2 = (BitField)value;
	}

	private object Reserved2Value()
	{
		return Reserved2;
	}

	private void ExtCountValue(object value)
	{
		ExtCount = (BitField)value;
	}

	private object ExtCountValue()
	{
		return ExtCount;
	}

	private void ExtEntriesValue(object value)
	{
		ExtEntries = (List<ExtRecordEntry>)value;
	}

	private object ExtEntriesValue()
	{
		return ExtEntries;
	}
}
