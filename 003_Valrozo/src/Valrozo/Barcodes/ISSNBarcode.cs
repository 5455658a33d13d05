using System;

namespace Valrozo.Barcodes
{
    /// <summary>
    /// Represents a ISSN barcode.
    /// </summary>
    [CLSCompliant(true)]
    public class ISSNBarcode : Barcode1DObject
    {
        /// <summary>
        /// Stays null until SecondaryCode is set, either directly or through the two-argument
        /// constructor.
        /// </summary>
        private SupplementBarcode supplementBarcode;

        /// <summary>
        /// Constructs and initializes a barcode property instance.
        /// </summary>
        public ISSNBarcode(string code)
            : base(code, BarcodeType.ISSN)
        {
            // Checksum display is switched on in every constructor, so it is on unless a caller
            // turns it off.
            this.BarcodeStyle.DisplayChecksum = true;
        }

        /// <summary>
        /// Constructs and initializes a barcode property instance.
        /// </summary>
        public ISSNBarcode()
            : base(string.Empty, BarcodeType.ISSN)
        {
            this.BarcodeStyle.DisplayChecksum = true;
        }

        /// <summary>
        /// Constructs and initializes a barcode property instance.
        /// </summary>
        public ISSNBarcode(string code, string secondaryCode)
            : base(code, BarcodeType.ISSN)
        {
            this.BarcodeStyle.DisplayChecksum = true;
            this.SecondaryCode = secondaryCode;
            this.supplementBarcode = new SupplementBarcode(secondaryCode);
        }

        /// <summary>
        /// Gets barcode type.
        /// </summary>
        public override BarcodeType BarcodeType
        {
            get
            {
                return BarcodeType.ISSN;
            }
            // Assignments are ignored; the type always reads ISSN.
            set
            {
                
            }
        }

        #region [ISerializable]

        /// <summary>
        /// Writes serialization events for ISSNBarcode. 
        /// This is only called when serialized     
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }

        #endregion


        #region [Validate]

        /// <summary>
        /// Validates ISSNBarcode barcode instance.
        /// </summary>
        public override void Validate()
        {
        }

        #endregion

        #region [Supplement]

        /// <summary>
        /// Gets the supplement barcode.
        /// </summary>
        public SupplementBarcode Supplement
        {
            get
            {
                // Null when no secondary code has been given.
                return this.supplementBarcode;
            }
        }

        #endregion

        #region [SecondaryCode]
        
        /// <summary>
        /// Gets or sets the second code
        /// </summary>
        public virtual string SecondaryCode
        {
            get
            {
                // Returns null while unset, unlike the empty-string default used by other barcode
                // properties.
                return base.PropertyBag.IsSet(BarcodeItemSchema.LoadStaticPropertyDefinitions().SecondaryCode)
                     ? (string)base.PropertyBag.GetProperty(BarcodeItemSchema.LoadStaticPropertyDefinitions().SecondaryCode)
                     : null;
            }
            set
            {
                // The bag is written first. Then the supplement is either created on first use or
                // has its Code updated, so after this setter runs both hold the same value.
                base.PropertyBag.SetProperty(BarcodeItemSchema.LoadStaticPropertyDefinitions().SecondaryCode, value);
                if (this.supplementBarcode == null)
                    this.supplementBarcode = new SupplementBarcode(value);
                else
                    this.supplementBarcode.Code = value;
            }
        }
        
        #endregion

    }
}
