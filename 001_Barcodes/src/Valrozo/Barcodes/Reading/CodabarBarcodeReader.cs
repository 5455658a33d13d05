/*
 * Reads Codabar barcodes through an EncodingBarcodeScanner typed with CodabarBarcode and
 * CodabarReader. A constructor or a Read overload assigns the scanner. Read() scans, then strips a
 * leading and a trailing A–D letter from each decoded code and stores them as the start and stop
 * characters. Close releases the scanner and clears the field, and Dispose and the finalizer both
 * go through Close.
 */
using System;
using System.Drawing;
using System.IO;


namespace Valrozo.Barcodes.Reading
{
  public sealed class CodabarBarcodeReader : IBarcodeReader
  {
    /// <summary>
    /// Null after the parameterless constructor or after Close. Read() with no argument needs a
    /// constructor or a Read overload to have set it first.
    /// </summary>
    private EncodingBarcodeScanner<CodabarBarcode, CodabarReader> scanner;

    public CodabarBarcodeReader()
    {
    }

    public CodabarBarcodeReader(Bitmap image)
    {
      if (image == null)
        throw new ArgumentNullException("image");

      scanner = new EncodingBarcodeScanner<CodabarBarcode, CodabarReader>(image);
    }

    public CodabarBarcodeReader(string file)
    {
      if (string.IsNullOrEmpty(file))
        throw new ArgumentNullException("file");

      scanner = new EncodingBarcodeScanner<CodabarBarcode, CodabarReader>(file);
    }

    public CodabarBarcodeReader(Stream stream)
    {
      if (stream == null)
        throw new ArgumentNullException("stream");

      scanner = new EncodingBarcodeScanner<CodabarBarcode, CodabarReader>(stream);
    }


    public void Close()
    {
      try
      {
        if (scanner != null)
        {
          scanner.ReleaseResources(true);
        }
      }
      finally
      {
        scanner = null;
      }
    }

    public void Dispose()
    {
      Close();
    }

    public BarcodeObject[] Read()
    {
      // Each reader in this namespace passes its own constant to ScanWithLimit, and this one
      // passes 1.
      BarcodeObjectList result = scanner.ScanWithLimit(1L);
      var arr = result.ToArray();
      for (int i = 0; i < arr.Length; i++)
      {
        // Entries that are not CodabarBarcode are returned as they are.
        CodabarBarcode barcode = arr[i] as CodabarBarcode;
        if (barcode == null)
          continue;
        // Codes of two or fewer characters keep any A–D letters and get no start or stop
        // character. For example, "AB" comes back unchanged.
        if (barcode.Code.Length <= 2)
          continue;

        int kStartIndex = 0;
        int kLength = barcode.Code.Length;
        // Only uppercase A to D count as start letters, so a lowercase "a" stays part of the code.
        if (barcode.Code[0] >= 'A'
          && barcode.Code[0] <= 'D')
        {
          barcode.StartCharacter = ParseStartStopCharacter(barcode.Code[0]);
          kStartIndex = 1;
          kLength -= 1;
        }

        char last = barcode.Code[barcode.Code.Length - 1];
        if (last >= 'A'
          && last <= 'D')
        {
          barcode.StopCharacter = ParseStartStopCharacter(last);
          // Subtracts the stop letter; a start letter was already subtracted above. For "A1234B",
          // kStartIndex is 1 and kLength is 6 - 1 - 1 = 4, so Code becomes "1234". For "1234B" the
          // values are 0 and 4, also giving "1234".
          kLength -= 1;
        }

        // Changes Code on the objects in arr, so the array returned below holds the trimmed
        // values.
        barcode.Code = barcode.Code.Substring(kStartIndex, kLength);
      }
      return arr;

    }

    /// <summary>
    /// The new scanner stays in the field after this call, so a later Read() or Close works on it.
    /// </summary>
    public BarcodeObject[] Read(Bitmap image)
    {
      scanner = new EncodingBarcodeScanner<CodabarBarcode, CodabarReader>(image);
      return Read();
    }

    public BarcodeObject[] Read(string file)
    {
      scanner = new EncodingBarcodeScanner<CodabarBarcode, CodabarReader>(file);
      return Read();
    }

    public BarcodeObject[] Read(Stream stream)
    {
      scanner = new EncodingBarcodeScanner<CodabarBarcode, CodabarReader>(stream);
      return Read();
    }

    /// <summary>
    /// Runs Close through Dispose, so the scanner is released even if the caller never disposes the
    /// reader.
    /// </summary>
    ~CodabarBarcodeReader()
    {
      Dispose();
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Read only calls this with A–D, so the default branch is not reached from Read.
    /// </summary>
    private CodabarStartStopCharacter ParseStartStopCharacter(char character)
    {
      switch (character)
      {
        case 'A':
          return CodabarStartStopCharacter.A;
        case 'B':
          return CodabarStartStopCharacter.B;
        case 'C':
          return CodabarStartStopCharacter.C;
        case 'D':
          return CodabarStartStopCharacter.D;
        default:
          return CodabarStartStopCharacter.A;
      }
    }
  }
}
