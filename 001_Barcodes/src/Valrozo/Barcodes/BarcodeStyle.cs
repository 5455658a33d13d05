/*
 * Holds the visual settings for a rendered barcode (image size and fit, bar geometry, colors, code
 * text, labels, border, margins, resolution and unit) and converts them to and from XML elements
 * and a "Name:value;" string. Property setters reject non-positive sizes and a null Dimension or
 * Margins. Assigning null to Border or a label hides the current object instead of replacing it.
 * WriteElementsToXml and ToString emit only settings that differ from BarcodeDefaults. FromString
 * and TryReadElementFromXml start from an instance whose field initializers mostly come from those
 * same defaults, so they can rebuild a style from that sparse output. Equals compares the fields
 * one by one, while GetHashCode hashes the ToString text.
 */
namespace Valrozo.Barcodes {
	using System.ComponentModel;
	using System.Drawing;

	/// <summary>Provides methods to set the properties of a barcode.</summary>
	[System.Serializable,TypeConverter(typeof(BarcodeStyleConverter))]
	public class BarcodeStyle : CustomProperty,System.IDisposable {

		#region Variables		
		/// <summary>
		/// Flow is the starting fit mode, but serialization compares against GetImageFitMode rather
		/// than against this literal.
		/// </summary>
		private ImageFitMode _fitMode	= ImageFitMode.Flow;
		private bool codeTextVisible_ = true;
		/// <summary>
		/// Defaults are taken from BarcodeDefaults at construction. WriteElementsToXml and ToString
		/// compare against those same host values to decide what to emit.
		/// </summary>
		private float _width		= BarcodeDefaults.GetInstance().GetImageWidth();
		private float _height		= BarcodeDefaults.GetInstance().GetImageHeight();
		private float _barHeight		= BarcodeDefaults.GetInstance().GetBarHeight();

		/// <summary>
		/// Starts false. Both WriteElementsToXml and ToString write it only when it is true and
		/// never consult BarcodeDefaults for it.
		/// </summary>
		private bool _DisplayChecksum;
		/// <summary>
		/// These two start at their type defaults: 0 for the float and the zero value of the enum.
		/// Serialization still compares them with GetTextSpace and GetRotationAngle.
		/// </summary>
		private float _codeTextSpace;
		private RotationAngle _rotationAngle;
		private float _wideNarrowRatio = BarcodeDefaults.GetInstance().GetWideNarrowRatio();
		private float _secondaryBarHeight = BarcodeDefaults.GetInstance().GetSecondaryBarHeight();
		private float _supplementSpace = BarcodeDefaults.GetInstance().GetSupplementSpace();
		private float _aspectRatio = BarcodeDefaults.GetInstance().GetAspectRatio();


		/// <summary>
		/// Dimension and Resolution are built as new objects from the default X/Y and DpiX/DpiY
		/// values instead of holding the instances BarcodeDefaults returns. Changing this style's
		/// objects therefore leaves untouched the values that serialization compares against.
		/// </summary>
		private Dimension _Dimension		= new Dimension(BarcodeDefaults.GetInstance().GetDimension().X,BarcodeDefaults.GetInstance().GetDimension().Y);
		private Border _border				= new Border();	
		/// <summary>
		/// The font is created per instance and released by Dispose. The copy constructor clones it
		/// instead of sharing it.
		/// </summary>
		private System.Drawing.Font _codeTextFont		= new Font("Arial",8);
		/// <summary>
		/// Background and fore colors start from ColorPalette, while WriteElementsToXml and
		/// ToString compare them with GetBackgroundColor and GetForeColor.
		/// </summary>
		private System.Drawing.Color _backColor		= ColorPalette.WhiteColor;
		private System.Drawing.Color _foreColor		= ColorPalette.BlackColor;
		private System.Drawing.Color _codeTextColor		= BarcodeDefaults.GetInstance().GetTextColor();	
		private StringAlignment _codeTextAlignment	= StringAlignment.Center;
		private Resolution _resolution	 = new Resolution(BarcodeDefaults.GetInstance().GetResolution().DpiX,BarcodeDefaults.GetInstance().GetResolution().DpiY);
		/// <summary>
		/// Margins start at 3 on each side. Serialization compares them with GetMargins, not with
		/// these literals.
		/// </summary>
		private Margins _margins			= new Margins(3,3,3,3);
		/// <summary>
		/// Top and bottom captions are separate Label objects, each built with its own Font, so
		/// replacing or disposing one leaves the other intact.
		/// </summary>
		private Label _captionAbove		= new Label("Label1",false,StringAlignment.Center,0f,ColorPalette.BlackColor,new Font("Arial",8));
		private Label _captionBelow		= new Label("Label1",false,StringAlignment.Center,0f,ColorPalette.BlackColor,new Font("Arial",8));		
		private GraphicsUnit _graphicsUnit = GraphicsUnit.Millimeter;
		#endregion

		/// <summary>Initializes a new instance of the BarcodeStyle class.</summary>
		public BarcodeStyle() {
		}

		/// <summary>Initializes a new instance of the BarcodeStyle class using the specified BarcodeStyle as inital style.</summary>
		/// <param name="style">Points to the inital BarcodeStyle value.</param>
		public BarcodeStyle(BarcodeStyle style) {
			// A null source throws before any property is assigned, so no partly copied style is
			// produced.
			if(style == null)
				throw new System.ArgumentException("style");
			// Values go through the public setters, so the positive-size checks on ImageWidth,
			// ImageHeight and BarHeight run again. A source holding values that passed those
			// checks passes them here too.
			this.ImageFitMode = style.ImageFitMode;
			this.ImageWidth = style.ImageWidth;
			this.ImageHeight = style.ImageHeight;
			// The Dimension is rebuilt from X and Y, so the two styles do not share one object.
			this.Dimension = new Dimension(style.Dimension.X,style.Dimension.Y);
			this.BarHeight = style.BarHeight;
			// Font.Clone gives the new style its own Font. Disposing either style therefore does
			// not dispose the other's font.
			this.TextFont = (Font)style.TextFont.Clone();
			this.TextVisible = style.TextVisible;
			this.TextColor = style.TextColor;
			this.BackgroundColor = style.BackgroundColor;
			this.ForeColor = style.ForeColor;
			this.TextAlignment = style.TextAlignment;
			this.RotationAngle = style.RotationAngle;
			this.GraphicsUnit = style.GraphicsUnit;
			// Border, labels, margins and resolution are taken through their Clone, DeepCopy,
			// Duplicate and Copy methods rather than by assigning the source's objects directly.
			this.Border = style.Border.Clone();
			this.TopLabel = style.TopLabel.DeepCopy();
			this.BottomLabel = style.BottomLabel.DeepCopy();
			this.Margins = style.Margins.Duplicate();
			this.Resolution = style.Resolution.Copy();
			this.WideNarrowRatio = style.WideNarrowRatio;
			this.AspectRatio = style.AspectRatio;
			this.TextSpace = style.TextSpace;
			this.SecondaryBarHeight = style.SecondaryBarHeight;
			this.SupplementSpace = style.SupplementSpace;
			this.DisplayChecksum = style.DisplayChecksum;
		}

		#region Public properties

		/// <summary>Gets or sets a value indicating the resulting barcode image dimension. </summary>
		public ImageFitMode ImageFitMode {
			get {return _fitMode;}
			set {
				this.SetFieldValue(ref _fitMode,value);
			}
		}

		/// <summary>Gets or sets the desired width of resulting barcode image.</summary>
		/// <remarks>The value must be greater than zero.</remarks>
		public float ImageWidth {
			get {return _width;}
			set {
				// The !(value > 0) form also rejects NaN, because every comparison with NaN is
				// false. Zero and negative values throw as well, so a width of 0 raises
				// ArgumentException.
				if(!(value > 0)) throw new System.ArgumentException();
				this.SetFieldValue(ref _width,value);
			}
		}

		/// <summary>Gets or sets the desired height of resulting barcode image.</summary>
		/// <remarks>The value must be greater than zero.</remarks>
		public float ImageHeight {
			get {return _height;}
			set {
				if(!(value > 0)) throw new System.ArgumentException();
				this.SetFieldValue(ref _height,value);
			}
		}

		/// <summary>Gets or sets the dimension of the barcode.</summary>
		/// <remarks>The value must not be null.</remarks>
		public Dimension Dimension {
			get {return _Dimension;}
			set {	
			    // Null throws here. Border and the two labels instead treat null as a request to
			    // hide the current object.
			    if(value == null) throw new System.ArgumentException();
			    this.SetFieldValue(ref _Dimension,value);
			}
		}

		/// <summary>Specifies a value denoting whether the checksum of barcodedata should be displayed at the end of barcode.</summary>
		public bool DisplayChecksum {
			get {return _DisplayChecksum;}
			set {
			    this.SetFieldValue(ref _DisplayChecksum,value);
			}
		}

		/// <summary>Gets or sets the barcode height.</summary>
		/// <remarks>The value must be greater than zero.</remarks>
		public float BarHeight {
			get {return _barHeight;}
			set {
				if(!(value > 0)) throw new System.ArgumentException();
				this.SetFieldValue(ref _barHeight,value);
			}
		}

		/// <summary>Gets or sets the text font.</summary>
		public Font TextFont {
			get {return _codeTextFont;}
			set {
				// A null font is ignored and the current font stays in place; no exception is
				// thrown.
				if(value == null) return;
				this.SetFieldValue(ref _codeTextFont,value);
			}
		}

		/// <summary>Indicates whether a text associated with the image is displayed or not.</summary>
		public bool TextVisible {
			get {return codeTextVisible_;}
			set {
			    this.SetFieldValue(ref codeTextVisible_,value);
			}
		}

		/// <summary>Gets or sets the foreground color of the text associated with the barcode.</summary>
		public Color TextColor {
			get {return _codeTextColor;}
			set {
			    this.SetFieldValue(ref _codeTextColor,value);
			}
		}

		/// <summary>Gets or sets the background color of the barcode image.</summary>
		public Color BackgroundColor {
			get {return _backColor;}
			set {
			    this.SetFieldValue(ref _backColor,value);
			}
		}

		/// <summary>Specifies the foreground color of the barcode image. This color is applied to the barcode bars only.</summary>
		public Color ForeColor {
			get {return _foreColor;}
			set {
			    this.SetFieldValue(ref _foreColor,value);
			}
		}

		/// <summary>Gets or sets the barcode text alignment.</summary>
		public StringAlignment TextAlignment {
			get {return _codeTextAlignment;}
			set {
			    this.SetFieldValue(ref _codeTextAlignment,value);
			}
		}

		/// <summary>Gets or sets barcode rotation angle.</summary>
		public RotationAngle RotationAngle {
			get {return _rotationAngle;}
			set {
			    this.SetFieldValue(ref _rotationAngle,value);
			}
		}

		/// <summary>Gets or sets the unit of measure used by barcode generator.</summary>
		public GraphicsUnit GraphicsUnit {
			get {return _graphicsUnit;}
			set {
				this.SetFieldValue(ref _graphicsUnit,value);			
			}
		}

		/// <summary>Gets or sets the barcode border.</summary>
		public Border Border {
			get {return _border;}
			set {
				// Null does not replace the border. The existing object stays and only its Visible
				// flag is cleared, so the getter keeps returning that object after a null
				// assignment.
				if(value == null) {
					_border.Visible = false;
					return;
				}
				this.SetFieldValue(ref _border,value);
			}
		}

		/// <summary>Gets or sets the barcode bottom label.</summary>
		public Label BottomLabel {
			get {return _captionBelow;}
			set {
				// Same rule as Border: null hides the current bottom label instead of removing it.
				if(value == null) {
					_captionBelow.Visible = false;
					return;
				}
				this.SetFieldValue(ref _captionBelow,value);
			}
		}

		/// <summary>Gets or sets the barcode top label.</summary>
		public Label TopLabel {
			get {return _captionAbove;}
			set {
				// Same null-hides rule for the top label.
				if(value == null) {
					_captionAbove.Visible = false;
					return;
				}
				this.SetFieldValue(ref _captionAbove,value);
			}
		}

		/// <summary>Gets or sets the width of left,up,right, and bottom spacing of barcode.</summary>
		public Margins Margins {
			get {return _margins;}
			set {
				// Null throws here, as it does for Dimension.
				if(value == null) throw new System.ArgumentException();
				this.SetFieldValue(ref _margins,value);
			}
		}

		/// <summary>Gets or sets desired resolution of result barcode iamge.</summary>
		public Resolution Resolution {
			get {return _resolution;}
			set {
				this.SetFieldValue(ref _resolution,value);
			}
		}

		/// <summary>Gets or sets wide to narrow line ratio of the barcode bars.</summary>
		public float WideNarrowRatio {
			get {return _wideNarrowRatio;}
			set {
			    this.SetFieldValue(ref _wideNarrowRatio,value);
			}
		}

		/// <summary>Gets or sets aspect ratio of barcode image.</summary>
		public float AspectRatio {
			get {return _aspectRatio;}
			set {
			    this.SetFieldValue(ref _aspectRatio,value);
			}
		}

		/// <summary>Gets or sets space(offset) value between bottom of barcode bars and top of associated code text.</summary>
		public float TextSpace {
			get {return _codeTextSpace;}
			set {
			    this.SetFieldValue(ref _codeTextSpace,value);
			}
		}

		/// <summary>Gets or sets secondary bar height.</summary>
		public float SecondaryBarHeight {
			get {return _secondaryBarHeight;}
			set {
			    this.SetFieldValue(ref _secondaryBarHeight,value);
			}
		}

		/// <summary>Gets or sets SupplementSpace(width of guard bar).</summary>
		public float SupplementSpace {
			get {return _supplementSpace;}
			set {
			    this.SetFieldValue(ref _supplementSpace,value);
			}
		}

		#endregion		

		#region IDisposable Members

		/// <summary>Releases all unmanaged(native) resources used by this instance, and releases the managed resources too.</summary>
		public void Dispose() {
			// Each field is nulled after disposal, so a second Dispose call finds nulls and does
			// nothing. Border, margins and the value fields are left as they are.
			if(_captionAbove != null) {
				_captionAbove.Dispose();
				_captionAbove = null;
			}
			if(_captionBelow != null) {
				_captionBelow.Dispose();
				_captionBelow = null;
			}
			// After Dispose, TextFont, TopLabel and BottomLabel return null.
			if(_codeTextFont != null) {
				_codeTextFont.Dispose();
				_codeTextFont = null;
			}
		}

		#endregion

		#region XML

		/// <summary>Attempts to read and set the specified element to a corresponding value for this instance.</summary>
		/// <param name="reader">Provide XML parsing capabilities.</param>
		/// <returns>True, if the specified element has been considered and has been successfully read from the stream.</returns>
		internal override bool TryReadElementFromXml(XmlBarcodeReader reader) {
			string ElementName;
			string text;

			// FindElement yields the current element's name. Each known name is assigned through
			// its property setter, so the same validation applies as for code. A true return means
			// the element was handled, even when its content ended up ignored.
			switch(ElementName = reader.FindElement()) {

				case "ImageFitMode":
					this.ImageFitMode = reader.ReadElementObject<ImageFitMode>();
					return true;

				case "ImageWidth":
					// A value of zero or less throws from the setter and the exception leaves this
					// method. By contrast, failures while loading the nested objects further down
					// are swallowed.
					ImageWidth = reader.ReadElementObject<float>();
					return true;

				case "ImageHeight":
					ImageHeight = reader.ReadElementObject<float>();
					return true;

				case "BarHeight":
					BarHeight = reader.ReadElementObject<float>();
					return true;

				case "TextFont":
					// Fonts and colors are stored as invariant strings. An empty element leaves
					// the current value unchanged instead of clearing it.
					text = reader.ReadElementString();
					if(!string.IsNullOrEmpty(text)) {
						var ftc = new System.Drawing.FontConverter();
						TextFont = (Font)ftc.ConvertFromInvariantString(text);
					}
					return true;

				case "TextVisible":
					TextVisible = reader.ReadElementObject<bool>();
					return true;

				case "TextColor":
					text = reader.ReadElementString();
					if(!string.IsNullOrEmpty(text)) {
						var tc = new System.Drawing.ColorConverter();
						TextColor = (Color)tc.ConvertFromInvariantString(text);
					}
					return true;

				case "BackgroundColor":
					text = reader.ReadElementString();
					if(!string.IsNullOrEmpty(text)) {
						var colorConv = new System.Drawing.ColorConverter();
						BackgroundColor = (Color)colorConv.ConvertFromInvariantString(text);
					}
					return true;

				case "ForeColor":
					text = reader.ReadElementString();
					if(!string.IsNullOrEmpty(text)) {
						var converter = new System.Drawing.ColorConverter();
						ForeColor = (Color)converter.ConvertFromInvariantString(text);
					}
					return true;

				case "TextAlignment":
					TextAlignment = reader.ReadElementObject<StringAlignment>();
					return true;

				case "RotationAngle":
					this.RotationAngle = reader.ReadElementObject<RotationAngle>();
					return true;

				case "GraphicsUnit":
					GraphicsUnit = reader.ReadElementObject<GraphicsUnit>();
					return true;

				case "WideNarrowRatio":
					WideNarrowRatio = reader.ReadElementObject<float>();
					return true;

				// The inner FindElement call supplies the child element name to LoadFromXml. The
				// new object is loaded first and assigned only afterwards, so a failure inside the
				// try leaves the current Dimension in place and still returns true.
				case "Dimension":
					try {
						var dimension = new Dimension();
						dimension.LoadFromXml(reader,reader.FindElement());
						this.Dimension = dimension;
					} catch {
					}
					return true;

				// Margins, Resolution and Border follow the same pattern: load into a fresh
				// object, assign on success, swallow any failure.
				case "Margins":
					try {
						var margins = new Margins();
						margins.LoadFromXml(reader,reader.FindElement());
						this.Margins = margins;
					} catch {
					}
					return true;

				case "Resolution":
					try {
						var resolution = new Resolution();
						resolution.LoadFromXml(reader,reader.FindElement());
						this.Resolution = resolution;
					} catch {
					}
					return true;

				// The old top label is captured before the assignment. The using block disposes it
				// after TopLabel points at the new label. If LoadFromXml throws, control never
				// reaches the using block, so the old label is neither replaced nor disposed.
				case "TopLabel":
					try {
						var topLabel = new Label();
						topLabel.LoadFromXml(reader,reader.FindElement());
						Label oldTopLabel = TopLabel;
						using(oldTopLabel) {
							TopLabel = topLabel;
						}
					} catch {
					}
					return true;

				// Same dispose-after-replace order as for TopLabel.
				case "BottomLabel":
					try {
						var bottomLabel = new Label();
						bottomLabel.LoadFromXml(reader,reader.FindElement());
						Label oldBottomLabel = BottomLabel;
						using(oldBottomLabel) {
							BottomLabel = bottomLabel;
						}
					} catch {
					}
					return true;

				case "Border":
					try {
						var border = new Border();
						border.LoadFromXml(reader,reader.FindElement());
						this.Border = border;
					} catch {
					}
					return true;

				case "AspectRatio":
					AspectRatio = reader.ReadElementObject<float>();
					return true;

				case "TextSpace":
					TextSpace = reader.ReadElementObject<float>();
					return true;

				case "SecondaryBarHeight":
					SecondaryBarHeight = reader.ReadElementObject<float>();
					return true;
					
				case "SupplementSpace":
					SupplementSpace = reader.ReadElementObject<float>();
					return true;
					
				// Read like any boolean, although the writers emit it only when true. On a fresh
				// instance a missing element therefore leaves it false.
				case "DisplayChecksum":
					DisplayChecksum = reader.ReadElementObject<bool>();
					return true;
					
				default:
					// Names this class does not know go to CustomProperty, and its answer is
					// returned unchanged.
					return base.TryReadElementFromXml(reader);
			}
		}

		/// <summary>
		/// Base elements are written first, then this class's settings in a fixed order.
		/// TryReadElementFromXml dispatches on the element name, so this order does not have to
		/// match its case order.
		/// </summary>
		internal override void WriteElementsToXml(XmlBarcodeWriter writer) {
		    base.WriteElementsToXml(writer);
			var imageHeight1 = BarcodeDefaults.GetInstance().GetImageHeight();
			var imageWidth1 = BarcodeDefaults.GetInstance().GetImageWidth();
			var foreColor1 = BarcodeDefaults.GetInstance().GetForeColor();
			var backColor1 = BarcodeDefaults.GetInstance().GetBackgroundColor();
			var textColor1 = BarcodeDefaults.GetInstance().GetTextColor();
		    var ftc = new System.Drawing.FontConverter();
		    // Each setting is written only when it differs from the value BarcodeDefaults reports,
		    // mostly the same values the field initializers use. A style left at its defaults
		    // therefore writes no elements, and a reader that skips an element keeps the
		    // initializer value.
		    var tc = new System.Drawing.ColorConverter();
            ImageFitMode imageFit = BarcodeDefaults.GetInstance().GetImageFitMode();
            if(imageFit != ImageFitMode) writer.WriteElementObject(XmlNodeKind.c,"ImageFitMode",this.ImageFitMode);
            // Floats are compared through ToleranceMath.AlmostEqual rather than ==. A value it
            // judges equal to the default is omitted and reads back as the initializer value.
            if(!ToleranceMath.AlmostEqual(ImageWidth,imageWidth1)) writer.WriteElementObject(XmlNodeKind.c,"ImageWidth",ImageWidth);
			if(!ToleranceMath.AlmostEqual(ImageHeight,imageHeight1))writer.WriteElementObject(XmlNodeKind.c,"ImageHeight",ImageHeight);
            if(!ToleranceMath.AlmostEqual(BarHeight,BarcodeDefaults.GetInstance().GetBarHeight())) writer.WriteElementObject(XmlNodeKind.c,"BarHeight",BarHeight);
			// Font and colors are compared with Equals and written as invariant strings, the same
			// form that TryReadElementFromXml and FromString convert back with the same converter
			// types.
			if(!BarcodeDefaults.GetInstance().GetTextFont().Equals((object)TextFont)) writer.WriteElementObject(XmlNodeKind.c,"TextFont",ftc.ConvertToInvariantString(TextFont));
			if(BarcodeDefaults.GetInstance().GetTextVisible() != TextVisible) writer.WriteElementObject(XmlNodeKind.c,"TextVisible",TextVisible);
			if(!textColor1.Equals((object)TextColor)) writer.WriteElementObject(XmlNodeKind.c,"TextColor",tc.ConvertToInvariantString(TextColor));
            if(BarcodeDefaults.GetInstance().GetTextAlignment() != TextAlignment) writer.WriteElementObject(XmlNodeKind.c,"TextAlignment",TextAlignment);
			if(!backColor1.Equals((object)BackgroundColor)) writer.WriteElementObject(XmlNodeKind.c,"BackgroundColor",tc.ConvertToInvariantString(BackgroundColor));
			if(!foreColor1.Equals((object)ForeColor)) writer.WriteElementObject(XmlNodeKind.c,"ForeColor",tc.ConvertToInvariantString(ForeColor));
			if(BarcodeDefaults.GetInstance().GetRotationAngle() != this.RotationAngle) writer.WriteElementObject(XmlNodeKind.c,"RotationAngle",this.RotationAngle);
            if(BarcodeDefaults.GetInstance().GetGraphicsUnit() != GraphicsUnit) writer.WriteElementObject(XmlNodeKind.c,"GraphicsUnit",GraphicsUnit);
			if(!ToleranceMath.AlmostEqual(BarcodeDefaults.GetInstance().GetWideNarrowRatio(),WideNarrowRatio)) writer.WriteElementObject(XmlNodeKind.c,"WideNarrowRatio",WideNarrowRatio);
			if(!ToleranceMath.AlmostEqual(BarcodeDefaults.GetInstance().GetTextSpace(),TextSpace)) writer.WriteElementObject(XmlNodeKind.c,"TextSpace",TextSpace);
			if(!ToleranceMath.AlmostEqual(BarcodeDefaults.GetInstance().GetSupplementSpace(),SupplementSpace)) writer.WriteElementObject(XmlNodeKind.c,"SupplementSpace",SupplementSpace);
			if(!ToleranceMath.AlmostEqual(BarcodeDefaults.GetInstance().GetSecondaryBarHeight(),SecondaryBarHeight)) writer.WriteElementObject(XmlNodeKind.c,"SecondaryBarHeight",SecondaryBarHeight);
			if(!ToleranceMath.AlmostEqual(BarcodeDefaults.GetInstance().GetAspectRatio(),AspectRatio)) writer.WriteElementObject(XmlNodeKind.c,"AspectRatio",AspectRatio);
            // Nested objects are written only when non-null and different from the default. Each
            // writes its own child elements through WriteToXml under the given name.
            if(this.Dimension != null && !BarcodeDefaults.GetInstance().GetDimension().Equals((object)this.Dimension)) this.Dimension.WriteToXml(writer,"Dimension");
			if(this.Margins != null && !BarcodeDefaults.GetInstance().GetMargins().Equals((object)this.Margins)) this.Margins.WriteToXml(writer,"Margins");
			if(this.Resolution != null && !BarcodeDefaults.GetInstance().GetResolution().Equals((object)this.Resolution)) this.Resolution.WriteToXml(writer,"Resolution");
			if(TopLabel != null && !BarcodeDefaults.GetInstance().GetTopLabel().Equals((object)TopLabel)) TopLabel.WriteToXml(writer,"TopLabel");
			if(BottomLabel != null && !BarcodeDefaults.GetInstance().GetBottomLabel().Equals((object)BottomLabel)) BottomLabel.WriteToXml(writer,"BottomLabel");
            if(this.Border != null && !BarcodeDefaults.GetInstance().GetBorder().Equals((object)this.Border)) Border.WriteToXml(writer,"Border");
            // Written only when true, since a fresh style starts with false.
            if(DisplayChecksum) writer.WriteElementObject(XmlNodeKind.c,"DisplayChecksum",DisplayChecksum);
		}

		/// <summary>Creates a new instance of the BarcodeStyle class from the specified string representation.</summary>
		/// <param name="value">Points to a string which contains the style of the desired barcode.</param>
		/// <returns>A new instance of the BarcodeStyle class.</returns>
		public static BarcodeStyle FromString(string value) {
			string propertyName=null,propertyValue=null;
			int semiComma;
			// Parsing starts from a fresh style, so any setting absent from the string keeps its
			// initializer value. This matches ToString leaving defaults out.
			BarcodeStyle barcodeStyle = new BarcodeStyle();
			// Entries are split on ';' and each entry on its first ':', so a value may contain ':'
			// but not ';'. For example, "ImageWidth:50;TextVisible:False" sets ImageWidth to 50
			// and TextVisible to false.
			string[] setting = value.Split(';');
			foreach(string item in setting) {
				semiComma = item.IndexOf(':');
				// IndexOf returns -1 for an entry with no ':' and 0 for one that starts with ':'.
				// Either way the entry is skipped, which also drops the empty piece after a
				// trailing ';'.
				if(semiComma <= 0) continue;
				propertyName = item.Substring(0,semiComma);
				propertyValue = item.Substring(semiComma + 1);
				// Property names match case-sensitively and unknown names are ignored. Values are
				// parsed without a catch, so a bad number, bool or enum name throws out of
				// FromString.
				switch(propertyName) {
					case "ImageFitMode":
						// Enum values are parsed ignoring case, so "flow" yields
						// ImageFitMode.Flow.
						barcodeStyle.ImageFitMode = (ImageFitMode)System.Enum.Parse(typeof(ImageFitMode),propertyValue,true);
						break;

					case "ImageWidth":
						// float.Parse uses the current culture. ToString formats through
						// AppendFormat in the current culture as well, so a string round-trips
						// when both sides run under the same culture.
						barcodeStyle.ImageWidth = float.Parse(propertyValue);
						break;

					case "ImageHeight":
						barcodeStyle.ImageHeight = float.Parse(propertyValue);
						break;

					case "BarHeight":
						barcodeStyle.BarHeight = float.Parse(propertyValue);
						break;

					case "TextFont":
						// An empty value leaves the default font in place. The three color cases
						// below skip empty values the same way.
						if(string.IsNullOrEmpty(propertyValue)) break;
						var ftc = new System.Drawing.FontConverter();
						barcodeStyle.TextFont = (Font)ftc.ConvertFromInvariantString(propertyValue);
						break;

					case "TextVisible":
						barcodeStyle.TextVisible = bool.Parse(propertyValue);
						break;

					case "TextColor":
						if(string.IsNullOrEmpty(propertyValue)) break;
						System.Drawing.ColorConverter tc = new System.Drawing.ColorConverter();
						barcodeStyle.TextColor = (Color)tc.ConvertFromInvariantString(propertyValue);
						break;

					case "BackgroundColor":
						if(string.IsNullOrEmpty(propertyValue)) break;
						System.Drawing.ColorConverter colorConv = new System.Drawing.ColorConverter();
						barcodeStyle.BackgroundColor = (Color)colorConv.ConvertFromInvariantString(propertyValue);
						break;

					case "ForeColor":
						if(string.IsNullOrEmpty(propertyValue)) break;
						System.Drawing.ColorConverter converter = new System.Drawing.ColorConverter();
						barcodeStyle.ForeColor = (Color)converter.ConvertFromInvariantString(propertyValue);
						break;

					case "TextAlignment":
						barcodeStyle.TextAlignment = (StringAlignment)System.Enum.Parse(typeof(StringAlignment),propertyValue,true);
						break;

					case "RotationAngle":
						barcodeStyle.RotationAngle = (RotationAngle)System.Enum.Parse(typeof(RotationAngle),propertyValue,true);
						break;

					case "GraphicsUnit":
						barcodeStyle.GraphicsUnit = (GraphicsUnit)System.Enum.Parse(typeof(GraphicsUnit),propertyValue,true);
						break;

					case "WideNarrowRatio":
						barcodeStyle.WideNarrowRatio = float.Parse(propertyValue);
						break;

					case "Dimension":
						// Nested settings parse their own text through their static FromString or
						// FromInvariantString methods, and the setters then apply. If one of those
						// methods returns null, Dimension and Margins throw, while Border and the
						// labels hide the current object.
						barcodeStyle.Dimension = Dimension.FromString(propertyValue);
						break;

					case "Margins":
						barcodeStyle.Margins = Margins.FromString(propertyValue);
						break;

					case "Resolution":
						barcodeStyle.Resolution = Resolution.FromString(propertyValue);
						break;

					case "TopLabel":
						barcodeStyle.TopLabel = Label.FromString(propertyValue);
						break;

					case "BottomLabel":
						barcodeStyle.BottomLabel = Label.FromString(propertyValue);
						break;

					case "Border":
						barcodeStyle.Border = Border.FromInvariantString(propertyValue);
						break;

					case "AspectRatio":
						barcodeStyle.AspectRatio = float.Parse(propertyValue);
						break;

					case "TextSpace":
						barcodeStyle.TextSpace = float.Parse(propertyValue);
						break;

					case "SecondaryBarHeight":
						barcodeStyle.SecondaryBarHeight = float.Parse(propertyValue);
						break;

					case "SupplementSpace":
						barcodeStyle.SupplementSpace = float.Parse(propertyValue);
						break;

					case "DisplayChecksum":
						barcodeStyle.DisplayChecksum = bool.Parse(propertyValue);
						break;

				}
			}
			return barcodeStyle;
		}

		/// <summary>Returns a string representation of current instance.</summary>
		/// <returns>A string representation of current instance.</returns>
		public override string ToString() {
			// Builds the same sparse set as WriteElementsToXml, in the same order, as
			// "Name:value;" pairs. A style that matches BarcodeDefaults everywhere and has
			// DisplayChecksum false yields an empty string.
			var imageHeight1 = BarcodeDefaults.GetInstance().GetImageHeight();
			var imageWidth1 = BarcodeDefaults.GetInstance().GetImageWidth();
			var foreColor1 = BarcodeDefaults.GetInstance().GetForeColor();
			var backColor1 = BarcodeDefaults.GetInstance().GetBackgroundColor();
			var textColor1 = BarcodeDefaults.GetInstance().GetTextColor();
            var sb = new System.Text.StringBuilder();
			System.Drawing.FontConverter ftc = new System.Drawing.FontConverter();
			// Labels are written through LabelConverter's invariant string form. Dimension,
			// Margins, Resolution and Border use their own ToString. FromString reads them back
			// through Label.FromString and the types' FromString or FromInvariantString.
			var labelConverter = new LabelConverter();
			System.Drawing.ColorConverter tc = new System.Drawing.ColorConverter();
            if(BarcodeDefaults.GetInstance().GetImageFitMode() != this.ImageFitMode) sb.AppendFormat("ImageFitMode:{0};",this.ImageFitMode);
            // AppendFormat uses the current culture, so a width of 50.5 becomes "ImageWidth:50.5;"
            // or "ImageWidth:50,5;" depending on that culture.
            if(!ToleranceMath.AlmostEqual(ImageWidth,imageWidth1)) sb.AppendFormat("ImageWidth:{0};",(object)ImageWidth);
            if(!ToleranceMath.AlmostEqual(ImageHeight,imageHeight1))sb.AppendFormat("ImageHeight:{0};",(object)ImageHeight);
            if(!ToleranceMath.AlmostEqual(BarHeight,BarcodeDefaults.GetInstance().GetBarHeight())) sb.AppendFormat("BarHeight:{0};",(object)BarHeight);
			if(!BarcodeDefaults.GetInstance().GetTextFont().Equals((object)TextFont))sb.AppendFormat("TextFont:{0};",ftc.ConvertToInvariantString(TextFont));
            if(BarcodeDefaults.GetInstance().GetTextVisible() != TextVisible) sb.AppendFormat("TextVisible:{0};",(object)TextVisible);
			if(!textColor1.Equals((object)TextColor))sb.AppendFormat("TextColor:{0};",tc.ConvertToInvariantString(TextColor));
            if(BarcodeDefaults.GetInstance().GetTextAlignment() != TextAlignment) sb.AppendFormat("{0}:{1};","TextAlignment",(object)TextAlignment);
			if(!backColor1.Equals((object)BackgroundColor))sb.AppendFormat("{0}:{1};","BackgroundColor",tc.ConvertToInvariantString(BackgroundColor));
			if(!foreColor1.Equals((object)ForeColor))sb.AppendFormat("{0}:{1};","ForeColor",tc.ConvertToInvariantString(ForeColor));
			if(BarcodeDefaults.GetInstance().GetRotationAngle() != this.RotationAngle)sb.AppendFormat("{0}:{1};","RotationAngle",(object)this.RotationAngle);
			if(BarcodeDefaults.GetInstance().GetGraphicsUnit() != GraphicsUnit)sb.AppendFormat("{0}:{1};","GraphicsUnit",(object)GraphicsUnit);
			if(!ToleranceMath.AlmostEqual(BarcodeDefaults.GetInstance().GetWideNarrowRatio(),WideNarrowRatio)) sb.AppendFormat("{0}:{1};","WideNarrowRatio",(object)WideNarrowRatio);
			if(!ToleranceMath.AlmostEqual(BarcodeDefaults.GetInstance().GetTextSpace(),TextSpace)) sb.AppendFormat("{0}:{1};","TextSpace",(object)TextSpace);
			if(!ToleranceMath.AlmostEqual(BarcodeDefaults.GetInstance().GetSupplementSpace(),SupplementSpace)) sb.AppendFormat("{0}:{1};","SupplementSpace",(object)SupplementSpace);
			if(!ToleranceMath.AlmostEqual(BarcodeDefaults.GetInstance().GetSecondaryBarHeight(),SecondaryBarHeight)) sb.AppendFormat("{0}:{1};","SecondaryBarHeight",(object)SecondaryBarHeight);
			if(!ToleranceMath.AlmostEqual(BarcodeDefaults.GetInstance().GetAspectRatio(),AspectRatio)) sb.AppendFormat("{0}:{1};","AspectRatio",(object)AspectRatio);
			if(!BarcodeDefaults.GetInstance().GetDimension().Equals((object)this.Dimension)) sb.AppendFormat("{0}:{1};","Dimension",this.Dimension.ToString());
			if(!BarcodeDefaults.GetInstance().GetMargins().Equals((object)this.Margins)) sb.AppendFormat("{0}:{1};","Margins",this.Margins.ToString());			
			if(!BarcodeDefaults.GetInstance().GetResolution().Equals((object)this.Resolution)) sb.AppendFormat("{0}:{1};","Resolution",this.Resolution.ToString());
			if(!BarcodeDefaults.GetInstance().GetTopLabel().Equals((object)this.TopLabel)) sb.AppendFormat("{0}:{1};","TopLabel",(object)labelConverter.ConvertToInvariantString(TopLabel));
            if(!BarcodeDefaults.GetInstance().GetBottomLabel().Equals((object)BottomLabel)) sb.AppendFormat("{0}:{1};","BottomLabel",(object)labelConverter.ConvertToInvariantString(BottomLabel));
			if(!BarcodeDefaults.GetInstance().GetBorder().Equals((object)this.Border)) sb.AppendFormat("{0}:{1};","Border",this.Border.ToString());
            // Appended last and without a trailing ';', for example "DisplayChecksum:True".
            // FromString still reads it, because the last split piece is parsed the same way as
            // the others.
            if(DisplayChecksum)sb.AppendFormat("{0}:{1}","DisplayChecksum",(object)DisplayChecksum);
			return sb.ToString();
		}
		#endregion

		#region CustomProperty
		/// <summary>Serves as a hash function for a BarcodeStyle object. </summary>
		/// <returns>A hash code computed from the string representation of current instance.</returns>
		public override int GetHashCode() {
			// The hash comes from ToString, so styles with the same non-default settings hash
			// alike, and an all-default style hashes to 0 through the explicit empty-string
			// branch.
			string style = this.ToString();
			return (string.IsNullOrEmpty(style)) ? 0 : style.GetHashCode();
		}

		/// <summary>Determines whether the two objects are equal.</summary>
		/// <param name="obj">An object to compare with this object.</param>
		/// <returns>true if the current object is equal to the value parameter; otherwise, false.</returns>
		public override bool Equals(object obj) {
			BarcodeStyle style;
			// Anything that is not a BarcodeStyle, including null, is unequal.
			if((style = obj as BarcodeStyle) == null) return false;
			// Fields are compared directly: floats through ToleranceMath.AlmostEqual, colors and
			// objects through Equals, and enums and bools with !=. The first difference returns
			// false. Unlike ToString, this comparison never consults BarcodeDefaults.
			if(!ToleranceMath.AlmostEqual(this._aspectRatio,style._aspectRatio)) return false;
			if(this._DisplayChecksum != style._DisplayChecksum) return false;
			if(!ToleranceMath.AlmostEqual(this._wideNarrowRatio,style._wideNarrowRatio)) return false;
			if(!ToleranceMath.AlmostEqual(this._supplementSpace,style._supplementSpace))	return false;
			if(!ToleranceMath.AlmostEqual(this._codeTextSpace,style._codeTextSpace))return false;
			if(!this._backColor.Equals((object)style._backColor)) return false;
			if(!ToleranceMath.AlmostEqual(this._barHeight,style._barHeight))return false;
			if(!this._captionAbove.Equals((object)style._captionAbove)) return false;
			if(!this._captionBelow.Equals((object)style._captionBelow)) return false;
			if(this.codeTextVisible_ != style.codeTextVisible_) return false;
			if(this._codeTextAlignment != style._codeTextAlignment) return false;
			if(!this._codeTextColor.Equals((object)style._codeTextColor)) return false;
			if(!this._codeTextFont.Equals((object)style._codeTextFont)) return false;
			if(!this._Dimension.Equals((object)style._Dimension))	return false;
			if(this._fitMode != style._fitMode) return false;
			if(!this._foreColor.Equals((object)style._foreColor)) return false;
			if(this._graphicsUnit != style._graphicsUnit) return false;
			if(!ToleranceMath.AlmostEqual(this._height,style._height)) return false;
			if(!this._border.Equals((object)style._border)) return false;
			if(!this._margins.Equals((object)style._margins))	return false;
			if(!ToleranceMath.AlmostEqual(this._secondaryBarHeight,style._secondaryBarHeight)) return false;
			if(!this._resolution.Equals((object)style._resolution)) return false;
			if(this._rotationAngle != style._rotationAngle) return false;
			if(!ToleranceMath.AlmostEqual(this._width,style._width)) return false;

			return true;
		}
		#endregion

	}
}
