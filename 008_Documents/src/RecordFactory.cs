/*
 * Maps a 16-bit record type code to a new record object that can parse and write that record,
 * using one shared resolver instance. LookupInfo casts the code to ColorIndex3 and switches on it.
 * Each value that has a case yields a new object of its class. Every value without a case, and
 * also Value0, yields an UnknownRecord that carries the code, so the record can still be read and
 * written back. LookupKind is a plain cast of the same code to ObjectFlags. The constructor is
 * private, so callers reach both lookups through the static Instance field.
 */
using Valrozo.Documents.Spreadsheets;
using System;

/// <summary>
/// Overrides the two lookups of RecordResolver and keeps no per-instance data. The result of a
/// lookup depends only on the code passed in.
/// </summary>
class RecordFactory : RecordResolver
{
	/// <summary>
	/// Private, so no other class can construct one. The static Instance field is the only object
	/// of this type that this code creates.
	/// </summary>
	private RecordFactory()
	{
	}
	/// <summary>
	/// Returns the constant Step2.Step6 on every call, without reading any state or argument.
	/// </summary>
	public Step2 Empty()
	{
		return Step2.Step6;
	}
	/// <summary>
	/// Each call builds a new object, even when the same code is passed twice, so a caller can fill
	/// the result from record bytes without touching earlier results. Every code that matches no
	/// case gives an UnknownRecord rather than null, so a reader walking a stream always gets
	/// something it can call ReadFrom on.
	/// </summary>
	public override BiffRecordSpecification LookupInfo(short A_0)
	{
		// The cast does not check that the value is a named member of ColorIndex3. An unnamed
		// value matches no case and falls through to default.
		ColorIndex3 recordType = (ColorIndex3)A_0;
		// Case order does not matter for a switch on constant labels, and C# rejects a duplicate
		// label, so each ColorIndex3 value maps to at most one class. Supporting a new record
		// class means adding one case here.
		switch (recordType)
		{
		// Value0 returns the same kind of object as default but is kept as its own case, so its
		// message text differs from the one for every other unmatched code.
		case ColorIndex3.Value0:
			// The string concatenation with A_0 runs only when g() returns true, so the message is
			// not built otherwise.
			if (Logger<OfficeArtLogSource>.g())
			{
				Logger<OfficeArtLogSource>.a("GetSpecification", "Either this is an fileformat error Or this is the pading Zeros. Unknown Record Type:" + A_0);
			}
			// The UnknownRecord keeps A_0, so the record is not dropped: its bytes are held and
			// can be rendered back as they were read.
			return new UnknownRecord(A_0);
		case ColorIndex3.Value6:
			return new FormulaRecord();
		case ColorIndex3.Value10:
			return new EofRecord();
		case ColorIndex3.Value12:
			return new CalcCountRecord();
		case ColorIndex3.Value13:
			return new CalcModeRecord();
		case ColorIndex3.Value14:
			return new CalcPrecisionRecord();
		case ColorIndex3.Value15:
			return new CalcRefModeRecord();
		case ColorIndex3.Value16:
			return new CalcDeltaRecord();
		case ColorIndex3.Value17:
			return new CalcIterRecord();
		// Three codes share one case body, so Value95, Value180 and Value242 each yield a new bqq.
		// The code is not passed to its constructor, so this call alone does not tell the object
		// which of the three it came from.
		case ColorIndex3.Value18:
			return new ProtectRecord();
		case ColorIndex3.Value19:
			return new PasswordRecord();
		case ColorIndex3.Value20:
			return new PageHeaderRecord();
		case ColorIndex3.Value21:
			return new StringRecord3();
		case ColorIndex3.Value23:
			return new ExternSheetRecord();
		case ColorIndex3.Value24:
			return new NameRecord();
		case ColorIndex3.Value25:
			return new WinProtectRecord();
		case ColorIndex3.Value26:
			return new VerticalPageBreaksRecord();
		case ColorIndex3.Value27:
			return new PageBreaksRecord();
		case ColorIndex3.Value28:
			return new CellNoteRecord();
		case ColorIndex3.Value29:
			return new RangeReferenceRecord();
		case ColorIndex3.Value34:
			return new Date1904Record();
		case ColorIndex3.Value35:
			return new ExternNameRecord();
		case ColorIndex3.Value38:
			return new NumberedRecord();
		case ColorIndex3.Value39:
			return new RightMarginRecord();
		case ColorIndex3.Value40:
			return new TopMarginRecord();
		case ColorIndex3.Value41:
			return new BottomMarginRecord();
		case ColorIndex3.Value42:
			return new PrintRowColRecord();
		case ColorIndex3.Value43:
			return new PrintGridRecord();
		case ColorIndex3.Value47:
			return new EncryptionInfo2();
		case ColorIndex3.Value49:
			return new FontRecord();
		case ColorIndex3.Value51:
			return new PrintSizeRecord();
		case ColorIndex3.Value60:
			return new ContinueRecord();
		case ColorIndex3.Value61:
			return new Window1Record();
		case ColorIndex3.Value64:
			return new BackupRecord();
		case ColorIndex3.Value65:
			return new PaneRecord();
		case ColorIndex3.Value66:
			return new CodePageRecord();
		case ColorIndex3.Value77:
			return new PlsRecord();
		case ColorIndex3.Value80:
			return new DconRecord();
		case ColorIndex3.Value81:
			return new DconRefRecord();
		case ColorIndex3.Value82:
			return new DconNameRecord();
		case ColorIndex3.Value85:
			return new DefColWidthRecord();
		case ColorIndex3.Value89:
			return new ExternSheetCountRecord();
		case ColorIndex3.Value90:
			return new CrnRecord();
		case ColorIndex3.Value91:
			return new FileSharingRecord();
		case ColorIndex3.Value92:
			return new WriteAccessRecord();
		case ColorIndex3.Value93:
			return new ObjRecord();
		case ColorIndex3.Value95:
		case ColorIndex3.Value180:
		case ColorIndex3.Value242:
			return new bqq();
		case ColorIndex3.Value96:
			return new TemplateRecord();
		case ColorIndex3.Value99:
			return new ObjProtectRecord();
		case ColorIndex3.Value125:
			return new ColInfoRecord();
		case ColorIndex3.Value128:
			return new GutsRecord();
		case ColorIndex3.Value129:
			return new WsBoolRecord();
		case ColorIndex3.Value130:
			return new GridSetRecord();
		case ColorIndex3.Value131:
			return new HCenterRecord();
		case ColorIndex3.Value132:
			return new VCenterRecord();
		case ColorIndex3.Value133:
			return new BoundSheet8Record();
		case ColorIndex3.Value134:
			return new WriteProtectRecord();
		case ColorIndex3.Value140:
			return new CountryRecord();
		case ColorIndex3.Value141:
			return new HideObjRecord();
		case ColorIndex3.Value144:
			return new IndexTagRecord();
		case ColorIndex3.Value146:
			return new PaletteRecord();
		case ColorIndex3.Value155:
			return new GenericRecord();
		case ColorIndex3.Value156:
			return new FnGroupCountRecord();
		case ColorIndex3.Value157:
			return new AutoFilterInfoRecord();
		case ColorIndex3.Value158:
			return new AnchorBodyRecord();
		case ColorIndex3.Value160:
			return new SclRecord();
		case ColorIndex3.Value161:
			return new PageSetupRecord();
		case ColorIndex3.Value189:
			return new MulRkRecord();
		case ColorIndex3.Value190:
			return new MultipleBlankCellsRecord();
		case ColorIndex3.Value193:
			return new ReservedRecord();
		case ColorIndex3.Value215:
			return new DbCellRecord();
		case ColorIndex3.Value218:
			return new BookBoolRecord();
		case ColorIndex3.Value221:
			return new ScenProtectRecord();
		case ColorIndex3.Value222:
			return new OleSizeRecord();
		case ColorIndex3.Value224:
			return new StyleXfRecord();
		case ColorIndex3.Value225:
			return new InterfaceHdrRecord();
		case ColorIndex3.Value226:
			return new InterfaceEndRecord();
		case ColorIndex3.Value229:
			return new RangeListRecord();
		case ColorIndex3.Value233:
			return new BkHimRecord();
		case ColorIndex3.Value235:
			return new DrawingGroupRecord();
		case ColorIndex3.Value236:
			return new DrawingContainerRecord();
		case ColorIndex3.Value239:
			return new acz();
		case ColorIndex3.Value252:
			return new SharedStringTable();
		case ColorIndex3.Value253:
			return new LabelSstRecord();
		case ColorIndex3.Value255:
			return new ExtSstRecord();
		case ColorIndex3.Value317:
			return new TabIdRecord();
		case ColorIndex3.Value352:
			return new UsesElfsRecord();
		case ColorIndex3.Value353:
			return new DsfRecord();
		case ColorIndex3.Value425:
			return new SheetMetadataRecord();
		case ColorIndex3.Value426:
			return new UserSViewBeginRecord();
		case ColorIndex3.Value427:
			return new UserSViewEndRecord();
		case ColorIndex3.Value430:
			return new SupBookRecord();
		case ColorIndex3.Value431:
			return new Prot4RevRecord();
		case ColorIndex3.Value432:
			return new CondFmtRecord();
		case ColorIndex3.Value433:
			return new CfRecord();
		case ColorIndex3.Value434:
			return new DValRecord();
		case ColorIndex3.Value438:
			return new TxoRecord();
		case ColorIndex3.Value439:
			return new RefreshAllRecord();
		case ColorIndex3.Value440:
			return new HLinkRecord();
		case ColorIndex3.Value442:
			return new CodeNameRecord();
		case ColorIndex3.Value444:
			return new Prot4RevPassRecord();
		case ColorIndex3.Value446:
			return new DvRecord();
		case ColorIndex3.Value448:
			return new Excel9FileRecord();
		case ColorIndex3.Value449:
			return new RecalcIdRecord();
		case ColorIndex3.Value512:
			return new ColorRangeRecord();
		case ColorIndex3.Value513:
			return new BlankRecord();
		case ColorIndex3.Value515:
			return new NumberRecord();
		case ColorIndex3.Value516:
			return new LabelRecord();
		case ColorIndex3.Value517:
			return new BoolErrRecord();
		case ColorIndex3.Value519:
			return new StringRecord();
		case ColorIndex3.Value520:
			return new RowRecord();
		case ColorIndex3.Value523:
			return new RowBlockIndexRecord();
		case ColorIndex3.Value545:
			return new ReferenceRecord();
		case ColorIndex3.Value549:
			return new DefaultRowHeightRecord();
		case ColorIndex3.Value574:
			return new Window2Record();
		case ColorIndex3.Value638:
			return new RkRecord();
		case ColorIndex3.Value659:
			return new StyleRecord();
		case ColorIndex3.Value1054:
			return new NumberFormatRecord();
		case ColorIndex3.Value1212:
			return new SharedFormulaRecord();
		// For example, a code whose cast equals ColorIndex3.Value2057 returns a new BofRecord, and
		// passing that code again returns a second, separate BofRecord.
		case ColorIndex3.Value2057:
			return new BofRecord();
		case ColorIndex3.Value2128:
			return new FrtRecord();
		case ColorIndex3.Value2130:
			return new RecordAttributes();
		case ColorIndex3.Value2131:
			return new FrtHeaderOldRecord();
		case ColorIndex3.Value2134:
			return new CategoryAxisLabelRecord();
		case ColorIndex3.Value2147:
			return new BookExtRecord();
		case ColorIndex3.Value2151:
			return new FeatHdrRecord();
		case ColorIndex3.Value2155:
			return new SeriesTextRecord();
		case ColorIndex3.Value2172:
			return new XfExtRecord();
		case ColorIndex3.Value2173:
			return new ExtSheetRecord();
		case ColorIndex3.Value2187:
			return new PlvRecord();
		case ColorIndex3.Value2188:
			return new Compat12Record();
		case ColorIndex3.Value2190:
			return new TableStylesRecord();
		case ColorIndex3.Value2194:
			return new StyleExtRecord();
		case ColorIndex3.Value2198:
			return new ThemeRecord();
		case ColorIndex3.Value2202:
			return new ThreadingSettingsRecord();
		case ColorIndex3.Value2203:
			return new CompressPicturesRecord();
		case ColorIndex3.Value2204:
			return new HeaderFooterRecord();
		case ColorIndex3.Value2205:
			return new AutoLayoutShapeRecord();
		case ColorIndex3.Value2206:
			return new XmltkTableRecord();
		case ColorIndex3.Value2207:
			return new XmltkChainRecord();
		case ColorIndex3.Value2211:
			return new FrtNoDepsRecord();
		case ColorIndex3.Value2212:
			return new ObjectLinkRecord();
		case ColorIndex3.Value2213:
			return new TextPropsStreamRecord();
		case ColorIndex3.Value2215:
			return new PositionedShapeRecord();
		case ColorIndex3.Value4097:
			return new UnitsRecord();
		case ColorIndex3.Value4098:
			return new ChartAreaRecord();
		case ColorIndex3.Value4099:
			return new ChartSeriesRecord();
		case ColorIndex3.Value4102:
			return new SeriesDataFormatRecord();
		case ColorIndex3.Value4103:
			return new LineFormatRecord();
		case ColorIndex3.Value4105:
			return new ShapeFormatRecord();
		case ColorIndex3.Value4106:
			return new FillPatternRecord();
		case ColorIndex3.Value4107:
			return new PieFormatRecord();
		case ColorIndex3.Value4116:
			return new ChartFormatRecord();
		case ColorIndex3.Value4117:
			return new ChartObjectRecord();
		case ColorIndex3.Value4119:
			return new BarRecord();
		case ColorIndex3.Value4120:
			return new FormatFlagsRecord();
		case ColorIndex3.Value4121:
			return new PieChartRecord2();
		case ColorIndex3.Value4122:
			return new TextFlagsRecord();
		case ColorIndex3.Value4123:
			return new BubbleChartRecord();
		case ColorIndex3.Value4124:
			return new ChartIdRecord();
		case ColorIndex3.Value4125:
			return new FrameHeader();
		case ColorIndex3.Value4126:
			return new TextFormatRecord();
		case ColorIndex3.Value4127:
			return new AxisScaleRecord();
		case ColorIndex3.Value4128:
			return new CategoryAxisRecord();
		case ColorIndex3.Value4129:
			return new ObjectIdRecord2();
		case ColorIndex3.Value4130:
			return new OpaqueRecord();
		case ColorIndex3.Value4132:
			return new IdRecord2();
		case ColorIndex3.Value4133:
			return new DataLabelRecord();
		case ColorIndex3.Value4134:
			return new FontXRecord();
		case ColorIndex3.Value4135:
			return new ObjectLinkRecord2();
		case ColorIndex3.Value4146:
			return new AutoLayoutRecord();
		case ColorIndex3.Value4147:
			return new BlockBeginRecord();
		case ColorIndex3.Value4148:
			return new BlockEndRecord();
		case ColorIndex3.Value4149:
			return new RecordHeader2();
		case ColorIndex3.Value4154:
			return new Chart3dRecord();
		case ColorIndex3.Value4158:
			return new AxisLabelRecord();
		case ColorIndex3.Value4159:
			return new SurfRecord();
		case ColorIndex3.Value4160:
			return new RadarAreaRecord();
		case ColorIndex3.Value4161:
			return new AxisIndexRecord();
		case ColorIndex3.Value4163:
			return new LegendExceptionRecord();
		case ColorIndex3.Value4164:
			return new ChartSheetPropsRecord();
		case ColorIndex3.Value4165:
			return new ObjectIdRecord();
		case ColorIndex3.Value4166:
			return new AxisCountRecord();
		case ColorIndex3.Value4175:
			return new BoundingBoxRecord();
		case ColorIndex3.Value4177:
			return new BraiRecord();
		case ColorIndex3.Value4189:
			return new SerFmtRecord();
		case ColorIndex3.Value4191:
			return new Chart3DBarShapeRecord();
		case ColorIndex3.Value4192:
			return new BasisRecord();
		case ColorIndex3.Value4193:
			return new PieChartRecord();
		case ColorIndex3.Value4194:
			return new AxcExtRecord();
		case ColorIndex3.Value4197:
			return new SIIndexRecord();
		case ColorIndex3.Value4198:
			return new OptionsRecord();
		case ColorIndex3.Value4199:
			return new ChartGroupRecord();
		// Every code without a case lands here. It is handled like Value0 apart from the message
		// text, and the caller still gets a usable object.
		default:
			if (Logger<OfficeArtLogSource>.g())
			{
				Logger<OfficeArtLogSource>.a("GetSpecification", "Unknown Record Type:" + A_0);
			}
			return new UnknownRecord(A_0);
		}
	}
	/// <summary>
	/// Casts the code straight to ObjectFlags with no lookup or check. The same numeric value comes
	/// back whether or not it names an ObjectFlags member.
	/// </summary>
	public override ObjectFlags LookupKind(short A_0)
	{
		return (ObjectFlags)A_0;
	}
	/// <summary>
	/// Created once, when the class is first initialised. Because the constructor is private, both
	/// lookups are reached through this field.
	/// </summary>
	public static RecordFactory Instance = new RecordFactory();
}
