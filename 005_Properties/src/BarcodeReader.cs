using System.IO;
using System.Drawing;
using System;

public sealed class BarcodeReader: BarcodeEncoder
{
    #region Object Variables

    private LinearScanner<MessageItem, ScanResult> scanner;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a new instance of the <see cref="BarcodeReader"/> class.
    /// </summary>
    /// <param name="image"> a <see cref="Bitmap"/> instance that contains the barcode</param>
    public BarcodeReader(Bitmap image)
    {
        if (image == null)
        {
            throw new ArgumentNullException("image");
        }

        scanner = new LinearScanner<MessageItem, ScanResult>(image);
    }
        
    /// <summary>
    /// Creates a new instance of the <see cref="BarcodeReader"/> class.
    /// </summary>
    /// <param name="file"> a <see cref="string"/> pointing to an image file containing the barcode</param>
    public BarcodeReader(string file)
    {
        if (String.IsNullOrEmpty(file))
        {
            throw new ArgumentNullException("file");
        }
        
        scanner = new LinearScanner<MessageItem, ScanResult>(file);
    }

    /// <summary>
    /// Creates a new instance of the <see cref="BarcodeReader"/> class.
    /// </summary>
    /// <param name="stream"> a <see cref="Stream"/> instance carrying the image bytes</param>
    public BarcodeReader(Stream stream)
    {
        if (stream == null)
        {
            throw new ArgumentNullException("stream");
        }

        scanner = new LinearScanner<MessageItem, ScanResult>(stream);
    }
    #endregion

  
    public void Close()
    {
        try
        {
            if (scanner != null)
            {
                // Passes true to release the scanner's resources.
                scanner.a(true);
            }
        }
        finally
        {
            // Cleared in finally so later calls never reuse a scanner that is half closed.
            scanner = null;
        }
    }

    public void Dispose()
    {
        this.Close();
    }

    public Barcode[] ReadAll()
    {
        // 4096 is passed as the limit to the scan. ReadAll after Close fails because the scanner
        // is null.
        BarcodeList bars = scanner.b(4096);
        return bars.ToArray();
    }

    Barcode[] BarcodeEncoder.a()
    {
        return this.ReadAll();
    }

    ~BarcodeReader()
    {
        // Runs during finalization, so Close must tolerate being called more than once.
        this.Dispose();
        GC.SuppressFinalize(this);
    }
}
