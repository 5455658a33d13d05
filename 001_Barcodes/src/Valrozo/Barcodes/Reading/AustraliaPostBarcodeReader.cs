using System;
using System.Drawing;
using System.IO;

namespace Valrozo.Barcodes.Reading;

/// <summary>
///     Scans for and reads <see cref="AustraliaPostBarcode" /> instances.
/// </summary>
public sealed class AustraliaPostBarcodeReader : IBarcodeReader {

    /// <summary>
    /// Null until a constructor with an argument or a Read overload assigns it, and null again
    /// after Close.
    /// </summary>
    private EncodingBarcodeScanner<AustraliaPostBarcode, TernaryCodeScanner> _scanner;


    /// <summary>
    ///     Creates a new instance of the <see cref="AustraliaPostBarcodeReader" />.
    /// </summary>
    public AustraliaPostBarcodeReader() {
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="AustraliaPostBarcodeReader" />.
    /// </summary>
    /// <param name="image">Source bitmap.</param>
    public AustraliaPostBarcodeReader(Bitmap image) {
        // Only the stream constructor checks its argument; the image and file constructors pass
        // theirs to the scanner unchecked.
        this._scanner = new EncodingBarcodeScanner<AustraliaPostBarcode, TernaryCodeScanner>(image);
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="AustraliaPostBarcodeReader" />.
    /// </summary>
    /// <param name="file">Source file name.</param>
    public AustraliaPostBarcodeReader(String file) {
        this._scanner = new EncodingBarcodeScanner<AustraliaPostBarcode, TernaryCodeScanner>(file);
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="AustraliaPostBarcodeReader" />.
    /// </summary>
    /// <param name="stream">Input stream.</param>
    public AustraliaPostBarcodeReader(Stream stream) {
        if (stream == null) {
            throw new ArgumentNullException(nameof(stream));
        }
        this._scanner = new EncodingBarcodeScanner<AustraliaPostBarcode, TernaryCodeScanner>(stream);
    }

    /// <summary>
    ///     Closes any associated streams.
    /// </summary>
    public void Close() {
        // The finally clears the field even if Close(true) throws, so repeated Close or Dispose
        // calls are no-ops.
        try {
            if (this._scanner != null) {
                this._scanner.Close(true);
            }
        } finally {
            this._scanner = null;
        }
    }

    /// <summary>
    ///     Releases resources held by the current instance.
    /// </summary>
    public void Dispose() {
        Close();
    }

    /// <summary>
    ///     Scans the source image for <see cref="AustraliaPostBarcode" /> instances.
    /// </summary>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read() {
        // Throws NullReferenceException when no scanner is held, as after the parameterless
        // constructor or Close. The constant is specific to this reader's Scan call.
        var list = this._scanner.Scan(17179869184L);
        return list.ToArray();
    }

    /// <summary>
    ///     Scans the source image for <see cref="AustraliaPostBarcode" /> instances.
    /// </summary>
    /// <param name="image">Source image to scan.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(Bitmap image) {
        // Replaces the held scanner; Read() and Close() then work on this image. No argument check
        // is made.
        this._scanner = new EncodingBarcodeScanner<AustraliaPostBarcode, TernaryCodeScanner>(image);
        return Read();
    }

    /// <summary>
    ///     Scans the source file for <see cref="AustraliaPostBarcode" /> instances.
    /// </summary>
    /// <param name="file">Source file name.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(String file) {
        this._scanner = new EncodingBarcodeScanner<AustraliaPostBarcode, TernaryCodeScanner>(file);
        return Read();
    }

    /// <summary>
    ///     Scans the source stream for <see cref="AustraliaPostBarcode" /> instances.
    /// </summary>
    /// <param name="stream">Source stream to scan.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(Stream stream) {
        this._scanner = new EncodingBarcodeScanner<AustraliaPostBarcode, TernaryCodeScanner>(stream);
        return Read();
    }


    /// <summary>
    ///     Finalizer.
    /// </summary>
    ~AustraliaPostBarcodeReader() {
        // Also runs after an explicit Dispose, since Dispose does not suppress finalization; the
        // field is null then and Close does nothing.
        Dispose();
        GC.SuppressFinalize(this);
    }
}
