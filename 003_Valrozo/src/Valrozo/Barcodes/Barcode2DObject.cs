namespace Valrozo.Barcodes
{
    using System;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Security.Permissions;
#if VALROZO_RS
    using Microsoft.ReportingServices;
    using Microsoft.ReportingServices.Designer.Controls;
    using Microsoft.ReportingServices.ReportProcessing;
#endif

    /// <summary>
    /// The base class for Valrozo Barcodes.
    /// </summary>
    [Serializable]
	public abstract class Barcode2DObject : BarcodeObject
	    {
        /// <summary>
        /// Initializes a new instance of the Barcode2DObject class.
        /// </summary>
        /// <param name="code">Barcode code.</param>
        /// <param name="type">Barcode type.</param>
        public Barcode2DObject(string code, BarcodeType type) : base(code, type)
        {
        }
    }
}
