namespace Valrozo.Barcodes
{
    /// <summary>
    /// Barcode symbologies. The names are stored in XML and listed by the type editor in this order.
    /// </summary>
    public enum BarcodeTypeEnum
    {
        Unknown,
        Supplement,
        Codabar,
        Code11,
        Code128,
        Code39Extended,
        Code93Extended,
        DataMatrix,
        EAN13,
        EAN8,
        Interleaved2Of5,
        ITF14,
        PDF417,
        Planet,
        Postnet,
        QRCode,
        UPCA,
        UPCE,
        Code39Standard,
        Code93Standard,
        MSI,
        Standard2Of5,
        BooklandEAN,
        EAN128,
        EAN14,
        SSCC18,
        MacroPDF417,
        IntelligentMail,
        OneCode,
        PatchCode,
        AustraliaPost,
        DataBar,
        DataBarLimited,
        DataBarTruncated,
        Matrix2Of5,
        DeutschePostIdentcode,
        PZN,
        IATA2Of5,
        USPSMailLabel,
        ISSN,
        ISMN
    }
}

namespace Valrozo.Barcodes
{
    /// <summary>
    /// Error correction level of a PDF417 symbol.
    /// </summary>
    public enum PDF417ErrorLevel
    {
        Level0,
        Level1,
        Level2,
        Level3,
        Level4,
        Level5,
        Level6,
        Level7,
        Level8
    }

    /// <summary>
    /// Where the human readable text goes.
    /// </summary>
    internal enum TextPlacement
    {
        Bottom
    }
}
