/*
 * Reads Code 128 barcodes through an EncodingBarcodeScanner typed with Code128Barcode and StepBase
 * as its decoder type. A constructor or Read overload sets the scanner. Read passes 4 to
 * ScanWithLimit and returns the array as is. Close releases and nulls the scanner, and Dispose and
 * the finalizer call Close.
 */
using System;
using System.Drawing;
using System.IO;


namespace Valrozo.Barcodes.Reading
{
  public sealed class Code128BarcodeReader : IBarcodeReader
  {
    /// <summary>
    /// The second type argument is StepBase itself, not a Code 128 decoder class.
    /// </summary>
    private EncodingBarcodeScanner<Code128Barcode, StepBase> scanner;


    public Code128BarcodeReader()
    {
    }

    public Code128BarcodeReader(Bitmap image)
    {
      if (image == null)
        throw new ArgumentNullException("image");

      this.scanner = new EncodingBarcodeScanner<Code128Barcode, StepBase>(image);
    }

    public Code128BarcodeReader(string file)
    {
      if (string.IsNullOrEmpty(file))
        throw new ArgumentNullException("file");

      this.scanner = new EncodingBarcodeScanner<Code128Barcode, StepBase>(file);
    }

    public Code128BarcodeReader(Stream stream)
    {
      if (stream == null)
        throw new ArgumentNullException("stream");

      this.scanner = new EncodingBarcodeScanner<Code128Barcode, StepBase>(stream);
    }


    public void Close()
    {
      try
      {
        // The null check lets Close run after an earlier Close or after the parameterless
        // constructor.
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
      BarcodeObjectList result = this.scanner.ScanWithLimit(4L);

      return result.ToArray();
    }

    public BarcodeObject[] Read(Bitmap image)
    {
      this.scanner = new EncodingBarcodeScanner<Code128Barcode, StepBase>(image);
      return this.Read();
    }

    public BarcodeObject[] Read(string file)
    {
      this.scanner = new EncodingBarcodeScanner<Code128Barcode, StepBase>(file);
      return this.Read();
    }

    public BarcodeObject[] Read(Stream stream)
    {
      this.scanner = new EncodingBarcodeScanner<Code128Barcode, StepBase>(stream);
      return this.Read();
    }


    /// <summary>
    /// Calls Dispose only. Unlike most readers here, it does not call GC.SuppressFinalize.
    /// </summary>
    ~Code128BarcodeReader()
    {
      this.Dispose();
    }
  }

}
