/*
 * Reads Code 93 Extended barcodes through an EncodingBarcodeScanner typed with
 * Code93ExtendedBarcode and Code93ExtendedBarcodeDecoder. Constructors validate their input, and
 * the Read overloads assign a new scanner and then scan. Read passes 32 to ScanWithLimit and
 * returns the results directly. Close releases and clears the scanner, Dispose calls Close, and
 * the finalizer calls Dispose without GC.SuppressFinalize.
 */
using System;
using System.Drawing;
using System.IO;


namespace Valrozo.Barcodes.Reading
{
  public sealed class Code93ExtendedBarcodeReader : IBarcodeReader
  {
    /// <summary>
    /// Read() needs this set by a constructor with input or by a Read overload.
    /// </summary>
    private EncodingBarcodeScanner<Code93ExtendedBarcode, Code93ExtendedBarcodeDecoder> scanner;


    public Code93ExtendedBarcodeReader()
    {
    }

    public Code93ExtendedBarcodeReader(Bitmap image)
    {
      if (image == null)
        throw new ArgumentNullException("image");

      this.scanner = new EncodingBarcodeScanner<Code93ExtendedBarcode, Code93ExtendedBarcodeDecoder>(image);
    }

    public Code93ExtendedBarcodeReader(string file)
    {
      // A null or empty path throws ArgumentNullException.
      if (string.IsNullOrEmpty(file))
        throw new ArgumentNullException("file");

      this.scanner = new EncodingBarcodeScanner<Code93ExtendedBarcode, Code93ExtendedBarcodeDecoder>(file);
    }

    public Code93ExtendedBarcodeReader(Stream stream)
    {
      if (stream == null)
        throw new ArgumentNullException("stream");

      this.scanner = new EncodingBarcodeScanner<Code93ExtendedBarcode, Code93ExtendedBarcodeDecoder>(stream);
    }


    public void Close()
    {
      try
      {
        // Guarded so that closing twice, or closing after the parameterless constructor, skips the
        // release.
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
      // No post-processing of codes takes place here.
      BarcodeObjectList result = this.scanner.ScanWithLimit(32L);
      return result.ToArray();
    }

    public BarcodeObject[] Read(Bitmap image)
    {
      this.scanner = new EncodingBarcodeScanner<Code93ExtendedBarcode, Code93ExtendedBarcodeDecoder>(image);
      return this.Read();
    }

    public BarcodeObject[] Read(string file)
    {
      this.scanner = new EncodingBarcodeScanner<Code93ExtendedBarcode, Code93ExtendedBarcodeDecoder>(file);
      return this.Read();
    }

    public BarcodeObject[] Read(Stream stream)
    {
      this.scanner = new EncodingBarcodeScanner<Code93ExtendedBarcode, Code93ExtendedBarcodeDecoder>(stream);
      return this.Read();
    }


    /// <summary>
    /// Releases the scanner if the caller never disposed the reader.
    /// </summary>
    ~Code93ExtendedBarcodeReader()
    {
      this.Dispose();
    }
  }

}
