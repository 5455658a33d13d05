/// <summary>
/// Holds parsed property records in a map keyed by a ushort reached through each record's header,
/// and chooses the record class for the next property. ReadProperty takes a ushort from PeekUInt16,
/// keeps its low 14 bits as the opid, and constructs the matching subclass. For example, 0x4182
/// yields opid 386 and a GradientRecord. An opid with no case falls back to a plain PropertyBase.
/// Opid 0 is optionally logged and then throws ParseException2. AddProperty throws ParseException2
/// in the same way when a key is already present, instead of overwriting the existing entry.
/// </summary>
internal class PropertyTable
{
	private BlockMap<ushort, PropertyBase> properties;

	public PropertyTable()
	{
		this.SetProperties(new BlockMap<ushort, PropertyBase>());
	}

	[System.Runtime.CompilerServices.SpecialName]
	public BlockMap<ushort, PropertyBase> GetProperties()
	{
		return properties;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetProperties(BlockMap<ushort, PropertyBase> value)
	{
		properties = value;
	}

	public void AddProperty(PropertyBase property)
	{
		if (GetProperties().ContainsKey(property.a.c.a().Value))
		{
			if (Logger<OfficeArtLogSource>.d())
			{
				Logger<OfficeArtLogSource>.a("{0F34D6A9-87B1-4E8B-B3AE-73F942DE34F0}", "Read", "Parsing OfficeArtPropertyTable failure. Key already exits:" + property.a.c.a().Value);
			}
			throw new ParseException2("{0F34D6A9-87B1-4E8B-B3AE-73F942DE34F0}Parsing OfficeArtPropertyTable failure. Key already exits:" + property.a.c.a().Value);
		}
		GetProperties().Add(property.a.c.a().Value, property);
	}

	public PropertyBase ReadProperty(RecordReader reader)
	{
		BitField bits = new BitField(reader.PeekUInt16());
		bits.GetBits(out ushort opid, 0, 14);
		switch (opid)
		{
		case 384:
			return new SimplePropertyRecord(reader);
		case 385:
			return new BlipFillRecord(reader);
		case 386:
			return new GradientRecord(reader);
		case 387:
			return new FillStyleRecord(reader);
		case 388:
			return new PatternRecord(reader);
		case 389:
			return new ShadowRecord(reader);
		case 390:
			return new ThreeDStyleRecord(reader);
		case 391:
			return new ShadowStyleRecord(reader);
		case 392:
			return new LineStyleRecord(reader);
		case 393:
			return new SimpleDataRecord(reader);
		case 394:
			return new TextRecord2(reader);
		case 395:
			return new ShapeTransformRecord(reader);
		case 396:
			return new ArrowRecord(reader);
		case 397:
			return new PictureRecordA(reader);
		case 398:
			return new ComplexBlobRecord(reader);
		case 399:
			return new ComplexPropertyRecord(reader);
		case 400:
			return new PropertyRecordAlpha(reader);
		case 401:
			return new PropertyRecordBeta(reader);
		case 402:
			return new UnknownPropertyRecord(reader);
		case 403:
			return new PropertyRecordGamma(reader);
		case 404:
			return new PropertyRecordDelta(reader);
		case 405:
			return new PropertyRecordEpsilon(reader);
		case 406:
			return new PropertyRecordZeta(reader);
		case 407:
			return new PropertyRecordEta(reader);
		case 408:
			return new PropertyRecordTheta(reader);
		case 409:
			return new PropertyRecordIota(reader);
		case 410:
			return new PropertyRecordKappa(reader);
		case 411:
			return new PropertyRecordLambda(reader);
		case 412:
			return new PropertyRecordMu(reader);
		case 414:
			return new ConnectorRecord(reader);
		case 415:
			return new GeometryPropertyRecord(reader);
		case 416:
			return new PropertyRecordNu(reader);
		case 417:
			return new TextPropertyRecord(reader);
		case 418:
			return new PropertyRecordXi(reader);
		case 419:
			return new ShapePropertyRecord(reader);
		case 420:
			return new PropertyRecordOmicron(reader);
		case 421:
			return new PictureRecord(reader);
		case 422:
			return new GroupPropertyRecord(reader);
		case 423:
			return new ConnectorPropertyRecord(reader);
		case 128:
			return new SinglePropertyRecord(reader);
		case 133:
			return new SizeRecord(reader);
		case 135:
			return new EmptyPropertyRecord(reader);
		case 139:
			return new CoordinateRecord(reader);
		case 0:
			if (Logger<OfficeArtLogSource>.d())
			{
				Logger<OfficeArtLogSource>.a("{0F34D6A9-87B1-4E8B-B3AE-73F942DE34F0}", "ReadProperty", "Parsing OfficeArtPropertyTable failure. Invalid opid value:" + opid);
			}
			throw new ParseException2("{0F34D6A9-87B1-4E8B-B3AE-73F942DE34F0}Parsing OfficeArtPropertyTable failure. Invalid opid value:" + opid);
		case 344:
			return new LinePropertyRecord(reader);
		case 191:
			return new TextBoxPropertyRecord(reader);
		case 447:
			return new GroupShapeRecord(reader);
		case 448:
			return new ShapeRecord2(reader);
		case 451:
			return new BlipPropertyRecord(reader);
		case 511:
			return new BooleanPropertyRecord(reader);
		case 459:
			return new ArrayPropertyRecord(reader);
		case 513:
			return new ImagePropertyRecord(reader);
		case 515:
			return new HeaderRecord(reader);
		case 575:
			return new PackedFlagsRecord(reader);
		case 896:
			return new ReferenceRecord3(reader);
		case 937:
			return new ArrayDataPropertyRecord(reader);
		case 959:
			return new CustomTextRecord(reader);
		default:
			return new PropertyBase(reader);
		}
	}
}
