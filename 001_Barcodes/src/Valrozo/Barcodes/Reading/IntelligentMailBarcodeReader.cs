using System;
using System.Drawing;
using System.IO;

namespace Valrozo.Barcodes.Reading;

/// <summary>
///     Scans for and reads <see cref="IntelligentMailBarcode" /> instances.
/// </summary>
public class IntelligentMailBarcodeReader : IBarcodeReader {

    /// <summary>
    /// Null after the parameterless constructor until a Read overload assigns it, and null again
    /// after Close.
    /// </summary>
    private EncodingBarcodeScanner<IntelligentMailBarcode, IntelligentMailDecoder> scanner;


    /// <summary>
    ///     Creates a new instance of the <see cref="IntelligentMailBarcodeReader" />
    ///     class.
    /// </summary>
    public IntelligentMailBarcodeReader() {
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="IntelligentMailBarcodeReader" />
    ///     class.
    /// </summary>
    /// <param name="image">Source bitmap.</param>
    public IntelligentMailBarcodeReader(Bitmap image) {
        // None of this class's constructors check their argument; null goes straight to the
        // scanner constructor.
        this.scanner = new EncodingBarcodeScanner<IntelligentMailBarcode, IntelligentMailDecoder>(image);
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="IntelligentMailBarcodeReader" />
    ///     class.
    /// </summary>
    /// <param name="file">Source file name.</param>
    public IntelligentMailBarcodeReader(String file) {
        this.scanner = new EncodingBarcodeScanner<IntelligentMailBarcode, IntelligentMailDecoder>(file);
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="IntelligentMailBarcodeReader" />
    ///     class.
    /// </summary>
    /// <param name="stream">Input stream.</param>
    public IntelligentMailBarcodeReader(Stream stream) {
        this.scanner = new EncodingBarcodeScanner<IntelligentMailBarcode, IntelligentMailDecoder>(stream);
    }

    /// <summary>
    ///     Closes any associated streams.
    /// </summary>
    public void Close() {
        // The finally clears scanner even when Close(true) throws, so later Close or Dispose calls
        // skip the scanner.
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
    ///     Scans the source image for <see cref="IntelligentMailBarcode" />
    ///     instances.
    /// </summary>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read() {
        // Throws NullReferenceException when no scanner is held, as after the parameterless
        // constructor or Close. The constant is this reader's own Scan argument for
        // IntelligentMailBarcode.
        var list = this.scanner.Scan(8589934592L);
        return list.ToArray();
    }

    /// <summary>
    ///     Scans the source image for <see cref="IntelligentMailBarcode" />
    ///     instances.
    /// </summary>
    /// <param name="image">Source image to scan.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(Bitmap image) {
        // Replaces the held scanner, so Read() and Close() then use this image.
        this.scanner = new EncodingBarcodeScanner<IntelligentMailBarcode, IntelligentMailDecoder>(image);
        return Read();
    }

    /// <summary>
    ///     Scans the source file for <see cref="IntelligentMailBarcode" />
    ///     instances.
    /// </summary>
    /// <param name="file">Source file name.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(String file) {
        this.scanner = new EncodingBarcodeScanner<IntelligentMailBarcode, IntelligentMailDecoder>(file);
        return Read();
    }

    /// <summary>
    ///     Scans the source stream for <see cref="IntelligentMailBarcode" />
    ///     instances.
    /// </summary>
    /// <param name="stream">Source stream to scan.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(Stream stream) {
        this.scanner = new EncodingBarcodeScanner<IntelligentMailBarcode, IntelligentMailDecoder>(stream);
        return Read();
    }


    /// <summary>
    ///     Finalizer.
    /// </summary>
    ~IntelligentMailBarcodeReader() {
        // Also runs after an explicit Dispose, since Dispose does not suppress finalization; by
        // then scanner is null and Close does nothing.
        Dispose();
        GC.SuppressFinalize(this);
    }
}
