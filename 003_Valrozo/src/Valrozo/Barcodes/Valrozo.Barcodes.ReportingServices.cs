/*
 * Holds the appearance settings of a barcode image (sizes, colors, text font, captions, border,
 * margins, resolution, rotation) and converts them to and from two text forms. Most fields are
 * seeded from the shared BarcodeDefaults instance, and both writers (WriteElementsToXml for XML,
 * ToString for a "Key:value;" string) emit a value only when it differs from that default, apart
 * from DisplayChecksum, which is emitted only when true. The matching readers
 * (TryReadElementFromXml, FromString) start from a default-valued object, look each name up in a
 * lazily built table cached in PropertyIndex, and assign through the public setters so their
 * checks apply. Equals compares every field, GetHashCode hashes the ToString text, and Dispose
 * releases the two labels and the text font.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using Microsoft.ReportingServices.Interfaces;

namespace Valrozo.Barcodes
{
    /// <summary>
    /// The TypeConverter attribute ties the type to BarcodeStyleConverter for TypeDescriptor-based
    /// conversion, and Serializable lets runtime serializers that honour the attribute include its
    /// fields.
    /// </summary>
    [TypeConverter(typeof(global::Valrozo.Barcodes.BarcodeStyleConverter))]
    [Serializable]
    public class BarcodeStyle : CustomProperty, IDisposable
    {
        /// <summary>
        /// The writers compare against BarcodeDefaults.GetImageFitMode(), not against this literal,
        /// so a fresh object writes ImageFitMode whenever the two differ.
        /// </summary>
        private ImageFitMode _fitMode = ImageFitMode.Flow;
        /// <summary>
        /// These initializers read BarcodeDefaults.GetInstance() at construction time, so each new
        /// object takes the defaults current at that moment, and the writers compare against the
        /// same source so untouched values are not emitted.
        /// </summary>
        float supplementSpace_ = BarcodeDefaults.GetInstance().GetSupplementSpace();
        private float _width = BarcodeDefaults.GetInstance().GetImageWidth();
        private float _height = BarcodeDefaults.GetInstance().GetImageHeight();
        /// <summary>
        /// A new Dimension is built from the default's X and Y, so this style holds its own object
        /// rather than the instance returned by GetDimension().
        /// </summary>
        private Dimension _Dimension =  new Dimension(BarcodeDefaults.GetInstance().GetDimension().X,BarcodeDefaults.GetInstance().GetDimension().Y);
        float secondaryBarHeight_ = BarcodeDefaults.GetInstance().GetSecondaryBarHeight();
        float _barHeight = BarcodeDefaults.GetInstance().GetBarHeight();
        /// <summary>
        /// This font belongs to the style and is disposed in Dispose; the writers compare it with
        /// BarcodeDefaults.GetTextFont() using Font.Equals, which compares font attributes rather
        /// than references.
        /// </summary>
        private Font _codeTextFont = new Font("Arial", 8);
        bool codeTextVisible_ = true;
        private Color _codeTextColor = BarcodeDefaults.GetInstance().GetTextColor();
        /// <summary>
        /// Background and fore colors start from ColorPalette, while the writers compare them with
        /// GetBackgroundColor() and GetForeColor().
        /// </summary>
        private Color _backColor = ColorPalette.White;
        private Color _foreColor = ColorPalette.Black;
        private StringAlignment _codeTextAlignment = StringAlignment.Center;
        /// <summary>
        /// No initializer, so the rotation starts at the enum's zero value; the writers compare it
        /// with GetRotationAngle().
        /// </summary>
        private RotationAngle _rotationAngle;
        GraphicsUnit _graphicsUnit = GraphicsUnit.Millimeter;
        float wideNarrowRatio_ = BarcodeDefaults.GetInstance().GetWideNarrowRatio();
        private Border _border = new Border();
        /// <summary>
        /// Each caption gets its own Font instance, and both labels are disposed in Dispose.
        /// </summary>
        private Label _captionAbove = new Label("Label1", false, StringAlignment.Center, 0, ColorPalette.Black, new Font("Arial",8));
        private Label _captionBelow = new Label("Label1", false, StringAlignment.Center, 0, ColorPalette.Black, new Font("Arial", 8));
        /// <summary>
        /// The margins start at 3 on each of the four sides.
        /// </summary>
        private Margins _margins = new Margins(3,3,3,3);
        private float aspectRatio_ = BarcodeDefaults.GetInstance().GetAspectRatio();
        /// <summary>
        /// No initializer, so TextSpace starts at 0, while the writers compare it with
        /// BarcodeDefaults.GetTextSpace(); if that default is not 0, a fresh object writes a
        /// TextSpace entry.
        /// </summary>
        private float _codeTextSpace;
        /// <summary>
        /// The resolution is rebuilt from the default's DpiX and DpiY, so it is not the instance
        /// returned by GetResolution().
        /// </summary>
        private Resolution resolution_ = new  Resolution(BarcodeDefaults.GetInstance().GetResolution().DpiX,BarcodeDefaults.GetInstance().GetResolution().DpiY);
        /// <summary>
        /// Starts false; both writers emit this flag only when it is true, so a missing entry reads
        /// back as false.
        /// </summary>
        private bool _DisplayChecksum;

        /// <summary>
        /// All state comes from the field initializers; FromString and the XML loader rely on this
        /// to begin from defaults and override only the names they find.
        /// </summary>
        public BarcodeStyle()
        {
        }

        /// <summary>
        /// The copy constructor assigns through the public setters, so validation runs again, and
        /// it stores clones of the font, border, labels, margins and resolution and a rebuilt
        /// Dimension instead of the source's references. Enums, colors, floats and bools are copied
        /// as values.
        /// </summary>
        public BarcodeStyle(BarcodeStyle style)
        {
            if (style == null)
            {
                // A null source is rejected before any field is touched, so the object is never
                // half copied.
                throw new ArgumentException("style");
            }
            this.ImageFitMode = style.ImageFitMode;
            ImageWidth = style.ImageWidth;
            ImageHeight = style.ImageHeight;
            Dimension = new Dimension(style.Dimension.X, style.Dimension.Y);
            BarHeight = style.BarHeight;
            // The font is cloned so that disposing either style leaves the other's font usable.
            TextFont = (Font)style.TextFont.Clone();
            TextVisible = style.TextVisible;
            TextColor = style.TextColor;
            BackgroundColor = style.BackgroundColor;
            ForeColor = style.ForeColor;
            TextAlignment = style.TextAlignment;
            RotationAngle = style.RotationAngle;
            GraphicsUnit = style.GraphicsUnit;
            Border = style.Border.Clone();
            TopLabel = style.TopLabel.Clone();
            BottomLabel = style.BottomLabel.Clone();
            Margins = style.Margins.Clone();
            Resolution = style.Resolution.Clone();
            WideNarrowRatio = style.WideNarrowRatio;
            AspectRatio = style.AspectRatio;
            TextSpace = style.TextSpace;
            SecondaryBarHeight = style.SecondaryBarHeight;
            SupplementSpace = style.SupplementSpace;
            DisplayChecksum = style.DisplayChecksum;
        }

        /// <summary>
        /// Every setter passes through the inherited SetFieldValue; the setters below differ only
        /// in the checks they make before that call.
        /// </summary>
        public ImageFitMode ImageFitMode { get { return _fitMode; } set { SetFieldValue(ref _fitMode, value); } }
        /// <summary>
        /// The test !(value &gt; 0f) rejects zero, negatives and NaN, because any comparison with
        /// NaN is false: 0, -1 and NaN all throw, while 0.5 is stored.
        /// </summary>
        public float ImageWidth { get { return _width; } set{ if(!(value>0f))throw new ArgumentException(); SetFieldValue(ref _width,value); }}
        public float ImageHeight { get { return _height; } set { if(!(value>0f)) throw new ArgumentException(); SetFieldValue(ref _height,value); }}
        /// <summary>
        /// A null Dimension throws, so the field stays non-null after any assignment through this
        /// setter.
        /// </summary>
        public Dimension Dimension { get { return _Dimension; } set{if(value==null) throw new ArgumentException(); SetFieldValue(ref _Dimension,value);}}
        public bool DisplayChecksum { get { return _DisplayChecksum; } set { SetFieldValue(ref _DisplayChecksum, value); } }
        /// <summary>
        /// BarHeight has the same positive-only rule as ImageWidth: zero, negatives and NaN throw.
        /// </summary>
        public float BarHeight { get { return _barHeight; } set { if (!(value > 0f)) throw new ArgumentException(); SetFieldValue(ref _barHeight, value); } }
        /// <summary>
        /// A null font is ignored without error, and the current font stays in place.
        /// </summary>
        public Font TextFont { get { return _codeTextFont; } set { if(value!=null) SetFieldValue(ref _codeTextFont, value); } }
        public bool TextVisible { get { return codeTextVisible_; } set { SetFieldValue(ref codeTextVisible_, value); } }
        public Color TextColor { get { return _codeTextColor; } set { SetFieldValue(ref _codeTextColor, value); } }
        public Color BackgroundColor { get { return _backColor; } set { SetFieldValue(ref _backColor, value); } }
        public Color ForeColor { get { return _foreColor; } set { SetFieldValue(ref _foreColor, value); } }
        public StringAlignment TextAlignment { get { return _codeTextAlignment; } set { SetFieldValue(ref _codeTextAlignment, value); } }
        public RotationAngle RotationAngle { get { return _rotationAngle; } set { SetFieldValue(ref _rotationAngle, value); } }
        public GraphicsUnit GraphicsUnit { get { return _graphicsUnit; } set { SetFieldValue(ref _graphicsUnit, value); } }
        /// <summary>
        /// A null Border does not replace the field; it hides the current border by setting Visible
        /// to false, so Border never returns null through this setter. The two label setters below
        /// follow the same rule.
        /// </summary>
        public Border Border { get { return _border; } set { if (value != null) SetFieldValue(ref _border, value); else _border.Visible = false; } }
        public Label BottomLabel { get { return _captionBelow; } set { if (value != null) SetFieldValue(ref _captionBelow, value); else _captionBelow.Visible = false; } }
        public Label TopLabel { get { return _captionAbove; } set { if (value != null) SetFieldValue(ref _captionAbove, value); else _captionAbove.Visible = false; } }
        /// <summary>
        /// Unlike the labels and border, null Margins throws rather than being ignored.
        /// </summary>
        public Margins Margins { get { return _margins; } set { if(value!=null) SetFieldValue(ref _margins, value); else throw new ArgumentException();  } }
        public Resolution Resolution { get { return resolution_; } set { SetFieldValue(ref resolution_, value); } }
        /// <summary>
        /// These float setters have no range check, so zero, negative and NaN values are stored as
        /// given.
        /// </summary>
        public float WideNarrowRatio { get { return wideNarrowRatio_; } set { SetFieldValue(ref wideNarrowRatio_, value); } }
        public float AspectRatio { get { return aspectRatio_; } set { SetFieldValue(ref aspectRatio_, value); } }
        public float TextSpace { get { return _codeTextSpace; } set { SetFieldValue(ref _codeTextSpace, value); } }
        public float SecondaryBarHeight { get { return secondaryBarHeight_; } set { SetFieldValue(ref secondaryBarHeight_, value); } }
        public float SupplementSpace { get { return supplementSpace_; } set { SetFieldValue(ref supplementSpace_, value); } }

        /// <summary>
        /// Only the two captions and the text font are disposed here. Each field is set to null
        /// afterwards, so a second Dispose call skips them.
        /// </summary>
        public void Dispose()
        {
            if (_captionAbove != null) { _captionAbove.Dispose(); _captionAbove = null; }
            if (_captionBelow != null) { _captionBelow.Dispose(); _captionBelow = null; }
            if (_codeTextFont != null) { _codeTextFont.Dispose(); _codeTextFont = null; }
        }

        /// <summary>
        /// Returns true when the current element's name is one of the 24 known property names,
        /// after reading it into this object; for any other name, or a null name, it defers to the
        /// base class.
        /// </summary>
        internal override bool TryReadElementFromXml(IXmlElementReader reader)
        {
            string name;
            if ((name = reader.GetName()) != null)
            {
                int index;
                // The name-to-index table is built on first use and cached in the static
                // PropertyIndex.BarcodeStyleElements, so every instance shares it.
                // Dictionary<string,int> with the default comparer matches keys ordinally, so
                // element names are case-sensitive.
                if (PropertyIndex.BarcodeStyleElements == null)
                {
                    var fdict = new System.Collections.Generic.Dictionary<string, int>(24)
                        {
                            {"ImageFitMode", 0},
                            {"ImageWidth", 1},
                            {"ImageHeight", 2},
                            {"BarHeight", 3},
                            {"TextFont", 4},
                            {"TextVisible", 5},
                            {"TextColor", 6},
                            {"BackgroundColor", 7},
                            {"ForeColor", 8},
                            {"TextAlignment", 9},
                            {"RotationAngle", 10},
                            {"GraphicsUnit", 11},
                            {"WideNarrowRatio", 12},
                            {"Dimension", 13},
                            {"Margins", 14},
                            {"Resolution", 15},
                            {"TopLabel", 16},
                            {"BottomLabel", 17},
                            {"Border", 18},
                            {"AspectRatio", 19},
                            {"TextSpace", 20},
                            {"SecondaryBarHeight", 21},
                            {"SupplementSpace", 22},
                            {"DisplayChecksum", 23},
                        };
                    PropertyIndex.BarcodeStyleElements = fdict;
                }
                if (PropertyIndex.BarcodeStyleElements.TryGetValue(name,out index))
                {
                    // The case numbers mirror the table above and the separate table in
                    // FromString, so adding a property means adding a key and a case in both
                    // places.
                    switch (index)
                    {
                        case 0:
                            // Scalar values go straight into the setters. A value a setter
                            // rejects, such as an ImageWidth of 0, throws out of this method,
                            // because only the nested-object cases below catch exceptions.
                            this.ImageFitMode = reader.ReadValue<ImageFitMode>();
                            return true;
                        case 1:
                            this.ImageWidth = reader.ReadValue<System.Single>();
                            return true;
                        case 2:
                            this.ImageHeight = reader.ReadValue<System.Single>();
                            return true;
                        case 3:
                            this.BarHeight = reader.ReadValue<System.Single>();
                            return true;
                        case 4:
                            // The font is stored as its invariant string form, such as "Arial,
                            // 8pt". Empty text keeps the current font, but the element still
                            // counts as handled.
                            string text1 = reader.ReadString();
                            if (string.IsNullOrEmpty(text1)) return true;
                            var font = new System.Drawing.FontConverter();
                            this.TextFont = (System.Drawing.Font)font.ConvertFromInvariantString(text1);
                            return true;
                        case 5:
                            this.TextVisible = reader.ReadValue<System.Boolean>();
                            return true;
                        case 6:
                            // Colors use the same pattern: empty text keeps the current color, and
                            // otherwise ColorConverter parses invariant text such as a named
                            // color.
                            string text2 = reader.ReadString();
                            if (string.IsNullOrEmpty(text2)) return true;
                            var color1 = new System.Drawing.ColorConverter();
                            this.TextColor = (System.Drawing.Color)color1.ConvertFromInvariantString(text2);
                            return true;
                        case 7:
                            string text3 = reader.ReadString();
                            if (string.IsNullOrEmpty(text3)) return true;
                            var color2 = new System.Drawing.ColorConverter();
                            this.BackgroundColor = (System.Drawing.Color)color2.ConvertFromInvariantString(text3);
                            return true;
                        case 8:
                            string text4 = reader.ReadString();
                            if (string.IsNullOrEmpty(text4)) return true;
                            var color3 = new System.Drawing.ColorConverter();
                            this.ForeColor = (System.Drawing.Color)color3.ConvertFromInvariantString(text4);
                            return true;
                        case 9:
                            this.TextAlignment = reader.ReadValue<System.Drawing.StringAlignment>();
                            return true;
                        case 10:
                            this.RotationAngle = reader.ReadValue<global::Valrozo.Barcodes.RotationAngle>();
                            return true;
                        case 11:
                            this.GraphicsUnit = reader.ReadValue<System.Drawing.GraphicsUnit>();
                            return true;
                        case 12:
                            this.WideNarrowRatio = reader.ReadValue<System.Single>();
                            return true;
                        case 13:
                            // Nested objects read themselves from the same reader under the
                            // current element name. Any exception is swallowed, so a malformed
                            // element leaves the previous value in place and still returns true.
                            try { var trywd = new Dimension(); trywd.LoadFromXml(reader, reader.GetName()); this.Dimension = trywd; }
                            catch { }
                            return true;
                        case 14:
                            try { var trywd = new Margins(); trywd.LoadFromXml(reader, reader.GetName()); this.Margins = trywd; }
                            catch { }
                            return true;
                        case 15:
                            try { var trywd = new Resolution(); trywd.LoadFromXml(reader, reader.GetName()); this.Resolution = trywd; }
                            catch { }
                            return true;
                        case 16:
                            // The using block captures the old label and disposes it only after
                            // the setter has stored the new one. If LoadFromXml throws, the old
                            // label is kept and stays undisposed.
                            try { var wd = new Label(); wd.LoadFromXml(reader, reader.GetName()); using (var tkcht = this.TopLabel) { this.TopLabel = wd; } }
                            catch { }
                            return true;
                        case 17:
                            // The same swap-then-dispose order applies to the bottom label.
                            try { var wd = new Label(); wd.LoadFromXml(reader, reader.GetName()); using(var tkcht = this.BottomLabel) {this.BottomLabel = wd;} }
                            catch { }
                            return true;
                        case 18:
                            try { var trywd = new Border(); trywd.LoadFromXml(reader, reader.GetName()); this.Border = trywd; }
                            catch { }
                            return true;
                        case 19:
                            this.AspectRatio = reader.ReadValue<System.Single>();
                            return true;
                        case 20:
                            this.TextSpace = reader.ReadValue<System.Single>();
                            return true;
                        case 21:
                            this.SecondaryBarHeight = reader.ReadValue<System.Single>();
                            return true;
                        case 22:
                            this.SupplementSpace = reader.ReadValue<System.Single>();
                            return true;
                        case 23:
                            this.DisplayChecksum = reader.ReadValue<System.Boolean>();
                            return true;
                    }
                }
            }

            // Null or unrecognised names fall through to the base class, which may know further
            // elements.
            return base.TryReadElementFromXml(reader);
        }
        /// <summary>
        /// Writes the base class's content first, then one attribute per scalar that differs from
        /// BarcodeDefaults, and then child elements for nested objects that differ. Float values
        /// are compared with FloatComparer.AreEqual rather than ==.
        /// </summary>
        internal override void WriteElementsToXml(IXmlElementWriter writer)
        {
            base.WriteElementsToXml(writer);
            var converterfont = new FontConverter();
            var colorconv = new ColorConverter();
            // Enum attributes are written as the enum value itself, which is what the reader's
            // ReadValue call for the same name expects.
            if (BarcodeDefaults.GetInstance().GetImageFitMode() != ImageFitMode)
                writer.WriteAttribute(XmlNames.DefaultNamespace, "ImageFitMode", ImageFitMode);
            if (!FloatComparer.AreEqual(ImageWidth, BarcodeDefaults.GetInstance().GetImageWidth()))
                writer.WriteAttribute(XmlNames.DefaultNamespace, "ImageWidth", ImageWidth);
            if (!FloatComparer.AreEqual(ImageHeight, BarcodeDefaults.GetInstance().GetImageHeight()))
                writer.WriteAttribute(XmlNames.DefaultNamespace, "ImageHeight", ImageHeight);
            if (!FloatComparer.AreEqual(BarHeight, BarcodeDefaults.GetInstance().GetBarHeight()))
                writer.WriteAttribute(XmlNames.DefaultNamespace, "BarHeight", BarHeight);
            // Font and color values are written as invariant strings, matching the
            // ConvertFromInvariantString calls in the reader.
            if (!BarcodeDefaults.GetInstance().GetTextFont().Equals(TextFont))
                writer.WriteAttribute(XmlNames.DefaultNamespace, "TextFont", converterfont.ConvertToInvariantString(TextFont));
            if (TextVisible != BarcodeDefaults.GetInstance().GetTextVisible())
                writer.WriteAttribute(XmlNames.DefaultNamespace, "TextVisible", TextVisible);
            var color = BarcodeDefaults.GetInstance().GetTextColor();
            if (!color.Equals(TextColor))
                writer.WriteAttribute(XmlNames.DefaultNamespace, "TextColor", colorconv.ConvertToInvariantString(TextColor));
            if (BarcodeDefaults.GetInstance().GetTextAlignment() != TextAlignment)
                writer.WriteAttribute(XmlNames.DefaultNamespace, "TextAlignment", TextAlignment);
            var colorbk = BarcodeDefaults.GetInstance().GetBackgroundColor();
            if (!colorbk.Equals(BackgroundColor))
                writer.WriteAttribute(XmlNames.DefaultNamespace, "BackgroundColor", colorconv.ConvertToInvariantString(BackgroundColor));
            var colorfr = BarcodeDefaults.GetInstance().GetForeColor();
            if (!colorfr.Equals(ForeColor))
                writer.WriteAttribute(XmlNames.DefaultNamespace, "ForeColor", colorconv.ConvertToInvariantString(ForeColor));
            if (BarcodeDefaults.GetInstance().GetRotationAngle() != RotationAngle)
                writer.WriteAttribute(XmlNames.DefaultNamespace, "RotationAngle", RotationAngle);
            if (BarcodeDefaults.GetInstance().GetGraphicsUnit() != GraphicsUnit)
                writer.WriteAttribute(XmlNames.DefaultNamespace, "GraphicsUnit", GraphicsUnit);
            if (!FloatComparer.AreEqual(BarcodeDefaults.GetInstance().GetWideNarrowRatio(), WideNarrowRatio))
                writer.WriteAttribute(XmlNames.DefaultNamespace, "WideNarrowRatio", WideNarrowRatio);
            if (!FloatComparer.AreEqual(BarcodeDefaults.GetInstance().GetAspectRatio(), AspectRatio))
                writer.WriteAttribute(XmlNames.DefaultNamespace, "AspectRatio", AspectRatio);
            if (!FloatComparer.AreEqual(BarcodeDefaults.GetInstance().GetTextSpace(), TextSpace))
                writer.WriteAttribute(XmlNames.DefaultNamespace, "TextSpace", TextSpace);
            if (!FloatComparer.AreEqual(BarcodeDefaults.GetInstance().GetSupplementSpace(), SupplementSpace))
                writer.WriteAttribute(XmlNames.DefaultNamespace, "SupplementSpace", SupplementSpace);
            if (!FloatComparer.AreEqual(BarcodeDefaults.GetInstance().GetSecondaryBarHeight(), SecondaryBarHeight))
                writer.WriteAttribute(XmlNames.DefaultNamespace, "SecondaryBarHeight", SecondaryBarHeight);
            // Each nested object writes its own child element, named to match the reader's table
            // keys, so a written style loads back into the same fields. The null checks skip any
            // nested field that is null.
            if (Dimension != null && !BarcodeDefaults.GetInstance().GetDimension().Equals(Dimension))
                Dimension.WriteToXml(writer, "Dimension");
            if (Margins != null && !BarcodeDefaults.GetInstance().GetMargins().Equals(Margins))
                Margins.WriteToXml(writer, "Margins");
            if (Resolution != null && !BarcodeDefaults.GetInstance().GetResolution().Equals(Resolution))
                Resolution.WriteToXml(writer, "Resolution");
            if (TopLabel != null && !BarcodeDefaults.GetInstance().GetTopLabel().Equals(TopLabel))
                TopLabel.WriteToXml(writer, "TopLabel");
            if (BottomLabel != null && !BarcodeDefaults.GetInstance().GetBottomLabel().Equals(BottomLabel))
                BottomLabel.WriteToXml(writer, "BottomLabel");
            if(Border != null && !BarcodeDefaults.GetInstance().GetBorder().Equals(Border))
                Border.WriteToXml(writer, "Border");
            // DisplayChecksum is not compared with a default. It is written only when true, and on
            // reload a missing attribute leaves the field's initial false.
            if (DisplayChecksum)
                writer.WriteAttribute(XmlNames.DefaultNamespace, "DisplayChecksum", DisplayChecksum);
        }

        /// <summary>
        /// Parses text in the form produced by ToString, for example
        /// "ImageWidth:50;TextVisible:False", into a new style where only the listed keys differ
        /// from the defaults. The value must not be null, since Split is called on it directly.
        /// </summary>
        public static BarcodeStyle FromString(string value)
        {
            var result = new BarcodeStyle();
            string[] text1 = value.Split(';');
            foreach (string tmpValue in text1)
            {
                // Only the first colon separates key from value, so a value may itself contain
                // colons. A segment is split on ';' first, however, so a value cannot contain a
                // semicolon.
                int pos = tmpValue.IndexOf(':');
                // pos > 0 skips segments without a colon and segments with an empty key, such as
                // the empty piece after a trailing ';' or a piece like ":x".
                if (pos > 0)
                {
                    string parsekey = tmpValue.Substring(0, pos);
                    string parsevalue = tmpValue.Substring(pos + 1);
                    int differentiate;
                    // This table has the same contents as the XML table but is cached separately,
                    // in PropertyIndex.BarcodeStyleProperties.
                    if (PropertyIndex.BarcodeStyleProperties == null)
                    {
                        var fdict = new System.Collections.Generic.Dictionary<string, int>(24)
                        {
                            {"ImageFitMode", 0},
                            {"ImageWidth", 1},
                            {"ImageHeight", 2},
                            {"BarHeight", 3},
                            {"TextFont", 4},
                            {"TextVisible", 5},
                            {"TextColor", 6},
                            {"BackgroundColor", 7},
                            {"ForeColor", 8},
                            {"TextAlignment", 9},
                            {"RotationAngle", 10},
                            {"GraphicsUnit", 11},
                            {"WideNarrowRatio", 12},
                            {"Dimension", 13},
                            {"Margins", 14},
                            {"Resolution", 15},
                            {"TopLabel", 16},
                            {"BottomLabel", 17},
                            {"Border", 18},
                            {"AspectRatio", 19},
                            {"TextSpace", 20},
                            {"SecondaryBarHeight", 21},
                            {"SupplementSpace", 22},
                            {"DisplayChecksum", 23}
                        };
                        PropertyIndex.BarcodeStyleProperties = fdict;
                    }
                    // Unknown keys are skipped silently, so text from a style with extra
                    // properties still parses.
                    if (PropertyIndex.BarcodeStyleProperties.TryGetValue(parsekey, out differentiate))
                    {
                        switch (differentiate)
                        {
                            case 0:
                                // Enum.Parse is called with ignoreCase true, so "flow" and "Flow"
                                // both work; a name that is not a member throws.
                                result.ImageFitMode = (ImageFitMode)Enum.Parse(typeof(ImageFitMode), parsevalue, true);
                                break;
                            case 1:
                                // float.Parse uses the current culture, and so does the
                                // AppendFormat in ToString, so "12.5" written under one culture
                                // reads back correctly only under a culture with the same decimal
                                // separator.
                                result.ImageWidth = float.Parse(parsevalue);
                                break;
                            case 2:
                                result.ImageHeight = float.Parse(parsevalue);
                                break;
                            case 3:
                                result.BarHeight = float.Parse(parsevalue);
                                break;
                            case 4:
                                if (string.IsNullOrEmpty(parsevalue)) break;
                                var font = new System.Drawing.FontConverter();
                                result.TextFont = (System.Drawing.Font)font.ConvertFromInvariantString(parsevalue);
                                break;
                            case 5:
                                // bool.Parse accepts "True" or "false" in any letter case, which
                                // covers the "True" and "False" text that ToString produces.
                                result.TextVisible = bool.Parse(parsevalue);
                                break;
                            case 6:
                                if (string.IsNullOrEmpty(parsevalue)) break;
                                var color1 = new System.Drawing.ColorConverter();
                                result.TextColor = (System.Drawing.Color)color1.ConvertFromInvariantString(parsevalue);
                                break;
                            case 7:
                                if (string.IsNullOrEmpty(parsevalue)) break;
                                var color2 = new System.Drawing.ColorConverter();
                                result.BackgroundColor = (System.Drawing.Color)color2.ConvertFromInvariantString(parsevalue);
                                break;
                            case 8:
                                if (string.IsNullOrEmpty(parsevalue)) break;
                                var color3 = new System.Drawing.ColorConverter();
                                result.ForeColor = (System.Drawing.Color)color3.ConvertFromInvariantString(parsevalue);
                                break;
                            case 9:
                                result.TextAlignment = (StringAlignment)Enum.Parse(typeof(StringAlignment), parsevalue, true);
                                break;
                            case 10:
                                result.RotationAngle = (RotationAngle)Enum.Parse(typeof(RotationAngle), parsevalue, true);
                                break;
                            case 11:
                                result.GraphicsUnit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), parsevalue, true);
                                break;
                            case 12:
                                result.WideNarrowRatio = float.Parse(parsevalue);
                                break;
                            case 13:
                                // Nested objects parse their own sub-strings through their
                                // FromString methods. These setters still apply, so a null
                                // Dimension or Margins throws, and a null Label or Border hides
                                // the existing one.
                                result.Dimension = global::Valrozo.Barcodes.Dimension.FromString(parsevalue);
                                break;
                            case 14:
                                result.Margins = Margins.FromString(parsevalue);
                                break;
                            case 15:
                                result.Resolution = Resolution.FromString(parsevalue);
                                break;
                            case 16:
                                // ToString writes labels through
                                // LabelConverter.ConvertToInvariantString, so that converter's
                                // output and Label.FromString must agree for labels to round-trip.
                                result.TopLabel = Label.FromString(parsevalue);
                                break;
                            case 17:
                                result.BottomLabel = Label.FromString(parsevalue);
                                break;
                            case 18:
                                result.Border = Border.FromString(parsevalue);
                                break;
                            case 19:
                                result.AspectRatio = float.Parse(parsevalue);
                                break;
                            case 20:
                                result.TextSpace = float.Parse(parsevalue);
                                break;
                            case 21:
                                result.SecondaryBarHeight = float.Parse(parsevalue);
                                break;
                            case 22:
                                result.SupplementSpace = float.Parse(parsevalue);
                                break;
                            case 23:
                                result.DisplayChecksum = bool.Parse(parsevalue);
                                break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds "Key:value;" pairs only for values that differ from BarcodeDefaults, using the
        /// same checks as WriteElementsToXml. A style that matches every default and has
        /// DisplayChecksum false gives an empty string; one with only a non-default width of 50
        /// gives "ImageWidth:50;".
        /// </summary>
        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            var converterfont = new FontConverter();
            LabelConverter conv = new LabelConverter();
            var colorconv = new ColorConverter();
            if (BarcodeDefaults.GetInstance().GetImageFitMode() != ImageFitMode)
                sb.AppendFormat(@"ImageFitMode:{0};", this.ImageFitMode);
            if (!FloatComparer.AreEqual(ImageWidth, BarcodeDefaults.GetInstance().GetImageWidth()))
                sb.AppendFormat(@"ImageWidth:{0};", ImageWidth);
            if (!FloatComparer.AreEqual(ImageHeight, BarcodeDefaults.GetInstance().GetImageHeight()))
                sb.AppendFormat(@"ImageHeight:{0};", ImageHeight);
            if (!FloatComparer.AreEqual(BarHeight, BarcodeDefaults.GetInstance().GetBarHeight()))
                sb.AppendFormat(@"BarHeight:{0};", BarHeight);
            // Font and colors use invariant converters here, while floats are formatted by
            // AppendFormat with the current culture.
            if (!BarcodeDefaults.GetInstance().GetTextFont().Equals(TextFont))
                sb.AppendFormat(@"TextFont:{0};", converterfont.ConvertToInvariantString(TextFont));
            if (TextVisible != BarcodeDefaults.GetInstance().GetTextVisible())
                sb.AppendFormat(@"TextVisible:{0};", TextVisible);
            var color = BarcodeDefaults.GetInstance().GetTextColor();
            if (!color.Equals(TextColor))
                sb.AppendFormat(@"TextColor:{0};", colorconv.ConvertToInvariantString(TextColor));
            if (BarcodeDefaults.GetInstance().GetTextAlignment() != TextAlignment)
                sb.AppendFormat(@"{0}:{1};", "TextAlignment", TextAlignment);
            var colorbk = BarcodeDefaults.GetInstance().GetBackgroundColor();
            if (!colorbk.Equals(BackgroundColor))
                sb.AppendFormat(@"{0}:{1};", "BackgroundColor", colorconv.ConvertToInvariantString(BackgroundColor));
            var colorfr = BarcodeDefaults.GetInstance().GetForeColor();
            if (!colorfr.Equals(ForeColor))
                sb.AppendFormat(@"{0}:{1};", "ForeColor", colorconv.ConvertToInvariantString(ForeColor));
            if (BarcodeDefaults.GetInstance().GetRotationAngle() != RotationAngle)
                sb.AppendFormat(@"{0}:{1};", "RotationAngle", this.RotationAngle);
            if (BarcodeDefaults.GetInstance().GetGraphicsUnit() != GraphicsUnit)
                sb.AppendFormat(@"{0}:{1};", "GraphicsUnit", this.GraphicsUnit);
            if (!FloatComparer.AreEqual(BarcodeDefaults.GetInstance().GetWideNarrowRatio(), WideNarrowRatio))
                sb.AppendFormat(@"{0}:{1};", "WideNarrowRatio", this.WideNarrowRatio);
            if (!FloatComparer.AreEqual(BarcodeDefaults.GetInstance().GetAspectRatio(), AspectRatio))
                sb.AppendFormat(@"{0}:{1};", "AspectRatio", this.AspectRatio);
            if (!FloatComparer.AreEqual(BarcodeDefaults.GetInstance().GetTextSpace(), TextSpace))
                sb.AppendFormat(@"{0}:{1};", "TextSpace", this.TextSpace);
            if (!FloatComparer.AreEqual(BarcodeDefaults.GetInstance().GetSecondaryBarHeight(), SecondaryBarHeight))
                sb.AppendFormat(@"{0}:{1};", "SecondaryBarHeight", this.SecondaryBarHeight);
            if (!FloatComparer.AreEqual(BarcodeDefaults.GetInstance().GetSupplementSpace(), SupplementSpace))
                sb.AppendFormat(@"{0}:{1};", "SupplementSpace", this.SupplementSpace);
            // Unlike WriteElementsToXml, these nested-object branches have no null guard before
            // calling Equals and ToString.
            if (!BarcodeDefaults.GetInstance().GetDimension().Equals(Dimension))
                sb.AppendFormat(@"{0}:{1};", "Dimension", Dimension.ToString());
            if (!BarcodeDefaults.GetInstance().GetMargins().Equals(Margins))
                sb.AppendFormat(@"{0}:{1};", "Margins", Margins.ToString());
            if (!BarcodeDefaults.GetInstance().GetResolution().Equals(Resolution))
                sb.AppendFormat(@"{0}:{1};", "Resolution", Resolution.ToString());
            if (!BarcodeDefaults.GetInstance().GetTopLabel().Equals(TopLabel))
                sb.AppendFormat(@"{0}:{1};", "TopLabel", conv.ConvertToInvariantString(TopLabel));
            if (!BarcodeDefaults.GetInstance().GetBottomLabel().Equals(BottomLabel))
                sb.AppendFormat(@"{0}:{1};", "BottomLabel", conv.ConvertToInvariantString(BottomLabel));
            if (!BarcodeDefaults.GetInstance().GetBorder().Equals(Border))
                sb.AppendFormat(@"{0}:{1};", "Border", Border.ToString());
            // This entry is the last one appended and has no trailing semicolon. FromString still
            // reads it, because the final segment is parsed the same way as the others.
            if (DisplayChecksum)
                sb.AppendFormat(@"{0}:{1}", "DisplayChecksum", DisplayChecksum);
            return sb.ToString();
        }

        /// <summary>
        /// The hash is taken from the ToString text, so it follows the current property values and
        /// changes whenever a non-default property changes. A style whose text is empty hashes to
        /// 0.
        /// </summary>
        public override int GetHashCode()
        {
            var code = (this.ToString());
            return string.IsNullOrEmpty(code) ? 0 : code.GetHashCode();
        }

        /// <summary>
        /// Returns false for null or a non-BarcodeStyle object. Otherwise it compares every backing
        /// field: floats through FloatComparer.AreEqual, nested objects and the font through their
        /// own Equals, and enums, bools and colors by value.
        /// </summary>
        public override bool Equals(object obj)
        {
            var p = obj as BarcodeStyle;
            if (p == null) return false;
            return _fitMode.Equals(p._fitMode) &&
                FloatComparer.AreEqual(supplementSpace_, p.supplementSpace_) &&
                FloatComparer.AreEqual(secondaryBarHeight_, p.secondaryBarHeight_) &&
                FloatComparer.AreEqual(_width, p._width) &&
                FloatComparer.AreEqual(_height, p._height)&&
                _Dimension.Equals(p._Dimension)&&
                FloatComparer.AreEqual(_barHeight, p._barHeight) &&
                _codeTextFont.Equals(p._codeTextFont) &&
                codeTextVisible_.Equals(p.codeTextVisible_) &&
                _codeTextColor.Equals(p._codeTextColor) &&
                _backColor.Equals(p._backColor) &&
                _foreColor.Equals(p._foreColor) &&
                _codeTextAlignment.Equals(p._codeTextAlignment) &&
                _rotationAngle.Equals(p._rotationAngle) &&
                _graphicsUnit.Equals(p._graphicsUnit) &&
                FloatComparer.AreEqual(wideNarrowRatio_, p.wideNarrowRatio_) &&
                _border.Equals(p._border) &&
                _captionAbove.Equals(p._captionAbove) &&
                _captionBelow.Equals(p._captionBelow) &&
                _margins.Equals(p._margins) &&
                FloatComparer.AreEqual(aspectRatio_, p.aspectRatio_) &&
                FloatComparer.AreEqual(_codeTextSpace, p._codeTextSpace) &&
                resolution_.Equals(p.resolution_)&&
                _DisplayChecksum.Equals(p._DisplayChecksum);
        }
    }
}
