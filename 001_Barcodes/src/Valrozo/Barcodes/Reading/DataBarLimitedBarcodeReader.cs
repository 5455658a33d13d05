/*
 * Reads DataBar Limited barcodes through an EncodingBarcodeScanner typed with
 * DataBarLimitedBarcode and DataBarLimitedDecoder, held in the buffer field. The constructors
 * reject a null bitmap or stream and a null or empty path, then build the scanner. Each Read
 * overload instead builds a new scanner for its input and calls the parameterless Read. Close and
 * Dispose release the scanner.
 */
using Valrozo.Barcodes;
using System;
using System.Drawing;
using System.IO;

namespace Valrozo.Barcodes.Reading
{
    public class DataBarLimitedBarcodeReader : IBarcodeReader
    {
        public DataBarLimitedBarcodeReader()
        {
        }

        public DataBarLimitedBarcodeReader(Bitmap image)
        {
            if (image == null)
                throw new ArgumentNullException("image");
            buffer = new EncodingBarcodeScanner<DataBarLimitedBarcode, DataBarLimitedDecoder>(image);
        }

        public DataBarLimitedBarcodeReader(string file)
        {
            if (string.IsNullOrEmpty(file))
                throw new ArgumentNullException("file");
            buffer = new EncodingBarcodeScanner<DataBarLimitedBarcode, DataBarLimitedDecoder>(file);
        }

        public DataBarLimitedBarcodeReader(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            buffer = new EncodingBarcodeScanner<DataBarLimitedBarcode, DataBarLimitedDecoder>(stream);
        }

        /// <summary>
        /// Setting buffer to null in finally, even when Dispose throws, makes repeated Close or
        /// Dispose calls do nothing.
        /// </summary>
        public void Close()
        {
            try
            {
                if (buffer != null)
                    buffer.Dispose(true);
            }
            finally
            {
                buffer = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Passes 1048576 to Scan, where the DataBar reader passes 524288, and copies the result
        /// list into a new array; buffer must be set first or this throws NullReferenceException.
        /// </summary>
        public BarcodeObject[] Read()
        {
            BarcodeObjectList results = buffer.Scan(1048576L);
            return results.ToArray();
        }

        public BarcodeObject[] Read(Bitmap image)
        {
            this.buffer = new EncodingBarcodeScanner<DataBarLimitedBarcode, DataBarLimitedDecoder>(image);
            return Read();
        }

        public BarcodeObject[] Read(string file)
        {
            this.buffer = new EncodingBarcodeScanner<DataBarLimitedBarcode, DataBarLimitedDecoder>(file);
            return Read();
        }

        public BarcodeObject[] Read(Stream stream)
        {
            this.buffer = new EncodingBarcodeScanner<DataBarLimitedBarcode, DataBarLimitedDecoder>(stream);
            return Read();
        }

        ~DataBarLimitedBarcodeReader()
        {
            Dispose();
            GC.SuppressFinalize(this);
        }

        EncodingBarcodeScanner<DataBarLimitedBarcode, DataBarLimitedDecoder> buffer;
    }
}
