/// <summary>
/// Holds one binary record's fields as typed members, filling them from a RecordReader in ReadBody
/// and writing them back in the same order in Render. InitializeDefaults registers a descriptor for
/// each field, with a setter and a getter delegate, so code outside the class can read or replace a
/// field by name through SetAnnotations. Fourteen flag members are packed into one bit field and
/// seven attribute members into another, each covering bit positions 0 through 15. ReadBody and
/// Render must use the same starting bits, widths and field order, or a read-then-write round trip
/// will not reproduce the input.
/// </summary>
internal class TableFormatRecord : BiffRecordSpecification{
	/// <summary>
	/// The FieldPosition value on each packed member equals the bit width that ReadBody and Render
	/// use for it: 1 for single flags, 2 for unused1 and unused2, and 10 for unused3.
	/// FieldOrder(2u) appears only on the first member of each packed group, fTitles and
	/// fibitAtrNum.
	/// </summary>
	[FieldPosition(1u)]
	[FieldId(2UL)]
	[FieldOrder(2u)]
	public BitFlag fTitles;
	[FieldId(3UL),FieldPosition(1u)]
	public BitFlag fRowNums;
	[FieldPosition(1u)]
	[FieldId(4UL)]
	public BitFlag fDisableRefresh;
	[FieldPosition(1u)]
	[FieldId(5UL)]
	public BitFlag fAsync;
	[FieldId(6UL)]
	[FieldPosition(1u)]
	public BitFlag fNewAsync;
	[FieldId(7UL)]
	[FieldPosition(1u)]
	public BitFlag fAutoRefresh;
	[FieldPosition(1u)]
	[FieldId(8UL)]
	public BitFlag fShrink;
	[FieldPosition(1u)]
	[FieldId(9UL)]
	public BitFlag fFill;
	[FieldId(10UL)]
	[FieldPosition(1u)]
	public BitFlag fAutoFormat;
	[FieldPosition(1u)]
	[FieldId(11UL)]
	public BitFlag fSaveData;
	[FieldId(12UL)]
	[FieldPosition(1u)]
	public BitFlag fDisableEdit;
	/// <summary>
	/// Covers bits 11 and 12 of the flags group, so it holds a value from 0 to 3 rather than a
	/// single flag.
	/// </summary>
	[FieldPosition(2u)]
	[FieldId(13UL)]
	public BitFlag unused1;
	[FieldPosition(1u)]
	[FieldId(14UL)]
	public BitFlag fOverwrite;
	/// <summary>
	/// Covers bits 14 and 15, the top of the flags group.
	/// </summary>
	[FieldId(15UL)]
	[FieldPosition(2u)]
	public BitFlag unused2;
	/// <summary>
	/// Read and written whole, with no bit unpacking, between the flags group and the attributes
	/// group.
	/// </summary>
	[FieldId(16UL)]
	public BitField itblAutoFmt;
	[FieldId(17UL),FieldPosition(1u),FieldOrder(2u)]
	public BitFlag fibitAtrNum;
	[FieldId(18UL)]
	[FieldPosition(1u)]
	public BitFlag fibitAtrFnt;
	[FieldPosition(1u)]
	[FieldId(19UL)]
	public BitFlag fibitAtrAlc;
	[FieldId(20UL)]
	[FieldPosition(1u)]
	public BitFlag fibitAtrBdr;
	[FieldId(21UL)]
	[FieldPosition(1u)]
	public BitFlag fibitAtrPat;
	[FieldPosition(1u)]
	[FieldId(22UL)]
	public BitFlag fibitAtrProt;
	/// <summary>
	/// Covers bits 6 through 15 of the attributes group, a value from 0 to 1023.
	/// </summary>
	[FieldId(23UL),FieldPosition(10u)]
	public BitField unused3;
	[FieldId(24UL)]
	public UInt32Field reserved;
	/// <summary>
	/// Variable length, so every field after it is located by where this string stops reading.
	/// </summary>
	[FieldId(25UL)]
	public VariableString rgchName;
	[FieldId(26UL)]
	public BitField unused4;
	/// <summary>
	/// Builds a record from an input stream by handing the reader to the base constructor.
	/// </summary>
	public TableFormatRecord(RecordReader reader):base(reader){
	}
	/// <summary>
	/// Builds an empty record whose members must be assigned before Render is called.
	/// </summary>
	public TableFormatRecord(){
	}
	/// <summary>
	/// Descriptor indexes 0 and 1 cover the base record's type and size, and indexes 2 to 26 match
	/// the FieldId of each member. Index4 is given only to packed members and tracks their bit
	/// width. Fields read whole, such as itblAutoFmt, reserved, rgchName and unused4, get no width.
	/// </summary>
	public override void InitializeDefaults(){
		// The array length must equal the number of descriptors. Adding a field means enlarging it
		// and adding a setter and getter pair below.
		FieldDescriptor[] descriptors=new FieldDescriptor[27];
		descriptors[0]=new FieldDescriptor("RecordType","RecordType",new int?(0),typeof(BitField),new NotifyEventHandler(this.SetRecordType),new ComputeDelegate(this.GetRecordType));
		descriptors[1]=new FieldDescriptor("RecordSize","RecordSize",new int?(1),typeof(BitField),new NotifyEventHandler(this.SetRecordSize),new ComputeDelegate(this.GetRecordSize));
		// ErrorCode.d is passed only here and at index 17, the first member of each packed group.
		descriptors[2]=new FieldDescriptor("fTitles","fTitles",new int?(2),typeof(BitFlag),new Index4?(Index4.One),new ErrorCode?(ErrorCode.d),new NotifyEventHandler(this.SetTitles),new ComputeDelegate(this.GetTitles));
		descriptors[3]=new FieldDescriptor("fRowNums","fRowNums",new int?(3),typeof(BitFlag),new Index4?(Index4.One),new NotifyEventHandler(this.SetRowNums),new ComputeDelegate(this.GetRowNums));
		descriptors[4]=new FieldDescriptor("fDisableRefresh","fDisableRefresh",new int?(4),typeof(BitFlag),new Index4?(Index4.One),new NotifyEventHandler(this.SetDisableRefresh),new ComputeDelegate(this.GetDisableRefresh));
		descriptors[5]=new FieldDescriptor("fAsync","fAsync",new int?(5),typeof(BitFlag),new Index4?(Index4.One),new NotifyEventHandler(this.SetAsync),new ComputeDelegate(this.GetAsync));
		descriptors[6]=new FieldDescriptor("fNewAsync","fNewAsync",new int?(6),typeof(BitFlag),new Index4?(Index4.One),new NotifyEventHandler(this.SetNewAsync),new ComputeDelegate(this.GetNewAsync));
		descriptors[7]=new FieldDescriptor("fAutoRefresh","fAutoRefresh",new int?(7),typeof(BitFlag),new Index4?(Index4.One),new NotifyEventHandler(this.SetAutoRefresh),new ComputeDelegate(this.GetAutoRefresh));
		descriptors[8]=new FieldDescriptor("fShrink","fShrink",new int?(8),typeof(BitFlag),new Index4?(Index4.One),new NotifyEventHandler(this.SetShrink),new ComputeDelegate(this.GetShrink));
		descriptors[9]=new FieldDescriptor("fFill","fFill",new int?(9),typeof(BitFlag),new Index4?(Index4.One),new NotifyEventHandler(this.SetFill),new ComputeDelegate(this.GetFill));
		descriptors[10]=new FieldDescriptor("fAutoFormat","fAutoFormat",new int?(10),typeof(BitFlag),new Index4?(Index4.One),new NotifyEventHandler(this.SetAutoFormat),new ComputeDelegate(this.GetAutoFormat));
		descriptors[11]=new FieldDescriptor("fSaveData","fSaveData",new int?(11),typeof(BitFlag),new Index4?(Index4.One),new NotifyEventHandler(this.SetSaveData),new ComputeDelegate(this.GetSaveData));
		descriptors[12]=new FieldDescriptor("fDisableEdit","fDisableEdit",new int?(12),typeof(BitFlag),new Index4?(Index4.One),new NotifyEventHandler(this.SetDisableEdit),new ComputeDelegate(this.GetDisableEdit));
		descriptors[13]=new FieldDescriptor("unused1","unused1",new int?(13),typeof(BitFlag),new Index4?(Index4.Two),new NotifyEventHandler(this.SetUnused1),new ComputeDelegate(this.GetUnused1));
		descriptors[14]=new FieldDescriptor("fOverwrite","fOverwrite",new int?(14),typeof(BitFlag),new Index4?(Index4.One),new NotifyEventHandler(this.SetOverwrite),new ComputeDelegate(this.GetOverwrite));
		descriptors[15]=new FieldDescriptor("unused2","unused2",new int?(15),typeof(BitFlag),new Index4?(Index4.Two),new NotifyEventHandler(this.SetUnused2),new ComputeDelegate(this.GetUnused2));
		descriptors[16]=new FieldDescriptor("itblAutoFmt","itblAutoFmt",new int?(16),typeof(BitField),new NotifyEventHandler(this.SetAutoFormatIndex),new ComputeDelegate(this.GetAutoFormatIndex));
		descriptors[17]=new FieldDescriptor("fibitAtrNum","fibitAtrNum",new int?(17),typeof(BitFlag),new Index4?(Index4.One),new ErrorCode?(ErrorCode.d),new NotifyEventHandler(this.SetAtrNum),new ComputeDelegate(this.GetAtrNum));
		descriptors[18]=new FieldDescriptor("fibitAtrFnt","fibitAtrFnt",new int?(18),typeof(BitFlag),new Index4?(Index4.One),new NotifyEventHandler(this.SetAtrFnt),new ComputeDelegate(this.GetAtrFnt));
		descriptors[19]=new FieldDescriptor("fibitAtrAlc","fibitAtrAlc",new int?(19),typeof(BitFlag),new Index4?(Index4.One),new NotifyEventHandler(this.SetAtrAlc),new ComputeDelegate(this.GetAtrAlc));
		descriptors[20]=new FieldDescriptor("fibitAtrBdr","fibitAtrBdr",new int?(20),typeof(BitFlag),new Index4?(Index4.One),new NotifyEventHandler(this.SetAtrBdr),new ComputeDelegate(this.GetAtrBdr));
		descriptors[21]=new FieldDescriptor("fibitAtrPat","fibitAtrPat",new int?(21),typeof(BitFlag),new Index4?(Index4.One),new NotifyEventHandler(this.SetAtrPat),new ComputeDelegate(this.GetAtrPat));
		descriptors[22]=new FieldDescriptor("fibitAtrProt","fibitAtrProt",new int?(22),typeof(BitFlag),new Index4?(Index4.One),new NotifyEventHandler(this.SetAtrProt),new ComputeDelegate(this.GetAtrProt));
		// Index4.Ten matches the 10-bit width at which unused3 is read and written.
		descriptors[23]=new FieldDescriptor("unused3","unused3",new int?(23),typeof(BitField),new Index4?(Index4.Ten),new NotifyEventHandler(this.SetUnused3),new ComputeDelegate(this.GetUnused3));
		descriptors[24]=new FieldDescriptor("reserved","reserved",new int?(24),typeof(UInt32Field),new NotifyEventHandler(this.SetReserved),new ComputeDelegate(this.GetReserved));
		descriptors[25]=new FieldDescriptor("rgchName","rgchName",new int?(25),typeof(VariableString),new NotifyEventHandler(this.SetTableName),new ComputeDelegate(this.GetTableName));
		descriptors[26]=new FieldDescriptor("unused4","unused4",new int?(26),typeof(BitField),new NotifyEventHandler(this.SetUnused4),new ComputeDelegate(this.GetUnused4));
		SetAnnotations(descriptors);
	}

	public override void ReadBody(RecordReader reader)
	{
		// The read order below is the stream order and must mirror Render step for step.
		RecordType = new BitField(reader);
		RecordSize = new BitField(reader);
		// Each GetBits call takes an output, a starting bit and a width. For example, a flags
		// value of 0x2001 gives fTitles 1 and fOverwrite 1, with every other member 0.
		BitField flags = new BitField(reader);
		byte titles;
		flags.GetBits(out titles, 0, 1);
		this.fTitles = new BitFlag(new byte?(titles));
		byte rowNums;
		flags.GetBits(out rowNums, 1, 1);
		this.fRowNums = new BitFlag(new byte?(rowNums));
		byte disableRefresh;
		flags.GetBits(out disableRefresh, 2, 1);
		this.fDisableRefresh = new BitFlag(new byte?(disableRefresh));
		byte async;
		flags.GetBits(out async, 3, 1);
		this.fAsync = new BitFlag(new byte?(async));
		byte newAsync;
		flags.GetBits(out newAsync, 4, 1);
		this.fNewAsync = new BitFlag(new byte?(newAsync));
		byte autoRefresh;
		flags.GetBits(out autoRefresh, 5, 1);
		this.fAutoRefresh = new BitFlag(new byte?(autoRefresh));
		byte shrink;
		flags.GetBits(out shrink, 6, 1);
		this.fShrink = new BitFlag(new byte?(shrink));
		byte fill;
		flags.GetBits(out fill, 7, 1);
		this.fFill = new BitFlag(new byte?(fill));
		byte autoFormat;
		flags.GetBits(out autoFormat, 8, 1);
		this.fAutoFormat = new BitFlag(new byte?(autoFormat));
		byte saveData;
		flags.GetBits(out saveData, 9, 1);
		this.fSaveData = new BitFlag(new byte?(saveData));
		byte disableEdit;
		flags.GetBits(out disableEdit, 10, 1);
		this.fDisableEdit = new BitFlag(new byte?(disableEdit));
		byte firstUnused;
		// With width 2, bits 11 and 12 are returned together as one value from 0 to 3.
		flags.GetBits(out firstUnused, 11, 2);
		this.unused1 = new BitFlag(new byte?(firstUnused));
		byte overwrite;
		flags.GetBits(out overwrite, 13, 1);
		this.fOverwrite = new BitFlag(new byte?(overwrite));
		byte secondUnused;
		flags.GetBits(out secondUnused, 14, 2);
		this.unused2 = new BitFlag(new byte?(secondUnused));
		// This read has to come between the two packed groups; moving it would shift every later
		// field.
		this.itblAutoFmt = new BitField(reader);
		BitField attributes = new BitField(reader);
		byte atrNum;
		attributes.GetBits(out atrNum, 0, 1);
		this.fibitAtrNum = new BitFlag(new byte?(atrNum));
		byte atrFnt;
		attributes.GetBits(out atrFnt, 1, 1);
		this.fibitAtrFnt = new BitFlag(new byte?(atrFnt));
		byte atrAlc;
		attributes.GetBits(out atrAlc, 2, 1);
		this.fibitAtrAlc = new BitFlag(new byte?(atrAlc));
		byte atrBdr;
		attributes.GetBits(out atrBdr, 3, 1);
		this.fibitAtrBdr = new BitFlag(new byte?(atrBdr));
		byte atrPat;
		attributes.GetBits(out atrPat, 4, 1);
		this.fibitAtrPat = new BitFlag(new byte?(atrPat));
		byte atrProt;
		attributes.GetBits(out atrProt, 5, 1);
		this.fibitAtrProt = new BitFlag(new byte?(atrProt));
		// Ten bits can exceed a byte, so a ushort is used here. The result ranges from 0 to 1023.
		ushort thirdUnused;
		attributes.GetBits(out thirdUnused, 6, 10);
		this.unused3 = new BitField(thirdUnused);
		this.reserved = new UInt32Field(reader);
		// VariableString decides how much to consume, and unused4 is read from wherever it stops.
		this.rgchName = new VariableString(reader);
		this.unused4 = new BitField(reader);
	}

	/// <summary>
	/// Writes fields in ReadBody's order, rebuilding both packed groups from the member values at
	/// the same bit positions.
	/// </summary>
	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		// Starting from 0 means only the members' own bits reach the output. Nothing from a
		// previously read flags value is carried over.
		BitField flags = new BitField(0);
		// Each flag goes back to the start and width ReadBody read it from. If only fTitles and
		// fOverwrite are 1, the written value is 0x2001.
		flags.SetBits(this.fTitles.a().Value, 0, 1);
		flags.SetBits(this.fRowNums.a().Value, 1, 1);
		flags.SetBits(this.fDisableRefresh.a().Value, 2, 1);
		flags.SetBits(this.fAsync.a().Value, 3, 1);
		flags.SetBits(this.fNewAsync.a().Value, 4, 1);
		flags.SetBits(this.fAutoRefresh.a().Value, 5, 1);
		flags.SetBits(this.fShrink.a().Value, 6, 1);
		flags.SetBits(this.fFill.a().Value, 7, 1);
		flags.SetBits(this.fAutoFormat.a().Value, 8, 1);
		flags.SetBits(this.fSaveData.a().Value, 9, 1);
		flags.SetBits(this.fDisableEdit.a().Value, 10, 1);
		// The two unused members are written back too, so whatever bits were read there survive a
		// round trip.
		flags.SetBits(this.unused1.a().Value, 11, 2);
		flags.SetBits(this.fOverwrite.a().Value, 13, 1);
		flags.SetBits(this.unused2.a().Value, 14, 2);
		writer.Write(flags);
		writer.Write(this.itblAutoFmt);
		BitField attributes = new BitField(0);
		attributes.SetBits(this.fibitAtrNum.a().Value, 0, 1);
		attributes.SetBits(this.fibitAtrFnt.a().Value, 1, 1);
		attributes.SetBits(this.fibitAtrAlc.a().Value, 2, 1);
		attributes.SetBits(this.fibitAtrBdr.a().Value, 3, 1);
		attributes.SetBits(this.fibitAtrPat.a().Value, 4, 1);
		attributes.SetBits(this.fibitAtrProt.a().Value, 5, 1);
		// Cast to uint for SetBits and placed at bits 6 to 15, the inverse of the 10-bit read.
		attributes.SetBits((uint)this.unused3.Value().Value, 6, 10);
		writer.Write(attributes);
		writer.Write(this.reserved);
		// The string writes itself rather than going through writer.Write, matching how
		// VariableString reads itself from the reader.
		this.rgchName.Render(writer);
		writer.Write(this.unused4);
	}
	/// <summary>
	/// The setter and getter pairs below are the delegates given to the descriptors. Each setter
	/// casts from object, so a value of the wrong type throws InvalidCastException.
	/// </summary>
	private void SetRecordType(object value)
	{
		this.RecordType = (BitField)value;
	}
	private object GetRecordType()
	{
		return this.RecordType;
	}
	private void SetRecordSize(object value)
	{
		this.RecordSize = (BitField)value;
	}
	private object GetRecordSize()
	{
		return this.RecordSize;
	}
	private void SetTitles(object value)
	{
		this.fTitles = (BitFlag)value;
	}
	private object GetTitles()
	{
		return this.fTitles;
	}
	private void SetRowNums(object value)
	{
		this.fRowNums = (BitFlag)value;
	}
	private object GetRowNums()
	{
		return this.fRowNums;
	}
	private void SetDisableRefresh(object value)
	{
		this.fDisableRefresh = (BitFlag)value;
	}
	private object GetDisableRefresh()
	{
		return this.fDisableRefresh;
	}
	private void SetAsync(object value)
	{
		this.fAsync = (BitFlag)value;
	}
	private object GetAsync()
	{
		return this.fAsync;
	}
	private void SetNewAsync(object value)
	{
		this.fNewAsync = (BitFlag)value;
	}
	private object GetNewAsync()
	{
		return this.fNewAsync;
	}
	private void SetAutoRefresh(object value)
	{
		this.fAutoRefresh = (BitFlag)value;
	}
	private object GetAutoRefresh()
	{
		return this.fAutoRefresh;
	}
	private void SetShrink(object value)
	{
		this.fShrink = (BitFlag)value;
	}
	private object GetShrink()
	{
		return this.fShrink;
	}
	private void SetFill(object value)
	{
		this.fFill = (BitFlag)value;
	}
	private object GetFill()
	{
		return this.fFill;
	}
	private void SetAutoFormat(object value)
	{
		this.fAutoFormat = (BitFlag)value;
	}
	private object GetAutoFormat()
	{
		return this.fAutoFormat;
	}
	private void SetSaveData(object value)
	{
		this.fSaveData = (BitFlag)value;
	}
	private object GetSaveData()
	{
		return this.fSaveData;
	}
	private void SetDisableEdit(object value)
	{
		this.fDisableEdit = (BitFlag)value;
	}
	private object GetDisableEdit()
	{
		return this.fDisableEdit;
	}
	private void SetUnused1(object value)
	{
		this.unused1 = (BitFlag)value;
	}
	private object GetUnused1()
	{
		return this.unused1;
	}
	private void SetOverwrite(object value)
	{
		this.fOverwrite = (BitFlag)value;
	}
	private object GetOverwrite()
	{
		return this.fOverwrite;
	}
	private void SetUnused2(object value)
	{
		this.unused2 = (BitFlag)value;
	}
	private object GetUnused2()
	{
		return this.unused2;
	}
	/// <summary>
	/// The delegate names here differ from the member names, but the descriptor for itblAutoFmt
	/// wires to this pair.
	/// </summary>
	private void SetAutoFormatIndex(object value)
	{
		this.itblAutoFmt = (BitField)value;
	}
	private object GetAutoFormatIndex()
	{
		return this.itblAutoFmt;
	}
	private void SetAtrNum(object value)
	{
		this.fibitAtrNum = (BitFlag)value;
	}
	private object GetAtrNum()
	{
		return this.fibitAtrNum;
	}
	private void SetAtrFnt(object value)
	{
		this.fibitAtrFnt = (BitFlag)value;
	}
	private object GetAtrFnt()
	{
		return this.fibitAtrFnt;
	}
	private void SetAtrAlc(object value)
	{
		this.fibitAtrAlc = (BitFlag)value;
	}
	private object GetAtrAlc()
	{
		return this.fibitAtrAlc;
	}
	private void SetAtrBdr(object value)
	{
		this.fibitAtrBdr = (BitFlag)value;
	}
	private object GetAtrBdr()
	{
		return this.fibitAtrBdr;
	}
	private void SetAtrPat(object value)
	{
		this.fibitAtrPat = (BitFlag)value;
	}
	private object GetAtrPat()
	{
		return this.fibitAtrPat;
	}
	private void SetAtrProt(object value)
	{
		this.fibitAtrProt = (BitFlag)value;
	}
	private object GetAtrProt()
	{
		return this.fibitAtrProt;
	}
	private void SetUnused3(object value)
	{
		this.unused3 = (BitField)value;
	}
	private object GetUnused3()
	{
		return this.unused3;
	}
	private void SetReserved(object value)
	{
		this.reserved = (UInt32Field)value;
	}
	private object GetReserved()
	{
		return this.reserved;
	}
	/// <summary>
	/// This pair serves the rgchName descriptor. Replacing the string changes how many bytes Render
	/// writes before unused4.
	/// </summary>
	private void SetTableName(object value)
	{
		this.rgchName = (VariableString)value;
	}
	private object GetTableName()
	{
		return this.rgchName;
	}
	private void SetUnused4(object value)
	{
		this.unused4 = (BitField)value;
	}
	private object GetUnused4()
	{
		return this.unused4;
	}
}
