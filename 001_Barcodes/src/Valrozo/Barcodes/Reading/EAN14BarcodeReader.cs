using System;
using System.Drawing;
using System.IO;

namespace Valrozo.Barcodes.Reading;

/// <summary>
///     Scans for and reads <see cref="EAN14Barcode" /> instances.
/// </summary>
public class EAN14BarcodeReader : IBarcodeReader {

    /// <summary>
    /// Stays null after the parameterless constructor until a Read overload sets it; Close sets it
    /// back to null.
    /// </summary>
    private EncodingBarcodeScanner<EAN14Barcode, PassThroughStep> scanner;


    /// <summary>
    ///     Creates a new instance of the <see cref="EAN14BarcodeReader" /> class.
    /// </summary>
    public EAN14BarcodeReader() {
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="EAN14BarcodeReader" /> class.
    /// </summary>
    /// <param name="image">Source bitmap.</param>
    /// <exception cref="ArgumentNullException"><paramref name="image" /> is null.</exception>
    public EAN14BarcodeReader(Bitmap image) {
        if (image == null) {
            throw new ArgumentNullException(nameof(image));
        }
        this.scanner = new EncodingBarcodeScanner<EAN14Barcode, PassThroughStep>(image);
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="EAN14BarcodeReader" /> class.
    /// </summary>
    /// <param name="file">Source file name.</param>
    /// <exception cref="ArgumentNullException"><paramref name="file" /> is null or empty.</exception>
    public EAN14BarcodeReader(String file) {
        // An empty string is rejected along with null, both as ArgumentNullException.
        if (String.IsNullOrEmpty(file)) {
            throw new ArgumentNullException(nameof(file));
        }
        this.scanner = new EncodingBarcodeScanner<EAN14Barcode, PassThroughStep>(file);
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="EAN14BarcodeReader" /> class.
    /// </summary>
    /// <param name="stream">Input stream.</param>
    /// <exception cref="ArgumentNullException"><paramref name="stream" /> is null.</exception>
    public EAN14BarcodeReader(Stream stream) {
        if (stream == null) {
            throw new ArgumentNullException(nameof(stream));
        }
        this.scanner = new EncodingBarcodeScanner<EAN14Barcode, PassThroughStep>(stream);
    }

    /// <summary>
    ///     Closes any associated streams.
    /// </summary>
    public void Close() {
        // Clearing the field in finally keeps Close from reaching the same scanner twice, even
        // when Close(true) throws.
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
    ///     Scans the source image for <see cref="EAN14Barcode" /> instances.
    /// </summary>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read() {
        // Requires a held scanner; otherwise scanner is null and this throws NullReferenceException.
        // The constant is this reader's own Scan argument and should travel with EAN14Barcode.
        var list = this.scanner.Scan(2147483652L);
        return list.ToArray();
    }

    /// <summary>
    ///     Scans the source image for <see cref="EAN14Barcode" /> instances.
    /// </summary>
    /// <param name="image">Source image to scan.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(Bitmap image) {
        // Replaces the current scanner, so later Read() and Close() use this image. The argument
        // is not checked here.
        this.scanner = new EncodingBarcodeScanner<EAN14Barcode, PassThroughStep>(image);
        return Read();
    }

    /// <summary>
    ///     Scans the source file for <see cref="EAN14Barcode" /> instances.
    /// </summary>
    /// <param name="file">Source file name.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(String file) {
        this.scanner = new EncodingBarcodeScanner<EAN14Barcode, PassThroughStep>(file);
        return Read();
    }

    /// <summary>
    ///     Scans the source stream for <see cref="EAN14Barcode" /> instances.
    /// </summary>
    /// <param name="stream">Source stream to scan.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(Stream stream) {
        this.scanner = new EncodingBarcodeScanner<EAN14Barcode, PassThroughStep>(stream);
        return Read();
    }


    /// <summary>
    ///     Finalizer.
    /// </summary>
    ~EAN14BarcodeReader() {
        // This can also run after an explicit Dispose, since Dispose does not suppress
        // finalization; by then Close sees null and does nothing.
        Dispose();
        GC.SuppressFinalize(this);
    }
}
