/*
 * Reads DataBar Truncated barcodes using an EncodingBarcodeScanner typed with
 * DataBarTrucatedBarcode and DataBarTruncatedDecoder, stored in buffer. The three constructors
 * that take input check their argument and create the scanner. The Read overloads put in a scanner
 * for the new input and delegate to the parameterless Read, which does the scan. Close and Dispose
 * release it.
 */
using Valrozo.Barcodes;
using System;
using System.Drawing;
using System.IO;

namespace Valrozo.Barcodes.Reading
{
    public class DataBarTrucatedBarcodeReader : IBarcodeReader
    {
        public DataBarTrucatedBarcodeReader()
        {
        }

        public DataBarTrucatedBarcodeReader(Bitmap image)
        {
            if (image == null)
                throw new ArgumentNullException("image");
            buffer = new EncodingBarcodeScanner<DataBarTrucatedBarcode, DataBarTruncatedDecoder>(image);
        }

        public DataBarTrucatedBarcodeReader(string file)
        {
            if (string.IsNullOrEmpty(file))
                throw new ArgumentNullException("file");
            buffer = new EncodingBarcodeScanner<DataBarTrucatedBarcode, DataBarTruncatedDecoder>(file);
        }

        public DataBarTrucatedBarcodeReader(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            buffer = new EncodingBarcodeScanner<DataBarTrucatedBarcode, DataBarTruncatedDecoder>(stream);
        }

        /// <summary>
        /// Because buffer is cleared in finally whether or not Dispose throws, calling Close or
        /// Dispose again does nothing.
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
        /// The value given to Scan is 68719476736 here, against 524288 and 1048576 in the other
        /// DataBar readers; results are copied out with ToArray. Without a scanner set, buffer is
        /// null and this call throws NullReferenceException.
        /// </summary>
        public BarcodeObject[] Read()
        {
            BarcodeObjectList results = buffer.Scan(68719476736L);
            return results.ToArray();
        }

        public BarcodeObject[] Read(Bitmap image)
        {
            this.buffer = new EncodingBarcodeScanner<DataBarTrucatedBarcode, DataBarTruncatedDecoder>(image);
            return Read();
        }

        public BarcodeObject[] Read(string file)
        {
            this.buffer = new EncodingBarcodeScanner<DataBarTrucatedBarcode, DataBarTruncatedDecoder>(file);
            return Read();
        }

        public BarcodeObject[] Read(Stream stream)
        {
            this.buffer = new EncodingBarcodeScanner<DataBarTrucatedBarcode, DataBarTruncatedDecoder>(stream);
            return Read();
        }

        ~DataBarTrucatedBarcodeReader()
        {
            Dispose();
            GC.SuppressFinalize(this);
        }

        EncodingBarcodeScanner<DataBarTrucatedBarcode, DataBarTruncatedDecoder> buffer;
    }
}
