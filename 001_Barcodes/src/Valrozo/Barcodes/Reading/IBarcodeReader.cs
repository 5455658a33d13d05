using System;
using System.Drawing;
using System.IO;

namespace Valrozo.Barcodes.Reading
{
    /// <summary>
    /// Reads barcodes of one symbology from an image.
    /// </summary>
    public interface IBarcodeReader : IDisposable
    {
        /// <summary>Reads the barcodes of the image given to the constructor.</summary>
        BarcodeObject[] Read();

        /// <summary>Reads the barcodes of the image.</summary>
        BarcodeObject[] Read(Bitmap image);

        /// <summary>Reads the barcodes of the image file.</summary>
        BarcodeObject[] Read(string file);

        /// <summary>Reads the barcodes of the image stream.</summary>
        BarcodeObject[] Read(Stream stream);

        /// <summary>Releases the image.</summary>
        void Close();
    }
}
