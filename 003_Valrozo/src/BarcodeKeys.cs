/// <summary>
/// Holds the names of the custom properties that carry barcode settings. Every key is its section
/// name, a dot, then the setting name, for example "BarcodeStyle" + "." + "ImageWidth" gives
/// "BarcodeStyle.ImageWidth".
/// </summary>
internal class BarcodeKeys
{
    #region Constants

    /// <summary>
    ///     The name of the custom property in BarcodeReportItems
    ///     that defines the style of the Barcode.
    /// </summary>
    public const string StyleSection = "BarcodeStyle";

    /// <summary>
    ///     The name of the custom property in BarcodeReportItems
    ///     that defines the Barcode schema they represent.
    /// </summary>
    public const string SchemaSection = "BarcodeSchema";

    /// <summary>
    ///     The name of the custom property in BarcodeReportItems
    ///     that defines the type of the report item.
    /// </summary>
    public const string ReportItemSection = "BarcodeReportItem";

    /// <summary>
    ///      The name of the custom property in report
    ///      that defines the license code of the library.
    /// </summary>
    public const string LicenseSection = "BarcodeLicense";

    #endregion Constants

    #region Helper Classes

    /// <summary>
    /// Keys under the licence section. No key here is in the standard property list of
    /// BarcodeReportItems, so a bulk copy never moves the licence code.
    /// </summary>
    public class LicenseKeys {
        #region Constants

        /// <summary>
        /// Keeps the section prefix so that the key stays apart from keys with the same setting
        /// name in other sections.
        /// </summary>
        public const string LicenseCodeKey = "BarcodeLicense.LicenseCode";

        #endregion
    }

    /// <summary>
    ///     the constant definitions of properties provided by the style of the Barcode in
    ///     BarcodeReportItem.
    /// </summary>
    public class StyleKeys {
        #region Constants

        /// <summary>
        ///     Determines how the barcode image is fit relative to it container.
        /// </summary>
        public const string ImageFitMode = "BarcodeStyle.ImageFitMode";

        /// <summary>
        /// The style keys below are all in the standard property list, so a bulk copy moves each of
        /// them between stores and barcodes.
        /// </summary>
        public const string ImageWidth = "BarcodeStyle.ImageWidth";

        public const string ImageHeight = "BarcodeStyle.ImageHeight";

        /// <summary>
        /// Stored as text like every other key, and parsed only by whatever reads it from the
        /// store.
        /// </summary>
        public const string BarHeight = "BarcodeStyle.BarHeight";

        public const string TextFont = "BarcodeStyle.TextFont";

        public const string TextVisible = "BarcodeStyle.TextVisible";

        public const string TextColor = "BarcodeStyle.TextColor";

        public const string TextAlignment = "BarcodeStyle.TextAlignment";

        public const string BackgroundColor = "BarcodeStyle.BackgroundColor";

        public const string ForeColor = "BarcodeStyle.ForeColor";

        public const string RotationAngle = "BarcodeStyle.RotationAngle";

        public const string GraphicsUnit = "BarcodeStyle.GraphicsUnit";

        public const string WideNarrowRatio = "BarcodeStyle.WideNarrowRatio";

        public const string AspectRatio = "BarcodeStyle.AspectRatio";

        public const string TextSpace = "BarcodeStyle.TextSpace";

        /// <summary>
        /// Kept apart from BarHeight because both keys are copied on their own and one never stands
        /// in for the other.
        /// </summary>
        public const string SecondaryBarHeight = "BarcodeStyle.SecondaryBarHeight";

        public const string SupplementSpace = "BarcodeStyle.SupplementSpace";

        /// <summary>
        /// Matched by the exact string, so renaming the text after the prefix makes stored values
        /// under the old name unreadable.
        /// </summary>
        public const string Dimension = "BarcodeStyle.Dimension";

        public const string Border = "BarcodeStyle.Border";

        public const string BottomLabel = "BarcodeStyle.BottomLabel";

        public const string TopLabel = "BarcodeStyle.TopLabel";

        public const string Margins = "BarcodeStyle.Margins";

        /// <summary>
        /// This is the last entry of the standard property list.
        /// </summary>
        public const string Resolution = "BarcodeStyle.Resolution";

        #endregion Constants
    }

    /// <summary>
    ///     the constant definitions of properties of provided by Barcode schema in
    ///     BarcodeReportItem.
    /// </summary>
    public class SchemaKeys {
        #region Constants

        /// <summary>
        ///     Indicates the value of the barcode.
        /// </summary>
        public const string Code = "BarcodeSchema.Code";

        /// <summary>
        ///     Indicates whether or not a check sum is auto generated and append to end
        ///     of the barcode.
        /// </summary>
        public const string AutoCheckSum = "BarcodeSchema.AutoCheckSum";

        /// <summary>
        ///     Indicates the code page of the barcode.
        /// </summary>
        public const string Code128CharacterSet = "BarcodeSchema.Code128CharacterSet";

        /// <summary>
        ///     Specify the type of the barcode.
        /// </summary>
        public const string BarcodeType = "BarcodeSchema.BarcodeType";

        /// <summary>
        ///     The name of the style to apply to BarcodeReportItem.
        /// </summary>
        public const string BarcodeStyle = "BarcodeSchema.BarcodeStyle";

        /// <summary>
        ///     Specifies the Secondary Code of the barcode. It might be necessary in
        ///     some barcode schemas.
        /// </summary>
        public const string SecondaryCode = "BarcodeSchema.SecondaryCode";

        /// <summary>
        ///     The start character in CodaBar schema.
        /// </summary>
        public const string CodabarStartCharacter = "BarcodeSchema.CodabarStartCharacter";

        /// <summary>
        ///     The stop character in CodaBar schema.
        /// </summary>
        public const string CodabarStopCharacter = "BarcodeSchema.CodabarStopCharacter";

        /// <summary>
        ///     Specifies the encoding mode of Data Matrix schema.
        /// </summary>
        public const string DataMatrixEncodingMode = "BarcodeSchema.DataMatrixEncodingMode";

        /// <summary>
        ///     Specifies the compaction mode of PDF417 and MacroPDF417 barcode schemas.
        /// </summary>
        public const string PDF417CompactionMode = "BarcodeSchema.PDF417CompactionMode";

        /// <summary>
        ///     Specifies the number of error checking codewords in PDF417 and
        ///     MacroPDF417 barcode schemas.
        /// </summary>
        public const string PDF417ErrorLevel = "BarcodeSchema.PDF417ErrorLevel";

        /// <summary>
        ///     Specifies the number of error checking codewords in QR-Code  barcode
        ///     schema.
        /// </summary>
        public const string QRCodeErrorLevel = "BarcodeSchema.QRCodeErrorLevel";

        /// <summary>
        ///     Specifies the Encoding Mode of QR-Code  barcode
        ///     schema.
        /// </summary>
        public const string QRCodeEncodingMode = "BarcodeSchema.QRCodeEncodingMode";

        /// <summary>
        ///     Specifies the number of PDF417 columns.
        /// </summary>
        public const string PDF417Columns = "BarcodeSchema.PDF417Columns";

        /// <summary>
        ///     Specifies the number of PDF417 rows.
        /// </summary>
        public const string PDF417Rows = "BarcodeSchema.PDF417Rows";

        /// <summary>
        ///     Specifies the error level of Aztec barcode schema.
        /// </summary>
        public const string AztecErrorLevel = "BarcodeSchema.AztectErrorLevel";

        /// <summary>
        ///     Indicates whether or not current MacroPDF417 barcode is the last segment.
        /// </summary>
        public const string MacroPDF417LastSegment = "BarcodeSchema.MacroPDF417LastSegment";

        /// <summary>
        ///     The segment identifier of current MacroPDF417 barcode.
        /// </summary>
        public const string MacroPDF417SegmentID = "BarcodeSchema.MacroPDF417SegmentID";

        /// <summary>
        ///     The file identifier of MacroPDF417 barcode series.
        /// </summary>
        public const string MacroPDF417FileID = "BarcodeSchema.MacroPDF417FileID";

        /// <summary>
        ///     Indicates whether or not current PDF417 barcode is truncated.
        /// </summary>
        public const string PDF417Truncate = "BarcodeSchema.PDF417Truncate";

        #endregion Constants
    }

    /// <summary>
    ///     the constant definitions providing property definitions of properties exposed by the
    ///     BarcodeReportItem.
    /// </summary>
    public class ReportItemKeys {
        #region Constants

        /// <summary>
        /// The only key in its section. It is not in the standard property list, so callers must
        /// read or copy it one key at a time.
        /// </summary>
        public const string ImageRenderFormat = "BarcodeReportItem.ImageRenderFormat";

        #endregion Constants
    }

    #endregion
}
