using BarcodeSchema = Valrozo.Barcodes.BarcodeItemSchema;
using System.Web;
using System.Runtime.Serialization;

namespace Valrozo.Barcodes
{
	#region DataMatrixBarcode
	/// <summary>
	/// Represents a Data Matrix barcode for two-dimensional barcode.
	/// </summary>
	public class DataMatrixBarcode : Barcode2DObject

	{
		private PropertySet _propertybag;

		/// <summary>
		/// Internal initialization.
		/// </summary>
		internal DataMatrixBarcode(BarcodeObject source)
			: base(source.Code, BarcodeType.DataMatrix)

		{
			// Keeps the source's bag instead of the one the base constructor prepared, so values
			// already set on the source are read from there.
			_propertybag = source.PropertyBag;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataMatrixBarcode"/> class with an object.
		/// </summary>
		/// <param name="code">The code to be included in the barcode.</param>
		public DataMatrixBarcode(string code)
			: base(code, BarcodeType.DataMatrix)
		{
			// Must come before the next line, because the EncodingMode setter writes through this
			// field and it is null until assigned. Setting Default here marks the property as set.
			// Barcodes built with this constructor therefore never fall back to the global
			// defaults, unlike the parameterless constructor.
			_propertybag = PropertyBag;
			this.EncodingMode = DataMatrixEncodingMode.Default;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataMatrixBarcode"/> class with an object.
		/// </summary>
		public DataMatrixBarcode()
			: base(string.Empty, BarcodeType.DataMatrix)
		{
			_propertybag = PropertyBag;
		}

		/// <summary>
		/// Gets type of the barcode represented by this barcode object.
		/// </summary>
		/// <inheritdoc />
		public override BarcodeType BarcodeType
		{
			get { return BarcodeType.DataMatrix; }
			// Always reports DataMatrix, whatever is assigned.
			set
			{
				// ignore any change of the barcode type
				// because the object itself predefines the barcode type
			}
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		/// <summary>
		/// Gets or sets the encoding mode for Data Matrix barcode.
		/// </summary>
		/// <value>The encoding mode.</value>
		public DataMatrixEncodingMode EncodingMode
		{
			get
			{
				// The defaults are consulted on every read while the property is unset. Nothing is
				// cached in the bag, so later changes to the defaults show up here.
				if (!_propertybag.IsSet(BarcodeSchema.Instance.DataMatrixEncodingMode))
				{
					// when the property has not been set on this barcode,
					// the value comes from the assigned default settings.
					BarcodeDefaults def = BarcodeDefaults.GetInstance();
					return def.GetDataMatrixEncodingMode();
				}
				else
					return (DataMatrixEncodingMode)_propertybag.GetValue(BarcodeSchema.Instance.DataMatrixEncodingMode);
			}
			// Any assignment, including Default, marks the property as set, and from then on the
			// global defaults are ignored.
			set { _propertybag.SetValue(BarcodeSchema.Instance.DataMatrixEncodingMode, value); }
		}

		public override void Validate()
		{
		}
	}
	#endregion

}
