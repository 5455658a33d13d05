/*
 * Reads standard Code 39 barcodes through an EncodingBarcodeScanner typed with
 * Code39StandardBarcode and Code39Decoder. Constructors check their argument, and the Read
 * overloads set a fresh scanner before calling Read(). Read passes 16777216 to ScanWithLimit, the
 * largest constant among these readers, and returns the results unchanged. Close releases and
 * nulls the scanner, and Dispose and the finalizer call Close.
 */
using System;
using System.Drawing;
using System.IO;


namespace Valrozo.Barcodes.Reading
{
  public sealed class Code39StandardBarcodeReader : IBarcodeReader
  {
    /// <summary>
    /// Null after the parameterless constructor and after Close.
    /// </summary>
    private EncodingBarcodeScanner<Code39StandardBarcode, Code39Decoder> scanner;


    public Code39StandardBarcodeReader()
    {
    }

    public Code39StandardBarcodeReader(Bitmap image)
    {
      if (image == null)
        throw new ArgumentNullException("image");

      this.scanner = new EncodingBarcodeScanner<Code39StandardBarcode, Code39Decoder>(image);
    }

    public Code39StandardBarcodeReader(Stream stream)
    {
      if (stream == null)
        throw new ArgumentNullException("stream");

      this.scanner = new EncodingBarcodeScanner<Code39StandardBarcode, Code39Decoder>(stream);
    }

    public Code39StandardBarcodeReader(string file)
    {
      // Only null is rejected here, so an empty path reaches the scanner, unlike the other
      // readers' path checks.
      if (file == null)
        throw new ArgumentNullException("file");

      this.scanner = new EncodingBarcodeScanner<Code39StandardBarcode, Code39Decoder>(file);
    }

    public void Close()
    {
      try
      {
        // The null check lets Close run again without error.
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
      // The results are returned without trimming or filtering.
      BarcodeObjectList result = this.scanner.ScanWithLimit(16777216L);

      return result.ToArray();
    }

    public BarcodeObject[] Read(Bitmap image)
    {
      this.scanner = new EncodingBarcodeScanner<Code39StandardBarcode, Code39Decoder>(image);
      return this.Read();
    }

    public BarcodeObject[] Read(string file)
    {
      this.scanner = new EncodingBarcodeScanner<Code39StandardBarcode, Code39Decoder>(file);
      return this.Read();
    }

    public BarcodeObject[] Read(Stream stream)
    {
      this.scanner = new EncodingBarcodeScanner<Code39StandardBarcode, Code39Decoder>(stream);
      return this.Read();
    }



    ~Code39StandardBarcodeReader()
    {
      this.Dispose();
      GC.SuppressFinalize(this);
    }
  }

}
