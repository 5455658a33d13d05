/*
 * Declares the property definitions a barcode item exposes and registers them with the
 * ObjectSchema base. Each field pairs a name with an "item:"-prefixed key and an access-mode mask,
 * and the definition subclass decides how stored text is parsed. One shared instance is built when
 * the type initialises and LoadStaticPropertyDefinitions hands out that instance.
 * RegisterProperties lets the base register its own properties first and then adds these
 * definitions, so the AddProperty sequence fixes the order in which the schema receives them.
 */
using Valrozo.Barcodes;

internal class BarcodeItemSchema : ObjectSchema
{
	// Fields
	public readonly PropertyDefinition Code = new StringPropertyDefinition("Code", "item:Code", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	/// <summary>
	/// Boolean-typed definitions such as this one also back MacroPDF417LastSegment, PDF417Truncate
	/// and DisplayStartStopCharacter.
	/// </summary>
	public readonly PropertyDefinition AutoCheckSum = new BooleanPropertyDefinition("AutoCheckSum", "item:AutoCheckSum", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	public readonly PropertyDefinition Code128CodeSet = new EnumPropertyDefinition<Valrozo.Barcodes.Code128CharacterSet>("Code128CodeSet", "item:Code128CodeSet", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	/// <summary>
	/// BarcodeType and BarcodeStyle use BarcodeEnumPropertyDefinition, while the other enum-valued
	/// fields use the general EnumPropertyDefinition, so these two can be parsed differently.
	/// </summary>
	public readonly PropertyDefinition BarcodeType = new BarcodeEnumPropertyDefinition<Valrozo.Barcodes.BarcodeType>("BarcodeType", "item:BarcodeType", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	public readonly PropertyDefinition BarcodeStyle = new BarcodeEnumPropertyDefinition<Valrozo.Barcodes.BarcodeStyle>("BarcodeStyle", "item:BarcodeStyle", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	public readonly PropertyDefinition SecondaryCode = new StringPropertyDefinition("SecondaryCode", "item:SecondaryCode", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	/// <summary>
	/// The Codabar start and stop fields share one enum type but have separate names and keys, so
	/// each end is stored independently.
	/// </summary>
	public readonly PropertyDefinition CodabarStartCharacter = new EnumPropertyDefinition<Valrozo.Barcodes.CodabarStartStopCharacter>("CodabarStartCharacter", "item:CodabarStartCharacter", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	public readonly PropertyDefinition CodabarStopCharacter = new EnumPropertyDefinition<Valrozo.Barcodes.CodabarStartStopCharacter>("CodabarStopCharacter", "item:CodabarStopCharacter", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	public readonly PropertyDefinition DataMatrixEncodingMode = new EnumPropertyDefinition<Valrozo.Barcodes.DataMatrixEncodingMode>("DataMatrixEncodingMode", "item:DataMatrixEncodingMode", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	public readonly PropertyDefinition PDF417CompactionMode = new EnumPropertyDefinition<Valrozo.Barcodes.PDF417CompactionMode>("PDF417CompactionMode", "item:PDF417CompactionMode", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	public readonly PropertyDefinition PDF417ErrorLevel = new EnumPropertyDefinition<Valrozo.Barcodes.PDF417ErrorLevel>("PDF417ErrorLevel", "item:PDF417ErrorLevel", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	public readonly PropertyDefinition QRCodeErrorLevel = new EnumPropertyDefinition<Valrozo.Barcodes.QRCodeErrorLevel>("QRCodeErrorLevel", "item:QRCodeErrorLevel", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	public readonly PropertyDefinition QRCodeEncodingMode = new EnumPropertyDefinition<Valrozo.Barcodes.QRCodeEncodingMode>("QRCodeEncodingMode", "item:QRCodeEncodingMode", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	/// <summary>
	/// PDF417Columns and PDF417Rows are integer-typed definitions; their allowed range is not
	/// enforced by this schema.
	/// </summary>
	public readonly PropertyDefinition PDF417Columns = new IntegerPropertyDefinition("PDF417Columns", "item:PDF417Columns", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	public readonly PropertyDefinition PDF417Rows = new IntegerPropertyDefinition("PDF417Rows", "item:PDF417Rows", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	/// <summary>
	/// The name and key strings read "AztectErrorLevel" and differ from the field name, so any
	/// lookup or stored data keyed by string must use that exact spelling.
	/// </summary>
	public readonly PropertyDefinition AztecErrorLevel = new IntegerPropertyDefinition("AztectErrorLevel", "item:AztectErrorLevel", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	public readonly PropertyDefinition MacroPDF417LastSegment = new BooleanPropertyDefinition("MacroPDF417LastSegment", "item:MacroPDF417LastSegment", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	public readonly PropertyDefinition MacroPDF417SegmentID = new IntegerPropertyDefinition("MacroPDF417SegmentID", "item:MacroPDF417SegmentID", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	public readonly PropertyDefinition MacroPDF417FileID = new IntegerPropertyDefinition("MacroPDF417FileID", "item:MacroPDF417FileID", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	public readonly PropertyDefinition PDF417Truncate = new BooleanPropertyDefinition("PDF417Truncate", "item:PDF417Truncate", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	public readonly PropertyDefinition DisplayStartStopCharacter = new BooleanPropertyDefinition("DisplayStartStopCharacter", "item:DisplayStartStopCharacter", AccessModes.Read | AccessModes.Write2 | AccessModes.Export | AccessModes.Print | AccessModes.Validate);
	/// <summary>
	/// The three Australia Post fields carry only Read, Write2 and Export, without the Print and
	/// Validate flags set on every other field here.
	/// </summary>
	public readonly PropertyDefinition AustraliaPostFormatControlCode = new StringPropertyDefinition("AustraliaPostFormatControlCode", "item:AustraliaPostFormatControlCode", AccessModes.Read | AccessModes.Write2 | AccessModes.Export);
	public readonly PropertyDefinition AustraliaPostSortingCode = new StringPropertyDefinition("AustraliaPostSortingCode", "item:AustraliaPostSortingCode", AccessModes.Read | AccessModes.Write2 | AccessModes.Export);
	public readonly PropertyDefinition AustraliaPostCustomerInformationField = new StringPropertyDefinition("AustraliaPostCustomerInformationField", "item:AustraliaPostCustomerInformationField", AccessModes.Read | AccessModes.Write2 | AccessModes.Export);
	/// <summary>
	/// Field initializers run inside the instance constructor, so every definition field exists
	/// before this static reference is assigned.
	/// </summary>
	private static BarcodeItemSchema instance = new BarcodeItemSchema();

	// Methods
	public static BarcodeItemSchema LoadStaticPropertyDefinitions()
	{
		// Every call returns the same object, so the definitions are shared and never rebuilt per
		// call.
		return BarcodeItemSchema.instance;
	}

	/// <summary>
	/// The constructor has no body of its own; the field initializers create all the definitions.
	/// </summary>
	internal BarcodeItemSchema()
	{
	}

	internal override void RegisterProperties()
	{
		// The base registrations come first, so its properties precede the barcode-specific ones.
		base.RegisterProperties();
		this.AddProperty(this.Code);
		// Registration order differs from declaration order: BarcodeType is added second although
		// declared fourth, and BarcodeStyle is added last.
		this.AddProperty(this.BarcodeType);
		this.AddProperty(this.SecondaryCode);
		this.AddProperty(this.AutoCheckSum);
		this.AddProperty(this.Code128CodeSet);
		this.AddProperty(this.CodabarStartCharacter);
		this.AddProperty(this.CodabarStopCharacter);
		this.AddProperty(this.DataMatrixEncodingMode);
		this.AddProperty(this.PDF417CompactionMode);
		this.AddProperty(this.PDF417ErrorLevel);
		this.AddProperty(this.QRCodeErrorLevel);
		this.AddProperty(this.QRCodeEncodingMode);
		this.AddProperty(this.PDF417Columns);
		this.AddProperty(this.PDF417Rows);
		// PDF417Truncate is registered before AztecErrorLevel and the MacroPDF417 fields, unlike
		// the declaration order.
		this.AddProperty(this.PDF417Truncate);
		this.AddProperty(this.AztecErrorLevel);
		this.AddProperty(this.MacroPDF417LastSegment);
		this.AddProperty(this.MacroPDF417SegmentID);
		this.AddProperty(this.MacroPDF417FileID);
		this.AddProperty(this.DisplayStartStopCharacter);
		// The Australia Post fields are registered like the others even though their access mask
		// omits Print and Validate.
		this.AddProperty(this.AustraliaPostFormatControlCode);
		this.AddProperty(this.AustraliaPostSortingCode);
		this.AddProperty(this.AustraliaPostCustomerInformationField);
		// Only the fields listed here are registered.
		this.AddProperty(this.BarcodeStyle);
	}
}
