/*
 * Reads Code 39 Extended barcodes through an EncodingBarcodeScanner typed with
 * Code39ExtendedBarcode and Code39ExtendedDecoder. Each input kind has a constructor that checks
 * its argument, and a matching Read overload that swaps in a new scanner and scans it. Read passes
 * 16 to ScanWithLimit and returns the results without changes. Close releases and nulls the
 * scanner, and Dispose and the finalizer rely on it.
 */
using System;
using System.Drawing;
using System.IO;


namespace Valrozo.Barcodes.Reading
{
  public sealed class Code39ExtendedBarcodeReader : IBarcodeReader
  {
    /// <summary>
    /// Shared by Read and Close. A Read overload replaces it, and Close sets it to null.
    /// </summary>
    private EncodingBarcodeScanner<Code39ExtendedBarcode, Code39ExtendedDecoder> scanner;


    public Code39ExtendedBarcodeReader()
    {
    }

    public Code39ExtendedBarcodeReader(Bitmap image)
    {
      if (image == null)
        throw new ArgumentNullException("image");

      this.scanner = new EncodingBarcodeScanner<Code39ExtendedBarcode, Code39ExtendedDecoder>(image);
    }

    public Code39ExtendedBarcodeReader(string file)
    {
      // A null or empty path throws ArgumentNullException before any scanner exists.
      if (string.IsNullOrEmpty(file))
        throw new ArgumentNullException("file");

      this.scanner = new EncodingBarcodeScanner<Code39ExtendedBarcode, Code39ExtendedDecoder>(file);
    }

    public Code39ExtendedBarcodeReader(Stream stream)
    {
      if (stream == null)
        throw new ArgumentNullException("stream");

      this.scanner = new EncodingBarcodeScanner<Code39ExtendedBarcode, Code39ExtendedDecoder>(stream);
    }


    public void Close()
    {
      try
      {
        // Skipping release on null lets Close run more than once, and lets it follow the
        // parameterless constructor.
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
      // The results go back exactly as the scanner produced them.
      BarcodeObjectList result = this.scanner.ScanWithLimit(16L);

      return result.ToArray();
    }

    public BarcodeObject[] Read(Bitmap image)
    {
      this.scanner = new EncodingBarcodeScanner<Code39ExtendedBarcode, Code39ExtendedDecoder>(image);
      return this.Read();
    }

    public BarcodeObject[] Read(string file)
    {
      this.scanner = new EncodingBarcodeScanner<Code39ExtendedBarcode, Code39ExtendedDecoder>(file);
      return this.Read();
    }

    public BarcodeObject[] Read(Stream stream)
    {
      this.scanner = new EncodingBarcodeScanner<Code39ExtendedBarcode, Code39ExtendedDecoder>(stream);
      return this.Read();
    }


    ~Code39ExtendedBarcodeReader()
    {
      this.Dispose();
      GC.SuppressFinalize(this);
    }
  }

}
