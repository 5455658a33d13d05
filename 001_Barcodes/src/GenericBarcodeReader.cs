/*
 * Scans a bitmap, file or stream for barcodes, with the input fixed when the reader is built. Each
 * constructor checks its argument, creates the scanner and sets its evaluation limit to -1. Read()
 * scans and returns the results as an array, while the Read overloads that take an input always
 * throw NotSupportedException. Close releases the scanner and clears the field, and Dispose and
 * the finalizer both call it.
 */
using System;
using System.Drawing;
using System.IO;
using Valrozo.Barcodes;
using Valrozo.Barcodes.Reading;
internal class GenericBarcodeReader : IBarcodeReader {
    private BitmapBarcodeScanner<BarcodeObject> scanner;
    public GenericBarcodeReader(Bitmap image)
    {
        if (image == null)
        {
            throw new ArgumentNullException("image");
        }
        this.scanner = new BitmapBarcodeScanner<BarcodeObject>(image);
        this.scanner.SetEvaluationLimit(-1L);
    }

    public GenericBarcodeReader(string file)
    {
        if (string.IsNullOrEmpty(file))
        {
            throw new ArgumentNullException("file");
        }
        this.scanner = new BitmapBarcodeScanner<BarcodeObject>(file);
        this.scanner.SetEvaluationLimit(-1L);
    }

    public GenericBarcodeReader(Stream stream)
    {
        if (stream == null)
        {
            throw new ArgumentNullException("stream");
        }
        this.scanner = new BitmapBarcodeScanner<BarcodeObject>(stream);
        this.scanner.SetEvaluationLimit(-1L);
    }

    public virtual void Close()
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
            // Cleared in finally so a failed release still closes the reader; Read() uses this
            // field, so it has to come before Close.
            this.scanner = null;
        }
    }

    public void Dispose()
    {
        this.Close();
    }

    public BarcodeObject[] Read()
    {
        BarcodeObjectList results = this.scanner.Scan();
        return results.ToArray();
    }

    public BarcodeObject[] Read(Bitmap image)
    {
        throw new NotSupportedException();
    }

    public BarcodeObject[] Read(string file)
    {
        throw new NotSupportedException();
    }

    public BarcodeObject[] Read(Stream stream)
    {
        throw new NotSupportedException();
    }

    ~GenericBarcodeReader()
    {
        this.Dispose();
        GC.SuppressFinalize(this);
    }
}
