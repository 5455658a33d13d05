using System.Collections;
using Valrozo.Barcodes;
using Valrozo.Barcodes.Writing.WindowsForms;

/// <summary>
/// The names under which the reader classes call the scanner.
/// </summary>
internal partial class BitmapBarcodeScanner<TBarcode>
{
    internal BarcodeObjectList Scan(long limit) { return ScanWithLimit(limit); }
    internal void Close(bool disposing) { ReleaseResources(disposing); }
    internal void Dispose() { ReleaseResources(true); }
    internal void Dispose(bool disposing) { ReleaseResources(disposing); }
}

/// <summary>Pattern tables and row state of the EAN-13 decoder.</summary>
internal partial class Ean13Reader
{
    private static Hashtable patternTable;
    private static Hashtable parityTable;
    private DigitList digits;
    private int scale;
}

/// <summary>Pattern table and row state of the EAN-8 decoder.</summary>
internal partial class Ean8Reader
{
    private static Hashtable patternTable;
    private DigitList digits;
    private int scale;
}

namespace Valrozo.Barcodes.Reading
{
    public sealed partial class EAN13BarcodeReader
    {
        private EncodingBarcodeScanner<EAN13Barcode, Ean13Reader> scanner;
    }

    public sealed partial class EAN8BarcodeReader
    {
        private EncodingBarcodeScanner<EAN8Barcode, Ean8Reader> scanner;
    }

    public sealed partial class UPCABarcodeReader
    {
        private EncodingBarcodeScanner<UPCABarcode, UpcADecoder> scanner;
    }

    public sealed partial class BooklandEANBarcodeReader
    {
        private EncodingBarcodeScanner<BooklandEANBarcode, BooklandDecoder> scanner;
    }

    public sealed partial class ISSNBarcodeReader
    {
        private EncodingBarcodeScanner<ISSNBarcode, ExtendedEan13Reader> scanner;
    }

    public sealed partial class ISMNBarcodeReader
    {
        private EncodingBarcodeScanner<ISMNBarcode, IsmnDecoder> scanner;
    }
}
