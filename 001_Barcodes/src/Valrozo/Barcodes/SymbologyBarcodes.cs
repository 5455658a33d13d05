using System;

namespace Valrozo.Barcodes
{
    /// <summary>
    /// Represents an EAN-14 (GS1-128 with application identifier 01) barcode.
    /// </summary>
    [CLSCompliant(true)]
    public class EAN14Barcode : Barcode1DObject
    {
        public EAN14Barcode(string code)
            : base(code, BarcodeType.EAN14)
        {
        }

        public EAN14Barcode()
            : base(string.Empty, BarcodeType.EAN14)
        {
        }

        /// <summary>
        /// Gets barcode type; assignments are ignored.
        /// </summary>
        public override BarcodeType BarcodeType
        {
            get { return BarcodeType.EAN14; }
            set { }
        }
    }

    /// <summary>
    /// Represents a PDF417 two-dimensional barcode.
    /// </summary>
    [CLSCompliant(true)]
    public class PDF417Barcode : Barcode2DObject
    {
        public PDF417Barcode(string code)
            : base(code, BarcodeType.PDF417)
        {
        }

        public PDF417Barcode()
            : base(string.Empty, BarcodeType.PDF417)
        {
        }

        /// <summary>
        /// Gets barcode type; assignments are ignored.
        /// </summary>
        public override BarcodeType BarcodeType
        {
            get { return BarcodeType.PDF417; }
            set { }
        }
    }

    /// <summary>
    /// Represents a QR Code two-dimensional barcode.
    /// </summary>
    [CLSCompliant(true)]
    public class QRCodeBarcode : Barcode2DObject
    {
        public QRCodeBarcode(string code)
            : base(code, BarcodeType.QRCode)
        {
        }

        public QRCodeBarcode()
            : base(string.Empty, BarcodeType.QRCode)
        {
        }

        /// <summary>
        /// Gets barcode type; assignments are ignored.
        /// </summary>
        public override BarcodeType BarcodeType
        {
            get { return BarcodeType.QRCode; }
            set { }
        }
    }
}
