/*
 * Windows Forms control that displays a barcode. It keeps one BarcodeObject holding the style and
 * the per-symbology options, but holds Code and BarcodeType in separate fields. Those two fields
 * reach the object only through UpdateBarcodeObject, which OnPaint calls and Save does not. Option
 * getters return a BarcodeDefaults value when the option is not stored in the object, and setters
 * store a value and call Invalidate only when it differs. OnPaint renders the object to a
 * BarcodeImage, draws that bitmap at the origin, resizes the control to fit it, and draws the
 * exception text if anything fails.
 */
using Valrozo.Barcodes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Valrozo.Barcodes.WindowsForms {
	[DefaultProperty("Code")]
	[Serializable]
	[ToolboxItem(true)]
	public sealed class BarcodeWinControl : Control {

		/// <summary>
		/// Backing object for style and options. Its Code and BarcodeType are overwritten from
		/// code_ and type_ on every paint.
		/// </summary>
		private BarcodeObject barcodeObject_ = new BarcodeObject("1234567890", Valrozo.Barcodes.BarcodeType.Code39Extended);
		private string code_ = BarcodeDefaults.GetInstance().GetCode();
		/// <summary>
		/// Kept apart from barcodeObject_.BarcodeType until UpdateBarcodeObject copies it across.
		/// </summary>
		private BarcodeType type_ = new BarcodeType("Code39Extended");

		/// <summary>
		/// Subscribed to each style assigned through BarcodeStyle. When a property on the style
		/// changes, the style is reassigned to the object and the control repaints.
		/// </summary>
		private void OnBarcodeStyleChanged(CustomProperty property) {
			this.barcodeObject_.BarcodeStyle = (BarcodeStyle)property;
			this.Invalidate();
		}

		public BarcodeWinControl() {
		}

		/// <summary>
		/// Renders a fresh BarcodeImage from the object's current state and disposes it after
		/// saving, even if saving throws.
		/// </summary>
		public void Save(string filename) {
			BarcodeImage barcodeImage = new BarcodeImage(this.barcodeObject_);
			try {
				barcodeImage.Save(filename);
			}
			finally {
				if (barcodeImage != null) {
					barcodeImage.Dispose();
				}
			}
		}

		public void Save(string filename, ImageFormat format) {
			BarcodeImage barcodeImage = new BarcodeImage(this.barcodeObject_);
			try {
				barcodeImage.Save(filename, format);
			}
			finally {
				if (barcodeImage != null) {
					barcodeImage.Dispose();
				}
			}
		}

		/// <summary>
		/// The barcode object is disposed only on an explicit Dispose, not during finalization.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && this.barcodeObject_ != null) {
				this.barcodeObject_.Dispose();
			}
			base.Dispose(disposing);
		}

		[Localizable(false)]
		[Bindable(true)]
		[Browsable(true)]
		public BarcodeType BarcodeType {
			get {
				return this.type_;
			}
			// Null is rejected. An equal type is ignored, so no repaint is triggered.
			set {
				if (value == null) {
					throw new ArgumentNullException();
				}
				if (!this.type_.Equals(value)) {
					this.type_ = value;
					this.Invalidate();
				}
			}
		}

		public BarcodeObject Barcode {
			get {
				return this.barcodeObject_;
			}
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BarcodeStyle BarcodeStyle {
			get {
				return this.barcodeObject_.BarcodeStyle;
			}
			// The old style is disposed in finally, after the swap, even if subscribing to the new
			// style throws. Assigning a style equal to the current one skips the swap, so the
			// active style is never disposed as the old one. The control repaints in either case.
			set {
				if (value == null) {
					throw new ArgumentNullException();
				}
				if (this.barcodeObject_.BarcodeStyle == null || !this.barcodeObject_.BarcodeStyle.Equals(value)) {
					BarcodeStyle barcodeStyle = this.barcodeObject_.BarcodeStyle;
					try {
						this.barcodeObject_.BarcodeStyle = value;
						value.OnChange+=new CustomPropertyChangedDelegate(this.OnBarcodeStyleChanged);
					}
					finally {
						if (barcodeStyle != null) {
							barcodeStyle.Dispose();
						}
					}
				}
				this.Invalidate();
			}
		}

		[DefaultValue("1234567890")]
		[Bindable(true)]
		[Browsable(true)]
		[Localizable(true)]
		public string Code {
			get {
				return this.code_;
			}
			set {
				// Null and empty strings are both rejected with ArgumentException.
				if (string.IsNullOrEmpty(value)) {
					throw new ArgumentException();
				}
				if (this.code_ != value) {
					this.code_ = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Returns true when the option is absent. When it is present with a non-null value, it
		/// compares ToString text, so a stored true against a new false gives "True" != "False",
		/// which is true. A present option whose stored value is null returns false, so that value
		/// is never replaced through this path.
		/// </summary>
		private bool ShouldUpdate<T>(PropertyDefinition definition, T value) where T : struct {
			if (!this.barcodeObject_.Contains(definition)) {
				return true;
			}
			if (this.barcodeObject_[definition] != null && this.barcodeObject_[definition].ToString() != value.ToString()) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same rule for int. A stored 10 against a new 10 compares "10" with "10" and returns
		/// false. Pdf417Columns and Pdf417Rows bind to this overload.
		/// </summary>
		private bool ShouldUpdate(PropertyDefinition definition, int value) {
			if (!this.barcodeObject_.Contains(definition)) {
				return true;
			}
			if (this.barcodeObject_[definition] != null && this.barcodeObject_[definition].ToString() != value.ToString()) {
				return true;
			}
			return false;
		}

		[Bindable(true)]
		[Browsable(true)]
		[Localizable(true)]
		public CodabarStartStopCharacter CodabarStartCharacter {
			get {
				// Each option getter looks up the definition key through
				// LoadStaticPropertyDefinitions on every access, then casts the stored value to
				// the property type.
				if (this.barcodeObject_.Contains(BarcodeItemSchema.LoadStaticPropertyDefinitions().CodabarStartCharacter)) {
					return (CodabarStartStopCharacter)this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().CodabarStartCharacter];
				}
				// The default is only returned, not stored, so Contains stays false until a setter
				// runs.
				return BarcodeDefaults.GetInstance().GetStartCharacter();
			}
			set {
				if (this.ShouldUpdate<CodabarStartStopCharacter>(BarcodeItemSchema.LoadStaticPropertyDefinitions().CodabarStartCharacter, value)) {
					this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().CodabarStartCharacter] = value;
					this.Invalidate();
				}
			}
		}

		[Browsable(true)]
		[Bindable(true)]
		[Localizable(true)]
		public bool DisplayStartStopCharacter {
			get {
				if (this.barcodeObject_.Contains(BarcodeItemSchema.LoadStaticPropertyDefinitions().DisplayStartStopCharacter)) {
					return (bool)this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().DisplayStartStopCharacter];
				}
				// An unset flag reads as false.
				return false;
			}
			set {
				if (this.ShouldUpdate<bool>(BarcodeItemSchema.LoadStaticPropertyDefinitions().DisplayStartStopCharacter, value)) {
					this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().DisplayStartStopCharacter] = value;
					this.Invalidate();
				}
			}
		}

		[Bindable(true)]
		[Browsable(true)]
		[Localizable(true)]
		public CodabarStartStopCharacter CodabarStopCharacter {
			get {
				if (this.barcodeObject_.Contains(BarcodeItemSchema.LoadStaticPropertyDefinitions().CodabarStopCharacter)) {
					return (CodabarStartStopCharacter)this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().CodabarStopCharacter];
				}
				return BarcodeDefaults.GetInstance().GetStopCharacter();
			}
			set {
				if (this.ShouldUpdate<CodabarStartStopCharacter>(BarcodeItemSchema.LoadStaticPropertyDefinitions().CodabarStopCharacter, value)) {
					this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().CodabarStopCharacter] = value;
					this.Invalidate();
				}
			}
		}

		[Bindable(true)]
		[Browsable(true)]
		[Localizable(true)]
		public Code128CharacterSet Code128CharacterSet {
			get {
				if (this.barcodeObject_.Contains(BarcodeItemSchema.LoadStaticPropertyDefinitions().Code128CodeSet)) {
					return (Code128CharacterSet)this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().Code128CodeSet];
				}
				return BarcodeDefaults.GetInstance().GetCharacterSet();
			}
			set {
				if (this.ShouldUpdate<Code128CharacterSet>(BarcodeItemSchema.LoadStaticPropertyDefinitions().Code128CodeSet, value)) {
					this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().Code128CodeSet] = value;
					this.Invalidate();
				}
			}
		}

		[Bindable(true)]
		[Browsable(true)]
		[Localizable(true)]
		public DataMatrixEncodingMode DataMatrixEncodingMode {
			get {
				if (this.barcodeObject_.Contains(BarcodeItemSchema.LoadStaticPropertyDefinitions().DataMatrixEncodingMode)) {
					return (DataMatrixEncodingMode)this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().DataMatrixEncodingMode];
				}
				return BarcodeDefaults.GetInstance().GetDataMatrixEncodingMode();
			}
			set {
				if (this.ShouldUpdate<DataMatrixEncodingMode>(BarcodeItemSchema.LoadStaticPropertyDefinitions().DataMatrixEncodingMode, value)) {
					this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().DataMatrixEncodingMode] = value;
					this.Invalidate();
				}
			}
		}

		[Localizable(true)]
		[Browsable(true)]
		[Bindable(true)]
		public PDF417CompactionMode PDF417CompactionMode {
			get {
				if (this.barcodeObject_.Contains(BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417CompactionMode)) {
					return (PDF417CompactionMode)this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417CompactionMode];
				}
				return BarcodeDefaults.GetInstance().GetPDF417CompactionMode();
			}
			set {
				if (this.ShouldUpdate<PDF417CompactionMode>(BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417CompactionMode, value)) {
					this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417CompactionMode] = value;
					this.Invalidate();
				}
			}
		}

		[Localizable(true)]
		[Bindable(true)]
		[Browsable(true)]
		public bool Pdf417Truncate {
			get {
				if (this.barcodeObject_.Contains(BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417Truncate)) {
					return (bool)this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417Truncate];
				}
				return false;
			}
			set {
				if (this.ShouldUpdate<bool>(BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417Truncate, value)) {
					this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417Truncate] = value;
					this.Invalidate();
				}
			}
		}

		[Browsable(true)]
		[Bindable(true)]
		[Localizable(true)]
		public PDF417ErrorLevel PDF417ErrorLevel {
			get {
				if (this.barcodeObject_.Contains(BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417ErrorLevel)) {
					return (PDF417ErrorLevel)this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417ErrorLevel];
				}
				return BarcodeDefaults.GetInstance().GetPDF417ErrorLevel();
			}
			set {
				if (this.ShouldUpdate<PDF417ErrorLevel>(BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417ErrorLevel, value)) {
					this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417ErrorLevel] = value;
					this.Invalidate();
				}
			}
		}

		public int Pdf417Columns {
			get {
				if (this.barcodeObject_.Contains(BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417Columns)) {
					return (int)this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417Columns];
				}
				return BarcodeDefaults.GetInstance().GetRowCount();
			}
			set {
				if (this.ShouldUpdate(BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417Columns, value)) {
					this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417Columns] = value;
					this.Invalidate();
				}
			}
		}

		public int Pdf417Rows {
			get {
				if (this.barcodeObject_.Contains(BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417Rows)) {
					return (int)this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417Rows];
				}
				return BarcodeDefaults.GetInstance().GetColumnCount();
			}
			set {
				if (this.ShouldUpdate(BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417Rows, value)) {
					this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().PDF417Rows] = value;
					this.Invalidate();
				}
			}
		}

		[Browsable(true)]
		[Localizable(true)]
		[Bindable(true)]
		public string SecondaryCode {
			get {
				if (this.barcodeObject_.Contains(BarcodeItemSchema.LoadStaticPropertyDefinitions().SecondaryCode)) {
					return (string)this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().SecondaryCode];
				}
				// An unset secondary code reads as null.
				return null;
			}
			set {
				// string.Compare treats two nulls as equal and sorts null before any string.
				// Assigning null over null is therefore ignored, while null to "ABC" counts as a
				// change.
				if (string.Compare((string)this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().SecondaryCode], value) != 0) {
					this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().SecondaryCode] = value;
					this.Invalidate();
				}
			}
		}

		[Localizable(true)]
		[Bindable(true)]
		[Browsable(true)]
		public QRCodeErrorLevel QRCodeErrorLevel {
			get {
				if (this.barcodeObject_.Contains(BarcodeItemSchema.LoadStaticPropertyDefinitions().QRCodeErrorLevel)) {
					return (QRCodeErrorLevel)this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().QRCodeErrorLevel];
				}
				return BarcodeDefaults.GetInstance().GetSecondaryErrorLevel();
			}
			set {
				if (this.ShouldUpdate<QRCodeErrorLevel>(BarcodeItemSchema.LoadStaticPropertyDefinitions().QRCodeErrorLevel, value)) {
					this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().QRCodeErrorLevel] = value;
					this.Invalidate();
				}
			}
		}

		[Bindable(true)]
		[Localizable(true)]
		[Browsable(true)]
		public QRCodeEncodingMode QRCodeEncodingMode {
			get {
				if (this.barcodeObject_.Contains(BarcodeItemSchema.LoadStaticPropertyDefinitions().QRCodeEncodingMode)) {
					return (QRCodeEncodingMode)this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().QRCodeEncodingMode];
				}
				return BarcodeDefaults.GetInstance().GetSecondaryEncodingMode();
			}
			set {
				if (this.ShouldUpdate<QRCodeEncodingMode>(BarcodeItemSchema.LoadStaticPropertyDefinitions().QRCodeEncodingMode, value)) {
					this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().QRCodeEncodingMode] = value;
					this.Invalidate();
				}
			}
		}

		[Bindable(true)]
		[Browsable(true)]
		[Localizable(true)]
		public int AztectErrorLevel {
			get {
				if (this.barcodeObject_.Contains(BarcodeItemSchema.LoadStaticPropertyDefinitions().AztecErrorLevel)) {
					return (int)this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().AztecErrorLevel];
				}
				return BarcodeDefaults.GetInstance().GetDefaultLength();
			}
			set {
				if (this.ShouldUpdate<int>(BarcodeItemSchema.LoadStaticPropertyDefinitions().AztecErrorLevel, value)) {
					this.barcodeObject_[BarcodeItemSchema.LoadStaticPropertyDefinitions().AztecErrorLevel] = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// barcodeObject_ is replaced first, then Code and BarcodeType go through their setters.
		/// Their validation therefore applies, so an empty Code throws after the swap has already
		/// happened.
		/// </summary>
		public void SetBarcodeObject(BarcodeObject barcode) {
			this.barcodeObject_ = barcode;
			this.Code = barcode.Code;
			this.BarcodeType = barcode.BarcodeType;
		}

		/// <summary>
		/// Returns the same instance, not a copy, after writing code_ and type_ into it.
		/// </summary>
		public BarcodeObject UpdateBarcodeObject() {
			BarcodeObject barcodeObject = this.barcodeObject_;
			barcodeObject.Code = this.code_;
			barcodeObject.BarcodeType = this.type_;
			return barcodeObject;
		}

		internal BarcodeObject BarcodeObject {
			get {
				return this.barcodeObject_;
			}
		}

		/// <summary>
		/// The whole barcode is re-rendered on every paint, from state synced just before drawing.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			try {
				BarcodeObject barcodeObject = this.UpdateBarcodeObject();
				BarcodeImage barcodeImage = new BarcodeImage(barcodeObject);
				try {
					e.Graphics.DrawImage(barcodeImage.Canvas, 0, 0);
					if (barcodeImage.Canvas != null) {
						// Resizes the control to the rendered bitmap, so the full barcode fits the
						// client area.
						this.Height = barcodeImage.Canvas.Height;
						this.Width = barcodeImage.Canvas.Width;
					}
				}
				finally {
					if (barcodeImage != null) {
						barcodeImage.Dispose();
					}
				}
			}
			catch (Exception ex) {
				// Any failure during sync, render or draw ends here. The full exception text is
				// drawn in black at the top-left in the control's font, and nothing is rethrown.
				e.Graphics.DrawString(ex.ToString(), base.Font, Brushes.Black, new PointF());
			}
		}
	}
}
