using Valrozo.Barcodes;
using System;
using System.Runtime.Serialization;

namespace Valrozo.Barcodes
{
    /// <summary>
    /// Represents a Australia Post barcode.
    /// </summary>
    [CLSCompliant(true)]
    public class AustraliaPostBarcode
        : Barcode1DObject
    {
        /// <summary>
        /// Every accessor below reads and writes this store. Depending on the constructor, it is
        /// this object's own bag or one shared with another barcode.
        /// </summary>
        private PropertySet propertyBag;

        // Constructs and initializes a barcode property instance 
        // by using the specified barcode instance.
        internal AustraliaPostBarcode(BarcodeObject barcodeObject)
            : base(barcodeObject.Code, BarcodeType.AustraliaPost)
        {
            // The source barcode's property bag is shared, not copied, so the Set methods below
            // also write into that barcode's store.
            this.propertyBag = barcodeObject.PropertyBag;
        }

        /// <summary>
        /// Constructs and initializes a barcode property instance
        /// by using the specified code.
        /// </summary>
        public AustraliaPostBarcode(string code)
            : base(code, BarcodeType.AustraliaPost)
        {
            // Points the field at the inherited bag so the accessors behave the same whatever
            // constructor ran.
            this.propertyBag = base.PropertyBag;
        }

        /// <summary>
        /// Constructs and initializes a barcode property instance.
        /// </summary>
        public AustraliaPostBarcode()
            : base(string.Empty, BarcodeType.AustraliaPost)
        {
            this.propertyBag = base.PropertyBag;
        }

        /// <summary>
        /// Gets overrided barcode type.
        /// </summary>
        public override BarcodeType BarcodeType 
        { 
            // Fixed to AustraliaPost; this property has no setter.
            get
            { 
                return BarcodeType.AustraliaPost;
            }
        }

        #region [AustraliaPostFormatControlCode]

        /// <summary>
        /// Gets a value indicating the AustraliaPostFormatControlCode.
        /// </summary>
        public string AustraliaPostFormatControlCode
        {
            get
            {
                // Returns an empty string, never null, while the property is unset. The cast
                // assumes a string was stored; any other type throws InvalidCastException.
                return this.propertyBag.IsSet(BarcodeItemSchema.LoadStaticPropertyDefinitions().AustraliaPostFormatControlCode)
                     ?((string)this.propertyBag.GetProperty(BarcodeItemSchema.LoadStaticPropertyDefinitions().AustraliaPostFormatControlCode))	
                     : string.Empty	;
            }
        }

        /// <summary>
        /// Only code in the same assembly can set this; public callers see the property as
        /// read-only.
        /// </summary>
        internal void SetFormatControlCode(string value)
        {
            this.propertyBag.SetProperty(BarcodeItemSchema.LoadStaticPropertyDefinitions().AustraliaPostFormatControlCode, value);	
        }

        #endregion

        #region [AustraliaPostSortingCode]

        /// <summary>
        /// Gets a value indicating the AustraliaPostSortingCode.
        /// </summary>
        public string AustraliaPostSortingCode 
        { 
            get
            {
                // Empty string while unset, the same rule as the format control code.
                return this.propertyBag.IsSet(BarcodeItemSchema.LoadStaticPropertyDefinitions().AustraliaPostSortingCode)
                     ?((string)this.propertyBag.GetProperty(BarcodeItemSchema.LoadStaticPropertyDefinitions().AustraliaPostSortingCode))	
                     : string.Empty	;
            }
        }

        internal void SetSortingCode(string value)
        {
            this.propertyBag.SetProperty(BarcodeItemSchema.LoadStaticPropertyDefinitions().AustraliaPostSortingCode, value);	
        }
        #endregion

        #region [AustraliaPostCustomerInformationField]

        /// <summary>
        /// Gets a value indicating the AustraliaPostCustomerInformationField.
        /// </summary>
        public string AustraliaPostCustomerInformationField
        {
            get
            {
                // Empty string while unset; callers cannot tell an unset field from one set to an
                // empty string.
                return this.propertyBag.IsSet(BarcodeItemSchema.LoadStaticPropertyDefinitions().AustraliaPostCustomerInformationField)
                   ?((string)this.propertyBag.GetProperty(BarcodeItemSchema.LoadStaticPropertyDefinitions().AustraliaPostCustomerInformationField))	
                   : string.Empty	;
            }
        }

        internal void SetCustomerInformationField(string value)
        {
            this.propertyBag.SetProperty(BarcodeItemSchema.LoadStaticPropertyDefinitions().AustraliaPostCustomerInformationField, value);	
        }

        #endregion

        #region [ISerializable]

        /// <summary>
        /// Writes serialization events for AustraliaPostBarcode. 
        /// This is only called when serialized     
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        #endregion

        #region [Validate]

        /// <summary>
        /// Validates AustraliaPostBarcode barcode instance.
        /// </summary>
        public override void Validate()
        {
        }

        #endregion

        /// <summary>
        /// Each member's value equals the number in its name, so a cast from int names a member
        /// only for these six numbers.
        /// </summary>
        internal enum CustomerInfoMode : int
        {
            Table11 = 11,
            Table45 = 45,
            Table59 = 59,
            Table62 = 62,
            Table87 = 87,
            Table92 = 92,
            Standard = Table11,
            ReplyPaid = Table45,
            Customer2 = Table59,
            Customer3 = Table62,
            Routing = Table87,
            Redirection = Table92,
        }
    }
}
