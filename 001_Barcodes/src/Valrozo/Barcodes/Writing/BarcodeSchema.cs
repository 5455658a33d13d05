/*
 * Describes the barcode object's settable properties as a schema and keeps one shared schema
 * instance for lookups. Each public field is a typed property definition with a display name, an
 * "item:"-prefixed URI and access flags. RegisterProperties adds every one of the 20 definitions
 * to the schema after the inherited base properties. Callers read the definitions through
 * Instance, for example when testing or reading a barcode's property bag with IsSet and GetValue.
 */
namespace Valrozo.Barcodes.Writing
{
    /// <summary>
    /// Defines all properties of the complex barcode type and additional base properties.
    /// </summary>
    public class BarcodeSchema : ObjectSchema
    {
        /// <summary>
        /// Returns the single static instance, so every caller shares the same PropertyDefinition
        /// objects and can compare them by reference.
        /// </summary>
        public static BarcodeSchema Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Each definition below pairs a display name with the same name prefixed by "item:" as its
        /// URI. All 20 share the same five flags: CanSet, CanUpdate, CanDelete, CanCreate and
        /// CanFind.
        /// </summary>
        public readonly PropertyDefinition Code = new StringProperty("Code", "item:Code", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);
        public readonly PropertyDefinition AutoCheckSum = new BoolProperty("AutoCheckSum", "item:AutoCheckSum", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);
        /// <summary>
        /// The field is called Code128CharacterSet, but the property's name and URI use
        /// "Code128CodeSet", so anything looking the property up by name or URI must use that
        /// spelling.
        /// </summary>
        public readonly PropertyDefinition Code128CharacterSet = new EnumProperty<Code128CharacterSet>("Code128CodeSet", "item:Code128CodeSet", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);
        /// <summary>
        /// The type argument is qualified with Writing because, inside this class, the bare names
        /// BarcodeType and BarcodeStyle refer to these fields rather than to the types.
        /// </summary>
        public readonly PropertyDefinition BarcodeType = new ObjectProperty<Writing.BarcodeType>("BarcodeType", "item:BarcodeType", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);
        public readonly PropertyDefinition BarcodeStyle = new ObjectProperty<Writing.BarcodeStyle>("BarcodeStyle", "item:BarcodeStyle", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);
        public readonly PropertyDefinition SecondaryCode = new StringProperty("SecondaryCode", "item:SecondaryCode", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);
        public readonly PropertyDefinition CodabarStartCharacter = new EnumProperty<CodabarStartStopCharacter>("CodabarStartCharacter", "item:CodabarStartCharacter", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);
        public readonly PropertyDefinition CodabarStopCharacter = new EnumProperty<CodabarStartStopCharacter>("CodabarStopCharacter", "item:CodabarStopCharacter", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);
        public readonly PropertyDefinition DataMatrixEncodingMode = new EnumProperty<DataMatrixEncodingMode>("DataMatrixEncodingMode", "item:DataMatrixEncodingMode", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);
        public readonly PropertyDefinition PDF417CompactionMode = new EnumProperty<PDF417CompactionMode>("PDF417CompactionMode", "item:PDF417CompactionMode", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);
        public readonly PropertyDefinition PDF417ErrorLevel = new EnumProperty<PDF417ErrorLevel>("PDF417ErrorLevel", "item:PDF417ErrorLevel", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);
        public readonly PropertyDefinition QRCodeErrorLevel = new EnumProperty<QRCodeErrorLevel>("QRCodeErrorLevel", "item:QRCodeErrorLevel", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);
        public readonly PropertyDefinition QRCodeEncodingMode = new EnumProperty<QRCodeEncodingMode>("QRCodeEncodingMode", "item:QRCodeEncodingMode", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);
        /// <summary>
        /// Column and row counts are plain Int32 values, and no range is checked here.
        /// </summary>
        public readonly PropertyDefinition PDF417Columns = new Int32Property("PDF417Columns", "item:PDF417Columns", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);
        public readonly PropertyDefinition PDF417Rows = new Int32Property("PDF417Rows", "item:PDF417Rows", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);
        /// <summary>
        /// This error level is stored as an Int32, unlike the PDF417 and QR code error levels,
        /// which use enum properties.
        /// </summary>
        public readonly PropertyDefinition AztectErrorLevel = new Int32Property("AztectErrorLevel", "item:AztectErrorLevel", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);
        /// <summary>
        /// These three properties carry the Macro PDF417 segment data: a last-segment flag, a
        /// segment ID and a file ID.
        /// </summary>
        public readonly PropertyDefinition MacroPDF417LastSegment = new BoolProperty("MacroPDF417LastSegment", "item:MacroPDF417LastSegment", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);
        public readonly PropertyDefinition MacroPDF417SegmentID = new Int32Property("MacroPDF417SegmentID", "item:MacroPDF417SegmentID", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);
        public readonly PropertyDefinition MacroPDF417FileID = new Int32Property("MacroPDF417FileID", "item:MacroPDF417FileID", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);
        public readonly PropertyDefinition PDF417Truncate = new BoolProperty("PDF417Truncate", "item:PDF417Truncate", PropertyDefinition.Flags.CanSet | PropertyDefinition.Flags.CanUpdate | PropertyDefinition.Flags.CanDelete | PropertyDefinition.Flags.CanCreate | PropertyDefinition.Flags.CanFind);

        /// <summary>
        /// The constructor is internal, so code outside this assembly can only reach the schema
        /// through Instance. The field initializers above run before this empty body, so every
        /// definition exists once construction finishes.
        /// </summary>
        internal BarcodeSchema()
        {

        }

        /// <summary>
        /// Calling the base implementation first registers the inherited base properties before any
        /// barcode-specific ones.
        /// </summary>
        internal override void RegisterProperties()
        {
            base.RegisterProperties();

            // Registration order differs from declaration order: BarcodeType comes second here,
            // and BarcodeStyle is added last. A definition that is declared but never registered
            // here would not be known to the schema.
            RegisterProperty(Code);
            RegisterProperty(BarcodeType);
            RegisterProperty(SecondaryCode);
            RegisterProperty(AutoCheckSum);
            RegisterProperty(Code128CharacterSet);
            RegisterProperty(CodabarStartCharacter);
            RegisterProperty(CodabarStopCharacter);
            RegisterProperty(DataMatrixEncodingMode);
            RegisterProperty(PDF417CompactionMode);
            RegisterProperty(PDF417ErrorLevel);
            RegisterProperty(QRCodeErrorLevel);
            RegisterProperty(QRCodeEncodingMode);
            RegisterProperty(PDF417Columns);
            RegisterProperty(PDF417Rows);
            RegisterProperty(PDF417Truncate);

            // The Aztec error level and the Macro PDF417 properties come after the general 2D
            // settings, and BarcodeStyle follows them.
            RegisterProperty(AztectErrorLevel);
            RegisterProperty(MacroPDF417LastSegment);
            RegisterProperty(MacroPDF417SegmentID);
            RegisterProperty(MacroPDF417FileID);

            RegisterProperty(BarcodeStyle);
        }


        /// <summary>
        /// A static field initializer runs before Instance is first read, so Instance never returns
        /// null.
        /// </summary>
        static BarcodeSchema _instance = new BarcodeSchema();


    }
}
