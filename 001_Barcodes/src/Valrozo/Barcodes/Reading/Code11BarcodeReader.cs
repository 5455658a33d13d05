/*
 * Reads Code 11 barcodes through an EncodingBarcodeScanner typed with Code11Barcode and
 * Code11Decoder. Constructors reject a null image or stream and a null or empty path. Read passes
 * 2 to ScanWithLimit and returns the scan results without further processing. Close releases the
 * scanner and clears it, and Dispose and the finalizer call Close.
 */
using System;
using System.Drawing;
using System.IO;


namespace Valrozo.Barcodes.Reading
{
  public sealed class Code11BarcodeReader : IBarcodeReader
  {
    /// <summary>
    /// Null until a constructor with input or a Read overload sets it, and null again after Close.
    /// </summary>
    private EncodingBarcodeScanner<Code11Barcode, Code11Decoder> scanner;


    public Code11BarcodeReader()
    {
    }

    public Code11BarcodeReader(Bitmap image)
    {
      if (image == null)
        throw new ArgumentNullException("image");

      this.scanner = new EncodingBarcodeScanner<Code11Barcode, Code11Decoder>(image);
    }

    public Code11BarcodeReader(string file)
    {
      // Both null and empty paths throw ArgumentNullException.
      if (string.IsNullOrEmpty(file))
        throw new ArgumentNullException("file");

      this.scanner = new EncodingBarcodeScanner<Code11Barcode, Code11Decoder>(file);
    }

    public Code11BarcodeReader(Stream stream)
    {
      if (stream == null)
        throw new ArgumentNullException("stream");

      this.scanner = new EncodingBarcodeScanner<Code11Barcode, Code11Decoder>(stream);
    }


    /// <summary>
    /// A second call does nothing because the field is already null. The finally clears the field
    /// even when ReleaseResources throws.
    /// </summary>
    public void Close()
    {
      try
      {
        if (this.scanner != null)
        {
          this.scanner.ReleaseResources(true);
        }
      }
      finally
      {
        this.scanner = null;
      }
    }

    public void Dispose()
    {
      this.Close();
    }

    public BarcodeObject[] Read()
    {
      // Unlike the Codabar reader, this one returns the codes without trimming them.
      BarcodeObjectList result = this.scanner.ScanWithLimit(2L);

      return result.ToArray();
    }

    public BarcodeObject[] Read(Bitmap image)
    {
      this.scanner = new EncodingBarcodeScanner<Code11Barcode, Code11Decoder>(image);
      return this.Read();
    }

    public BarcodeObject[] Read(string file)
    {
      this.scanner = new EncodingBarcodeScanner<Code11Barcode, Code11Decoder>(file);
      return this.Read();
    }

    public BarcodeObject[] Read(Stream stream)
    {
      this.scanner = new EncodingBarcodeScanner<Code11Barcode, Code11Decoder>(stream);
      return this.Read();
    }


    ~Code11BarcodeReader()
    {
      this.Dispose();
      GC.SuppressFinalize(this);
    }
  }

}
