using System;
using System.Drawing;
using System.IO;

namespace Valrozo.Barcodes.Reading;

/// <summary>
///     Scans for and reads <see cref="ITF14Barcode" /> instances.
/// </summary>
public class ITF14BarcodeReader : IBarcodeReader {

    /// <summary>
    /// Null after the parameterless constructor until a Read overload sets it, and null again after
    /// Close.
    /// </summary>
    private EncodingBarcodeScanner<ITF14Barcode, Interleaved2Of5BarcodeDecoder> scanner;


    /// <summary>
    ///     Creates a new instance of the <see cref="ITF14BarcodeReader" />
    ///     class.
    /// </summary>
    public ITF14BarcodeReader() {
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="ITF14BarcodeReader" />
    ///     class.
    /// </summary>
    /// <param name="image">Source bitmap.</param>
    /// <exception cref="ArgumentNullException"><paramref name="image" /> is null.</exception>
    public ITF14BarcodeReader(Bitmap image) {
        // Checked here so a null image fails with ArgumentNullException before the scanner is
        // created.
        if (image == null) {
            throw new ArgumentNullException(nameof(image));
        }
        this.scanner = new EncodingBarcodeScanner<ITF14Barcode, Interleaved2Of5BarcodeDecoder>(image);
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="ITF14BarcodeReader" />
    ///     class.
    /// </summary>
    /// <param name="file">Source file name.</param>
    /// <exception cref="ArgumentNullException"><paramref name="file" /> is null or empty.</exception>
    public ITF14BarcodeReader(String file) {
        // String.IsNullOrEmpty rejects an empty name too, still as ArgumentNullException.
        if (String.IsNullOrEmpty(file)) {
            throw new ArgumentNullException(nameof(file));
        }
        this.scanner = new EncodingBarcodeScanner<ITF14Barcode, Interleaved2Of5BarcodeDecoder>(file);
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="ITF14BarcodeReader" />
    ///     class.
    /// </summary>
    /// <param name="stream">Input stream.</param>
    /// <exception cref="ArgumentNullException"><paramref name="stream" /> is null.</exception>
    public ITF14BarcodeReader(Stream stream) {
        if (stream == null) {
            throw new ArgumentNullException(nameof(stream));
        }
        this.scanner = new EncodingBarcodeScanner<ITF14Barcode, Interleaved2Of5BarcodeDecoder>(stream);
    }

    /// <summary>
    ///     Closes any associated streams.
    /// </summary>
    public void Close() {
        // Setting scanner to null in finally means a failing Close(true) is not retried by a later
        // Close, Dispose or finalizer.
        try {
            if (this.scanner != null) {
                this.scanner.Close(true);
            }
        } finally {
            this.scanner = null;
        }
    }

    /// <summary>
    ///     Releases resources held by the current instance.
    /// </summary>
    public void Dispose() {
        Close();
    }

    /// <summary>
    ///     Scans the source image for <see cref="ITF14Barcode" /> instances.
    /// </summary>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read() {
        // Throws NullReferenceException if no scanner is held, as after the parameterless
        // constructor or Close. The constant is this reader's own Scan argument; keep it with
        // ITF14Barcode.
        var list = this.scanner.Scan(1024L);
        return list.ToArray();
    }

    /// <summary>
    ///     Scans the source image for <see cref="ITF14Barcode" /> instances.
    /// </summary>
    /// <param name="image">Source image to scan.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(Bitmap image) {
        // Replaces the held scanner, so Read() and Close() afterwards use this image. The argument
        // is passed on unchecked.
        this.scanner = new EncodingBarcodeScanner<ITF14Barcode, Interleaved2Of5BarcodeDecoder>(image);
        return Read();
    }

    /// <summary>
    ///     Scans the source file for <see cref="ITF14Barcode" /> instances.
    /// </summary>
    /// <param name="file">Source file name.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(String file) {
        this.scanner = new EncodingBarcodeScanner<ITF14Barcode, Interleaved2Of5BarcodeDecoder>(file);
        return Read();
    }

    /// <summary>
    ///     Scans the source stream for <see cref="ITF14Barcode" /> instances.
    /// </summary>
    /// <param name="stream">Source stream to scan.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(Stream stream) {
        this.scanner = new EncodingBarcodeScanner<ITF14Barcode, Interleaved2Of5BarcodeDecoder>(stream);
        return Read();
    }


    /// <summary>
    ///     Finalizer.
    /// </summary>
    ~ITF14BarcodeReader() {
        // Dispose does not suppress finalization, so this also runs after Dispose; with scanner
        // already null, Close does nothing.
        Dispose();
        GC.SuppressFinalize(this);
    }
}
