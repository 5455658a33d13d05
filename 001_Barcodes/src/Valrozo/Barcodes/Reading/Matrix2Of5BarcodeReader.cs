using System;
using System.Drawing;
using System.IO;

namespace Valrozo.Barcodes.Reading;

/// <summary>
///     Scans for and reads <see cref="Matrix2Of5Barcode" /> instances.
/// </summary>
public class Matrix2Of5BarcodeReader : IBarcodeReader {

    /// <summary>
    /// Null after the parameterless constructor until a Read overload sets it; Close returns it to
    /// null.
    /// </summary>
    private EncodingBarcodeScanner<Matrix2Of5Barcode, Interleaved2Of5BarcodeDecoder> scanner;


    /// <summary>
    ///     Creates a new instance of the <see cref="Matrix2Of5BarcodeReader" />
    ///     class.
    /// </summary>
    public Matrix2Of5BarcodeReader() {
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="Matrix2Of5BarcodeReader" />
    ///     class.
    /// </summary>
    /// <param name="image">Source bitmap.</param>
    /// <exception cref="ArgumentNullException"><paramref name="image" /> is null.</exception>
    public Matrix2Of5BarcodeReader(Bitmap image) {
        // Rejects null before the scanner is built, so the failure is an ArgumentNullException
        // naming image.
        if (image == null) {
            throw new ArgumentNullException(nameof(image));
        }
        this.scanner = new EncodingBarcodeScanner<Matrix2Of5Barcode, Interleaved2Of5BarcodeDecoder>(image);
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="Matrix2Of5BarcodeReader" />
    ///     class.
    /// </summary>
    /// <param name="file">Source file name.</param>
    /// <exception cref="ArgumentNullException"><paramref name="file" /> is null or empty.</exception>
    public Matrix2Of5BarcodeReader(String file) {
        // An empty file name is treated like null and throws ArgumentNullException.
        if (String.IsNullOrEmpty(file)) {
            throw new ArgumentNullException(nameof(file));
        }
        this.scanner = new EncodingBarcodeScanner<Matrix2Of5Barcode, Interleaved2Of5BarcodeDecoder>(file);
    }

    /// <summary>
    ///     Creates a new instance of the <see cref="Matrix2Of5BarcodeReader" />
    ///     class.
    /// </summary>
    /// <param name="stream">Input stream.</param>
    /// <exception cref="ArgumentNullException"><paramref name="stream" /> is null.</exception>
    public Matrix2Of5BarcodeReader(Stream stream) {
        if (stream == null) {
            throw new ArgumentNullException(nameof(stream));
        }
        this.scanner = new EncodingBarcodeScanner<Matrix2Of5Barcode, Interleaved2Of5BarcodeDecoder>(stream);
    }

    /// <summary>
    ///     Closes any associated streams.
    /// </summary>
    public void Close() {
        // The finally nulls scanner even if Close(true) throws, so a second Close, Dispose or the
        // finalizer never reaches that scanner again.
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
    ///     Scans the source image for <see cref="Matrix2Of5Barcode" /> instances.
    /// </summary>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read() {
        // If no scanner is held, after the parameterless constructor or after Close, scanner is null
        // and this throws NullReferenceException. The constant is the Scan argument for
        // Matrix2Of5Barcode; change both together.
        var list = this.scanner.Scan(17592186044416L);
        return list.ToArray();
    }

    /// <summary>
    ///     Scans the source image for <see cref="Matrix2Of5Barcode" /> instances.
    /// </summary>
    /// <param name="image">Source image to scan.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(Bitmap image) {
        // Replaces the current scanner; Read() and Close() then act on this image. No null check
        // is made here, unlike the constructor.
        this.scanner = new EncodingBarcodeScanner<Matrix2Of5Barcode, Interleaved2Of5BarcodeDecoder>(image);
        return Read();
    }

    /// <summary>
    ///     Scans the source file for <see cref="Matrix2Of5Barcode" /> instances.
    /// </summary>
    /// <param name="file">Source file name.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(String file) {
        this.scanner = new EncodingBarcodeScanner<Matrix2Of5Barcode, Interleaved2Of5BarcodeDecoder>(file);
        return Read();
    }

    /// <summary>
    ///     Scans the source stream for <see cref="Matrix2Of5Barcode" /> instances.
    /// </summary>
    /// <param name="stream">Source stream to scan.</param>
    /// <returns>An array containing all barcodes found.</returns>
    public BarcodeObject[] Read(Stream stream) {
        this.scanner = new EncodingBarcodeScanner<Matrix2Of5Barcode, Interleaved2Of5BarcodeDecoder>(stream);
        return Read();
    }


    /// <summary>
    ///     Finalizer.
    /// </summary>
    ~Matrix2Of5BarcodeReader() {
        // This also runs after an explicit Dispose, because Dispose does not suppress
        // finalization; Close then sees a null scanner and does nothing.
        Dispose();
        GC.SuppressFinalize(this);
    }
}
