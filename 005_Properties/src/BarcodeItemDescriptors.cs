/// <summary>
/// Holds one descriptor object for each barcode setting and exposes them all through one shared
/// instance. The descriptors come in string, bool, int, enum and object kinds. Each is built from a
/// name, an "item:"-prefixed key and a set of ItemKind flags. RegisterProperties first lets the
/// base registry register its own items and then hands over each of the 24 descriptors declared
/// here, once each. Callers reach the descriptors through Instance. The constructor leaves
/// registration to the separate RegisterProperties call.
/// </summary>
internal class BarcodeItemDescriptors : DescriptorRegistryBase
{
    /// <summary>
    /// Returns the static instance created at class initialization. The constructor is internal, so
    /// code outside the assembly cannot create a second registry.
    /// </summary>
    public static BarcodeItemDescriptors Instance
    {
        get
        {
            return instance;
        }
    }

    //Code
    public readonly BarcodeItem Code = new StringField("Code", "item:Code", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

    //AutoCheckSum
    public readonly BarcodeItem AutoCheckSum = new BoolProperty("AutoCheckSum", "item:AutoCheckSum", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

    //Code128CodeSet
    public readonly BarcodeItem Code128CodeSet = new EnumProperty<Code128CodeSet>("Code128CodeSet", "item:Code128CodeSet", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

    /// <summary>
    /// BarcodeType and BarcodeStyle are the only ObjectProperty descriptors here. They hold a
    /// Symbology value and a BarcodeStyleSettings value rather than a string, bool, int or enum.
    /// </summary>
    public readonly BarcodeItem BarcodeType = new ObjectProperty<Symbology>("BarcodeType", "item:BarcodeType", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

    /// <summary>
    /// Declared among the first descriptors but registered near the end of RegisterProperties.
    /// </summary>
    public readonly BarcodeItem BarcodeStyle = new ObjectProperty<BarcodeStyleSettings>("BarcodeStyle", "item:BarcodeStyle", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

    //SecondaryCode
    public readonly BarcodeItem SecondaryCode = new StringField("SecondaryCode", "item:SecondaryCode", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

    //CodabarStartCharacter
    public readonly BarcodeItem CodabarStartCharacter = new EnumProperty<CodabarCharacter>("CodabarStartCharacter", "item:CodabarStartCharacter", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

    //CodabarStopCharacter
    public readonly BarcodeItem CodabarStopCharacter = new EnumProperty<CodabarCharacter>("CodabarStopCharacter", "item:CodabarStopCharacter", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

    //DataMatrixEncodingMode
    public readonly BarcodeItem DataMatrixEncodingMode = new EnumProperty<DataMatrixEncodingMode>("DataMatrixEncodingMode", "item:DataMatrixEncodingMode", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

    //PDF417CompactionMode
    public readonly BarcodeItem PDF417CompactionMode = new EnumProperty<PDF417CompactionMode>("PDF417CompactionMode", "item:PDF417CompactionMode", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

    //PDF417ErrorLevel
    public readonly BarcodeItem PDF417ErrorLevel = new EnumProperty<PDF417ErrorLevel>("PDF417ErrorLevel", "item:PDF417ErrorLevel", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

    //QRCodeErrorLevel
    public readonly BarcodeItem QRCodeErrorLevel = new EnumProperty<QRCodeErrorLevel>("QRCodeErrorLevel", "item:QRCodeErrorLevel", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

    //QRCodeEncodingMode
    public readonly BarcodeItem QRCodeEncodingMode = new EnumProperty<QRCodeEncodingMode>("QRCodeEncodingMode", "item:QRCodeEncodingMode", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

    //PDF417Columns
    public readonly BarcodeItem PDF417Columns = new IntProperty("PDF417Columns", "item:PDF417Columns", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

    //PDF417Rows
    public readonly BarcodeItem PDF417Rows = new IntProperty("PDF417Rows", "item:PDF417Rows", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

	//PDF417Truncate
	public readonly BarcodeItem PDF417Truncate = new BoolProperty("PDF417Truncate", "item:PDF417Truncate", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

	//AztectErrorLevel
	public readonly BarcodeItem AztectErrorLevel = new IntProperty("AztectErrorLevel", "item:AztectErrorLevel", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

	//MacroPDF417LastSegment
	public readonly BarcodeItem MacroPDF417LastSegment = new BoolProperty("MacroPDF417LastSegment", "item:MacroPDF417LastSegment", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

	//MacroPDF417SegmentID
	public readonly BarcodeItem MacroPDF417SegmentID = new IntProperty("MacroPDF417SegmentID", "item:MacroPDF417SegmentID", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

	//MacroPDF417FileID
	public readonly BarcodeItem MacroPDF417FileID = new IntProperty("MacroPDF417FileID", "item:MacroPDF417FileID", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

	//DisplayStartStopCharacter
	public readonly BarcodeItem DisplayStartStopCharacter = new BoolProperty("DisplayStartStopCharacter", "item:DisplayStartStopCharacter", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize | ItemKind.Browse | ItemKind.Edit);

	//AustraliaPostFormatControlCode
	public readonly BarcodeItem AustraliaPostFormatControlCode = new StringField("AustraliaPostFormatControlCode", "item:AustraliaPostFormatControlCode", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize);

	//AustraliaPostSortingCode
	public readonly BarcodeItem AustraliaPostSortingCode = new StringField("AustraliaPostSortingCode", "item:AustraliaPostSortingCode", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize);

	//AustraliaPostCustomerInformationField
	public readonly BarcodeItem AustraliaPostCustomerInformationField = new StringField("AustraliaPostCustomerInformationField", "item:AustraliaPostCustomerInformationField", ItemKind.Design | ItemKind.Runtime | ItemKind.Serialize);

    /// <summary>
    /// Does no work itself. The readonly field initializers fill every descriptor before this body
    /// runs, and registration is a separate step in RegisterProperties.
    /// </summary>
    internal BarcodeItemDescriptors()
    {

    }
	

    /// <summary>
    /// Only fields passed to Register here take part.
    /// </summary>
    internal override void RegisterProperties()
    {
        // The base class registers its items before any descriptor of this class, so they come
        // first in registration order.
        base.RegisterProperties();
        // Registration order follows these calls, not declaration order. For example, BarcodeType
        // is registered second although it is declared fourth.
        this.Register(this.Code);
        this.Register(this.BarcodeType);
        this.Register(this.SecondaryCode);
        this.Register(this.AutoCheckSum);
        this.Register(this.Code128CodeSet);
        this.Register(this.CodabarStartCharacter);
        this.Register(this.CodabarStopCharacter);
        this.Register(this.DataMatrixEncodingMode);
        this.Register(this.PDF417CompactionMode);
        this.Register(this.PDF417ErrorLevel);
        this.Register(this.QRCodeErrorLevel);
        this.Register(this.QRCodeEncodingMode);
        this.Register(this.PDF417Columns); 
        this.Register(this.PDF417Rows);
		this.Register(this.PDF417Truncate);
		this.Register(this.AztectErrorLevel);
		this.Register(this.MacroPDF417LastSegment);
		this.Register(this.MacroPDF417SegmentID);
		this.Register(this.MacroPDF417FileID);
        // BarcodeStyle is registered after the Macro PDF417 descriptors and just before
        // DisplayStartStopCharacter.
        this.Register(this.BarcodeStyle);
        this.Register(this.DisplayStartStopCharacter);
        // The three AustraliaPost descriptors, registered last, carry only the Design, Runtime and
        // Serialize flags. Every other descriptor here also has Browse and Edit.
        this.Register(this.AustraliaPostFormatControlCode);
        this.Register(this.AustraliaPostSortingCode);
        this.Register(this.AustraliaPostCustomerInformationField);
    }

    /// <summary>
    /// The static initializer creates the single registry, and C# runs it before Instance can read
    /// the field. Constructing it runs every readonly descriptor initializer above, so all
    /// descriptor fields are set by the time Instance returns the object.
    /// </summary>
    private static BarcodeItemDescriptors instance = new BarcodeItemDescriptors();
}
