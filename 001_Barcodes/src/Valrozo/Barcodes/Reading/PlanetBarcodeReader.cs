/*
 * Reads Planet postal barcodes through an EncodingBarcodeScanner typed with PlanetBarcode and
 * PostalDecoder. Constructors check their input, and the Read overloads set a new scanner before
 * calling Read(). Read passes 8192 to ScanWithLimit and returns the results unchanged. Close
 * releases the scanner and clears the field, and Dispose and the finalizer call it.
 */
using System;
using System.Drawing;
using System.IO;


namespace Valrozo.Barcodes.Reading
{
  public sealed class PlanetBarcodeReader : IBarcodeReader
  {
    /// <summary>
    /// Read() needs this assigned, and Close sets it back to null.
    /// </summary>
    private EncodingBarcodeScanner<PlanetBarcode, PostalDecoder> scanner;


    public PlanetBarcodeReader()
    {
    }

    public PlanetBarcodeReader(Bitmap image)
    {
      if (image == null)
        throw new ArgumentNullException("image");

      this.scanner = new EncodingBarcodeScanner<PlanetBarcode, PostalDecoder>(image);
    }

    public PlanetBarcodeReader(string file)
    {
      // An empty path is rejected just like null.
      if (string.IsNullOrEmpty(file))
        throw new ArgumentNullException("file");

      this.scanner = new EncodingBarcodeScanner<PlanetBarcode, PostalDecoder>(file);
    }

    public PlanetBarcodeReader(Stream stream)
    {
      if (stream == null)
        throw new ArgumentNullException("stream");

      this.scanner = new EncodingBarcodeScanner<PlanetBarcode, PostalDecoder>(stream);
    }


    public void Close()
    {
      try
      {
        // The null check allows Close to be called more than once.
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
      // Returns the results without post-processing.
      BarcodeObjectList result = this.scanner.ScanWithLimit(8192L);

      return result.ToArray();
    }

    public BarcodeObject[] Read(Bitmap image)
    {
      this.scanner = new EncodingBarcodeScanner<PlanetBarcode, PostalDecoder>(image);
      return this.Read();
    }

    public BarcodeObject[] Read(string file)
    {
      this.scanner = new EncodingBarcodeScanner<PlanetBarcode, PostalDecoder>(file);
      return this.Read();
    }

    public BarcodeObject[] Read(Stream stream)
    {
      this.scanner = new EncodingBarcodeScanner<PlanetBarcode, PostalDecoder>(stream);
      return this.Read();
    }


    ~PlanetBarcodeReader()
    {
      this.Dispose();
      GC.SuppressFinalize(this);
    }
  }
}
