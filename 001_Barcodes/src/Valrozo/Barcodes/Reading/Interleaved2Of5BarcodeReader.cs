/*
 * Reads Interleaved 2 of 5 barcodes through an EncodingBarcodeScanner typed with
 * Interleaved2Of5Barcode and Interleaved2Of5BarcodeDecoder. Unlike the other readers here the
 * class is not sealed, so it can be subclassed. Constructors check their input, and each Read
 * overload replaces the scanner and then calls Read(), which passes 512 to ScanWithLimit. Close
 * releases and nulls the scanner, and Dispose and the finalizer call it.
 */
using System;
using System.Drawing;
using System.IO;


namespace Valrozo.Barcodes.Reading
{
  public class Interleaved2Of5BarcodeReader : IBarcodeReader
  {
    /// <summary>
    /// Null until set by a constructor with input or a Read overload, and null again after Close.
    /// </summary>
    private EncodingBarcodeScanner<Interleaved2Of5Barcode, Interleaved2Of5BarcodeDecoder> scanner;


    public Interleaved2Of5BarcodeReader()
    {
    }

    public Interleaved2Of5BarcodeReader(Bitmap image)
    {
      if (image == null)
        throw new ArgumentNullException("image");

      this.scanner = new EncodingBarcodeScanner<Interleaved2Of5Barcode, Interleaved2Of5BarcodeDecoder>(image);
    }

    public Interleaved2Of5BarcodeReader(string file)
    {
      // Null and empty paths both throw ArgumentNullException.
      if (string.IsNullOrEmpty(file))
        throw new ArgumentNullException("file");

      this.scanner = new EncodingBarcodeScanner<Interleaved2Of5Barcode, Interleaved2Of5BarcodeDecoder>(file);
    }

    public Interleaved2Of5BarcodeReader(Stream stream)
    {
      if (stream == null)
        throw new ArgumentNullException("stream");

      this.scanner = new EncodingBarcodeScanner<Interleaved2Of5Barcode, Interleaved2Of5BarcodeDecoder>(stream);
    }


    public void Close()
    {
      try
      {
        // A null field means there is nothing to release, so Close can be repeated.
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
      // Returns the scan results as they are.
      BarcodeObjectList result = this.scanner.ScanWithLimit(512L);

      return result.ToArray();
    }

    public BarcodeObject[] Read(Bitmap image)
    {
      this.scanner = new EncodingBarcodeScanner<Interleaved2Of5Barcode, Interleaved2Of5BarcodeDecoder>(image);
      return this.Read();
    }

    public BarcodeObject[] Read(string file)
    {
      this.scanner = new EncodingBarcodeScanner<Interleaved2Of5Barcode, Interleaved2Of5BarcodeDecoder>(file);
      return this.Read();
    }

    public BarcodeObject[] Read(Stream stream)
    {
      this.scanner = new EncodingBarcodeScanner<Interleaved2Of5Barcode, Interleaved2Of5BarcodeDecoder>(stream);
      return this.Read();
    }

    ~Interleaved2Of5BarcodeReader()
    {
      this.Dispose();
      GC.SuppressFinalize(this);
    }
  }
}
