using System;
using System.Drawing;
using System.IO;

namespace Valrozo.Barcodes.Reading;

/// <summary>
///     Scans for and reads <see cref="BooklandEANBarcode" /> instances.
/// </summary>
public sealed partial class BooklandEANBarcodeReader : IBarcodeReader {

    /// <summary>
    ///     Creates a new instance of the <see cref="BooklandEANBarcodeReader" /> class.
    /// </summary>
    public BooklandEANBarcodeReader() {
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="BooklandEANBarcodeReader" /> class.
    /// </summary>
    /// <param name="image">Source bitmap.</param>
    /// <exception cref="ArgumentNullException"><paramref name="image" /> is null.</exception>
    public BooklandEANBarcodeReader(Bitmap image) {
        // Checked here so a null image fails before any scanner is built.
        if (image == null) {
            throw new ArgumentNullException(nameof(image));
        }
        this.scanner = new EncodingBarcodeScanner<BooklandEANBarcode, BooklandDecoder>(image);
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="BooklandEANBarcodeReader" /> class.
    /// </summary>
    /// <param name="file">Source file name.</param>
    /// <exception cref="ArgumentNullException"><paramref name="file" /> is null or empty.</exception>
    public BooklandEANBarcodeReader(String file) {
        // An empty file name is rejected too, with ArgumentNullException rather than
        // ArgumentException.
        if (String.IsNullOrEmpty(file)) {
            throw new ArgumentNullException(nameof(file));
        }
        this.scanner = new EncodingBarcodeScanner<BooklandEANBarcode, BooklandDecoder>(file);
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="BooklandEANBarcodeReader" /> class.
    /// </summary>
    /// <param name="stream">Input stream.</param>
    /// <exception cref="ArgumentNullException"><paramref name="stream" /> is null.</exception>
    public BooklandEANBarcodeReader(Stream stream) {
        if (stream == null) {
            throw new ArgumentNullException(nameof(stream));
        }
        this.scanner = new EncodingBarcodeScanner<BooklandEANBarcode, BooklandDecoder>(stream);
    }

    /// <summary>
    ///     Closes any associated streams.
    /// </summary>
    public void Close() {
        // The finally nulls scanner whether or not Close(true) throws, so the scanner is closed at
        // most once through this method.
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
    ///     Scans the source image for <see cref="BooklandEANBarcode" /> instances.
    /// </summary>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read() {
        // With no scanner held, as after the parameterless constructor or Close, scanner is null and
        // this throws NullReferenceException. The constant belongs to this reader's Scan call;
        // keep it with BooklandEANBarcode.
        var list = this.scanner.Scan(268435584L);
        return list.ToArray();
    }

    /// <summary>
    ///     Scans the source image for <see cref="BooklandEANBarcode" /> instances.
    /// </summary>
    /// <param name="image">Source image to scan.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(Bitmap image) {
        // Swaps in a new scanner, which Read() and Close() then use. No null check here, unlike
        // the constructor.
        this.scanner = new EncodingBarcodeScanner<BooklandEANBarcode, BooklandDecoder>(image);
        return Read();
    }

    /// <summary>
    ///     Scans the source file for <see cref="BooklandEANBarcode" /> instances.
    /// </summary>
    /// <param name="file">Source file name.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(String file) {
        this.scanner = new EncodingBarcodeScanner<BooklandEANBarcode, BooklandDecoder>(file);
        return Read();
    }

    /// <summary>
    ///     Scans the source stream for <see cref="BooklandEANBarcode" /> instances.
    /// </summary>
    /// <param name="stream">Source stream to scan.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(Stream stream) {
        this.scanner = new EncodingBarcodeScanner<BooklandEANBarcode, BooklandDecoder>(stream);
        return Read();
    }


    /// <summary>
    ///     Finalizer.
    /// </summary>
    ~BooklandEANBarcodeReader() {
        // Dispose does not suppress finalization, so this runs even after Dispose; Close finds scanner
        // null and does nothing.
        Dispose();
        GC.SuppressFinalize(this);
    }
}
