namespace Valrozo.Barcodes.Writing.WindowsForms {
    using System;
    using System.Drawing;
    using System.ComponentModel;

    /// <summary>
    /// Represents the label of barcode.
    /// </summary>
    [Serializable, TypeConverter(typeof(LabelConverter))]
    public class Label : CustomProperty, IDisposable {
        private bool visible = true;
        private Color foreColor;
        private Font font;
        private float space;
        private StringAlignment alignment;
        private string text;

        /// <summary>
        /// Get copy of current label.
        /// </summary>
        /// <returns>Copy of current label.</returns>
        public Label Copy() {
            // The copy gets a clone of this label's Font, as Duplicate does, so disposing either
            // label leaves the other's font intact.
            return new Label(this.text, this.visible, this.alignment, this.space, this.foreColor, this.font == null ? null : (Font)this.font.Clone());
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Label"/> class.
        /// </summary>
        public Label() : this("", true, StringAlignment.Near, 1f, Color.Black, new Font(FontFamily.GenericSansSerif, 8.123F)) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Label"/> class.
        /// </summary>
        /// <param name="text">The label text.</param>
        public Label(string text) : this(text, true, StringAlignment.Near, 1f, Color.Black, new Font(FontFamily.GenericSansSerif, 8F)) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Label"/> class.
        /// </summary>
        /// <param name="text">The label text.</param>
        /// <param name="visible">Visableness of the label.</param>
        /// <param name="alignment">The text alignment of label.</param>
        /// <param name="space">The space of label to image.</param>
        /// <param name="color">The foreground color of label.</param>
        /// <param name="font">The font of label text.</param>
        public Label(string text, bool visible, StringAlignment alignment, float space, Color color, Font font) {
            // Both checks run before any field is assigned, so a null text or a negative space
            // leaves nothing half set.
            if (text == null) {
                throw new ArgumentNullException("text");
            }
            this.ValidateParameterFloatMustNotLessThanZero(space, "Space");
            this.text = text;
            this.visible = visible;
            this.alignment = alignment;
            this.space = space;
            this.font = font;
            this.foreColor = color;
        }

        /// <summary>
        /// Gets or Sets visableness of label.
        /// </summary>
        public bool Visible {
            get { return this.visible; }
            set { this.visible = value; }
        }

        /// <summary>
        /// Gets or sets the foreground Color of label.
        /// </summary>
        public Color ForeColor {
            get { return this.foreColor; }
            set { this.foreColor = value; }
        }

        /// <summary>
        /// Gets or sets the font of label text.
        /// </summary>
        public Font Font {
            get { return this.font; }
            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                this.font = value;
            }
        }

        /// <summary>
        /// Gets or sets the space of label to image.<byte>Default is 1.</byte>
        /// </summary>
        public float Space {
            get { return this.space; }
            set {
                this.ValidateParameterFloatMustNotLessThanZero(value, "Space");
                this.space = value;
            }
        }

        /// <summary>
        /// Gets or sets the text alignment of label.<byte>Default is Near.</byte>
        /// </summary>
        public StringAlignment TextAlignment {
            get { return this.alignment; }
            set { this.alignment = value; }
        }

        /// <summary>
        /// Gets or sets the label text.
        /// </summary>
        public string Text {
            get { return this.text; }
            set { this.text = value; }
        }

        /// <summary>
        /// Zero is accepted; only values below zero throw.
        /// </summary>
        private void ValidateParameterFloatMustNotLessThanZero(float value, string parameterName) {
            if (value < 0) {
                throw new ArgumentException(parameterName + " should not less than zero.");
            }
        }

        internal override void WriteElementsToXml(BarcodeXmlWriter writer) {
            // Font and color are written as invariant-culture strings, so the XML reads back the
            // same whatever the current culture of the writer and reader.
            FontConverter fontConverter = new FontConverter();
            ColorConverter colorConverter = new ColorConverter();
            // Only properties that differ from the encoding defaults' label are written. A label
            // equal to those defaults writes no elements at all.
            Label defaultProperty = EncodingDefaults.GetDefault().EncodeLabel;
            if (this.Text != defaultProperty.Text) {
                writer.Write(XmlNamespaces.BarCode, "Text", this.Text);
            }
            if (this.Visible != defaultProperty.Visible) {
                writer.Write(XmlNamespaces.BarCode, "Visible", this.Visible);
            }
            if (!this.Font.Equals(defaultProperty.Font)) {
                writer.Write(XmlNamespaces.BarCode, "Font", fontConverter.ConvertToInvariantString(this.Font));
            }
            if (this.ForeColor != defaultProperty.ForeColor) {
                writer.Write(XmlNamespaces.BarCode, "ForeColor", colorConverter.ConvertToInvariantString(this.ForeColor));
            }
            if (this.TextAlignment != defaultProperty.TextAlignment) {
                writer.Write(XmlNamespaces.BarCode, "TextAlignment", this.TextAlignment);
            }
            // Space is compared with a tolerance, so a value close enough to the default by
            // FloatComparer counts as the default and is not written.
            if (!FloatComparer.AreClose(this.Space, defaultProperty.Space)) {
                writer.Write(XmlNamespaces.BarCode, "Space", this.Space);
            }
        }

        /// <summary>
        /// Returns true for every known element name, even when an empty color or font string
        /// leaves the current value unchanged. Unknown names are passed to the base class.
        /// </summary>
        internal override bool TryReadElementFromXml(BarcodeXmlReader reader) {
            string name = reader.GetName();
            switch (name) {
                case "ForeColor":
                    string colorString = reader.Read();
                    // An empty or missing color string keeps the current ForeColor instead of
                    // failing the read.
                    if (!string.IsNullOrEmpty(colorString)) {
                        ColorConverter colorConverter = new ColorConverter();
                        this.ForeColor = (Color)colorConverter.ConvertFromInvariantString(colorString);
                    }
                    return true;
                case "TextAlignment":
                    this.TextAlignment = reader.Read<StringAlignment>();
                    return true;
                case "Visible":
                    this.Visible = reader.Read<bool>();
                    return true;
                case "Space":
                    // Goes through the Space setter, so a negative value in the XML throws here.
                    this.Space = reader.Read<float>();
                    return true;
                case "Text":
                    this.Text = reader.Read<string>();
                    return true;
                case "Font":
                    string fontString = reader.Read();
                    if (!string.IsNullOrEmpty(fontString)) {
                        FontConverter fontConverter = new FontConverter();
                        // Goes through the Font setter, which rejects null.
                        this.Font = (Font)fontConverter.ConvertFromInvariantString(fontString);
                    }
                    return true;
                default:
                    return base.TryReadElementFromXml(reader);
            }
        }

        /// <summary>
        /// Release all resources of current label.
        /// </summary>
        public void Dispose() {
            // Setting the field to null makes a second Dispose do nothing. After this, Font
            // returns null.
            if (this.font != null) {
                this.font.Dispose();
                this.font = null;
            }
            GC.SuppressFinalize(this);
        }

        #region Operator.

        /// <summary>
        /// Compare two Label objects.
        /// </summary>
        /// <param name="left">A Label object to compare right.</param>
        /// <param name="right">A Label object to compare left.</param>
        /// <returns>True if referenced a same object.</returns>
        public static bool operator ==(Label left, Label right) {
            if ((object)left == null && (object)right == null) {
                return true;
            }
            if ((object)left == null) {
                return false;
            }
            if ((object)right == null) {
                return false;
            }
            // The value fields are checked first and Font.Equals is left last. Space uses a
            // tolerance rather than exact equality.
            if (!FloatComparer.AreClose(left.Space, right.Space)) {
                return false;
            }
            if (left.Visible != right.Visible) {
                return false;
            }
            if (left.ForeColor != right.ForeColor) {
                return false;
            }
            if (left.TextAlignment != right.TextAlignment) {
                return false;
            }
            if (left.Text != right.Text) {
                return false;
            }
            return left.Font.Equals(right.Font);
        }

        /// <summary>
        /// Compare two Label objects.
        /// </summary>
        /// <param name="left">A Label object to compare right.</param>
        /// <param name="right">A Label object to compare left.</param>
        /// <returns>True if not referenced a same object.</returns>
        public static bool operator !=(Label left, Label right) {
            return !(left == right);
        }

        /// <summary>
        /// Compare two objects.
        /// </summary>
        /// <param name="obj">Current comparing object.</param>
        /// <returns>True if referenced a same object.</returns>
        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            if (!(obj is Label)) {
                return false;
            }
            // The is-check guarantees the cast succeeds. Labels are compared by value through
            // operator ==, not by reference.
            return this == (Label)obj;
        }

        #endregion

        internal Label Duplicate() {
            // The Font is cloned, so the duplicate owns its own font and is unaffected when this
            // label is disposed. This needs a non-null font, so it cannot run after Dispose.
            Label label = new Label();
            label.alignment = this.alignment;
            label.foreColor = this.foreColor;
            label.font = (Font)this.font.Clone();
            label.space = this.space;
            label.text = this.text;
            label.visible = this.Visible;
            return label;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Label"/> from a specified string.
        /// </summary>
        /// <param name="v">A string which contains a text of specified Label.</param>
        /// <returns>A Label object which contains values from <paramref name="v"/>.</returns>
        public static Label FromString(string v) {
            // Parses with the invariant culture, so the result does not depend on the current
            // culture.
            LabelConverter lableConverter = new LabelConverter();
            return (Label)lableConverter.ConvertFromInvariantString(v);
        }
    }
}
