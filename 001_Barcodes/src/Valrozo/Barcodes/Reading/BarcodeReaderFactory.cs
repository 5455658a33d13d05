/*
 * Builds a reader for a given barcode type over either a Bitmap or a string, which each reader's
 * constructor takes as a file path. Both overloads hold the same case list, and each case calls
 * the matching reader's constructor with the argument unchanged. The factory keeps no fields, so
 * each call returns a fresh reader that the caller owns and later closes or disposes. The two
 * overloads differ only on an unknown type: the Bitmap overload puts the type's name in the
 * exception, while the string overload uses the exception's default text.
 */
using Valrozo.Barcodes.Reading;
using System.Drawing;

namespace Valrozo.Barcodes.Reading
{
  public sealed class BarcodeReaderFactory
  {
    /// <summary>
    /// Shared instance. Because the constructor is private, this field is how outside code reaches
    /// the factory. The factory holds no state, so one instance can serve any number of callers.
    /// </summary>
    public static BarcodeReaderFactory Instance = new BarcodeReaderFactory();


    /// <summary>
    /// Private, so no code outside this class can create a factory.
    /// </summary>
    private BarcodeReaderFactory()
    {
    }


    /// <summary>
    /// The factory does not check the image. A null image reaches the chosen reader, and readers
    /// such as CodabarBarcodeReader throw ArgumentNullException for it.
    /// </summary>
    public IBarcodeReader CreateBarcodeReader(BarcodeTypeEnum type, Bitmap image)
    {
      // Every case returns at once, so no case falls through, apart from the two PDF417 labels
      // stacked on one return.
      switch (type)
      {
        case BarcodeTypeEnum.BooklandEAN:
          return new BooklandEANBarcodeReader(image);
        case BarcodeTypeEnum.QRCode:
          return new QRCodeBarcodeReader(image);
        case BarcodeTypeEnum.Code39Standard:
          return new Code39StandardBarcodeReader(image);
        case BarcodeTypeEnum.ISSN:
          return new ISSNBarcodeReader(image);
        case BarcodeTypeEnum.Code11:
          return new Code11BarcodeReader(image);
        case BarcodeTypeEnum.Matrix2Of5:
          return new Matrix2Of5BarcodeReader(image);
        case BarcodeTypeEnum.DataBar:
          return new DataBarBarcodeReader(image);
        case BarcodeTypeEnum.Interleaved2Of5:
          return new Interleaved2Of5BarcodeReader(image);
        case BarcodeTypeEnum.Code93Standard:
          return new Code93StandardBarcodeReader(image);
        case BarcodeTypeEnum.Standard2Of5:
          return new Standard2Of5BarcodeReader(image);
        case BarcodeTypeEnum.DataBarTruncated:
          return new DataBarTrucatedBarcodeReader(image);
        case BarcodeTypeEnum.MSI:
          return new MSIBarcodeReader(image);
        case BarcodeTypeEnum.Code39Extended:
          return new Code39ExtendedBarcodeReader(image);
        case BarcodeTypeEnum.Code128:
          return new Code128BarcodeReader(image);
        case BarcodeTypeEnum.DataMatrix:
          return new DataMatrixReader(image);
        case BarcodeTypeEnum.ISMN:
          return new ISMNBarcodeReader(image);
        case BarcodeTypeEnum.ITF14:
          return new ITF14BarcodeReader(image);
        case BarcodeTypeEnum.PDF417:
        // Both PDF417 variants share one reader, as in the path overload.
        case BarcodeTypeEnum.MacroPDF417:
          return new PDF417BarcodeReader(image);
        case BarcodeTypeEnum.EAN8:
          return new EAN8BarcodeReader(image);
        case BarcodeTypeEnum.UPCE:
          return new UPCEBarcodeReader(image);
        case BarcodeTypeEnum.EAN13:
          return new EAN13BarcodeReader(image);
        case BarcodeTypeEnum.Codabar:
          return new CodabarBarcodeReader(image);
        case BarcodeTypeEnum.EAN14:
          return new EAN14BarcodeReader(image);
        case BarcodeTypeEnum.Code93Extended:
          return new Code93ExtendedBarcodeReader(image);
        case BarcodeTypeEnum.Postnet:
          return new PostnetBarcodeReader(image);
        case BarcodeTypeEnum.Planet:
          return new PlanetBarcodeReader(image);
        case BarcodeTypeEnum.IntelligentMail:
          return new IntelligentMailBarcodeReader(image);
        case BarcodeTypeEnum.AustraliaPost:
          return new AustraliaPostBarcodeReader(image);
        case BarcodeTypeEnum.UPCA:
          return new UPCABarcodeReader(image);
        case BarcodeTypeEnum.DataBarLimited:
          return new DataBarLimitedBarcodeReader(image);
        // Also reached for any integer cast to BarcodeTypeEnum that matches no case above.
        default:
          // The message is only the enum name.
          throw new UnsupportedBarcodeReadingException(type.ToString());
      }
    }

    /// <summary>
    /// Each reader validates the path string itself, and the readers differ. Code11BarcodeReader
    /// rejects both null and empty with ArgumentNullException, while Code39StandardBarcodeReader
    /// rejects only null and passes an empty string on to its scanner.
    /// </summary>
    public IBarcodeReader CreateBarcodeReader(BarcodeTypeEnum type, string image)
    {
      switch (type)
      {
        case BarcodeTypeEnum.BooklandEAN:
          return new BooklandEANBarcodeReader(image);
        case BarcodeTypeEnum.QRCode:
          return new QRCodeBarcodeReader(image);
        case BarcodeTypeEnum.Code39Standard:
          return new Code39StandardBarcodeReader(image);
        case BarcodeTypeEnum.ISSN:
          return new ISSNBarcodeReader(image);
        case BarcodeTypeEnum.Code11:
          return new Code11BarcodeReader(image);
        case BarcodeTypeEnum.Matrix2Of5:
          return new Matrix2Of5BarcodeReader(image);
        case BarcodeTypeEnum.DataBar:
          return new DataBarBarcodeReader(image);
        case BarcodeTypeEnum.Interleaved2Of5:
          return new Interleaved2Of5BarcodeReader(image);
        case BarcodeTypeEnum.Code93Standard:
          return new Code93StandardBarcodeReader(image);
        case BarcodeTypeEnum.Standard2Of5:
          return new Standard2Of5BarcodeReader(image);
        case BarcodeTypeEnum.DataBarTruncated:
          return new DataBarTrucatedBarcodeReader(image);
        case BarcodeTypeEnum.MSI:
          return new MSIBarcodeReader(image);
        case BarcodeTypeEnum.Code39Extended:
          return new Code39ExtendedBarcodeReader(image);
        case BarcodeTypeEnum.Code128:
          return new Code128BarcodeReader(image);
        case BarcodeTypeEnum.DataMatrix:
          return new DataMatrixReader(image);
        case BarcodeTypeEnum.ISMN:
          return new ISMNBarcodeReader(image);
        case BarcodeTypeEnum.ITF14:
          return new ITF14BarcodeReader(image);
        case BarcodeTypeEnum.PDF417:
        // Both PDF417 variants share one reader.
        case BarcodeTypeEnum.MacroPDF417:
          return new PDF417BarcodeReader(image);
        case BarcodeTypeEnum.EAN8:
          return new EAN8BarcodeReader(image);
        case BarcodeTypeEnum.UPCE:
          return new UPCEBarcodeReader(image);
        case BarcodeTypeEnum.EAN13:
          return new EAN13BarcodeReader(image);
        case BarcodeTypeEnum.Codabar:
          return new CodabarBarcodeReader(image);
        case BarcodeTypeEnum.EAN14:
          return new EAN14BarcodeReader(image);
        case BarcodeTypeEnum.Code93Extended:
          return new Code93ExtendedBarcodeReader(image);
        case BarcodeTypeEnum.Postnet:
          return new PostnetBarcodeReader(image);
        case BarcodeTypeEnum.Planet:
          return new PlanetBarcodeReader(image);
        case BarcodeTypeEnum.IntelligentMail:
          return new IntelligentMailBarcodeReader(image);
        case BarcodeTypeEnum.AustraliaPost:
          return new AustraliaPostBarcodeReader(image);
        case BarcodeTypeEnum.UPCA:
          return new UPCABarcodeReader(image);
        case BarcodeTypeEnum.DataBarLimited:
          return new DataBarLimitedBarcodeReader(image);
        // Unlike the Bitmap overload, the message here does not name the type that failed.
        default:
          throw new UnsupportedBarcodeReadingException();
      }
    }
  }
}
