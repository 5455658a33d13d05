using Valrozo.Barcodes;
using System;
using System.Runtime.Serialization;

namespace Valrozo.Barcodes
{
    /// <summary>
    /// Represents a Codabar barcode.
    /// </summary>
    [CLSCompliant(true)]
    public class CodabarBarcode
        : Barcode1DObject
    {
        /// <summary>
        /// Every accessor below reads and writes this store. Depending on the constructor, it is
        /// this object's own bag or one shared with another barcode.
        /// </summary>
        private PropertySet propertyBag;

        /// <summary>
        /// Constructs and initializes a barcode property instance
        /// by using the specified barcode instance.
        /// </summary>
        public CodabarBarcode(BarcodeObject barcode)
            : base(barcode.Code, BarcodeType.Codabar)
        {
            // The given barcode's property bag is shared, not copied, so setting start, stop or
            // display values here also changes that barcode.
            this.propertyBag = barcode.PropertyBag;
        }

        /// <summary>
        /// Constructs and initializes a barcode property instance
        /// by using the specified code.
        /// </summary>
        public CodabarBarcode(string code)
            : base(code, BarcodeType.Codabar)
        {
            // Points the field at the inherited bag so the accessors behave the same whatever
            // constructor ran.
            this.propertyBag = base.PropertyBag;
        }

        /// <summary>
        /// Constructs and initializes a barcode property instance.
        /// </summary>
        public CodabarBarcode()
            : base(string.Empty, BarcodeType.Codabar)
        {
            this.propertyBag = base.PropertyBag;
        }

        /// <summary>
        /// Gets barcode type..
        /// </summary>
        public override BarcodeType BarcodeType { 
            get
            {
                return BarcodeType.Codabar;
            }
            // Assignments are ignored; the type always reads Codabar.
            set {
                
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the start character of Codabar.
        /// </summary>
        public CodabarStartStopCharacter StartCharacter {
            get {
                // While unset, every read returns the BarcodeDefaults start character. That
                // default is never written into the bag, so IsSet stays false until the setter
                // runs.
                return this.propertyBag.IsSet(BarcodeItemSchema.LoadStaticPropertyDefinitions().CodabarStartCharacter) == false
                    ? BarcodeDefaults.GetInstance().GetStartCharacter()
                    : (CodabarStartStopCharacter)this.propertyBag.GetProperty(BarcodeItemSchema.LoadStaticPropertyDefinitions().CodabarStartCharacter);
            }
            set {
                // Once stored, this value takes precedence over the default on every later read.
                this.propertyBag.SetProperty(BarcodeItemSchema.LoadStaticPropertyDefinitions().CodabarStartCharacter, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the stop character of Codabar.
        /// </summary>
        public CodabarStartStopCharacter StopCharacter
        {
            get
            {
                // While unset, every read returns the BarcodeDefaults stop character. Nothing is
                // stored until the setter runs.
                return this.propertyBag.IsSet(BarcodeItemSchema.LoadStaticPropertyDefinitions().CodabarStopCharacter) == false
                    ? BarcodeDefaults.GetInstance().GetStopCharacter()
                    : (CodabarStartStopCharacter)this.propertyBag.GetProperty(BarcodeItemSchema.LoadStaticPropertyDefinitions().CodabarStopCharacter);
            }
            set
            {
                this.propertyBag.SetProperty(BarcodeItemSchema.LoadStaticPropertyDefinitions().CodabarStopCharacter, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to display Codabar start and stop character.
        /// </summary>
        public bool DisplayStartStopCharacter 
        {
            get
            {
                // False while unset, so start and stop characters are hidden unless explicitly
                // enabled.
                return this.propertyBag.IsSet(BarcodeItemSchema.LoadStaticPropertyDefinitions().DisplayStartStopCharacter)
                    ? (bool)this.propertyBag.GetProperty(BarcodeItemSchema.LoadStaticPropertyDefinitions().DisplayStartStopCharacter)
                    : false;
            }
            set
            {
                this.propertyBag.SetProperty(BarcodeItemSchema.LoadStaticPropertyDefinitions().DisplayStartStopCharacter, value);
            }
        }

        #region [ISerializable]

        /// <summary>
        /// Writes serialization events for CodabarBarcode. 
        /// This is only called when serialized     
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        #endregion

        #region [Validate]

        /// <summary>
        /// Validates CodabarBarcode barcode instance.
        /// </summary>
        public override void Validate()
        {
        }

        #endregion


    }
}
