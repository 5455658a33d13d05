/*
 * Reads Data Matrix symbols from a bitmap, file or stream through one scanner field that the
 * input-taking constructors and Read overloads set. Read() scans with a limit of 64 and returns
 * the found objects as an array. The Read overloads that take an input build a new scanner first
 * and then call Read(). Close releases the scanner's resources and clears the field, and Dispose
 * and the finalizer both go through Close.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel.Design.Serialization;
using Valrozo.Barcodes;
using Valrozo.Barcodes.Reading;

internal sealed class DataMatrixReader : IBarcodeReader
{
    private EncodingBarcodeScanner<DataMatrixBarcode, DataMatrixDecoder> scanner;

    /// <summary>
    /// Leaves the scanner null, so one of the input-taking Read overloads has to be called before
    /// Read().
    /// </summary>
    public DataMatrixReader()
    {
    }

    public DataMatrixReader(Bitmap image)
    {
        if (image == null)
        {
            throw new ArgumentNullException("image");
        }
        this.scanner = new EncodingBarcodeScanner<DataMatrixBarcode, DataMatrixDecoder>(image);
    }

    public DataMatrixReader(string file)
    {
        if (string.IsNullOrEmpty(file))
        {
            throw new ArgumentNullException("file");
        }
        this.scanner = new EncodingBarcodeScanner<DataMatrixBarcode, DataMatrixDecoder>(file);
    }

    public DataMatrixReader(Stream stream)
    {
        if (stream == null)
        {
            throw new ArgumentNullException("stream");
        }
        this.scanner = new EncodingBarcodeScanner<DataMatrixBarcode, DataMatrixDecoder>(stream);
    }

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
            // Cleared in finally so the reader ends up closed even when release throws, and a
            // second Close finds null and does nothing.
            this.scanner = null;
        }
    }

    public void Dispose()
    {
        this.Close();
    }

    public BarcodeObject[] Read()
    {
        // 64 is passed as the scan limit, and the returned list is copied out as an array.
        BarcodeObjectList results = this.scanner.ScanWithLimit(64L);
        return results.ToArray();
    }

    public BarcodeObject[] Read(Bitmap image)
    {
        this.scanner = new EncodingBarcodeScanner<DataMatrixBarcode, DataMatrixDecoder>(image);
        return this.Read();
    }

    public BarcodeObject[] Read(string file)
    {
        this.scanner = new EncodingBarcodeScanner<DataMatrixBarcode, DataMatrixDecoder>(file);
        return this.Read();
    }

    public BarcodeObject[] Read(Stream stream)
    {
        this.scanner = new EncodingBarcodeScanner<DataMatrixBarcode, DataMatrixDecoder>(stream);
        return this.Read();
    }

    ~DataMatrixReader()
    {
        this.Dispose();
        GC.SuppressFinalize(this);
    }
}
