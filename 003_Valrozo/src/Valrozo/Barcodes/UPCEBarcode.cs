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
    /// Representing UPCE barcode object.
    /// </summary>
    [Serializable]
	public class UPCEBarcode : Barcode1DObject
        {
        /// <summary>
        /// Initializes a new instance of the UPCEBarcode class.
        /// </summary>
        /// <param name="code">The code to be encoded into barcode.</param>
        public UPCEBarcode(string code) : base(code, BarcodeType.UPCE)
        {
        }

        /// <summary>
        /// Initializes a new instance of the UPCEBarcode class.
        /// </summary>
        public UPCEBarcode() : base(String.Empty, BarcodeType.UPCE)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating the type of this barcode.
        /// </summary>
        public override BarcodeType BarcodeType
        {
            // The getter always returns UPCE as a constant and never reads stored state. Whatever
            // the base class was given or later holds, callers see this type, so the symbol type
            // of this object is fixed.
            get { return BarcodeType.UPCE; }
            // Assignments are accepted and discarded, so setting any other type changes nothing.
            // Code that sets this property, such as a designer or deserializer, keeps working
            // without an exception, and the getter keeps reporting UPCE.
            set {}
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
