/*
 * Reads DataBar barcodes with an EncodingBarcodeScanner typed with DataBarBarcode and
 * DataBarOmnidirectionalDecoder. A constructor or a Read overload builds the scanner from a
 * bitmap, file path or stream and stores it in buffer. The parameterless Read scans it and copies
 * the results to an array. Close disposes the scanner and clears the field.
 */
using Valrozo.Barcodes;
using System;
using System.Drawing;
using System.IO;

namespace Valrozo.Barcodes.Reading
{
    public class DataBarBarcodeReader : IBarcodeReader
    {
        public DataBarBarcodeReader()
        {
        }

        public DataBarBarcodeReader(Bitmap image)
        {
            if (image == null)
                throw new ArgumentNullException("image");
            buffer = new EncodingBarcodeScanner<DataBarBarcode, DataBarOmnidirectionalDecoder>(image);
        }

        public DataBarBarcodeReader(string file)
        {
            if (string.IsNullOrEmpty(file))
                throw new ArgumentNullException("file");
            buffer = new EncodingBarcodeScanner<DataBarBarcode, DataBarOmnidirectionalDecoder>(file);
        }

        public DataBarBarcodeReader(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            buffer = new EncodingBarcodeScanner<DataBarBarcode, DataBarOmnidirectionalDecoder>(stream);
        }

        /// <summary>
        /// The finally block clears buffer even if Dispose throws, so a second Close, or Dispose
        /// after Close, does nothing.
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
        /// Needs a scanner set by a constructor or a Read overload; after the parameterless
        /// constructor or Close, buffer is null and Scan throws NullReferenceException.
        /// </summary>
        public BarcodeObject[] Read()
        {
            BarcodeObjectList results = buffer.Scan(524288L);
            return results.ToArray();
        }

        /// <summary>
        /// Replaces the stored scanner with one for the new input, so later parameterless Read
        /// calls scan this input again.
        /// </summary>
        public BarcodeObject[] Read(Bitmap image)
        {
            this.buffer = new EncodingBarcodeScanner<DataBarBarcode, DataBarOmnidirectionalDecoder>(image);
            return Read();
        }

        public BarcodeObject[] Read(string file)
        {
            this.buffer = new EncodingBarcodeScanner<DataBarBarcode, DataBarOmnidirectionalDecoder>(file);
            return Read();
        }

        public BarcodeObject[] Read(Stream stream)
        {
            this.buffer = new EncodingBarcodeScanner<DataBarBarcode, DataBarOmnidirectionalDecoder>(stream);
            return Read();
        }

        ~DataBarBarcodeReader()
        {
            Dispose();
            GC.SuppressFinalize(this);
        }

        EncodingBarcodeScanner<DataBarBarcode, DataBarOmnidirectionalDecoder> buffer;
    }
}
