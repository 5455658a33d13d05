using System;
using System.Drawing;
using System.IO;

namespace Valrozo.Barcodes.Reading;

/// <summary>
///     Scans for and reads <see cref="Standard2Of5Barcode" /> instances.
/// </summary>
public sealed class Standard2Of5BarcodeReader : IBarcodeReader {

    /// <summary>
    /// Null until a constructor with an argument or a Read overload assigns it, and null again
    /// after Close.
    /// </summary>
    private EncodingBarcodeScanner<Standard2Of5Barcode, Standard2Of5Decoder> scanner;


    /// <summary>
    ///     Creates a new instance of the <see cref="Standard2Of5BarcodeReader" /> class.
    /// </summary>
    public Standard2Of5BarcodeReader() {
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="Standard2Of5BarcodeReader" /> class.
    /// </summary>
    /// <param name="image">Source bitmap.</param>
    /// <exception cref="ArgumentNullException"><paramref name="image" /> is null.</exception>
    public Standard2Of5BarcodeReader(Bitmap image) {
        if (image == null) {
            throw new ArgumentNullException(nameof(image));
        }
        this.scanner = new EncodingBarcodeScanner<Standard2Of5Barcode, Standard2Of5Decoder>(image);
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="Standard2Of5BarcodeReader" /> class.
    /// </summary>
    /// <param name="file">Source file name.</param>
    /// <exception cref="ArgumentNullException"><paramref name="file" /> is null or empty.</exception>
    public Standard2Of5BarcodeReader(String file) {
        // String.IsNullOrEmpty means an empty name also throws ArgumentNullException, not
        // ArgumentException.
        if (String.IsNullOrEmpty(file)) {
            throw new ArgumentNullException(nameof(file));
        }
        this.scanner = new EncodingBarcodeScanner<Standard2Of5Barcode, Standard2Of5Decoder>(file);
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="Standard2Of5BarcodeReader" /> class.
    /// </summary>
    /// <param name="stream">Input stream.</param>
    /// <exception cref="ArgumentNullException"><paramref name="stream" /> is null.</exception>
    public Standard2Of5BarcodeReader(Stream stream) {
        if (stream == null) {
            throw new ArgumentNullException(nameof(stream));
        }
        this.scanner = new EncodingBarcodeScanner<Standard2Of5Barcode, Standard2Of5Decoder>(stream);
    }

    /// <summary>
    ///     Closes any associated streams.
    /// </summary>
    public void Close() {
        // The finally clears the field even when Close(true) throws, so a later Close or Dispose
        // never reaches the same scanner twice.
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
    ///     Scans the source image for <see cref="Standard2Of5Barcode" /> instances.
    /// </summary>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read() {
        // Needs a scanner: after the parameterless constructor or after Close, scanner is null and
        // this line throws NullReferenceException. The constant is this reader's own Scan
        // argument; keep it paired with the barcode type if the class is copied.
        var list = this.scanner.Scan(134217728L);
        return list.ToArray();
    }

    /// <summary>
    ///     Scans the source image for <see cref="Standard2Of5Barcode" /> instances.
    /// </summary>
    /// <param name="image">Source image to scan.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(Bitmap image) {
        // Replaces the held scanner, so later Read() and Close() act on this image. Unlike the
        // constructor, no null check is made here.
        this.scanner = new EncodingBarcodeScanner<Standard2Of5Barcode, Standard2Of5Decoder>(image);
        return Read();
    }

    /// <summary>
    ///     Scans the source file for <see cref="Standard2Of5Barcode" /> instances.
    /// </summary>
    /// <param name="file">Source file name.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(String file) {
        this.scanner = new EncodingBarcodeScanner<Standard2Of5Barcode, Standard2Of5Decoder>(file);
        return Read();
    }

    /// <summary>
    ///     Scans the source stream for <see cref="Standard2Of5Barcode" /> instances.
    /// </summary>
    /// <param name="stream">Source stream to scan.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(Stream stream) {
        this.scanner = new EncodingBarcodeScanner<Standard2Of5Barcode, Standard2Of5Decoder>(stream);
        return Read();
    }


    /// <summary>
    ///     Finalizer.
    /// </summary>
    ~Standard2Of5BarcodeReader() {
        // Dispose does not suppress finalization, so this also runs after an explicit Dispose; scanner
        // is null by then and Close does nothing.
        Dispose();
    }
}
