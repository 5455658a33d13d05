/*
 * Maps numeric record ids to prototype records and builds new records by cloning the prototype for
 * an id, falling back to the record under id 0 for ids with no entry. The static constructor fills
 * the table before any member runs. The ReadRecord overloads get the id from an accessor, by
 * peeking a reader, or from the caller, create the clone and pass it the source to read from.
 * PeekId and ReadId both read a two-byte little-endian id and both reject a zero id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.IO;
#nullable enable

internal class RecordFactory2
{
	private const int InitialCapacity = 200;

	/// <summary>
	/// Shared table of one prototype per id, presized for about 200 entries; callers of Create
	/// receive a clone of an entry, not the entry itself.
	/// </summary>
	private static Dictionary<int, RecordBase2> prototypes = new Dictionary<int, RecordBase2>(200);

	/// <summary>
	/// Running registration here guarantees the table is complete before PeekId, ReadId or any
	/// Create call looks up an id.
	/// </summary>
	static RecordFactory2()
	{
		RecordFactory2.RegisterPrototypes();
	}

	/// <summary>
	/// Reads the id without consuming it: the position is saved, two bytes are read as a
	/// little-endian Int16, and the position is restored so the record's own read starts at the id
	/// again. For bytes 0x22 0x10 the result is 0x1022, which is 4130. Unlike ReadId, the id is not
	/// checked against the table.
	/// </summary>
	internal static int PeekId(BinaryReader reader)
	{
		Stream baseStream = reader.BaseStream;
		long position = baseStream.Position;
		int num = (int)reader.ReadInt16();
		baseStream.Position = position;
		// A zero id is treated as truncated input and throws instead of being returned.
		if (num == 0)
		{
			throw new ChartStateException("Incomplete data.");
		}
		return num;
	}

	/// <summary>
	/// Unlike PeekId, this consumes the two id bytes and turns unknown ids into the fallback key.
	/// </summary>
	internal static int ReadId(Stream stream)
	{
		// Low byte first: bytes 0x0A 0x00 give 10. At end of stream ReadByte returns -1, which the
		// mask turns into 255, so a missing byte reads as 0xFF.
		int key = (stream.ReadByte() & 255) + ((stream.ReadByte() & 255) << 8);
		if (key == 0)
		{
			throw new ChartStateException("Incomplete data.");
		}
		// Unregistered ids come back as 0, the key of the fallback prototype: bytes 0x34 0x12 give
		// 4660, which has no entry, so the result is 0.
		if (!RecordFactory2.prototypes.ContainsKey(key))
		{
			key = 0;
		}
		return key;
	}

	/// <summary>
	/// Each assignment uses the dictionary indexer, so registering an id that already has an entry
	/// replaces it instead of throwing; for any id listed here Create returns a clone of the
	/// instance given.
	/// </summary>
	private static void RegisterPrototypes()
	{
		RecordFactory2.prototypes[449] = new RecalcIdRecord();
		RecordFactory2.prototypes[448] = new Excel9FileRecord();
		RecordFactory2.prototypes[29] = new ColumnWidth();
		RecordFactory2.prototypes[42] = new WordRecord();
		RecordFactory2.prototypes[246] = new SxNameRecord();
		RecordFactory2.prototypes[80] = new FirstDConRecord();
		RecordFactory2.prototypes[516] = new NullSpan();
		RecordFactory2.prototypes[10] = new EofRecord();
		RecordFactory2.prototypes[34] = new DateModeRecord();
		RecordFactory2.prototypes[4197] = new UShortField2();
		RecordFactory2.prototypes[4099] = new SixFieldRecord();
		RecordFactory2.prototypes[4121] = new PieRecord();
		RecordFactory2.prototypes[4130] = new FixedPayloadRecord();
		RecordFactory2.prototypes[4125] = new SerialPart();
		RecordFactory2.prototypes[4166] = new BarModel();
		RecordFactory2.prototypes[92] = new WriteAccessRecord();
		RecordFactory2.prototypes[54] = new gx();
		RecordFactory2.prototypes[18] = new ProtectRecord();
		RecordFactory2.prototypes[180] = new SxIvdRecord();
		RecordFactory2.prototypes[181] = new SxliRecord();
		RecordFactory2.prototypes[189] = new RunSegment();
		RecordFactory2.prototypes[236] = new MsoDrawingRecord();
		RecordFactory2.prototypes[38] = new LeftMarginRecord();
		RecordFactory2.prototypes[39] = new RightMarginRecord();
		RecordFactory2.prototypes[40] = new TopMarginRecord();
		RecordFactory2.prototypes[41] = new BottomMarginRecord();
		RecordFactory2.prototypes[434] = new RecordHeader();
		RecordFactory2.prototypes[549] = new WordPairRecord();
		RecordFactory2.prototypes[1048] = new IValueStore();
		RecordFactory2.prototypes[2129] = new ChildRecord();
		RecordFactory2.prototypes[4165] = new SerToCrtRecord();
		RecordFactory2.prototypes[4135] = new ThreeWordRecord();
		RecordFactory2.prototypes[4198] = new GelFrameRecord();
		RecordFactory2.prototypes[4098] = new LayoutElement();
		RecordFactory2.prototypes[4191] = new FlagRecord();
		RecordFactory2.prototypes[218] = new BookBoolRecord();
		RecordFactory2.prototypes[445] = new ObNoMacrosRecord();
		RecordFactory2.prototypes[6] = new CellBuffer();
		RecordFactory2.prototypes[47] = new AuthenticatedHeader();
		RecordFactory2.prototypes[4129] = new AxisLineFormatRecord();
		RecordFactory2.prototypes[2057] = new ZipFileHeader();
		RecordFactory2.prototypes[129] = new WsBoolRecord();
		RecordFactory2.prototypes[26] = new RangeTableRecord();
		RecordFactory2.prototypes[443] = new SxFdbTypeRecord();
		RecordFactory2.prototypes[205] = new SxStringRecord();
		RecordFactory2.prototypes[28] = new TextRecord();
		RecordFactory2.prototypes[432] = new ItemHandle();
		RecordFactory2.prototypes[4097] = new WordRecord3();
		RecordFactory2.prototypes[4170] = new ShortRecord();
		RecordFactory2.prototypes[4171] = new DataRecord();
		RecordFactory2.prototypes[4158] = new FlagsRecord3();
		RecordFactory2.prototypes[4175] = new IntervalRecord();
		RecordFactory2.prototypes[2155] = new LabeledRecord();
		RecordFactory2.prototypes[4108] = new StatusRecord();
		RecordFactory2.prototypes[517] = new ArrayValue();
		RecordFactory2.prototypes[95] = new CounterRecord2();
		RecordFactory2.prototypes[220] = new DbOrParamQryRecord();
		RecordFactory2.prototypes[19] = new UInt16Field();
		RecordFactory2.prototypes[93] = new ElementList2();
		RecordFactory2.prototypes[440] = new HLinkRecord();
		RecordFactory2.prototypes[4193] = new BopPopRecord();
		RecordFactory2.prototypes[4161] = new StateFlags();
		RecordFactory2.prototypes[2135] = new YMultRecord();
		RecordFactory2.prototypes[433] = new CellRecord();
		RecordFactory2.prototypes[12] = new WidthRecord();
		RecordFactory2.prototypes[61] = new Window1Record();
		RecordFactory2.prototypes[161] = new ConfigRecord();
		RecordFactory2.prototypes[523] = new LayoutInfo();
		RecordFactory2.prototypes[235] = new RootObject();
		RecordFactory2.prototypes[2150] = new HFPictureRecord();
		RecordFactory2.prototypes[1054] = new RecordData();
		RecordFactory2.prototypes[4164] = new ChartTheme();
		RecordFactory2.prototypes[4199] = new BopPopCustomRecord();
		RecordFactory2.prototypes[89] = new PairRecord();
		RecordFactory2.prototypes[352] = new UsesElfsRecord();
		RecordFactory2.prototypes[214] = new RecordBlock();
		RecordFactory2.prototypes[222] = new OleSizeRecord();
		RecordFactory2.prototypes[437] = new DConBinRecord();
		RecordFactory2.prototypes[66] = new CodePageRecord();
		RecordFactory2.prototypes[4132] = new GroupElement();
		RecordFactory2.prototypes[4102] = new BasicRecord();
		RecordFactory2.prototypes[4122] = new AreaRecord();
		RecordFactory2.prototypes[134] = new WriteProtRecord();
		RecordFactory2.prototypes[431] = new Prot4RevRecord();
		RecordFactory2.prototypes[241] = new SxExRecord();
		RecordFactory2.prototypes[227] = new SxvsRecord();
		RecordFactory2.prototypes[202] = new SxBoolRecord();
		RecordFactory2.prototypes[290] = new SxDbExRecord();
		RecordFactory2.prototypes[444] = new ReservedField();
		RecordFactory2.prototypes[190] = new MulBlankRecord();
		RecordFactory2.prototypes[253] = new CellRecord2();
		RecordFactory2.prototypes[353] = new DsfRecord();
		RecordFactory2.prototypes[82] = new DConNameRecord();
		RecordFactory2.prototypes[4133] = new FlagsRecord2();
		RecordFactory2.prototypes[4149] = new PlotAreaRecord();
		RecordFactory2.prototypes[4103] = new ExtendedRecord();
		RecordFactory2.prototypes[4117] = new LegendRecord();
		RecordFactory2.prototypes[15] = new HiddenRecord();
		RecordFactory2.prototypes[14] = new PrecisionRecord();
		RecordFactory2.prototypes[178] = new SxViRecord();
		RecordFactory2.prototypes[177] = new StyleSettings();
		RecordFactory2.prototypes[248] = new SxPairRecord();
		RecordFactory2.prototypes[99] = new ObjProtectRecord();
		RecordFactory2.prototypes[27] = new RangeListRecord();
		RecordFactory2.prototypes[141] = new WordField();
		RecordFactory2.prototypes[23] = new RecordTable();
		RecordFactory2.prototypes[4123] = new FlagRecord2();
		RecordFactory2.prototypes[4107] = new PaddedWordRecord();
		RecordFactory2.prototypes[4105] = new ConfigRecord3();
		RecordFactory2.prototypes[2132] = new FlagOnlyRecord();
		RecordFactory2.prototypes[4119] = new ToggleRecord();
		RecordFactory2.prototypes[4106] = new StyleRecord();
		RecordFactory2.prototypes[4177] = new DataBlock();
		RecordFactory2.prototypes[64] = new WordOnlyRecord();
		RecordFactory2.prototypes[25] = new WindowProtectRecord();
		RecordFactory2.prototypes[438] = new HeaderRecord2();
		RecordFactory2.prototypes[430] = new StringTableSection();
		RecordFactory2.prototypes[240] = new PackedStatusRecord();
		RecordFactory2.prototypes[182] = new RecordTable2();
		RecordFactory2.prototypes[24] = new MetadataRecord();
		RecordFactory2.prototypes[211] = new EmptyRecord3();
		RecordFactory2.prototypes[91] = new StringField();
		RecordFactory2.prototypes[215] = new WordArrayRecord();
		RecordFactory2.prototypes[125] = new CellData();
		RecordFactory2.prototypes[4163] = new FlagsRecord();
		RecordFactory2.prototypes[2133] = new ReservedRecord();
		RecordFactory2.prototypes[233] = new ImageHolder();
		RecordFactory2.prototypes[1212] = new RecordBlock2();
		RecordFactory2.prototypes[200] = new PayloadRecord();
		RecordFactory2.prototypes[446] = new RecordTable3();
		RecordFactory2.prototypes[4174] = new ShortRecord2();
		RecordFactory2.prototypes[4192] = new ValueEntry();
		RecordFactory2.prototypes[4195] = new BitFlagsRecord();
		RecordFactory2.prototypes[4147] = new NoOpRecord();
		// Id 0 holds the BlobRecord prototype that Create clones for ids without their own entry
		// and that ReadId's 0 result points to; Create casts this entry to BlobRecord, so it has
		// to stay that type.
		RecordFactory2.prototypes[0] = new BlobRecord();
		RecordFactory2.prototypes[2146] = new ExtendedInfoRecord();
		RecordFactory2.prototypes[520] = new Header();
		RecordFactory2.prototypes[203] = new WordRecord4();
		RecordFactory2.prototypes[197] = new NameTableRecord();
		RecordFactory2.prototypes[226] = new ZeroLengthRecord();
		RecordFactory2.prototypes[128] = new QuadWordRecord();
		RecordFactory2.prototypes[130] = new WordRecord2();
		RecordFactory2.prototypes[155] = new EmptyRecord();
		RecordFactory2.prototypes[140] = new WordPairRecord3();
		RecordFactory2.prototypes[4109] = new PrefixedStringRecord();
		RecordFactory2.prototypes[133] = new FileEntry();
		RecordFactory2.prototypes[574] = new LayoutNode();
		RecordFactory2.prototypes[317] = new TabIdRecord();
		RecordFactory2.prototypes[77] = new ChildSettings();
		RecordFactory2.prototypes[208] = new SxTblRecord();
		RecordFactory2.prototypes[201] = new DoubleRecord();
		RecordFactory2.prototypes[206] = new DateTimeRecord();
		RecordFactory2.prototypes[209] = new SxTbrgiitmRecord();
		RecordFactory2.prototypes[193] = new MmsRecord();
		RecordFactory2.prototypes[21] = new PageFooterRecord();
		RecordFactory2.prototypes[20] = new PageHeaderRecord();
		RecordFactory2.prototypes[156] = new FnGroupCountRecord();
		RecordFactory2.prototypes[255] = new ExtSstRecord();
		RecordFactory2.prototypes[4095] = new bay();
		RecordFactory2.prototypes[22] = new ExternCountRecord();
		RecordFactory2.prototypes[224] = new BoolTarget();
		RecordFactory2.prototypes[4148] = new EndRecord();
		RecordFactory2.prototypes[16] = new OpacityRecord();
		RecordFactory2.prototypes[85] = new DefColWidthRecord();
		// Id 80 was already set earlier in this method; this later assignment replaces it, so
		// lookups for 80 clone a DConRecord.
		RecordFactory2.prototypes[80] = new DConRecord();
		RecordFactory2.prototypes[60] = new BinaryRecord();
		RecordFactory2.prototypes[442] = new CodeNameRecord();
		RecordFactory2.prototypes[4118] = new MarkerStyle();
		RecordFactory2.prototypes[4196] = new ChannelDriver();
		RecordFactory2.prototypes[4120] = new LineRecord();
		RecordFactory2.prototypes[513] = new LabelNode();
		RecordFactory2.prototypes[519] = new CellNote();
		RecordFactory2.prototypes[252] = new BufferResizer();
		RecordFactory2.prototypes[132] = new VCenterRecord();
		RecordFactory2.prototypes[131] = new HCenterRecord();
		RecordFactory2.prototypes[2048] = new HLinkTooltipRecord();
		RecordFactory2.prototypes[43] = new IndexRecord();
		RecordFactory2.prototypes[213] = new SxStreamIdRecord();
		RecordFactory2.prototypes[176] = new HeaderRecord();
		RecordFactory2.prototypes[251] = new WordPairRecord2();
		RecordFactory2.prototypes[90] = new ValueRecord2();
		RecordFactory2.prototypes[51] = new TierRecord();
		RecordFactory2.prototypes[4126] = new TickRecord();
		RecordFactory2.prototypes[4160] = new FlaggedWordRecord();
		RecordFactory2.prototypes[4146] = new FrameRecord();
		RecordFactory2.prototypes[4134] = new PointStyle();
		RecordFactory2.prototypes[4116] = new CounterRecord();
		RecordFactory2.prototypes[239] = new TripleWordRecord();
		RecordFactory2.prototypes[96] = new EmptyRecord2();
		RecordFactory2.prototypes[659] = new FlagSet();
		RecordFactory2.prototypes[638] = new FloatingValue();
		RecordFactory2.prototypes[439] = new SingleWordRecord();
		RecordFactory2.prototypes[2152] = new Entry2();
		RecordFactory2.prototypes[247] = new SxSelectRecord();
		RecordFactory2.prototypes[242] = new SxFiltRecord();
		RecordFactory2.prototypes[207] = new SxNilRecord();
		RecordFactory2.prototypes[210] = new SxTbpgRecord();
		RecordFactory2.prototypes[515] = new DoubleRecord2();
		RecordFactory2.prototypes[351] = new LabelRangesRecord();
		RecordFactory2.prototypes[225] = new InterfaceHdrRecord();
		RecordFactory2.prototypes[81] = new DConRefRecord();
		RecordFactory2.prototypes[4127] = new ValueRangeRecord();
		RecordFactory2.prototypes[4189] = new SerFmtRecord();
		RecordFactory2.prototypes[2134] = new CatLabRecord();
		RecordFactory2.prototypes[545] = new StoredRecord();
		RecordFactory2.prototypes[160] = new TitleElement();
		RecordFactory2.prototypes[221] = new ScenProtectRecord();
		RecordFactory2.prototypes[256] = new ControlHeader();
		RecordFactory2.prototypes[199] = new NamedEntry();
		RecordFactory2.prototypes[249] = new SxFmlaRecord();
		RecordFactory2.prototypes[65] = new IndexBlock();
		RecordFactory2.prototypes[146] = new PaletteRecord();
		RecordFactory2.prototypes[49] = new FontProperties();
		RecordFactory2.prototypes[512] = new SensorRecord();
		RecordFactory2.prototypes[4159] = new StatusRecord2();
		RecordFactory2.prototypes[4187] = new ConfigRecord2();
		RecordFactory2.prototypes[4157] = new DropBarRecord();
		RecordFactory2.prototypes[4124] = new TypedValueRecord();
		RecordFactory2.prototypes[13] = new ModeRecord();
		RecordFactory2.prototypes[158] = new BlockRecord();
		RecordFactory2.prototypes[144] = new ContactRecord();
		RecordFactory2.prototypes[2151] = new ExtendedRecord2();
		RecordFactory2.prototypes[259] = new IdDeltaRecord();
		RecordFactory2.prototypes[198] = new LabelledRecord();
		RecordFactory2.prototypes[229] = new RectangleTable();
		RecordFactory2.prototypes[17] = new ValueRecord();
		RecordFactory2.prototypes[35] = new RecordPacket();
		RecordFactory2.prototypes[4168] = new QuadValueRecord();
		RecordFactory2.prototypes[4156] = new DeviceSettings();
		RecordFactory2.prototypes[4128] = new ChannelConfig();
		RecordFactory2.prototypes[4194] = new StatusReport();
		RecordFactory2.prototypes[4176] = new AlRunsRecord();
		RecordFactory2.prototypes[4154] = new ServoConfig();
		RecordFactory2.prototypes[157] = new WordRecord5();
		RecordFactory2.prototypes[127] = new EmptySection();
	}

	/// <summary>
	/// Converts the enum to its integer value and goes through the default serialization context.
	/// </summary>
	internal static RecordBase2 Create(RecordKind2 kind)
	{
		return RecordFactory2.Create((int)kind);
	}

	/// <summary>
	/// Uses SerializationContext.Default2 for callers that have no context of their own.
	/// </summary>
	internal static RecordBase2 Create(int id)
	{
		return RecordFactory2.Create(id, SerializationContext.Default2);
	}

	/// <summary>
	/// Looks up the prototype for the id; when there is none, the id-0 BlobRecord is used instead,
	/// so an unknown id still yields a record as long as entry 0 exists.
	/// </summary>
	internal static RecordBase2 Create(int id, SerializationContext context)
	{
		RecordBase2 prototype = RecordFactory2.prototypes.ContainsKey(id) ? RecordFactory2.prototypes[id] : null;
		System.ICloneable cloneable = null;
		if (prototype != null)
		{
			cloneable = prototype as System.ICloneable;
		}
		else if (RecordFactory2.prototypes.ContainsKey(0))
		{
			BlobRecord blob = (BlobRecord)RecordFactory2.prototypes[0];
			// Position is called with the requested id on the shared prototype before cloning, so
			// the clone is taken after that call.
			blob.Position(id);
			cloneable = blob;
		}
		// Null is returned only when the prototype found does not implement ICloneable, or when
		// neither the id nor 0 has an entry.
		if (cloneable == null)
		{
			return null;
		}
		RecordBase2 record = cloneable.Clone() as RecordBase2;
		// Every clone has c called on it with the context before it is returned.
		record.c(context);
		return record;
	}

	/// <summary>
	/// Reads a record laid out as a two-byte id, a two-byte length and then the body: for offset
	/// 100 the id is at 100, the length at 102 and the body starts at 104. Both header fields are
	/// read as signed Int16 values.
	/// </summary>
	internal static RecordBase2 ReadRecord(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		int id = (int)accessor.ReadInt16(offset);
		offset += 2;
		// The record is created with the default context from Create(id); the context given here
		// reaches only the call to a.
		RecordBase2 record = RecordFactory2.Create(id);
		int length = (int)accessor.ReadInt16(offset);
		record.y(length);
		offset += 2;
		record.a(accessor, offset, length, context);
		return record;
	}

	/// <summary>
	/// Casts the kind to its integer id; no accessor or writer is passed on.
	/// </summary>
	internal static RecordBase2 ReadRecord(RecordKind2 kind, BinaryReader reader, byte[] buffer)
	{
		return RecordFactory2.ReadRecord((int)kind, reader, buffer);
	}

	/// <summary>
	/// The id comes from the caller rather than the stream; a is called with null for the accessor
	/// and the writer, and an id that yields no record returns null without reading anything.
	/// </summary>
	internal static RecordBase2 ReadRecord(int id, BinaryReader reader, byte[] buffer)
	{
		RecordBase2 record = RecordFactory2.Create(id);
		if (record != null)
		{
			record.a(reader, (BinaryAccessor)null, (IBlockWriter)null, buffer);
		}
		return record;
	}

	/// <summary>
	/// PeekId supplies the id and leaves the reader positioned at it; no writer is passed.
	/// </summary>
	internal static RecordBase2 ReadRecord(System.IO.BinaryReader reader, BinaryAccessor accessor, byte[] buffer)
	{
		return RecordFactory2.ReadRecord(RecordFactory2.PeekId(reader), reader, accessor, null, buffer);
	}

	/// <summary>
	/// Same as the overload above, but the writer is passed along.
	/// </summary>
	internal static RecordBase2 ReadRecord(System.IO.BinaryReader reader, BinaryAccessor accessor, IBlockWriter writer, byte[] buffer)
	{
		return RecordFactory2.ReadRecord(RecordFactory2.PeekId(reader), reader, accessor, writer, buffer);
	}

	/// <summary>
	/// Peeks the id, then forwards the context to both creation and reading.
	/// </summary>
	internal static RecordBase2 ReadRecord(System.IO.BinaryReader reader, BinaryAccessor accessor, IBlockWriter writer, byte[] buffer, SerializationContext context)
	{
		return RecordFactory2.ReadRecord(RecordFactory2.PeekId(reader), reader, accessor, writer, buffer, context);
	}

	/// <summary>
	/// Creates with the default context; the overload below uses its context for Create as well as
	/// for a.
	/// </summary>
	internal static RecordBase2 ReadRecord(int id, System.IO.BinaryReader reader, BinaryAccessor accessor, IBlockWriter writer, byte[] buffer)
	{
		RecordBase2 record = RecordFactory2.Create(id);
		if (record != null)
		{
			record.a(reader, accessor, writer, buffer);
		}
		return record;
	}

	/// <summary>
	/// Unlike the overload above, the context is used for creation as well as for reading.
	/// </summary>
	internal static RecordBase2 ReadRecord(int id, System.IO.BinaryReader reader, BinaryAccessor accessor, IBlockWriter writer, byte[] buffer, SerializationContext context)
	{
		RecordBase2 record = RecordFactory2.Create(id, context);
		if (record != null)
		{
			record.a(reader, accessor, writer, buffer, context);
		}
		return record;
	}

	/// <summary>
	/// Bypasses the prototype table and builds a BlobRecord straight from the reader, whatever id
	/// is stored; the length the constructor reports through its out parameter is discarded.
	/// </summary>
	internal static RecordBase2 CreateFromReader(BinaryReader reader)
	{
		int num;
		return new BlobRecord(reader, out num);
	}

	/// <summary>
	/// Same as CreateFromReader, but reads from a raw Stream instead of a BinaryReader.
	/// </summary>
	internal static RecordBase2 CreateFromStream(Stream stream)
	{
		int num;
		return new BlobRecord(stream, out num);
	}
}
