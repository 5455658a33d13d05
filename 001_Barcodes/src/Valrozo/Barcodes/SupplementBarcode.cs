using System;

namespace Valrozo.Barcodes
{
    /// <summary>
    /// Represents the 2- or 5-digit add-on of an EAN-13, UPC or Bookland barcode.
    /// </summary>
    [CLSCompliant(true)]
    public class SupplementBarcode : Barcode1DObject
    {
        /// <summary>
        /// Constructs and initializes a supplement with the specified code.
        /// </summary>
        public SupplementBarcode(string code)
            : base(code, BarcodeType.Supplement)
        {
        }

        /// <summary>
        /// Gets barcode type; assignments are ignored.
        /// </summary>
        public override BarcodeType BarcodeType
        {
            get { return BarcodeType.Supplement; }
            set { }
        }
    }
}
