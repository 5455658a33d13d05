/*
 * Reads barcodes from images, with one reader class per symbology. Each class wraps an
 * EncodingBarcodeScanner whose type arguments pair a barcode type with its matching decoder type.
 * A reader gets its scanner from a constructor that takes a Bitmap, a file path or a Stream, or
 * from a Read overload that takes one of those and replaces the current scanner. The parameterless
 * Read then scans with a fixed limit chosen per class and copies the result into a BarcodeObject
 * array. The scanner field is the only state, and Close, Dispose and the finalizer release it and
 * set it to null, so a parameterless Read only works after input has been supplied and before
 * Close. The classes share one shape and differ mainly in their type arguments, their limit value
 * and whether the finalizer also calls GC.SuppressFinalize.
 */
using System;
using System.Drawing;
using System.IO;
using Valrozo.Barcodes.Writing.WindowsForms;

namespace Valrozo.Barcodes.Reading
{
    /// <summary>
    /// Reads Code 93 barcodes by pairing Code93StandardBarcode with Code93Decoder in the scanner.
    /// </summary>
    public sealed class Code93StandardBarcodeReader : IBarcodeReader
    {
        /// <summary>
        /// Holds the scanner for the current input. It is null after the parameterless constructor
        /// and after Close, and it is replaced by each Read overload that takes an argument.
        /// </summary>
        private EncodingBarcodeScanner<Code93StandardBarcode, Code93Decoder> scanner;
        
        /// <summary>
        /// Leaves the scanner null, so the first call must be a Read overload with an argument. For
        /// example, new Code93StandardBarcodeReader().Read() dereferences a null scanner, while
        /// .Read(stream) first creates one.
        /// </summary>
        public Code93StandardBarcodeReader() { }
        public Code93StandardBarcodeReader(Bitmap image)
        {
            // Rejects null before a scanner is built, so a failed construction never leaves a
            // half-made scanner behind.
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            scanner = new EncodingBarcodeScanner<Code93StandardBarcode, Code93Decoder>(image);
        }
        public Code93StandardBarcodeReader(string file)
        {
            // An empty path is rejected as well as null, and both cases raise
            // ArgumentNullException rather than ArgumentException.
            if (string.IsNullOrEmpty(file))
            {
                throw new ArgumentNullException("file");
            }

            scanner = new EncodingBarcodeScanner<Code93StandardBarcode, Code93Decoder>(file);
        }
        public Code93StandardBarcodeReader(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            scanner = new EncodingBarcodeScanner<Code93StandardBarcode, Code93Decoder>(stream);
        }

        /// <summary>
        /// Releases the scanner's resources and drops the reference. Because of the null check,
        /// calling Close twice, or calling it on a reader that never had input, does nothing.
        /// </summary>
        public void Close()
        {
            try
            {
                // Passes true to ReleaseResources, the same argument used by Dispose and the
                // finalizer, since every path goes through this method.
                if (scanner != null) scanner.ReleaseResources(true);
            }
            finally
            {
                // Runs even if ReleaseResources throws, so the reader never keeps a reference to a
                // scanner that may be half released.
                scanner = null;
            }
        }

        /// <summary>
        /// Has the same effect as Close. A disposed reader can still be used through a Read
        /// overload that takes input, because that overload assigns a fresh scanner.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Scans the input held by the current scanner, so it depends on an earlier constructor or
        /// Read overload having set one. Repeated calls scan the same input again.
        /// </summary>
        public BarcodeObject[] Read()
        {
            // Each reader class passes its own fixed value here. This class uses 33554464, which
            // differs from every other reader in the file.
            var result = scanner.ScanWithLimit(33554464L);

            // Copies the scanner's result into a new array, so callers can change the array
            // without affecting the scanner.
            return result.ToArray();
        }
        /// <summary>
        /// Replaces the current scanner with one built from the image and then scans it. Unlike the
        /// constructor, this overload does not check the argument for null before building the
        /// scanner.
        /// </summary>
        public BarcodeObject[] Read(Bitmap image)
        {
            scanner = new EncodingBarcodeScanner<Code93StandardBarcode, Code93Decoder>(image);
            return Read();
        }
        public BarcodeObject[] Read(string file)
        {
            scanner = new EncodingBarcodeScanner<Code93StandardBarcode, Code93Decoder>(file);
            return Read();
        }
        public BarcodeObject[] Read(Stream stream)
        {
            scanner = new EncodingBarcodeScanner<Code93StandardBarcode, Code93Decoder>(stream);
            return Read();
        }

        /// <summary>
        /// Runs the same cleanup as Dispose when the object is collected without an explicit Close.
        /// This class's finalizer does not call GC.SuppressFinalize.
        /// </summary>
        ~Code93StandardBarcodeReader()
        {
            Dispose();
        }
    }

    public sealed partial class EAN13BarcodeReader : IBarcodeReader
    {
        /// <summary>
        /// Reads EAN-13 barcodes with the same lifecycle as the Code 93 reader, using EAN13Barcode
        /// with Ean13Reader. The scanner field is declared in another part of this partial class.
        /// </summary>
        public EAN13BarcodeReader() { }
        public EAN13BarcodeReader(Bitmap image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            scanner = new EncodingBarcodeScanner<EAN13Barcode, Ean13Reader>(image);
        }
        public EAN13BarcodeReader(string file)
        {
            if (string.IsNullOrEmpty(file))
            {
                throw new ArgumentNullException("file");
            }

            scanner = new EncodingBarcodeScanner<EAN13Barcode, Ean13Reader>(file);
        }
        public EAN13BarcodeReader(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            scanner = new EncodingBarcodeScanner<EAN13Barcode, Ean13Reader>(stream);
        }

        public void Close()
        {
            try
            {
                // ReleaseResources is called only when a scanner exists, so closing a reader built
                // with the parameterless constructor is a no-op.
                if (scanner != null) scanner.ReleaseResources(true);
            }
            finally
            {
                scanner = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        public BarcodeObject[] Read()
        {
            // The EAN-13 reader passes 128, the smallest limit in this file.
            var result = scanner.ScanWithLimit(128L);

            return result.ToArray();
        }
        /// <summary>
        /// Each call builds a new scanner, so a later parameterless Read works on this image rather
        /// than on the constructor's input.
        /// </summary>
        public BarcodeObject[] Read(Bitmap image)
        {
            scanner = new EncodingBarcodeScanner<EAN13Barcode, Ean13Reader>(image);
            return Read();
        }
        public BarcodeObject[] Read(string file)
        {
            scanner = new EncodingBarcodeScanner<EAN13Barcode, Ean13Reader>(file);
            return Read();
        }
        public BarcodeObject[] Read(Stream stream)
        {
            scanner = new EncodingBarcodeScanner<EAN13Barcode, Ean13Reader>(stream);
            return Read();
        }

        /// <summary>
        /// Disposes and then calls GC.SuppressFinalize, which differs from the Code 93 reader's
        /// finalizer.
        /// </summary>
        ~EAN13BarcodeReader()
        {
            Dispose();

            GC.SuppressFinalize(this);
        }
    }

    public sealed partial class EAN8BarcodeReader : IBarcodeReader
    {
        /// <summary>
        /// Reads EAN-8 barcodes through an EAN8Barcode and Ean8Reader scanner. The scanner field is
        /// declared in another part of this partial class.
        /// </summary>
        public EAN8BarcodeReader() { }
        public EAN8BarcodeReader(Bitmap image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            scanner = new EncodingBarcodeScanner<EAN8Barcode, Ean8Reader>(image);
        }
        public EAN8BarcodeReader(string file)
        {
            if (string.IsNullOrEmpty(file))
            {
                throw new ArgumentNullException("file");
            }

            scanner = new EncodingBarcodeScanner<EAN8Barcode, Ean8Reader>(file);
        }
        public EAN8BarcodeReader(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            scanner = new EncodingBarcodeScanner<EAN8Barcode, Ean8Reader>(stream);
        }

        public void Close()
        {
            try
            {
                if (scanner != null) scanner.ReleaseResources(true);
            }
            finally
            {
                // Clearing the field means a later parameterless Read has no scanner until new
                // input is supplied.
                scanner = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        public BarcodeObject[] Read()
        {
            // The EAN-8 reader passes 256, twice the value the EAN-13 reader uses.
            var result = scanner.ScanWithLimit(256L);

            return result.ToArray();
        }
        public BarcodeObject[] Read(Bitmap image)
        {
            scanner = new EncodingBarcodeScanner<EAN8Barcode, Ean8Reader>(image);
            return Read();
        }
        /// <summary>
        /// The path is not checked here, so a null or empty path reaches the scanner constructor
        /// rather than raising ArgumentNullException.
        /// </summary>
        public BarcodeObject[] Read(string file)
        {
            scanner = new EncodingBarcodeScanner<EAN8Barcode, Ean8Reader>(file);
            return Read();
        }
        public BarcodeObject[] Read(Stream stream)
        {
            scanner = new EncodingBarcodeScanner<EAN8Barcode, Ean8Reader>(stream);
            return Read();
        }

        ~EAN8BarcodeReader()
        {
            Dispose();

            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Reads MSI barcodes through an MSIBarcode and MSIDecoder scanner.
    /// </summary>
    public sealed class MSIBarcodeReader : IBarcodeReader
    {
        /// <summary>
        /// This is the only state the class holds. Close, Dispose and the finalizer all clear it.
        /// </summary>
        private EncodingBarcodeScanner<MSIBarcode, MSIDecoder> scanner;

        public MSIBarcodeReader() { }
        public MSIBarcodeReader(Bitmap image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            scanner = new EncodingBarcodeScanner<MSIBarcode, MSIDecoder>(image);
        }
        public MSIBarcodeReader(string file)
        {
            if (string.IsNullOrEmpty(file))
            {
                throw new ArgumentNullException("file");
            }

            scanner = new EncodingBarcodeScanner<MSIBarcode, MSIDecoder>(file);
        }
        public MSIBarcodeReader(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            scanner = new EncodingBarcodeScanner<MSIBarcode, MSIDecoder>(stream);
        }

        public void Close()
        {
            try
            {
                if (scanner != null) scanner.ReleaseResources(true);
            }
            finally
            {
                scanner = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        public BarcodeObject[] Read()
        {
            // The MSI reader passes 67108864, the largest limit in this file.
            var result = scanner.ScanWithLimit(67108864L);

            return result.ToArray();
        }
        public BarcodeObject[] Read(Bitmap image)
        {
            scanner = new EncodingBarcodeScanner<MSIBarcode, MSIDecoder>(image);
            return Read();
        }
        public BarcodeObject[] Read(string file)
        {
            scanner = new EncodingBarcodeScanner<MSIBarcode, MSIDecoder>(file);
            return Read();
        }
        /// <summary>
        /// Any previous scanner is overwritten here and not closed by this method.
        /// </summary>
        public BarcodeObject[] Read(Stream stream)
        {
            scanner = new EncodingBarcodeScanner<MSIBarcode, MSIDecoder>(stream);
            return Read();
        }

        /// <summary>
        /// Cleans up the scanner when the object is collected, and then suppresses further
        /// finalization.
        /// </summary>
        ~MSIBarcodeReader()
        {
            Dispose();

            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Reads PDF417 barcodes through a PDF417Barcode and Pdf417Decoder scanner. Its overloads match
    /// the other readers, though they are declared in a different order.
    /// </summary>
    public sealed class PDF417BarcodeReader : IBarcodeReader
    {
        private EncodingBarcodeScanner<PDF417Barcode, Pdf417Decoder> scanner;

        public PDF417BarcodeReader() { }
        public PDF417BarcodeReader(Bitmap image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            scanner = new EncodingBarcodeScanner<PDF417Barcode, Pdf417Decoder>(image);
        }
        /// <summary>
        /// A file-based scanner gets its input from the path, and the path is checked only for null
        /// or empty text, not for whether the file exists.
        /// </summary>
        public PDF417BarcodeReader(string file)
        {
            if (string.IsNullOrEmpty(file))
            {
                throw new ArgumentNullException("file");
            }

            scanner = new EncodingBarcodeScanner<PDF417Barcode, Pdf417Decoder>(file);
        }
        public PDF417BarcodeReader(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            scanner = new EncodingBarcodeScanner<PDF417Barcode, Pdf417Decoder>(stream);
        }

        public void Close()
        {
            try
            {
                if (scanner != null) scanner.ReleaseResources(true);
            }
            finally
            {
                scanner = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        public BarcodeObject[] Read()
        {
            // The PDF417 reader passes 4096.
            var result = scanner.ScanWithLimit(4096L);

            return result.ToArray();
        }

        /// <summary>
        /// Replaces the scanner with one built from the file and scans it in the same call.
        /// </summary>
        public BarcodeObject[] Read(string file)
        {
            scanner = new EncodingBarcodeScanner<PDF417Barcode, Pdf417Decoder>(file);
            return Read();
        }
        public BarcodeObject[] Read(Stream stream)
        {
            scanner = new EncodingBarcodeScanner<PDF417Barcode, Pdf417Decoder>(stream);
            return Read();
        }
        public BarcodeObject[] Read(Bitmap image)
        {
            scanner = new EncodingBarcodeScanner<PDF417Barcode, Pdf417Decoder>(image);
            return Read();
        }

        ~PDF417BarcodeReader()
        {
            Dispose();

            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Reads Postnet barcodes through a PostnetBarcode and PostalDecoder scanner.
    /// </summary>
    public sealed class PostnetBarcodeReader : IBarcodeReader
    {
        private EncodingBarcodeScanner<PostnetBarcode, PostalDecoder> scanner;

        public PostnetBarcodeReader() { }
        public PostnetBarcodeReader(Bitmap image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            scanner = new EncodingBarcodeScanner<PostnetBarcode, PostalDecoder>(image);
        }
        public PostnetBarcodeReader(string file)
        {
            if (string.IsNullOrEmpty(file))
            {
                throw new ArgumentNullException("file");
            }

            scanner = new EncodingBarcodeScanner<PostnetBarcode, PostalDecoder>(file);
        }
        public PostnetBarcodeReader(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            scanner = new EncodingBarcodeScanner<PostnetBarcode, PostalDecoder>(stream);
        }

        /// <summary>
        /// Follows the same try-and-finally pattern as the other readers, so the field is cleared
        /// even when releasing the scanner fails.
        /// </summary>
        public void Close()
        {
            try
            {
                if (scanner != null) scanner.ReleaseResources(true);
            }
            finally
            {
                scanner = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        public BarcodeObject[] Read()
        {
            // The Postnet reader passes 16384.
            var result = scanner.ScanWithLimit(16384L);

            return result.ToArray();
        }
        public BarcodeObject[] Read(Bitmap image)
        {
            scanner = new EncodingBarcodeScanner<PostnetBarcode, PostalDecoder>(image);
            return Read();
        }
        public BarcodeObject[] Read(string file)
        {
            scanner = new EncodingBarcodeScanner<PostnetBarcode, PostalDecoder>(file);
            return Read();
        }
        /// <summary>
        /// Builds the scanner from the stream. The stream is not checked for null here, unlike in
        /// the constructor.
        /// </summary>
        public BarcodeObject[] Read(Stream stream)
        {
            scanner = new EncodingBarcodeScanner<PostnetBarcode, PostalDecoder>(stream);
            return Read();
        }

        ~PostnetBarcodeReader()
        {
            Dispose();

            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Reads QR codes through a QRCodeBarcode and QRCodeDecoder scanner.
    /// </summary>
    public sealed class QRCodeBarcodeReader : IBarcodeReader
    {
        private EncodingBarcodeScanner<QRCodeBarcode, QRCodeDecoder> scanner;

        public QRCodeBarcodeReader() { }
        public QRCodeBarcodeReader(Bitmap image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            scanner = new EncodingBarcodeScanner<QRCodeBarcode, QRCodeDecoder>(image);
        }
        public QRCodeBarcodeReader(string file)
        {
            if (string.IsNullOrEmpty(file))
            {
                throw new ArgumentNullException("file");
            }

            scanner = new EncodingBarcodeScanner<QRCodeBarcode, QRCodeDecoder>(file);
        }
        /// <summary>
        /// Passes the stream to the scanner, and the reader itself never closes the stream.
        /// </summary>
        public QRCodeBarcodeReader(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            scanner = new EncodingBarcodeScanner<QRCodeBarcode, QRCodeDecoder>(stream);
        }

        public void Close()
        {
            try
            {
                if (scanner != null) scanner.ReleaseResources(true);
            }
            finally
            {
                scanner = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        public BarcodeObject[] Read()
        {
            // The QR reader passes 131072.
            var result = scanner.ScanWithLimit(131072L);

            return result.ToArray();
        }
        /// <summary>
        /// Replacing the scanner makes the reader usable again after Close. For example, after
        /// Close(), Read(image) creates a new scanner, and a following Read() rescans that image.
        /// </summary>
        public BarcodeObject[] Read(Bitmap image)
        {
            scanner = new EncodingBarcodeScanner<QRCodeBarcode, QRCodeDecoder>(image);
            return Read();
        }
        public BarcodeObject[] Read(string file)
        {
            scanner = new EncodingBarcodeScanner<QRCodeBarcode, QRCodeDecoder>(file);
            return Read();
        }
        public BarcodeObject[] Read(Stream stream)
        {
            scanner = new EncodingBarcodeScanner<QRCodeBarcode, QRCodeDecoder>(stream);
            return Read();
        }

        ~QRCodeBarcodeReader()
        {
            Dispose();

            GC.SuppressFinalize(this);
        }
    }

    public sealed partial class UPCABarcodeReader : IBarcodeReader
    {
        /// <summary>
        /// Reads UPC-A barcodes through a UPCABarcode and UpcADecoder scanner. The scanner field is
        /// declared in another part of this partial class.
        /// </summary>
        public UPCABarcodeReader() { }
        public UPCABarcodeReader(Bitmap image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            scanner = new EncodingBarcodeScanner<UPCABarcode, UpcADecoder>(image);
        }
        public UPCABarcodeReader(string file)
        {
            if (string.IsNullOrEmpty(file))
            {
                throw new ArgumentNullException("file");
            }

            scanner = new EncodingBarcodeScanner<UPCABarcode, UpcADecoder>(file);
        }
        public UPCABarcodeReader(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            scanner = new EncodingBarcodeScanner<UPCABarcode, UpcADecoder>(stream);
        }

        public void Close()
        {
            try
            {
                if (scanner != null) scanner.ReleaseResources(true);
            }
            finally
            {
                scanner = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        public BarcodeObject[] Read()
        {
            // The UPC-A reader passes 4194304.
            var result = scanner.ScanWithLimit(4194304L);

            return result.ToArray();
        }
        public BarcodeObject[] Read(Bitmap image)
        {
            scanner = new EncodingBarcodeScanner<UPCABarcode, UpcADecoder>(image);
            return Read();
        }
        public BarcodeObject[] Read(string file)
        {
            scanner = new EncodingBarcodeScanner<UPCABarcode, UpcADecoder>(file);
            return Read();
        }
        public BarcodeObject[] Read(Stream stream)
        {
            scanner = new EncodingBarcodeScanner<UPCABarcode, UpcADecoder>(stream);
            return Read();
        }

        /// <summary>
        /// Performs the same release as Close, then calls GC.SuppressFinalize.
        /// </summary>
        ~UPCABarcodeReader()
        {
            Dispose();

            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Reads UPC-E barcodes through a UPCEBarcode and UpcEDecoder scanner.
    /// </summary>
    public sealed class UPCEBarcodeReader : IBarcodeReader
    {
        /// <summary>
        /// The scanner is typed to this class's barcode and decoder pair, so it cannot be shared
        /// with another reader class.
        /// </summary>
        private EncodingBarcodeScanner<UPCEBarcode, UpcEDecoder> scanner;

        public UPCEBarcodeReader() { }
        public UPCEBarcodeReader(Bitmap image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            scanner = new EncodingBarcodeScanner<UPCEBarcode, UpcEDecoder>(image);
        }
        public UPCEBarcodeReader(string file)
        {
            if (string.IsNullOrEmpty(file))
            {
                throw new ArgumentNullException("file");
            }

            scanner = new EncodingBarcodeScanner<UPCEBarcode, UpcEDecoder>(file);
        }
        public UPCEBarcodeReader(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            scanner = new EncodingBarcodeScanner<UPCEBarcode, UpcEDecoder>(stream);
        }

        public void Close()
        {
            try
            {
                if (scanner != null) scanner.ReleaseResources(true);
            }
            finally
            {
                scanner = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        public BarcodeObject[] Read()
        {
            // The UPC-E reader passes 8388608, twice the UPC-A value.
            var result = scanner.ScanWithLimit(8388608L);

            return result.ToArray();
        }
        public BarcodeObject[] Read(Bitmap image)
        {
            scanner = new EncodingBarcodeScanner<UPCEBarcode, UpcEDecoder>(image);
            return Read();
        }
        /// <summary>
        /// Each overload both sets the input and scans it, so one call is enough for a reader built
        /// with the parameterless constructor.
        /// </summary>
        public BarcodeObject[] Read(string file)
        {
            scanner = new EncodingBarcodeScanner<UPCEBarcode, UpcEDecoder>(file);
            return Read();
        }
        public BarcodeObject[] Read(Stream stream)
        {
            scanner = new EncodingBarcodeScanner<UPCEBarcode, UpcEDecoder>(stream);
            return Read();
        }

        /// <summary>
        /// Runs the same cleanup as the other finalizers and then suppresses further finalization.
        /// </summary>
        ~UPCEBarcodeReader()
        {
            Dispose();

            GC.SuppressFinalize(this);
        }
    }
}
