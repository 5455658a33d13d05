using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using System.Drawing.Imaging;
using Valrozo.Barcodes;

namespace Valrozo.Barcodes.WindowsForms
{
	[Serializable]
	[ToolboxItem(true)]
	[DefaultProperty("Code")]
	public sealed class BarcodeWinControl : Control
	{
		/// <summary>
		/// Handler for the current style's OnChange event; the sender is cast to BarcodeStyle and
		/// pushed back into barcodeObject_.
		/// </summary>
		private void OnBarcodeStyleChanged(CustomProperty style)
		{
			barcodeObject_.BarcodeStyle = (BarcodeStyle)style;
			Invalidate();
		}

		BarcodeObject barcodeObject_ = new BarcodeObject("1234567890", BarcodeType.Code39Extended);

		BarcodeType type_ = new BarcodeType("Code39Extended");
		/// <summary>
		/// Gets or sets the barcode type.
		/// </summary>
		/// <value>The barcode type.</value>
		[Localizable(false)]
		[Bindable(true)]
		[Browsable(true)]
		public BarcodeType BarcodeType
		{
			get
			{
				return type_;
			}
			set
			{
				// Null is rejected; a type equal to the current one is ignored, so no repaint
				// happens.
				if (value == null)
					throw new ArgumentNullException();
				else if (!type_.Equals(value))
				{
					type_ = value;
					Invalidate();
				}
			}
		}

		public BarcodeWinControl()
		{
		}


		/// <summary>
		/// Gets the barcode object.
		/// </summary>
		/// <value>The barcode object.</value>
		public BarcodeObject Barcode
		{
			get
			{
				return barcodeObject_;
			}
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BarcodeStyle BarcodeStyle
		{
			get
			{
				return barcodeObject_.BarcodeStyle;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				else if (barcodeObject_.BarcodeStyle == null || !barcodeObject_.BarcodeStyle.Equals(value))
				{
					// The old style is disposed when this block ends, after the new one is
					// installed; a null previous style is allowed by the using statement. The old
					// style's OnChange handler is not removed here.
					using (BarcodeStyle previous = barcodeObject_.BarcodeStyle)
					{
						barcodeObject_.BarcodeStyle = value;
						// Lets edits inside the style object reach barcodeObject_ and trigger a
						// repaint without reassigning the property.
						value.OnChange += new CustomPropertyChangedDelegate(this.OnBarcodeStyleChanged);
					}
				}

				// Runs even when the new style equals the current one, so assigning the same style
				// still repaints.
				Invalidate();
			}
		}

		string code_ = BarcodeDefaults.GetInstance().GetCode();
		/// <summary>
		/// Gets or sets the barcode code.
		/// </summary>
		/// <value>The barcode code.</value>
		[Localizable(true)]
		[Bindable(true)]
		[DefaultValue("1234567890")]
		[Browsable(true)]
		public string Code
		{
			get
			{
				return code_;
			}
			set
			{
				// Null and empty codes are rejected with ArgumentException; an identical code
				// causes no repaint.
				if (string.IsNullOrEmpty(value))
					throw new ArgumentException();
				else if(code_ != value)
				{
					code_ = value;
					Invalidate();
				}
			}
		}

		private bool IsChanged<T>(PropertyDefinition definition, T value) where T : struct
		{
			// True when no value is stored yet, so the first assignment always stores and
			// repaints, even if it equals the default the getter reports. Values are compared by
			// ToString(), so two values with the same text count as equal. A stored null counts as
			// unchanged.
			return !barcodeObject_.Contains(definition) || (barcodeObject_[definition] != null && barcodeObject_[definition].ToString() != value.ToString());
		}

		/// <summary>
		/// Same rule as the generic overload, for int-valued properties.
		/// </summary>
		private bool IsChanged(PropertyDefinition definition, int value)
		{
			return !barcodeObject_.Contains(definition) || (barcodeObject_[definition] != null && barcodeObject_[definition].ToString() != value.ToString());
		}

		/// <summary>
		/// Gets or sets the code (start character).
		/// </summary>
		/// <value>The code (start character).</value>
		[Bindable(true)]
		[Localizable(true)]
		[Browsable(true)]
		public CodabarStartStopCharacter CodabarStartCharacter
		{
			get
			{
				// Each getter falls back to a default when no value has been stored, so reading a
				// property never adds a key to barcodeObject_.
				return barcodeObject_.Contains(BarcodeItemSchema.Instance.CodabarStartCharacter) ? (CodabarStartStopCharacter)barcodeObject_[BarcodeItemSchema.Instance.CodabarStartCharacter] : BarcodeDefaults.GetInstance().GetCodabarStartCharacter();
			}
			set
			{
				if (IsChanged<CodabarStartStopCharacter>(BarcodeItemSchema.Instance.CodabarStartCharacter, value))
				{
					barcodeObject_[BarcodeItemSchema.Instance.CodabarStartCharacter] = value;
					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether the start and stop characters are displayed.
		/// </summary>
		/// <value><c>true</c> if the start and stop characters are displayed; otherwise, <c>false</c>.</value>
		[Browsable(true)]
		[Localizable(true)]
		[Bindable(true)]
		public bool DisplayStartStopCharacter
		{
			get
			{
				// Defaults to false when never set.
				return barcodeObject_.Contains(BarcodeItemSchema.Instance.DisplayStartStopCharacter) ? (bool)barcodeObject_[BarcodeItemSchema.Instance.DisplayStartStopCharacter] : false;
			}
			set
			{
				if (IsChanged<bool>(BarcodeItemSchema.Instance.DisplayStartStopCharacter, value))
				{
					barcodeObject_[BarcodeItemSchema.Instance.DisplayStartStopCharacter] = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the code (stop character).
		/// </summary>
		/// <value>The code (stop character).</value>
		[Browsable(true)]
		[Localizable(true)]
		[Bindable(true)]
		public CodabarStartStopCharacter CodabarStopCharacter
		{
			get
			{
				return barcodeObject_.Contains(BarcodeItemSchema.Instance.CodabarStopCharacter) ? (CodabarStartStopCharacter)barcodeObject_[BarcodeItemSchema.Instance.CodabarStopCharacter] : BarcodeDefaults.GetInstance().GetCodabarStopCharacter();
			}
			set
			{
				if (IsChanged<CodabarStartStopCharacter>(BarcodeItemSchema.Instance.CodabarStopCharacter, value))
				{
					barcodeObject_[BarcodeItemSchema.Instance.CodabarStopCharacter] = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Gets or sets the code (128 character set).
		/// </summary>
		/// <value>The code (128 character set).</value>
		[Bindable(true)]
		[Localizable(true)]
		[Browsable(true)]
		public Code128CharacterSet Code128CharacterSet
		{
			get
			{
				return barcodeObject_.Contains(BarcodeItemSchema.Instance.Code128CodeSet) ? (Code128CharacterSet)barcodeObject_[BarcodeItemSchema.Instance.Code128CodeSet] : BarcodeDefaults.GetInstance().GetCode128CharacterSet();
			}
			set
			{
				if (IsChanged<Code128CharacterSet>(BarcodeItemSchema.Instance.Code128CodeSet, value))
				{
					barcodeObject_[BarcodeItemSchema.Instance.Code128CodeSet] = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Gets or sets the datamatrix encoding mode.
		/// </summary>
		/// <value>The datamatrix encoding mode.</value>
		/// <remarks>This member only applies to barcode type DataMatrix.</remarks>
		[Browsable(true)]
		[Localizable(true)]
		[Bindable(true)]
		public DataMatrixEncodingMode DataMatrixEncodingMode
		{
			get
			{
				return barcodeObject_.Contains(BarcodeItemSchema.Instance.DataMatrixEncodingMode) ? (DataMatrixEncodingMode)barcodeObject_[BarcodeItemSchema.Instance.DataMatrixEncodingMode] : BarcodeDefaults.GetInstance().GetDataMatrixEncodingMode();
			}
			set
			{
				if (IsChanged<DataMatrixEncodingMode>(BarcodeItemSchema.Instance.DataMatrixEncodingMode, value))
				{
					barcodeObject_[BarcodeItemSchema.Instance.DataMatrixEncodingMode] = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Gets or sets the PDF417 compaction mode.
		/// </summary>
		/// <value>The PDF417 compaction mode.</value>
		/// <remarks>This member only applies to barcode type PDF417.</remarks>
		[Bindable(true)]
		[Localizable(true)]
		[Browsable(true)]
		public PDF417CompactionMode PDF417CompactionMode
		{
			get
			{
				return barcodeObject_.Contains(BarcodeItemSchema.Instance.PDF417CompactionMode) ? (PDF417CompactionMode)barcodeObject_[BarcodeItemSchema.Instance.PDF417CompactionMode] : BarcodeDefaults.GetInstance().GetPDF417CompactionMode();
			}
			set
			{
				if (IsChanged<PDF417CompactionMode>(BarcodeItemSchema.Instance.PDF417CompactionMode, value))
				{
					barcodeObject_[BarcodeItemSchema.Instance.PDF417CompactionMode] = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether [PDF417 truncated].
		/// </summary>
		/// <value><c>true</c> if [PDF417 truncated]; otherwise, <c>false</c>.</value>
		/// <remarks>This member only applies to barcode type PDF417.</remarks>
		[Bindable(true)]
		[Localizable(true)]
		[Browsable(true)]
		public bool Pdf417Truncate
		{
			get
			{
				return barcodeObject_.Contains(BarcodeItemSchema.Instance.PDF417Truncate) ? (bool)barcodeObject_[BarcodeItemSchema.Instance.PDF417Truncate] : false;
			}
			set
			{
				if (IsChanged<bool>(BarcodeItemSchema.Instance.PDF417Truncate, value))
				{
					barcodeObject_[BarcodeItemSchema.Instance.PDF417Truncate] = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Gets or sets the PDF417 error level.
		/// </summary>
		/// <value>The PDF417 error level.</value>
		/// <remarks>This member only applies to barcode type PDF417.</remarks>
		[Bindable(true)]
		[Localizable(true)]
		[Browsable(true)]
		public PDF417ErrorLevel PDF417ErrorLevel
		{
			get
			{
				return barcodeObject_.Contains(BarcodeItemSchema.Instance.PDF417ErrorLevel) ? (PDF417ErrorLevel)barcodeObject_[BarcodeItemSchema.Instance.PDF417ErrorLevel] : BarcodeDefaults.GetInstance().GetPDF417ErrorLevel();
			}
			set
			{
				if (IsChanged<PDF417ErrorLevel>(BarcodeItemSchema.Instance.PDF417ErrorLevel, value))
				{
					barcodeObject_[BarcodeItemSchema.Instance.PDF417ErrorLevel] = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Gets or sets the pdf417 columns.
		/// </summary>
		/// <value>The pdf417 columns.</value>
		/// <remarks>This member only applies to barcode type PDF417.</remarks>
		public int Pdf417Columns
		{
			get
			{
				return barcodeObject_.Contains(BarcodeItemSchema.Instance.PDF417Columns) ? (int)barcodeObject_[BarcodeItemSchema.Instance.PDF417Columns] : BarcodeDefaults.GetInstance().GetPDF417Columns();
			}
			set
			{
				if (IsChanged(BarcodeItemSchema.Instance.PDF417Columns, value))
				{
					barcodeObject_[BarcodeItemSchema.Instance.PDF417Columns] = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Gets or sets the pdf417 rows.
		/// </summary>
		/// <value>The pdf417 rows.</value>
		/// <remarks>This member only applies to barcode type PDF417.</remarks>
		public int Pdf417Rows
		{
			get
			{
				return barcodeObject_.Contains(BarcodeItemSchema.Instance.PDF417Rows) ? (int)barcodeObject_[BarcodeItemSchema.Instance.PDF417Rows] : BarcodeDefaults.GetInstance().GetPDF417Rows();
			}
			set
			{
				if (IsChanged(BarcodeItemSchema.Instance.PDF417Rows, value))
				{
					barcodeObject_[BarcodeItemSchema.Instance.PDF417Rows] = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Gets or sets the secondary code.
		/// </summary>
		/// <value>The secondary code.</value>
		[Bindable(true)]
		[Localizable(true)]
		[Browsable(true)]
		public string SecondaryCode
		{
			get
			{
				// Returns null when no secondary code has been stored.
				return barcodeObject_.Contains(BarcodeItemSchema.Instance.SecondaryCode) ? (string)barcodeObject_[BarcodeItemSchema.Instance.SecondaryCode] : null;
			}
			set
			{
				// string.Compare treats two nulls as equal and null as less than any string, so
				// clearing an already-null secondary code does nothing. The indexer is read here
				// without a Contains check, unlike the getter.
				if (string.Compare((string)barcodeObject_[BarcodeItemSchema.Instance.SecondaryCode], value) != 0)
				{
					barcodeObject_[BarcodeItemSchema.Instance.SecondaryCode] = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Gets or sets the QR code error level.
		/// </summary>
		/// <value>The QR code error level.</value>
		/// <remarks>This member only applies to barcode type QR.</remarks>
		[Bindable(true)]
		[Localizable(true)]
		[Browsable(true)]
		public QRCodeErrorLevel QRCodeErrorLevel
		{
			get
			{
				return barcodeObject_.Contains(BarcodeItemSchema.Instance.QRCodeErrorLevel) ? (QRCodeErrorLevel)barcodeObject_[BarcodeItemSchema.Instance.QRCodeErrorLevel] : BarcodeDefaults.GetInstance().GetQRCodeErrorLevel();
			}
			set
			{
				if (IsChanged<QRCodeErrorLevel>(BarcodeItemSchema.Instance.QRCodeErrorLevel, value))
				{
					barcodeObject_[BarcodeItemSchema.Instance.QRCodeErrorLevel] = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Gets or sets the QR code encoding mode.
		/// </summary>
		/// <value>The QR code encoding mode.</value>
		/// <remarks>This member only applies to barcode type QR.</remarks>
		[Bindable(true)]
		[Localizable(true)]
		[Browsable(true)]
		public QRCodeEncodingMode QRCodeEncodingMode
		{
			get
			{
				return barcodeObject_.Contains(BarcodeItemSchema.Instance.QRCodeEncodingMode) ? (QRCodeEncodingMode)barcodeObject_[BarcodeItemSchema.Instance.QRCodeEncodingMode] : BarcodeDefaults.GetInstance().GetQRCodeEncodingMode();
			}
			set
			{
				if (IsChanged<QRCodeEncodingMode>(BarcodeItemSchema.Instance.QRCodeEncodingMode, value))
				{
					barcodeObject_[BarcodeItemSchema.Instance.QRCodeEncodingMode] = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Gets or sets the Aztec error level.
		/// </summary>
		/// <value>The Aztec error level.</value>
		[Localizable(true)]
		[Bindable(true)]
		[Browsable(true)]
		public int AztectErrorLevel
		{
			get
			{
				return barcodeObject_.Contains(BarcodeItemSchema.Instance.AztecErrorLevel) ? (int)barcodeObject_[BarcodeItemSchema.Instance.AztecErrorLevel] : BarcodeDefaults.GetInstance().GetAztecErrorLevel();
			}
			set
			{
				if (IsChanged<int>(BarcodeItemSchema.Instance.AztecErrorLevel, value))
				{
					barcodeObject_[BarcodeItemSchema.Instance.AztecErrorLevel] = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Sets the barcode object.
		/// </summary>
		/// <param name="barcode">The barcode.</param>
		public void SetBarcodeObject(BarcodeObject barcode)
		{
			// The new object replaces the old one without disposing it. Code and BarcodeType are
			// then read back from it through the setters, so an empty code in the supplied object
			// throws here after the swap has already happened.
			barcodeObject_ = barcode;
			Code = barcode.Code;
			BarcodeType = barcode.BarcodeType;
		}
		/// <summary>
		/// Updates the barcode object.
		/// </summary>
		/// <returns>The barcode object.</returns>
		public BarcodeObject UpdateBarcodeObject()
		{
			// Returns the same instance held by the control, not a copy; callers that change it
			// change what the control draws.
			BarcodeObject returnValue = barcodeObject_;
			returnValue.Code = code_;
			returnValue.BarcodeType = type_;
			return returnValue;
		}

		/// <summary>
		/// Dispose of managed and unmanaged resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// barcodeObject_ is owned by the control and disposed with it, including one supplied
			// through SetBarcodeObject.
			if(disposing)
			{
				if(barcodeObject_ != null)
				{
					barcodeObject_.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Saves as the specified filename.
		/// </summary>
		/// <param name="filename">The filename.</param>
		public void Save(string filename)
		{
			// Copies Code and BarcodeType into barcodeObject_ through UpdateBarcodeObject before
			// rendering.
			using(BarcodeImage img = new BarcodeImage(this.UpdateBarcodeObject()))
				img.Save(filename);
		}

		/// <summary>
		/// Saves the specified filename.
		/// </summary>
		/// <param name="filename">The filename.</param>
		/// <param name="format">Specifies the format of the image.</param>
		public void Save(string filename, ImageFormat format)
		{
			using (BarcodeImage img = new BarcodeImage(this.UpdateBarcodeObject()))
				img.Save(filename, format);
		}

		/// <summary>
		/// Same instance as the public Barcode property, exposed for use within the assembly.
		/// </summary>
		internal BarcodeObject BarcodeObject
		{
			get
			{
				return this.barcodeObject_;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			try
			{
				// Code and BarcodeType setters only store into code_ and type_; this call copies
				// them into barcodeObject_ so the render reflects them. Every other property
				// writes straight into barcodeObject_.
				BarcodeObject o = this.UpdateBarcodeObject();
				using (BarcodeImage img = new BarcodeImage(o))
				{
					// Draws before the null check, so a null Canvas reaches DrawImage and lands in
					// the catch below rather than being skipped.
					e.Graphics.DrawImage(img.Canvas, 0, 0);
					if (img.Canvas != null)
					{
						// The control resizes itself to the rendered image on every paint, so any
						// Size set by the caller is replaced by the canvas size once a render
						// succeeds.
						this.Height = img.Canvas.Height;
						this.Width = img.Canvas.Width;
					}
				}
			}
			catch (System.Exception ex)
			{
				// Any failure while building or drawing the image is shown as the exception text
				// in the control instead of being thrown from the paint handler.
				e.Graphics.DrawString(ex.ToString(), this.Font, Brushes.Black, new PointF());
			}

		}
	}
}
