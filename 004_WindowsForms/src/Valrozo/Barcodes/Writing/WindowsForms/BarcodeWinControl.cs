/*
 * Hosts a barcode as a Windows Forms control: property setters record the text, barcode type,
 * style and per-symbology options, and each real change calls Invalidate. Options go into the
 * BarcodeObject held in the barcode field, while the text and type live in separate fields. At
 * paint time BuildBarcode copies the text and type onto that same BarcodeObject, and OnPaint
 * renders it through BarcodeImage. Getters fall back to EncodingDefaults values when no option has
 * been stored.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Windows.Forms;
namespace Valrozo.Barcodes.Writing.WindowsForms
{
	[Serializable]
	[System.ComponentModel.ToolboxItem(true)]
	[DefaultProperty ("Code")]
	public sealed class BarcodeWinControl:Control
	{
		/// <summary>
		/// Created with its own text and type, but BuildBarcode overwrites both from code and
		/// _barcodeType before every render.
		/// </summary>
		private BarcodeObject barcode=new BarcodeObject("1234567890",Writing.WindowsForms.BarcodeType.Code39Extended);
		private BarcodeType _barcodeType=new BarcodeType("Code39Extended");
		/// <summary>
		/// Initial text shown until the Code setter is used.
		/// </summary>
		private string code = EncodingDefaults.a().y();
		public BarcodeWinControl()
		{
		}
		/// <summary>
		/// Subscribed to a style's OnChange event by the BarcodeStyle setter, so edits made inside
		/// a style object also trigger a repaint.
		/// </summary>
		private void styleChanged(CustomProperty styleData)
		{
			barcode.BarcodeStyle=(Writing.WindowsForms.BarcodeStyle)styleData;
			this.Invalidate();
		}
		/// <summary>
		/// Replaces the object without Invalidate and without disposing the previous instance, so
		/// the caller decides when the control redraws.
		/// </summary>
		internal void SetBarcode(BarcodeObject newBarcode)
		{
			barcode=newBarcode;
		}
		protected override void Dispose(bool disposing)
		{
			// The owned barcode is disposed only on an explicit Dispose (disposing true), not from
			// a finalizer.
			if (barcode!=null)
			{
				if (disposing)
				{
					barcode.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void GetApplicationMode()
		{
			 bool b = this.DesignMode;
		}
		[Bindable(true),Browsable(true),Localizable(false)]
		public Valrozo.Barcodes.Writing.WindowsForms.BarcodeType BarcodeType
		{	set
			{
				if (value==null)
				{
					throw new ArgumentNullException();
				}
				// Uses Equals so that assigning an equal type causes no repaint.
				if (_barcodeType.Equals(value))
				{
					return;
				}
				else
				{
					_barcodeType=value;
					this.Invalidate();
				}
			}
			get
			{
				return _barcodeType;
			}
		}
		public BarcodeObject Barcode
		{	get
			{
				return barcode;
			}
		}
		[Browsable(true)]
		public BarcodeStyle BarcodeStyle
		{	set
			{
				if (value==null)
				{
					throw new ArgumentNullException();
				}
				// The swap happens when no style is set yet or the new one differs; in both cases
				// the previous style goes into the using block and is disposed after the new one
				// is attached.
				if (barcode.BarcodeStyle==null || !barcode.BarcodeStyle.Equals(value))
				{
					using (BarcodeStyle oldStyle=barcode.BarcodeStyle)
					{
						barcode.BarcodeStyle=value;
						// Hooks the new style so that later edits to it reach styleChanged.
						value.OnChange+=new CustomPropertyChangedDelegate(this.styleChanged);
					}
				}
				// Runs even when an equal style was assigned, so every set repaints.
				this.Invalidate();
			}
			get
			{
				return barcode.BarcodeStyle;
			}
		}
		[Bindable(true),Localizable(true),Browsable(true),DefaultValue("1234567890")]
		public string Code
		{	set
			{
				// Null and empty are both rejected, so code always holds a non-empty string once
				// set.
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentException();
				}
				if (code==value)
				{
					return;
				}
				code=value;
				this.Invalidate();
			}
			get
			{
				return code;
			}
		}
		/// <summary>
		/// Returns true when the setter should store the value: when nothing is stored for the key,
		/// or when the stored value's text differs. Example: with 5 stored, setting 5 compares "5"
		/// to "5" and returns false, so no write or repaint happens. A stored null returns false,
		/// so that key is never overwritten through these setters.
		/// </summary>
		private bool SetProperty<T>(PropertyDefinition propDef,T t) where T:struct
		{
			if (!barcode.Contains(propDef))
			{
				return true;
			}
			if (barcode[propDef]==null)
			{
				return false;
			}
			if (barcode[propDef].ToString()!=t.ToString())
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Same rules as the generic overload, used for the int properties.
		/// </summary>
		private bool SetProperty(PropertyDefinition propDef,int value)
		{
			if (!barcode.Contains(propDef))
			{
				return true;
			}
			if (barcode[propDef]==null)
			{
				return false;
			}
			if (barcode[propDef].ToString()!=value.ToString())
			{
				return true;
			}
			return false;
		}
		[Localizable(true)]
		[Bindable(true)]
		[Browsable(true)]
		public CodabarStartStopCharacter CodabarStartCharacter
		{	set
			{
				if (!this.SetProperty(BarcodeSchema.Instance.CodabarStartCharacter,value))
				{
					return;
				}
				// The value is boxed into the barcode's keyed store; the getter unboxes it with a
				// cast.
				barcode[BarcodeSchema.Instance.CodabarStartCharacter]=value;
				this.Invalidate();
			}
			get
			{
				if (barcode.Contains(BarcodeSchema.Instance.CodabarStartCharacter))
				{
					return(CodabarStartStopCharacter)barcode[BarcodeSchema.Instance.CodabarStartCharacter];
				}
				// Used only while no start character has been stored.
				return EncodingDefaults.a().ay();
			}
		}
		[Browsable(true)]
		[Localizable(true)]
		[Bindable(true)]
		public CodabarStartStopCharacter CodabarStopCharacter
		{	set
			{
				if (!this.SetProperty(BarcodeSchema.Instance.CodabarStopCharacter,value))
				{
					return;
				}
				barcode[BarcodeSchema.Instance.CodabarStopCharacter]=value;
				this.Invalidate();
			}
			get
			{
				if (barcode.Contains(BarcodeSchema.Instance.CodabarStopCharacter))
				{
					return(CodabarStartStopCharacter)barcode[BarcodeSchema.Instance.CodabarStopCharacter];
				}
				return EncodingDefaults.a().j();
			}
		}
		[Browsable(true),Bindable(true),Localizable(true)]
		public Code128CharacterSet Code128CharacterSet
		{	set
			{
				if (!this.SetProperty(BarcodeSchema.Instance.Code128CharacterSet,value))
				{
					return;
				}
				barcode[BarcodeSchema.Instance.Code128CharacterSet]=value;
				this.Invalidate();
			}
			get
			{
				if (barcode.Contains(BarcodeSchema.Instance.Code128CharacterSet))
				{
					return(Code128CharacterSet)barcode[BarcodeSchema.Instance.Code128CharacterSet];
				}
				// The getter reads the stored entry first and only reaches this default when the
				// key is absent.
				return EncodingDefaults.a().ar();
			}
		}
		[Bindable(true),Localizable(true),Browsable(true)]
		public DataMatrixEncodingMode DataMatrixEncodingMode
		{	set
			{
				if (!this.SetProperty(BarcodeSchema.Instance.DataMatrixEncodingMode,value))
				{
					return;
				}
				barcode[BarcodeSchema.Instance.DataMatrixEncodingMode]=value;
				this.Invalidate();
			}
			get
			{
				if (barcode.Contains(BarcodeSchema.Instance.DataMatrixEncodingMode))
				{
					return(DataMatrixEncodingMode)barcode[BarcodeSchema.Instance.DataMatrixEncodingMode];
				}
				return EncodingDefaults.a().d();
			}
		}
		[Localizable(true),Browsable(true),Bindable(true)]
		public PDF417CompactionMode PDF417CompactionMode
		{	set
			{
				if (!this.SetProperty(BarcodeSchema.Instance.PDF417CompactionMode,value))
				{
					return;
				}
				barcode[BarcodeSchema.Instance.PDF417CompactionMode]=value;
				this.Invalidate();
			}
			get
			{
				if (barcode.Contains(BarcodeSchema.Instance.PDF417CompactionMode))
				{
					return(PDF417CompactionMode)barcode[BarcodeSchema.Instance.PDF417CompactionMode];
				}
				return EncodingDefaults.a().at();
			}
		}
		[Bindable(true),Localizable(true),Browsable(true)]
		public bool Pdf417Truncate
		{	set
			{
				if (!this.SetProperty(BarcodeSchema.Instance.PDF417Truncate,value))
				{
					return;
				}
				barcode[BarcodeSchema.Instance.PDF417Truncate]=value;
				this.Invalidate();
			}
			get
			{
				// With no stored entry this reports false.
				if (barcode.Contains(BarcodeSchema.Instance.PDF417Truncate))
				{
					return(bool)barcode[BarcodeSchema.Instance.PDF417Truncate];
				}
				return false;
			}
		}
		[Localizable(true),Browsable(true),Bindable(true)]
		public PDF417ErrorLevel PDF417ErrorLevel
		{	set
			{
				if (!this.SetProperty(BarcodeSchema.Instance.PDF417ErrorLevel,value))
				{
					return;
				}
				barcode[BarcodeSchema.Instance.PDF417ErrorLevel]=value;
				this.Invalidate();
			}
			get
			{
				if (barcode.Contains(BarcodeSchema.Instance.PDF417ErrorLevel))
				{
					return(PDF417ErrorLevel)barcode[BarcodeSchema.Instance.PDF417ErrorLevel];
				}
				return EncodingDefaults.a().x();
			}
		}
		public int Pdf417Columns
		{	set
			{
				// Goes through the int overload, so unchanged column counts cause no repaint.
				if (!this.SetProperty(BarcodeSchema.Instance.PDF417Columns,value))
				{
					return;
				}
				barcode[BarcodeSchema.Instance.PDF417Columns]=value;
				this.Invalidate();
			}
			get
			{
				if (barcode.Contains(BarcodeSchema.Instance.PDF417Columns))
				{
					return(int)barcode[BarcodeSchema.Instance.PDF417Columns];
				}
				return EncodingDefaults.a().m();
			}
		}
		public int Pdf417Rows
		{	set
			{
				// Uses the same text comparison as columns: 3 stored and 3 assigned means no
				// write.
				if (!this.SetProperty(BarcodeSchema.Instance.PDF417Rows,value))
				{
					return;
				}
				barcode[BarcodeSchema.Instance.PDF417Rows]=value;
				this.Invalidate();
			}
			get
			{
				if (barcode.Contains(BarcodeSchema.Instance.PDF417Rows))
				{
					return(int)barcode[BarcodeSchema.Instance.PDF417Rows];
				}
				return EncodingDefaults.a().ai();
			}
		}
		[Bindable(true),Browsable(true),Localizable(true)]
		public string SecondaryCode
		{	set
			{
				// Compares the stored text with string.Compare. A zero result, including both
				// being null, means no write and no repaint.
				if (string.Compare((string)barcode[BarcodeSchema.Instance.SecondaryCode],value)==0)
				{
					return;
				}
				barcode[BarcodeSchema.Instance.SecondaryCode]=value;
				this.Invalidate();
			}
			get
			{
				if (barcode.Contains(BarcodeSchema.Instance.SecondaryCode))
				{
					return(string)barcode[BarcodeSchema.Instance.SecondaryCode];
				}
				// With no stored entry this reports null rather than an empty string.
				return null;
			}
		}
		[Bindable(true),Localizable(true),Browsable(true)]
		public QRCodeErrorLevel QRCodeErrorLevel
		{	set
			{
				if (!this.SetProperty(BarcodeSchema.Instance.QRCodeErrorLevel,value))
				{
					return;
				}
				barcode[BarcodeSchema.Instance.QRCodeErrorLevel]=value;
				this.Invalidate();
			}
			get
			{
				if (barcode.Contains(BarcodeSchema.Instance.QRCodeErrorLevel))
				{
					return(QRCodeErrorLevel)barcode[BarcodeSchema.Instance.QRCodeErrorLevel];
				}
				return EncodingDefaults.a().f();
			}
		}
		[Localizable(true),Bindable(true),Browsable(true)]
		public QRCodeEncodingMode QRCodeEncodingMode
		{	set
			{
				if (!this.SetProperty(BarcodeSchema.Instance.QRCodeEncodingMode,value))
				{
					return;
				}
				barcode[BarcodeSchema.Instance.QRCodeEncodingMode]=value;
				this.Invalidate();
			}
			get
			{
				if (barcode.Contains(BarcodeSchema.Instance.QRCodeEncodingMode))
				{
					return(QRCodeEncodingMode)barcode[BarcodeSchema.Instance.QRCodeEncodingMode];
				}
				return EncodingDefaults.a().aj();
			}
		}
		[Browsable(true),Localizable(true),Bindable(true)]
		public int AztectErrorLevel
		{	set
			{
				// Goes through the int overload, so the same no-change check applies here.
				if (!this.SetProperty(BarcodeSchema.Instance.AztectErrorLevel,value))
				{
					return;
				}
				barcode[BarcodeSchema.Instance.AztectErrorLevel]=value;
				this.Invalidate();
			}
			get
			{
				if (barcode.Contains(BarcodeSchema.Instance.AztectErrorLevel))
				{
					return(int)barcode[BarcodeSchema.Instance.AztectErrorLevel];
				}
				return EncodingDefaults.a().au();
			}
		}
		/// <summary>
		/// Returns the same instance held in the barcode field, not a copy. Setting Code and
		/// BarcodeType here changes the control's own barcode.
		/// </summary>
		internal BarcodeObject BuildBarcode()
		{
			BarcodeObject newBarcode=barcode;
			newBarcode.Code=code;
			newBarcode.BarcodeType=_barcodeType;
			return newBarcode;
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			try
			{
				// Rebuilt on every paint, so Code and BarcodeType changes take effect at the next
				// paint after Invalidate.
				BarcodeObject newBarcode=BuildBarcode();
				// The image object is disposed right after drawing, so its canvas is not kept
				// between paints.
				using (BarcodeImage bci=new BarcodeImage(newBarcode))
				{
					e.Graphics.DrawImage(bci.Canvas,0,0);
					if (bci.Canvas!=null)
					{
						// Resizes the control to the rendered image so the whole barcode fits.
						Height=bci.Canvas.Height;
						Width=bci.Canvas.Width;
					}
				}
			}
			catch (Exception exp)
			{
				// Any failure during building or rendering is shown as the exception text at the
				// control's top-left corner instead of the barcode.
				e.Graphics.DrawString(exp.ToString(),Font,Brushes.Black,new PointF());
			}
		}
	}
}
