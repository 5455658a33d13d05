using BarcodeSchema = Valrozo.Barcodes.BarcodeItemSchema;
using System;
using System.Runtime.Serialization;

namespace Valrozo.Barcodes.Writing.WindowsForms
{
#if VALROZO_DUPLICATE
	/// <summary>
	/// Represents a two-dimension barcode whose "DataMatrix" symbology system.
	/// </summary>
	/// <remarks>
	/// Details of DataMatrix System, please read the standard documents in PDF.
	/// </remarks>
	public class DataMatrixBarcode : Barcode2DObject
	{

		/// <summary>
		/// Shared property store. With the internal constructor it is another barcode's bag, so
		/// EncodingMode reads and writes go to that barcode.
		/// </summary>
		private BarcodeProperties pb;

		/// <summary>
		/// Wraps an existing barcode: takes its code and its property bag, not a copy.
		/// </summary>
		internal DataMatrixBarcode(BarcodeObject barcode) : base(barcode.Code, BarcodeType.DataMatrix)
		{
			this.pb = barcode.PropertyBag;
		}

        /// <summary>
        /// Initialize a new instance of <see cref="DataMatrixBarcode"/> class with specified 
        /// content code.
        /// </summary>
		public DataMatrixBarcode(String code) : base(code, BarcodeType.DataMatrix)
		{
		    pb = PropertyBag;
			// Explicitly stores the default mode, unlike the parameterless constructor, which
			// leaves it unset and defers to EncodingDefaults.
			this.EncodingMode = DataMatrixEncodingMode.Default;
		}

        /// <summary>
        /// Initialize a new instance of <see cref="DataMatrixBarcode"/> class.
        /// </summary>
		public DataMatrixBarcode() : base("", BarcodeType.DataMatrix)
		{
			pb = PropertyBag;
	}

		/// <summary>
		/// The type is fixed for this class. Assignments are ignored.
		/// </summary>
		public override BarcodeType BarcodeType
		{
			get
			{
				return BarcodeType.DataMatrix;
			}
			set
			{
			}
		}

		/// <summary>
		/// Writes nothing, so serialized instances carry no state from this override.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

        /// <summary>
        /// Gets or sets the encoding mode of DataMatrixBarcode.
        /// </summary>
		public DataMatrixEncodingMode EncodingMode
		{
			get
			{
				// An unset mode falls back to the shared default instead of being stored.
				if (!pb.Has(BarcodeSchema.Instance.DataMatrixEncodingMode))
					return EncodingDefaults.Instance.EncodingMode;
				return (DataMatrixEncodingMode) pb.Get(BarcodeSchema.Instance.DataMatrixEncodingMode);
			}
			set
			{
				pb.Set(BarcodeSchema.Instance.DataMatrixEncodingMode, value);
			}
		}

		/// <summary>
		/// Validate whether the barcode is available to be encoded.
		/// </summary>
		public override void Validate()
		{
		}
	}
#endif

#if VALROZO_DUPLICATE
	/// <summary>
	/// Represents a one-dimension barcode whose "UPCE" symbology system.
	/// </summary>
	/// <remarks>
	/// Details of UPCE System, please read the standard documents in PDF.
	/// </remarks>
	public class UPCEBarcode : Barcode1DObject
	{
		/// <summary>
		/// Initialize a new instance of <see cref="UPCEBarcode"/> class with specified 
		/// numeric content code.
		/// </summary>
		public UPCEBarcode(String code) : base(code, BarcodeType.UPCE)
		{
		}

		/// <summary>
		/// Initialize a new instance of <see cref="UPCEBarcode"/> class.
		/// </summary>
		public UPCEBarcode() : base("", BarcodeType.UPCE)
		{
		}
		
		/// <summary>
		/// Fixed to UPCE; the setter is a no-op.
		/// </summary>
		public override BarcodeType BarcodeType
		{
			get
			{
				return BarcodeType.UPCE;
			}
			set
			{
			}
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		/// <summary>
		/// Validate whether the barcode is available to be encoded.
		/// </summary>
		public override void Validate()
		{
		}
	}
#endif
	
	/// <summary>
	/// Represents a one-dimension barcode whose "EAN8" symbology system.
	/// </summary>
	/// <remarks>
	/// Details of EAN8 System, please read the standard documents in PDF.
	/// </remarks>
	public class EAN8Barcode : Barcode1DObject
	{
		/// <summary>
		/// Set only by the two-argument constructor. It stays null otherwise, even if SecondaryCode
		/// is assigned later.
		/// </summary>
		private SupplementBarcode supplementBarcode;
		/// <summary>
		/// Initialize a new instance of <see cref="EAN8Barcode"/> class with specified 
		/// numeric content code.
		/// </summary>
		public EAN8Barcode(String code) : base(code, BarcodeType.EAN8)
		{
		}

		/// <summary>
		/// Initialize a new instance of <see cref="EAN8Barcode"/> class.
		/// </summary>
		public EAN8Barcode() : base("", BarcodeType.EAN8)
		{
		}

		/// <summary>
		/// Gets the <see cref="SupplementBarcode"/> object attached to the EAN-8 barcode.
		/// </summary>
		public SupplementBarcode Supplement
		{
			get { return supplementBarcode; }
		}

		///<summary>
		/// Initialize a new instance of <see cref="EAN8Barcode"/> class with specified 
		///	numeric content code and supplement code.
		///</summary>
		public EAN8Barcode(String code, String supplement) : base (code, BarcodeType.EAN8)
		{		
			// The supplement text is stored in the property bag and also given to a separate
			// SupplementBarcode. Later changes to SecondaryCode do not update that object.
			this.SecondaryCode =supplement;
			this.supplementBarcode = new SupplementBarcode(supplement);
		}

		public virtual String SecondaryCode
		{
			get
			{
				// Null means no supplement was ever set, as distinct from an empty string stored
				// explicitly.
				if (!this.PropertyBag.Has(BarcodeSchema.Instance.SecondaryCode))
					return null;
				return (String) PropertyBag.Get(BarcodeSchema.Instance.SecondaryCode);
			}
			set
			{
				PropertyBag.Set(BarcodeSchema.Instance.SecondaryCode, value);
			}
		}

		/// <summary>
		/// Fixed to EAN8; the setter is a no-op.
		/// </summary>
		public override BarcodeType BarcodeType
		{
			get
			{
				return BarcodeType.EAN8;
			}
			set
			{
			}
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		/// <summary>
		/// Validate whether the barcode is available to be encoded.
		/// </summary>
		public override void Validate()
		{
		}
	}
	
	/// <summary>
	/// Represents a one-dimension barcode whose "EAN128" symbology system.
	/// </summary>
	/// <remarks>
	/// Details of EAN128 System, please read the standard documents in PDF.
	/// </remarks>
	public class EAN128Barcode : Barcode1DObject
	{
		/// <summary>
		/// Initialize a new instance of <see cref="EAN128Barcode"/> class with specified 
		/// numeric content code.
		/// </summary>
		public EAN128Barcode(String code) : base(code, BarcodeType.EAN128)
		{
		}

		/// <summary>
		/// Fixed to EAN128; the setter is a no-op.
		/// </summary>
		public override BarcodeType BarcodeType
		{
			get
			{
				return BarcodeType.EAN128;
			}
			set
			{
			}
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		/// <summary>
		/// Validate whether the barcode is available to be encoded.
		/// </summary>
		public override void Validate()
		{
		}
	}
	
	/// <summary>
	/// Represents a one-dimension barcode whose "SSCC18" symbology system.
	/// </summary>
	/// <remarks>
	/// Details of SSCC18 System, please read the standard documents in PDF.
	/// </remarks>
	public class SSCC18Barcode : Barcode1DObject
	{
		/// <summary>
		/// Initialize a new instance of <see cref="SSCC18Barcode"/> class with specified 
		/// numeric content code.
		/// </summary>
		public SSCC18Barcode(String code) : base(code, BarcodeType.SSCC18)
		{
		}

		/// <summary>
		/// Fixed to SSCC18; the setter is a no-op.
		/// </summary>
		public override BarcodeType BarcodeType
		{
			get
			{
				return BarcodeType.SSCC18;
			}
			set
			{
			}
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		/// <summary>
		/// Validate whether the barcode is available to be encoded.
		/// </summary>
		public override void Validate()
		{
		}
	}
	
#if VALROZO_DUPLICATE
	/// <summary>
	/// Represents a one-dimension barcode whose "ITF14" symbology system.
	/// </summary>
	/// <remarks>
	/// Details of ITF14 System, please read the standard documents in PDF.
	/// </remarks>
	public class ITF14Barcode : Barcode1DObject
	{
		/// <summary>
		/// Initialize a new instance of <see cref="ITF14Barcode"/> class.
		/// </summary>
		public ITF14Barcode() : base("", BarcodeType.ITF14)
		{
		}

		/// <summary>
		/// Initialize a new instance of <see cref="ITF14Barcode"/> class with specified 
		/// numeric content code.
		/// </summary>
		public ITF14Barcode(String code) : base(code, BarcodeType.ITF14)
		{
		}
		
		/// <summary>
		/// Fixed to ITF14; the setter is a no-op.
		/// </summary>
		public override BarcodeType BarcodeType
		{
			get
			{
				return BarcodeType.ITF14;
			}
			set
			{
			}
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		/// <summary>
		/// Validate whether the barcode is available to be encoded.
		/// </summary>
		public override void Validate()
		{
		}
	}
#endif
}
