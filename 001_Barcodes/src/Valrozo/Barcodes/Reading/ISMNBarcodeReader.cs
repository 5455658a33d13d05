using System;
using System.Drawing;
using System.IO;

namespace Valrozo.Barcodes.Reading;

/// <summary>
///     Scans for and reads <see cref="ISMNBarcode" /> instances.
/// </summary>
public sealed partial class ISMNBarcodeReader : IBarcodeReader {

    /// <summary>
    ///     Creates a new instance of the <see cref="ISMNBarcodeReader" /> class.
    /// </summary>
    public ISMNBarcodeReader() {
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="ISMNBarcodeReader" /> class.
    /// </summary>
    /// <param name="image">Source bitmap.</param>
    /// <exception cref="ArgumentNullException"><paramref name="image" /> is null.</exception>
    public ISMNBarcodeReader(Bitmap image) {
        // Fails early so a null image never reaches the scanner constructor.
        if (image == null) {
            throw new ArgumentNullException(nameof(image));
        }
        this.scanner = new EncodingBarcodeScanner<ISMNBarcode, IsmnDecoder>(image);
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="ISMNBarcodeReader" /> class.
    /// </summary>
    /// <param name="file">Source file name.</param>
    /// <exception cref="ArgumentNullException"><paramref name="file" /> is null or empty.</exception>
    public ISMNBarcodeReader(String file) {
        // String.IsNullOrEmpty makes an empty name throw ArgumentNullException as well.
        if (String.IsNullOrEmpty(file)) {
            throw new ArgumentNullException(nameof(file));
        }
        this.scanner = new EncodingBarcodeScanner<ISMNBarcode, IsmnDecoder>(file);
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="ISMNBarcodeReader" /> class.
    /// </summary>
    /// <param name="stream">Input stream.</param>
    /// <exception cref="ArgumentNullException"><paramref name="stream" /> is null.</exception>
    public ISMNBarcodeReader(Stream stream) {
        if (stream == null) {
            throw new ArgumentNullException(nameof(stream));
        }
        this.scanner = new EncodingBarcodeScanner<ISMNBarcode, IsmnDecoder>(stream);
    }

    /// <summary>
    ///     Closes any associated streams.
    /// </summary>
    public void Close() {
        // The finally sets scanner to null even when Close(true) throws, so later calls skip the
        // scanner.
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
    ///     Scans the source image for <see cref="ISMNBarcode" /> instances.
    /// </summary>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read() {
        // After the parameterless constructor or Close, scanner is null and this throws
        // NullReferenceException. The constant is the Scan argument for ISMNBarcode only.
        var list = this.scanner.Scan(70368744177664L);
        return list.ToArray();
    }

    /// <summary>
    ///     Scans the source image for <see cref="ISMNBarcode" /> instances.
    /// </summary>
    /// <param name="image">Source image to scan.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(Bitmap image) {
        // Replaces the held scanner; Read() and Close() then act on this image. This overload does
        // no null check.
        this.scanner = new EncodingBarcodeScanner<ISMNBarcode, IsmnDecoder>(image);
        return Read();
    }

    /// <summary>
    ///     Scans the source file for <see cref="ISMNBarcode" /> instances.
    /// </summary>
    /// <param name="file">Source file name.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(String file) {
        this.scanner = new EncodingBarcodeScanner<ISMNBarcode, IsmnDecoder>(file);
        return Read();
    }

    /// <summary>
    ///     Scans the source stream for <see cref="ISMNBarcode" /> instances.
    /// </summary>
    /// <param name="stream">Source stream to scan.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(Stream stream) {
        this.scanner = new EncodingBarcodeScanner<ISMNBarcode, IsmnDecoder>(stream);
        return Read();
    }


    /// <summary>
    ///     Finalizer.
    /// </summary>
    ~ISMNBarcodeReader() {
        // Dispose does not suppress finalization, so this runs after an explicit Dispose too;
        // Close then finds scanner null and does nothing.
        Dispose();
        GC.SuppressFinalize(this);
    }
}
