/*
 * Holds the drawing options for one barcode image: sizes, colors, font, text and top/bottom
 * labels, border, margins, resolution, rotation and bar ratios. Each option starts from a shared
 * DefaultSettings singleton or a fixed value, and each setter goes through SetFieldValue from the
 * CustomProperty base. Styles can be saved and loaded two ways: as XML elements through the reader
 * and writer overrides, and as a semicolon-separated "Name:value;" string through ToString and
 * FromString. Both paths share one name-to-code table, and both write only the options that differ
 * from DefaultSettings. Equals compares the fields directly, while GetHashCode hashes the string
 * form.
 */
namespace Valrozo.Barcodes.Writing.WindowsForms {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;

    /// <summary>
    /// Represents generic barcode style.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(BarcodeStyleConverter))]
    public class BarcodeStyle : CustomProperty, IDisposable {

        #region 私有字段
        /// <summary>
        /// These three fields have no initializer, so a new style starts with the enum's zero value
        /// for fit mode and rotation and 0 for text space. The DefaultSettings values are not used
        /// here.
        /// </summary>
        private ImageFitMode _imageMode;
        private float _textSpace;
        private RotationAngle _rotationAngle;

        /// <summary>
        /// Each initializer below asks DefaultSettings.GetInstance() for its value separately, once
        /// per new instance, including the instances the copy constructor creates before it
        /// overwrites them.
        /// </summary>
        private float _supplementSpace = DefaultSettings.GetInstance().GetSupplementSpace();
        private float _secondaryBarHeight = DefaultSettings.GetInstance().GetSecondaryBarHeight();
        private bool _textIsShow = true;
        /// <summary>
        /// Backs the WideNarrowRatio property and starts from the default wide-to-narrow ratio,
        /// despite the field's name.
        /// </summary>
        private float _narrowBarWidth = DefaultSettings.GetInstance().GetWideNarrowRatio();
        private float _cellAspectRatio = DefaultSettings.GetInstance().GetAspectRatio();
        /// <summary>
        /// A new Resolution is built from the default's DpiX and DpiY values. This style therefore
        /// gets its own object rather than a reference to the instance DefaultSettings returns.
        /// </summary>
        private Resolution _resolution = new Resolution(DefaultSettings.GetInstance().GetResolution().DpiX, DefaultSettings.GetInstance().GetResolution().DpiY);
        private Color _textColor = DefaultSettings.GetInstance().GetTextColor();
        private StringAlignment _textAlignment = StringAlignment.Center;
        private bool _autoSize = true;
        private Color _foreColor = Color.Black;
        private Color _backgroundColor = Color.White;
        private float _imageWidth = DefaultSettings.GetInstance().GetImageWidth();
        private float _imageHeight = DefaultSettings.GetInstance().GetImageHeight();
        /// <summary>
        /// Like Resolution, a new Dimension is built from the default's X and Y, so later changes
        /// to this style's Dimension object do not reach the default.
        /// </summary>
        private Dimension _dimension = new Dimension(DefaultSettings.GetInstance().GetDimension().X, DefaultSettings.GetInstance().GetDimension().Y);
        private float _barHeight = DefaultSettings.GetInstance().GetBarHeight();
        /// <summary>
        /// Fixed at millimetres rather than read from DefaultSettings. WriteElementsToXml and
        /// ToString still compare against DefaultSettings.GetGraphicsUnit(), so this value is
        /// written out whenever the two differ.
        /// </summary>
        private GraphicsUnit _graphicsUnit = GraphicsUnit.Millimeter;
        private Border _border = new Border();
        private Margins _margins = new Margins(3, 3, 3, 3);
        /// <summary>
        /// Each style creates and owns its own Font and two Label objects, and Dispose releases
        /// them.
        /// </summary>
        private Font _textFont = new Font("Arial", 8);
        private Label _topLine = new Label("Label1", false, StringAlignment.Center, 0, Color.Black, new Font("Arial", 8));
        private Label _bottomLine = new Label("Label1", false, StringAlignment.Center, 0, Color.Black, new Font("Arial", 8));

        #endregion

        #region 构造函数

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeStyle"/> class.
        /// </summary>
        public BarcodeStyle() {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeStyle"/> class.
        /// </summary>
        /// <param name="style">(required, not null)
        /// A barcode style object which will be copied.</param>
        public BarcodeStyle(BarcodeStyle style) {
            // Passing null raises ArgumentException, with "style" as its message text, before any
            // field is touched.
            if (style == null)
                throw new ArgumentException("style");
            // Every value is assigned through its property setter, not its field. This means the
            // copied values pass the same checks as any caller's: a source with a non-positive
            // ImageWidth, ImageHeight or BarHeight would throw here.
            this.AutoSize = style.AutoSize;
            this.ImageFitMode = style.ImageFitMode;
            this.ImageWidth = style.ImageWidth;
            this.ImageHeight = style.ImageHeight;
            this.Dimension = new Dimension(style.Dimension.X, style.Dimension.Y);
            this.BarHeight = style.BarHeight;
            // Reference-type options are given fresh copies: Clone, Copy or a new Dimension. The
            // new style then never shares a Font, Border, Label, Margins or Resolution with its
            // source, and disposing one style leaves the other usable.
            this.TextFont = (Font)style.TextFont.Clone();
            this.TextVisible = style.TextVisible;
            this.TextColor = style.TextColor;
            this.BackgroundColor = style.BackgroundColor;
            this.ForeColor = style.ForeColor;
            this.TextAlignment = style.TextAlignment;
            this.RotationAngle = style.RotationAngle;
            this.GraphicsUnit = style.GraphicsUnit;
            this.Border = style.Border.Clone();
            this.TopLabel = style.TopLabel.Copy();
            this.BottomLabel = style.BottomLabel.Copy();
            this.Margins = style.Margins.Copy();
            this.Resolution = style.Resolution.Copy();
            this.WideNarrowRatio = style.WideNarrowRatio;
            this.AspectRatio = style.AspectRatio;
            this.TextSpace = style.TextSpace;
            this.SecondaryBarHeight = style.SecondaryBarHeight;
            this.SupplementSpace = style.SupplementSpace;
        }

        #endregion

        #region 属性

        /// <summary>
        /// Private, and not a key in CreatePropertyIndex, so neither the XML nor the string form
        /// reads or writes it. It is copied by the copy constructor and compared by Equals.
        /// </summary>
        private bool AutoSize {
            set {
                SetFieldValue(ref this._autoSize, value);
            }
            get {
                return this._autoSize;
            }
        }

        /// <summary>
        /// Gets or sets the image fit mode.
        /// </summary>
        public ImageFitMode ImageFitMode {
            get {
                return this._imageMode;
            }
            set {
                SetFieldValue(ref this._imageMode, value);
            }
        }

        /// <summary>
        /// Gets or sets the width of the image.
        /// </summary>
        public float ImageWidth {
            get {
                return this._imageWidth;
            }
            set {
                // Written as !(value > 0) so that zero, negative numbers and NaN all fail. NaN > 0
                // is false, so NaN is rejected as well.
                if (!(value > 0)) {
                    throw new ArgumentException();
                }
                SetFieldValue(ref this._imageWidth, value);
            }
        }

        /// <summary>
        /// Gets or sets the height of the image.
        /// </summary>
        public float ImageHeight {
            get {
                return this._imageHeight;
            }
            set {
                // Same check as ImageWidth: anything that is not strictly greater than zero, NaN
                // included, throws ArgumentException.
                if (!(value > 0)) {
                    throw new ArgumentException();
                }
                SetFieldValue(ref this._imageHeight, value);
            }
        }

        /// <summary>
        /// Gets or sets the barcode dimension.
        /// </summary>
        public Dimension Dimension {
            get {
                return this._dimension;
            }
            set {
                // Null is refused with ArgumentException, so _dimension is never null once the
                // instance is constructed.
                if (value == null) {
                    throw new ArgumentException();
                }
                SetFieldValue(ref this._dimension, value);
            }
        }

        /// <summary>
        /// Gets or sets the height of the barcode bars.
        /// </summary>
        public float BarHeight {
            get {
                return this._barHeight;
            }
            set {
                // Bar height must be strictly positive; 0, -1 or NaN throw ArgumentException and
                // leave the old height in place.
                if (!(value > 0)) {
                    throw new ArgumentException();
                }
                SetFieldValue(ref this._barHeight, value);
            }
        }

        /// <summary>
        /// Gets or sets the font of the barcode text (the default value is Arial, 8pt).
        /// </summary>
        public Font TextFont {
            get {
                return this._textFont;
            }
            set {
                // A null font is ignored without error and the previous font stays. The XML and
                // string readers can therefore pass a font only when they parsed one.
                if (value != null) {
                    SetFieldValue(ref this._textFont, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the barcode text is shown.
        /// </summary>
        /// <value>
        /// <c>true</c> if [text visible]; otherwise, <c>false</c>.
        /// </value>
        public bool TextVisible {
            get {
                return this._textIsShow;
            }
            set {
                SetFieldValue(ref this._textIsShow, value);
            }
        }

        /// <summary>
        /// Gets or sets the color of the barcode text.
        /// </summary>
        public Color TextColor {
            get {
                return this._textColor;
            }
            set {
                SetFieldValue(ref this._textColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the background color of the barcode (default value is White).
        /// </summary>
        public Color BackgroundColor {
            get {
                return this._backgroundColor;
            }
            set {
                SetFieldValue(ref this._backgroundColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the color of the barcode bars.
        /// </summary>
        public Color ForeColor {
            get {
                return this._foreColor;
            }
            set {
                SetFieldValue(ref this._foreColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the text alignment of the barcode.
        /// </summary>
        public StringAlignment TextAlignment {
            get {
                return this._textAlignment;
            }
            set {
                SetFieldValue(ref this._textAlignment, value);
            }
        }

        /// <summary>
        /// Gets or sets the rotation angle of the barcode.
        /// </summary>
        public RotationAngle RotationAngle {
            get {
                return this._rotationAngle;
            }
            set {
                SetFieldValue(ref this._rotationAngle, value);
            }
        }

        /// <summary>
        /// Gets or sets the unit of measurement for the barcode image and barcode options.
        /// </summary>
        public GraphicsUnit GraphicsUnit {
            get {
                return this._graphicsUnit;
            }
            set {
                SetFieldValue(ref this._graphicsUnit, value);
            }
        }

        /// <summary>
        /// Gets or sets the border options of the barcode.
        /// </summary>
        public Border Border {
            get {
                return this._border;
            }
            set {
                if (value == null) {
                    // Null does not clear the border. It hides the existing Border object by
                    // setting Visible to false and keeps the reference, so _border stays non-null
                    // for the writer, ToString and Equals.
                    this._border.Visible = false;
                    return;
                }
                SetFieldValue(ref this._border, value);
            }
        }

        /// <summary>
        /// Gets or sets the bottom label.
        /// </summary>
        private Label BottomLabel {
            get {
                return this._bottomLine;
            }
            set {
                if (value == null) {
                    // As with Border, null only hides the current bottom label; the object itself
                    // is kept.
                    this._bottomLine.Visible = false;
                    return;
                }
                SetFieldValue(ref this._bottomLine, value);
            }
        }

        public Label TopLabel {
            get {
                return this._topLine;
            }
            set {
                if (value == null) {
                    // Null hides the current top label and keeps it, so Equals and the serializers
                    // can still call methods on _topLine.
                    this._topLine.Visible = false;
                    return;
                }
                SetFieldValue(ref this._topLine, value);
            }
        }

        /// <summary>
        /// Gets or sets the margins of the barcode.
        /// </summary>
        public Margins Margins {
            get {
                return this._margins;
            }
            set {
                // Null margins are refused, keeping _margins non-null for Equals and the writers.
                if (value == null) {
                    throw new ArgumentException();
                }
                SetFieldValue(ref this._margins, value);
            }
        }

        /// <summary>
        /// Gets or sets the resolution (DPI) of the barcode image.
        /// </summary>
        public Resolution Resolution {
            get {
                return this._resolution;
            }
            set {
                // Unlike Dimension and Margins, this setter does not check for null.
                SetFieldValue(ref this._resolution, value);
            }
        }

        /// <summary>
        /// Gets or sets the relative thickness (wide-to-narrow ratio) of the black and white bars.
        /// </summary>
        public float WideNarrowRatio {
            get {
                return this._narrowBarWidth;
            }
            set {
                // Stores the ratio in _narrowBarWidth. No range check is made, so zero or negative
                // ratios are accepted here.
                SetFieldValue(ref this._narrowBarWidth, value);
            }
        }

        /// <summary>
        /// Gets or sets the cell aspect ratio of the two-dimensional barcode.
        /// </summary>
        public float AspectRatio {
            get {
                return this._cellAspectRatio;
            }
            set {
                SetFieldValue(ref this._cellAspectRatio, value);
            }
        }

        /// <summary>
        /// Gets or sets the text space.
        /// </summary>
        public float TextSpace {
            get {
                return this._textSpace;
            }
            set {
                SetFieldValue(ref this._textSpace, value);
            }
        }

        /// <summary>
        /// Gets or sets the height of the secondary bars.
        /// </summary>
        public float SecondaryBarHeight {
            get {
                return this._secondaryBarHeight;
            }
            set {
                SetFieldValue(ref this._secondaryBarHeight, value);
            }
        }

        /// <summary>
        /// Gets or sets the supplement space of the linear barcode.
        /// </summary>
        public float SupplementSpace {
            get {
                return this._supplementSpace;
            }
            set {
                SetFieldValue(ref this._supplementSpace, value);
            }
        }
        #endregion

        /// <summary>
        /// Releases the font and the labels held by this style.
        /// </summary>
        public void Dispose() {
            // Each owned object is disposed and its field set to null. A second call to Dispose
            // finds null fields and does nothing.
            if (this._textFont != null) {
                this._textFont.Dispose();
                this._textFont = null;
            }
            if (this._topLine != null) {
                this._topLine.Dispose();
                this._topLine = null;
            }
            if (this._bottomLine != null) {
                this._bottomLine.Dispose();
                this._bottomLine = null;
            }
        }

        #region Non-public

        /// <summary>
        /// Builds the name-to-code table that both TryReadElementFromXml and FromString switch on.
        /// Codes 0 to 22 must stay in step with the case labels in both methods: renaming a key or
        /// moving a code silently sends values to the wrong property. The capacity of 23 matches
        /// the number of entries, and Add would throw if a name were listed twice.
        /// </summary>
        private static Dictionary<string, int> CreatePropertyIndex() {
            var table = new Dictionary<string, int>(23);
            table.Add("ImageFitMode", 0);
            table.Add("ImageWidth", 1);
            table.Add("ImageHeight", 2);
            table.Add("BarHeight", 3);
            table.Add("TextFont", 4);
            table.Add("TextVisible", 5);
            table.Add("TextColor", 6);
            table.Add("BackgroundColor", 7);
            table.Add("ForeColor", 8);
            table.Add("TextAlignment", 9);
            table.Add("RotationAngle", 10);
            table.Add("GraphicsUnit", 11);
            table.Add("WideNarrowRatio", 12);
            table.Add("Dimension", 13);
            table.Add("Margins", 14);
            table.Add("Resolution", 15);
            table.Add("TopLabel", 16);
            table.Add("BottomLabel", 17);
            table.Add("Border", 18);
            table.Add("AspectRatio", 19);
            table.Add("TextSpace", 20);
            table.Add("SecondaryBarHeight", 21);
            table.Add("SupplementSpace", 22);
            return table;
        }

        internal override bool TryReadElementFromXml(BarcodeXmlReader reader) {
            // A null element name, or one not in the table, is passed to the base class. This lets
            // CustomProperty handle elements this class does not know.
            string elementName = reader.GetElementName();
            if (elementName == null) {
                return base.TryReadElementFromXml(reader);
            }
            // The table is built on first use and cached in LookupTables.KeyCodes, so later reads
            // reuse the same dictionary.
            if (LookupTables.KeyCodes == null) {
                LookupTables.KeyCodes = CreatePropertyIndex();
            }
            int code;
            if (!LookupTables.KeyCodes.TryGetValue(elementName, out code)) {
                return base.TryReadElementFromXml(reader);
            }
            switch (code) {
                case 0:
                    // Simple values go straight through the property setters. A value the setter
                    // refuses, such as an ImageWidth of 0, throws out of this method because these
                    // cases have no try block.
                    this.ImageFitMode = reader.ReadValue<ImageFitMode>();
                    return true;
                case 1:
                    this.ImageWidth = reader.ReadValue<float>();
                    return true;
                case 2:
                    this.ImageHeight = reader.ReadValue<float>();
                    return true;
                case 3:
                    this.BarHeight = reader.ReadValue<float>();
                    return true;
                case 4:
                    // An empty or missing font string leaves the current font unchanged. Otherwise
                    // FontConverter parses the invariant form that WriteElementsToXml produces.
                    string str = reader.ReadValue();
                    if (!string.IsNullOrEmpty(str)) {
                        var cvt = new FontConverter();
                        this.TextFont = (Font)cvt.ConvertFromInvariantString(str);
                    }
                    return true;
                case 5:
                    this.TextVisible = reader.ReadValue<bool>();
                    return true;
                case 6:
                    // Colors are read as invariant strings through ColorConverter, the same
                    // converter the writer uses, and an empty value keeps the current color.
                    string str4 = reader.ReadValue();
                    if (!string.IsNullOrEmpty(str4)) {
                        var converter2 = new ColorConverter();
                        this.TextColor = (Color)converter2.ConvertFromInvariantString(str4);
                    }
                    return true;
                case 7:
                    string str5 = reader.ReadValue();
                    if (!string.IsNullOrEmpty(str5)) {
                        var converter3 = new ColorConverter();
                        this.BackgroundColor = (Color)converter3.ConvertFromInvariantString(str5);
                    }
                    return true;
                case 8:
                    string str6 = reader.ReadValue();
                    if (!string.IsNullOrEmpty(str6)) {
                        var converter4 = new ColorConverter();
                        this.ForeColor = (Color)converter4.ConvertFromInvariantString(str6);
                    }
                    return true;
                case 9:
                    this.TextAlignment = reader.ReadValue<StringAlignment>();
                    return true;
                case 10:
                    this.RotationAngle = reader.ReadValue<RotationAngle>();
                    return true;
                case 11:
                    this.GraphicsUnit = reader.ReadValue<GraphicsUnit>();
                    return true;
                case 12:
                    this.WideNarrowRatio = reader.ReadValue<float>();
                    return true;
                case 13:
                    // Composite options are loaded into a new object first and assigned only if
                    // LoadFromXml succeeds. On any exception the catch keeps the old Dimension,
                    // and the method still returns true, so the element counts as handled.
                    try {
                        Dimension dimension = new Dimension();
                        dimension.LoadFromXml(reader, reader.GetElementName());
                        this.Dimension = dimension;
                    }
                    catch {
                    }
                    return true;
                case 14:
                    try {
                        Margins margins = new Margins();
                        // Same pattern as Dimension: a Margins element that fails to load leaves
                        // the current margins in place.
                        margins.LoadFromXml(reader, reader.GetElementName());
                        this.Margins = margins;
                    }
                    catch {
                    }
                    return true;
                case 15:
                    try {
                        Resolution resolution = new Resolution();
                        // A failed Resolution load is swallowed and the previous resolution
                        // remains.
                        resolution.LoadFromXml(reader, reader.GetElementName());
                        this.Resolution = resolution;
                    }
                    catch {
                    }
                    return true;
                case 16:
                    try {
                        var label = new Label();
                        label.LoadFromXml(reader, reader.GetElementName());
                        // The using block captures the old label, the setter then stores the new
                        // one, and the old label is disposed when the block ends. The replaced
                        // Label is released without touching the new one. If LoadFromXml throws,
                        // the using is never reached and the old label stays.
                        using (var label2 = this.TopLabel) {
                            this.TopLabel = label;
                        }
                    }
                    catch {
                    }
                    return true;
                case 17:
                    try {
                        var label = new Label();
                        label.LoadFromXml(reader, reader.GetElementName());
                        // Same replace-then-dispose order as TopLabel. The private BottomLabel
                        // property is used here because the element name is in the table.
                        using (var label2 = this.BottomLabel) {
                            this.BottomLabel = label;
                        }
                    }
                    catch {
                    }
                    return true;
                case 18:
                    try {
                        Border border = new Border();
                        // A Border that fails to load is dropped and the existing border remains.
                        // A loaded one replaces it through the setter.
                        border.LoadFromXml(reader, reader.GetElementName());
                        this.Border = border;
                    }
                    catch {
                    }
                    return true;
                case 19:
                    this.AspectRatio = reader.ReadValue<float>();
                    return true;
                case 20:
                    this.TextSpace = reader.ReadValue<float>();
                    return true;
                case 21:
                    this.SecondaryBarHeight = reader.ReadValue<float>();
                    return true;
                case 22:
                    this.SupplementSpace = reader.ReadValue<float>();
                    return true;
            }
            // Reached only by a code with no case. Every code the table currently yields has a
            // case above.
            return base.TryReadElementFromXml(reader);
        }

        internal override void WriteElementsToXml(BarcodeXmlWriter writer) {
            // Base-class elements are written first, then this class's options.
            // TryReadElementFromXml dispatches by element name, not position.
            base.WriteElementsToXml(writer);
            var fontCvt = new FontConverter();
            var bcvt = new ColorConverter();
            // Each option is written only when it differs from DefaultSettings, so the reader
            // fills in missing elements with whatever values the style had before loading. The
            // comparison is against DefaultSettings, not the field initializers, so an option left
            // at an initializer that differs from the default is still written.
            if (DefaultSettings.GetInstance().GetImageFitMode() != this.ImageFitMode) {
                writer.WriteValue(XmlNamespaces.Default, "ImageFitMode", this.ImageFitMode);
            }
            // Floats are compared with FloatComparer.AreClose rather than ==. A width that differs
            // from the default only by that comparer's tolerance is treated as default and
            // omitted.
            if (!FloatComparer.AreClose(DefaultSettings.GetInstance().GetImageWidth(), this.ImageWidth)) {
                writer.WriteValue(XmlNamespaces.Default, "ImageWidth", this.ImageWidth);
            }
            if (!FloatComparer.AreClose(DefaultSettings.GetInstance().GetImageHeight(), this.ImageHeight)) {
                writer.WriteValue(XmlNamespaces.Default, "ImageHeight", this.ImageHeight);
            }
            if (!FloatComparer.AreClose(DefaultSettings.GetInstance().GetBarHeight(), this.BarHeight)) {
                writer.WriteValue(XmlNamespaces.Default, "BarHeight", this.BarHeight);
            }
            if (!DefaultSettings.GetInstance().GetTextFont().Equals(this.TextFont)) {
                // Font and colors are written as invariant converter strings, the form the reader
                // turns back with ConvertFromInvariantString.
                writer.WriteValue(XmlNamespaces.Default, "TextFont", fontCvt.ConvertToInvariantString(this.TextFont));
            }
            if (DefaultSettings.GetInstance().GetTextVisible() != this.TextVisible) {
                writer.WriteValue(XmlNamespaces.Default, "TextVisible", this.TextVisible);
            }
            if (DefaultSettings.GetInstance().GetTextColor() != this.TextColor) {
                writer.WriteValue(XmlNamespaces.Default, "TextColor", bcvt.ConvertToInvariantString(this.TextColor));
            }
            if (DefaultSettings.GetInstance().GetTextAlignment() != this.TextAlignment) {
                writer.WriteValue(XmlNamespaces.Default, "TextAlignment", this.TextAlignment);
            }
            if (DefaultSettings.GetInstance().GetBackgroundColor() != this.BackgroundColor) {
                writer.WriteValue(XmlNamespaces.Default, "BackgroundColor", bcvt.ConvertToInvariantString(this.BackgroundColor));
            }
            if (DefaultSettings.GetInstance().GetForeColor() != this.ForeColor) {
                writer.WriteValue(XmlNamespaces.Default, "ForeColor", bcvt.ConvertToInvariantString(this.ForeColor));
            }
            if (DefaultSettings.GetInstance().GetRotationAngle() != this.RotationAngle) {
                writer.WriteValue(XmlNamespaces.Default, "RotationAngle", this.RotationAngle);
            }
            if (DefaultSettings.GetInstance().GetGraphicsUnit() != this.GraphicsUnit) {
                writer.WriteValue(XmlNamespaces.Default, "GraphicsUnit", this.GraphicsUnit);
            }
            if (!FloatComparer.AreClose(DefaultSettings.GetInstance().GetWideNarrowRatio(), this.WideNarrowRatio)) {
                writer.WriteValue(XmlNamespaces.Default, "WideNarrowRatio", this.WideNarrowRatio);
            }
            if (!FloatComparer.AreClose(DefaultSettings.GetInstance().GetTextSpace(), this.TextSpace)) {
                writer.WriteValue(XmlNamespaces.Default, "TextSpace", this.TextSpace);
            }
            if (!FloatComparer.AreClose(DefaultSettings.GetInstance().GetSupplementSpace(), this.SupplementSpace)) {
                writer.WriteValue(XmlNamespaces.Default, "SupplementSpace", this.SupplementSpace);
            }
            if (!FloatComparer.AreClose(DefaultSettings.GetInstance().GetSecondaryBarHeight(), this.SecondaryBarHeight)) {
                writer.WriteValue(XmlNamespaces.Default, "SecondaryBarHeight", this.SecondaryBarHeight);
            }
            if (!FloatComparer.AreClose(DefaultSettings.GetInstance().GetAspectRatio(), this.AspectRatio)) {
                writer.WriteValue(XmlNamespaces.Default, "AspectRatio", this.AspectRatio);
            }
            if (!DefaultSettings.GetInstance().GetDimension().Equals(this.Dimension)) {
                // Composite options write their own sub-elements under the given name, matching
                // the names the reader looks up in CreatePropertyIndex.
                this.Dimension.WriteToXml(writer, "Dimension");
            }
            if (!DefaultSettings.GetInstance().GetMargins().Equals(this.Margins)) {
                this.Margins.WriteToXml(writer, "Margins");
            }
            if (!DefaultSettings.GetInstance().GetResolution().Equals(this.Resolution)) {
                this.Resolution.WriteToXml(writer, "Resolution");
            }
            if (!DefaultSettings.GetInstance().GetTopLabel().Equals(this.TopLabel)) {
                this.TopLabel.WriteToXml(writer, "TopLabel");
            }
            if (!DefaultSettings.GetInstance().GetBorder().Equals(this.Border)) {
                this.Border.WriteToXml(writer, "Border");
            }
        }

        /// <summary>
        /// Parses the text ToString produces. For example, "ImageWidth:50;TextVisible:False;"
        /// splits into three segments. "ImageWidth" maps to code 1 and sets the width to 50,
        /// "TextVisible" maps to code 5 and sets it to false, and the trailing empty segment is
        /// skipped. Options not named keep the values of a new BarcodeStyle. A null value throws
        /// NullReferenceException at Split.
        /// </summary>
        public static BarcodeStyle FromString(string value) {
            var style = new BarcodeStyle();
            var strArray = value.Split(new char[] { ';' });
            foreach (var str in strArray) {
                // The split is at the first colon only, so a value may itself contain colons. A
                // segment with no colon (index -1) or one that starts with a colon (index 0) is
                // skipped.
                int index = str.IndexOf(':');
                if (index > 0) {
                    string str2 = str.Substring(0, index);
                    string str3 = str.Substring(index + 1);
                    // Built on first use into its own cache, LookupTables.SymbolCodes, with the
                    // same contents as the table the XML reader uses.
                    if (LookupTables.SymbolCodes == null) {
                        LookupTables.SymbolCodes = CreatePropertyIndex();
                    }
                    int code;
                    // Unknown names are skipped, so text with extra or misspelled keys still
                    // parses the rest.
                    if (!LookupTables.SymbolCodes.TryGetValue(str2, out code)) {
                        continue;
                    }
                    switch (code) {
                        case 0:
                            // Enum.Parse is called with ignoreCase true, so "stretch" and
                            // "Stretch" both match. An unknown name throws ArgumentException,
                            // which this method does not catch.
                            style.ImageFitMode = (ImageFitMode)Enum.Parse(typeof(ImageFitMode), str3, true);
                            break;
                        case 1:
                            // Single.Parse uses the current culture, as does the AppendFormat in
                            // ToString. Bad numbers throw FormatException, and non-positive sizes
                            // throw from the setter.
                            style.ImageWidth = Single.Parse(str3);
                            break;
                        case 2:
                            style.ImageHeight = Single.Parse(str3);
                            break;
                        case 3:
                            style.BarHeight = Single.Parse(str3);
                            break;
                        case 4:
                            if (!string.IsNullOrEmpty(str3)) {
                                var font = new FontConverter();
                                style.TextFont = (Font)font.ConvertFromInvariantString(str3);
                            }
                            break;
                        case 5:
                            // Boolean.Parse accepts "True" and "False" in any case, matching how
                            // ToString formats bool values.
                            style.TextVisible = Boolean.Parse(str3);
                            break;
                        case 6:
                            if (!string.IsNullOrEmpty(str3)) {
                                var colorConverter = new ColorConverter();
                                style.TextColor = (Color)colorConverter.ConvertFromInvariantString(str3);
                            }
                            break;
                        case 7:
                            if (!string.IsNullOrEmpty(str3)) {
                                var converter2 = new ColorConverter();
                                style.BackgroundColor = (Color)converter2.ConvertFromInvariantString(str3);
                            }
                            break;
                        case 8:
                            if (!string.IsNullOrEmpty(str3)) {
                                var converter3 = new ColorConverter();
                                style.ForeColor = (Color)converter3.ConvertFromInvariantString(str3);
                            }
                            break;
                        case 9:
                            style.TextAlignment = (StringAlignment)Enum.Parse(typeof(StringAlignment), str3, true);
                            break;
                        case 10:
                            style.RotationAngle = (RotationAngle)Enum.Parse(typeof(RotationAngle), str3, true);
                            break;
                        case 11:
                            style.GraphicsUnit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), str3, true);
                            break;
                        case 12:
                            style.WideNarrowRatio = Single.Parse(str3);
                            break;
                        case 13:
                            // Unlike the XML reader, composite values here are not wrapped in try
                            // blocks, so any exception from these parsers propagates to the
                            // caller.
                            style.Dimension = Dimension.FromString(str3);
                            break;
                        case 14:
                            style.Margins = Margins.FromString(str3);
                            break;
                        case 15:
                            style.Resolution = Resolution.FromString(str3);
                            break;
                        // The hexadecimal labels 0x10 to 0x16 are codes 16 to 22 in
                        // CreatePropertyIndex: TopLabel through SupplementSpace.
                        case 0x10:
                            style.TopLabel = Label.FromString(str3);
                            break;
                        case 0x11:
                            style.BottomLabel = Label.FromString(str3);
                            break;
                        case 0x12:
                            // A null from any parser lands on the setter's rule for that option:
                            // it hides Border or a label, is ignored for TextFont, and throws for
                            // Dimension or Margins.
                            style.Border = Border.Parse(str3);
                            break;
                        case 0x13:
                            style.AspectRatio = Single.Parse(str3);
                            break;
                        case 0x14:
                            style.TextSpace = Single.Parse(str3);
                            break;
                        case 0x15:
                            style.SecondaryBarHeight = Single.Parse(str3);
                            break;
                        case 0x16:
                            style.SupplementSpace = Single.Parse(str3);
                            break;
                    }
                }
            }
            return style;
        }

        /// <summary>
        /// Produces "Name:value;" pairs for each listed option that differs from DefaultSettings,
        /// in the same order and with the same tests as WriteElementsToXml. A style equal to the
        /// defaults gives an empty string. The names match the keys of CreatePropertyIndex, so
        /// FromString can read the text back.
        /// </summary>
        public override string ToString() {
            var text = new StringBuilder();
            var fontCvt = new FontConverter();
            var lblcvt = new LabelConverter();
            var bcvt = new ColorConverter();
            if (DefaultSettings.GetInstance().GetImageFitMode() != this.ImageFitMode) {
                text.AppendFormat("ImageFitMode:{0};", this.ImageFitMode);
            }
            if (!FloatComparer.AreClose(DefaultSettings.GetInstance().GetImageWidth(), this.ImageWidth)) {
                text.AppendFormat("ImageWidth:{0};", this.ImageWidth);
            }
            if (!FloatComparer.AreClose(DefaultSettings.GetInstance().GetImageHeight(), this.ImageHeight)) {
                text.AppendFormat("ImageHeight:{0};", this.ImageHeight);
            }
            if (!FloatComparer.AreClose(DefaultSettings.GetInstance().GetBarHeight(), this.BarHeight)) {
                text.AppendFormat("BarHeight:{0};", this.BarHeight);
            }
            if (!DefaultSettings.GetInstance().GetTextFont().Equals(this.TextFont)) {
                // Font and colors use invariant converter strings, which FromString reads back
                // with ConvertFromInvariantString.
                text.AppendFormat("TextFont:{0};", fontCvt.ConvertToInvariantString(this.TextFont));
            }
            if (DefaultSettings.GetInstance().GetTextVisible() != this.TextVisible) {
                text.AppendFormat("TextVisible:{0};", this.TextVisible);
            }
            if (DefaultSettings.GetInstance().GetTextColor() != this.TextColor) {
                text.AppendFormat("TextColor:{0};", bcvt.ConvertToInvariantString(this.TextColor));
            }
            if (DefaultSettings.GetInstance().GetTextAlignment() != this.TextAlignment) {
                text.AppendFormat("TextAlignment:{0};", this.TextAlignment);
            }
            if (DefaultSettings.GetInstance().GetBackgroundColor() != this.BackgroundColor) {
                text.AppendFormat("BackgroundColor:{0};", bcvt.ConvertToInvariantString(this.BackgroundColor));
            }
            if (DefaultSettings.GetInstance().GetForeColor() != this.ForeColor) {
                text.AppendFormat("ForeColor:{0};", bcvt.ConvertToInvariantString(this.ForeColor));
            }
            if (DefaultSettings.GetInstance().GetRotationAngle() != this.RotationAngle) {
                text.AppendFormat("RotationAngle:{0};", this.RotationAngle);
            }
            if (DefaultSettings.GetInstance().GetGraphicsUnit() != this.GraphicsUnit) {
                text.AppendFormat("GraphicsUnit:{0};", this.GraphicsUnit);
            }
            if (!FloatComparer.AreClose(DefaultSettings.GetInstance().GetWideNarrowRatio(), this.WideNarrowRatio)) {
                text.AppendFormat("WideNarrowRatio:{0};", this.WideNarrowRatio);
            }
            if (!FloatComparer.AreClose(DefaultSettings.GetInstance().GetTextSpace(), this.TextSpace)) {
                text.AppendFormat("TextSpace:{0};", this.TextSpace);
            }
            if (!FloatComparer.AreClose(DefaultSettings.GetInstance().GetSupplementSpace(), this.SupplementSpace)) {
                text.AppendFormat("SupplementSpace:{0};", this.SupplementSpace);
            }
            if (!FloatComparer.AreClose(DefaultSettings.GetInstance().GetSecondaryBarHeight(), this.SecondaryBarHeight)) {
                text.AppendFormat("SecondaryBarHeight:{0};", this.SecondaryBarHeight);
            }
            if (!FloatComparer.AreClose(DefaultSettings.GetInstance().GetAspectRatio(), this.AspectRatio)) {
                text.AppendFormat("AspectRatio:{0};", this.AspectRatio);
            }
            if (!DefaultSettings.GetInstance().GetDimension().Equals(this.Dimension)) {
                // Composite options are formatted by their own ToString, which FromString hands to
                // the matching Dimension, Margins, Resolution or Border parser.
                text.AppendFormat("Dimension:{0};", this.Dimension.ToString());
            }
            if (!DefaultSettings.GetInstance().GetMargins().Equals(this.Margins)) {
                text.AppendFormat("Margins:{0};", this.Margins.ToString());
            }
            if (!DefaultSettings.GetInstance().GetResolution().Equals(this.Resolution)) {
                text.AppendFormat("Resolution:{0};", this.Resolution.ToString());
            }
            if (!DefaultSettings.GetInstance().GetTopLabel().Equals(this.TopLabel)) {
                // The top label is formatted with LabelConverter, while FromString reads it with
                // Label.FromString.
                text.AppendFormat("TopLabel:{0};", lblcvt.ConvertToInvariantString(this.TopLabel));
            }
            if (!DefaultSettings.GetInstance().GetBorder().Equals(this.Border)) {
                text.AppendFormat("Border:{0};", this.Border.ToString());
            }
            return text.ToString();
        }

        public override int GetHashCode() {
            // The hash is taken from ToString, so it depends on DefaultSettings as well as this
            // style. It changes whenever a serialized option changes, so a style used as a
            // dictionary key must not be modified while stored.
            string str = this.ToString();
            if (!string.IsNullOrEmpty(str)) {
                return str.GetHashCode();
            }
            // An empty string means every option matched the defaults, and all such styles hash to
            // 0.
            return 0;
        }

        public override bool Equals(object obj) {
            // Anything that is not a BarcodeStyle, null included, compares unequal.
            var style = obj as BarcodeStyle;
            if (style == null) {
                return false;
            }
            // Fields are compared directly, floats through FloatComparer.AreClose and the rest
            // through == or their own Equals. The first difference returns false. The fields are
            // dereferenced without null checks, relying on the setters that keep them non-null.
            if (this._autoSize != style._autoSize
                || this._imageMode != style._imageMode
                || !FloatComparer.AreClose(this._imageWidth, style._imageWidth)
                || !FloatComparer.AreClose(this._imageHeight, style._imageHeight)
                || !this._dimension.Equals(style._dimension)
                || !FloatComparer.AreClose(this._barHeight, style._barHeight)
                || !this._textFont.Equals(style._textFont)
                || this._textIsShow != style._textIsShow
                || !this._textColor.Equals(style._textColor)
                || !this._backgroundColor.Equals(style._backgroundColor)
                || !this._foreColor.Equals(style._foreColor)
                || this._textAlignment != style._textAlignment
                || this._rotationAngle != style._rotationAngle
                || this._graphicsUnit != style._graphicsUnit
                || !this._border.Equals(style._border)
                || !this._topLine.Equals(style._topLine)
                || !this._margins.Equals(style._margins)
                || !this._resolution.Equals(style._resolution)
                || !FloatComparer.AreClose(this._narrowBarWidth, style._narrowBarWidth)
                || !FloatComparer.AreClose(this._cellAspectRatio, style._cellAspectRatio)
                || !FloatComparer.AreClose(this._textSpace, style._textSpace)
                || !FloatComparer.AreClose(this._secondaryBarHeight, style._secondaryBarHeight))
            {
                return false;
            }
            // SupplementSpace is the last check, so its result decides equality once every other
            // field has matched.
            return FloatComparer.AreClose(this._supplementSpace, style._supplementSpace);
        }
        #endregion
    }
}
