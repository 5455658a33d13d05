using System;
using System.Drawing;
using System.IO;

namespace Valrozo.Barcodes.Reading;

/// <summary>
///     Scans for and reads <see cref="ISSNBarcode" /> instances.
/// </summary>
public sealed partial class ISSNBarcodeReader : IBarcodeReader {

    /// <summary>
    ///     Creates a new instance of the <see cref="ISSNBarcodeReader" /> class.
    /// </summary>
    public ISSNBarcodeReader() {
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="ISSNBarcodeReader" /> class.
    /// </summary>
    /// <param name="image">Source bitmap.</param>
    /// <exception cref="ArgumentNullException"><paramref name="image" /> is null.</exception>
    public ISSNBarcodeReader(Bitmap image) {
        // A null image is rejected before a scanner is built.
        if (image == null) {
            throw new ArgumentNullException(nameof(image));
        }
        this.scanner = new EncodingBarcodeScanner<ISSNBarcode, ExtendedEan13Reader>(image);
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="ISSNBarcodeReader" /> class.
    /// </summary>
    /// <param name="file">Source file name.</param>
    /// <exception cref="ArgumentNullException"><paramref name="file" /> is null or empty.</exception>
    public ISSNBarcodeReader(String file) {
        // Empty names throw ArgumentNullException as well as null ones.
        if (String.IsNullOrEmpty(file)) {
            throw new ArgumentNullException(nameof(file));
        }
        this.scanner = new EncodingBarcodeScanner<ISSNBarcode, ExtendedEan13Reader>(file);
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="ISSNBarcodeReader" /> class.
    /// </summary>
    /// <param name="stream">Input stream.</param>
    /// <exception cref="ArgumentNullException"><paramref name="stream" /> is null.</exception>
    public ISSNBarcodeReader(Stream stream) {
        if (stream == null) {
            throw new ArgumentNullException(nameof(stream));
        }
        this.scanner = new EncodingBarcodeScanner<ISSNBarcode, ExtendedEan13Reader>(stream);
    }

    /// <summary>
    ///     Closes any associated streams.
    /// </summary>
    public void Close() {
        // The finally clears scanner even if Close(true) throws, so no later call closes the same
        // scanner again.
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
    ///     Scans the source image for <see cref="ISSNBarcode" /> instances.
    /// </summary>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read() {
        // Needs a held scanner: after the parameterless constructor or Close this throws
        // NullReferenceException. The constant is the Scan argument for ISSNBarcode; keep them
        // together.
        var list = this.scanner.Scan(35184372088832L);
        return list.ToArray();
    }

    /// <summary>
    ///     Scans the source image for <see cref="ISSNBarcode" /> instances.
    /// </summary>
    /// <param name="image">Source image to scan.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(Bitmap image) {
        // Swaps the held scanner for one on this image, which Read() and Close() then use. No
        // argument check here.
        this.scanner = new EncodingBarcodeScanner<ISSNBarcode, ExtendedEan13Reader>(image);
        return Read();
    }

    /// <summary>
    ///     Scans the source file for <see cref="ISSNBarcode" /> instances.
    /// </summary>
    /// <param name="file">Source file name.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(String file) {
        this.scanner = new EncodingBarcodeScanner<ISSNBarcode, ExtendedEan13Reader>(file);
        return Read();
    }

    /// <summary>
    ///     Scans the source stream for <see cref="ISSNBarcode" /> instances.
    /// </summary>
    /// <param name="stream">Source stream to scan.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(Stream stream) {
        this.scanner = new EncodingBarcodeScanner<ISSNBarcode, ExtendedEan13Reader>(stream);
        return Read();
    }


    /// <summary>
    ///     Finalizer.
    /// </summary>
    ~ISSNBarcodeReader() {
        // Also runs after an explicit Dispose, because Dispose does not suppress finalization;
        // Close does nothing once scanner is null.
        Dispose();
        GC.SuppressFinalize(this);
    }
}
