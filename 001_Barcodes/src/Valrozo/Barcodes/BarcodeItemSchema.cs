/*
 * Declares the item-level property definitions a barcode object exposes: code text, symbology,
 * checksum, Code 128, Codabar, Data Matrix, PDF417, QR, Aztec and Australia Post settings. Each
 * definition is built from a name, an "item:"-prefixed key and ConverterOptions flags. One shared
 * instance is created when the class initializes, and both Instance and
 * LoadStaticPropertyDefinitions hand it out. RegisterProperties runs the base registration first,
 * then passes each of the 24 definitions to AddProperty exactly once. The definition class chosen
 * for each one fixes its value type: string, bool, integer, a single enum value or an enum list.
 */
namespace Valrozo.Barcodes;


internal class BarcodeItemSchema : ObjectSchema
{
	/// <summary>
	/// Each definition takes its name string plus that name with "item:" in front as its key; all
	/// but the three Australia Post ones pass flags a through e.
	/// </summary>
	public readonly PropertyDefinition Code = new StringPropertyDefinition("Code", "item:Code", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	public readonly PropertyDefinition AutoCheckSum = new BoolConverter("AutoCheckSum", "item:AutoCheckSum", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	public readonly PropertyDefinition Code128CodeSet = new EnumPropertyDefinition<Code128CharacterSet>("Code128CodeSet", "item:Code128CodeSet", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	/// <summary>
	/// BarcodeType and BarcodeStyle use the list form of the enum definition, so each can hold
	/// several enum values where the other enum properties hold one.
	/// </summary>
	public readonly PropertyDefinition BarcodeType = new EnumListPropertyDefinition<BarcodeType>("BarcodeType", "item:BarcodeType", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	public readonly PropertyDefinition BarcodeStyle = new EnumListPropertyDefinition<BarcodeStyle>("BarcodeStyle", "item:BarcodeStyle", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	public readonly PropertyDefinition SecondaryCode = new StringPropertyDefinition("SecondaryCode", "item:SecondaryCode", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	public readonly PropertyDefinition CodabarStartCharacter = new EnumPropertyDefinition<CodabarStartStopCharacter>("CodabarStartCharacter", "item:CodabarStartCharacter", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	public readonly PropertyDefinition CodabarStopCharacter = new EnumPropertyDefinition<CodabarStartStopCharacter>("CodabarStopCharacter", "item:CodabarStopCharacter", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	public readonly PropertyDefinition DataMatrixEncodingMode = new EnumPropertyDefinition<DataMatrixEncodingMode>("DataMatrixEncodingMode", "item:DataMatrixEncodingMode", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	public readonly PropertyDefinition PDF417CompactionMode = new EnumPropertyDefinition<PDF417CompactionMode>("PDF417CompactionMode", "item:PDF417CompactionMode", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	public readonly PropertyDefinition PDF417ErrorLevel = new EnumPropertyDefinition<PDF417ErrorLevel>("PDF417ErrorLevel", "item:PDF417ErrorLevel", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	public readonly PropertyDefinition QRCodeErrorLevel = new EnumPropertyDefinition<QRCodeErrorLevel>("QRCodeErrorLevel", "item:QRCodeErrorLevel", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	public readonly PropertyDefinition QRCodeEncodingMode = new EnumPropertyDefinition<QRCodeEncodingMode>("QRCodeEncodingMode", "item:QRCodeEncodingMode", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	public readonly PropertyDefinition PDF417Columns = new IntegerPropertyDefinition("PDF417Columns", "item:PDF417Columns", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	public readonly PropertyDefinition PDF417Rows = new IntegerPropertyDefinition("PDF417Rows", "item:PDF417Rows", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	/// <summary>
	/// The name and key strings here read "AztectErrorLevel", not the field name, so any lookup by
	/// string must use that spelling.
	/// </summary>
	public readonly PropertyDefinition AztecErrorLevel = new IntegerPropertyDefinition("AztectErrorLevel", "item:AztectErrorLevel", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	/// <summary>
	/// BoolConverter is assigned to a PropertyDefinition field, so it derives from
	/// PropertyDefinition like the other definition classes.
	/// </summary>
	public readonly PropertyDefinition MacroPDF417LastSegment = new BoolConverter("MacroPDF417LastSegment", "item:MacroPDF417LastSegment", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	public readonly PropertyDefinition MacroPDF417SegmentID = new IntegerPropertyDefinition("MacroPDF417SegmentID", "item:MacroPDF417SegmentID", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	public readonly PropertyDefinition MacroPDF417FileID = new IntegerPropertyDefinition("MacroPDF417FileID", "item:MacroPDF417FileID", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	public readonly PropertyDefinition PDF417Truncate = new BoolConverter("PDF417Truncate", "item:PDF417Truncate", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	public readonly PropertyDefinition DisplayStartStopCharacter = new BoolConverter("DisplayStartStopCharacter", "item:DisplayStartStopCharacter", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c | ConverterOptions.d | ConverterOptions.e);

	/// <summary>
	/// The three Australia Post definitions pass only flags a, b and c, leaving out d and e, which
	/// every other definition sets.
	/// </summary>
	public readonly PropertyDefinition AustraliaPostFormatControlCode = new StringPropertyDefinition("AustraliaPostFormatControlCode", "item:AustraliaPostFormatControlCode", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c);

	public readonly PropertyDefinition AustraliaPostSortingCode = new StringPropertyDefinition("AustraliaPostSortingCode", "item:AustraliaPostSortingCode", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c);

	public readonly PropertyDefinition AustraliaPostCustomerInformationField = new StringPropertyDefinition("AustraliaPostCustomerInformationField", "item:AustraliaPostCustomerInformationField", ConverterOptions.a | ConverterOptions.b | ConverterOptions.c);

	/// <summary>
	/// Built once when the type initializes; Instance and LoadStaticPropertyDefinitions both return
	/// this object, so callers of either share one set of definitions.
	/// </summary>
	private static BarcodeItemSchema instance = new BarcodeItemSchema();

	public static BarcodeItemSchema Instance
	{
		get
		{
			return instance;
		}
	}

	/// <summary>
	/// The symbology classes reach the schema under this name.
	/// </summary>
	internal static new BarcodeItemSchema LoadStaticPropertyDefinitions()
	{
		// Returns the shared instance instead of building a new schema, so repeated calls create
		// no further definition objects.
		return instance;
	}

	/// <summary>
	/// Internal, so code in this assembly can still construct more schemas; each one gets its own
	/// fresh definition objects from the field initializers.
	/// </summary>
	internal BarcodeItemSchema()
	{
	}

	/// <summary>
	/// C# runs instance field initializers before any base constructor, so these definitions are
	/// already set even if this override is reached while the base is being constructed.
	/// </summary>
	internal override void RegisterProperties()
	{
		// Base registration runs first, so the base schema's properties are added before any of
		// these.
		base.RegisterProperties();
		// AddProperty receives the definitions in this order, not in field declaration order:
		// BarcodeType comes second and BarcodeStyle last.
		AddProperty(Code);
		AddProperty(BarcodeType);
		AddProperty(SecondaryCode);
		AddProperty(AutoCheckSum);
		AddProperty(Code128CodeSet);
		AddProperty(CodabarStartCharacter);
		AddProperty(CodabarStopCharacter);
		AddProperty(DataMatrixEncodingMode);
		AddProperty(PDF417CompactionMode);
		AddProperty(PDF417ErrorLevel);
		AddProperty(QRCodeErrorLevel);
		AddProperty(QRCodeEncodingMode);
		AddProperty(PDF417Columns);
		AddProperty(PDF417Rows);
		AddProperty(PDF417Truncate);
		AddProperty(AztecErrorLevel);
		AddProperty(MacroPDF417LastSegment);
		AddProperty(MacroPDF417SegmentID);
		AddProperty(MacroPDF417FileID);
		AddProperty(DisplayStartStopCharacter);
		AddProperty(AustraliaPostFormatControlCode);
		AddProperty(AustraliaPostSortingCode);
		AddProperty(AustraliaPostCustomerInformationField);
		AddProperty(BarcodeStyle);
	}
}
