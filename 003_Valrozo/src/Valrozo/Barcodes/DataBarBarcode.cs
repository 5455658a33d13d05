namespace Valrozo.Barcodes
{
    using System;
    using System.Drawing.Design;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
#if VALROZO_RS
    using Microsoft.ReportingServices.Designer.Controls;
#endif
    
    /// <summary>
    /// Representing DataBar barcode object.
    /// </summary>
    [Serializable]
	public class DataBarBarcode : Barcode1DObject
        {
        /// <summary>
        /// Initializes a new instance of the DataBarBarcode class.
        /// </summary>
        /// <param name="code">The code to be encoded into barcode.</param>
        public DataBarBarcode(string code) : base(code, BarcodeType.DataBar)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DataBarBarcode class.
        /// </summary>
        public DataBarBarcode() : base(String.Empty, BarcodeType.DataBar)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating the type of this barcode.
        /// </summary>
        public override BarcodeType BarcodeType
        {
            // The getter always returns DataBar as a constant rather than reading the property
            // bag. The reported type therefore stays the same even if the bag entry were changed
            // by other code.
            get { return BarcodeType.DataBar; }
            // The assigned value is ignored, and DataBar is written to the BarcodeType entry of
            // the property bag instead. Any assignment, whatever its value, leaves the bag
            // agreeing with the getter. This is unlike most types here, whose setters store
            // nothing.
            set { this.PropertyBag.SetValue(BarcodeItemSchema.LoadStaticPropertyDefinitions().BarcodeType, BarcodeType.DataBar); }
        }

        #region ISerializable
        /// <summary>
        /// Gets object data when an object is serialized.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        /// <exception cref="System.ArgumentNullException">The info parameter is a null reference (Nothing in Visual Basic).</exception>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}
		#endregion
        /// <summary>
        /// Validates barcode object.
        /// </summary>
        public override void Validate()
        {
        }
    }
}
