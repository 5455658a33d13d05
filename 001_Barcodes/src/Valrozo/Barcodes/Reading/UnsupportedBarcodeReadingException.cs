/*
 * Thrown by BarcodeReaderFactory for a type with no reader. Both constructors are internal, so
 * callers can only catch it.
 */
namespace Valrozo.Barcodes.Reading
{
  public class UnsupportedBarcodeReadingException : BarcodeReadingException
  {
    internal UnsupportedBarcodeReadingException(string message)
      : base(message)
    {
    }

    internal UnsupportedBarcodeReadingException()
      : base("Unsupported barcode type reading exception.")
    {
    }
  }
}
