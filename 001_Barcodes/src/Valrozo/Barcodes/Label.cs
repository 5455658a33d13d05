/*
 * Describes a text caption for a barcode: its text, visibility, alignment, spacing, color and
 * font. Setters reject a negative space and a null font. Value equality compares all six settings,
 * with a tolerance on Space. XML persistence writes only the settings that differ from the default
 * top label and reads back one element per TryReadElementFromXml call. The label owns its Font:
 * Dispose releases it, and both Copy and DeepCopy give the new label a cloned Font, so each label
 * can be disposed on its own.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace Valrozo.Barcodes
{
    /// <summary> Provides a display format for Label values. </summary>
    [Serializable]
    [TypeConverter(typeof(LabelConverter))]
    public class Label : CustomProperty, IDisposable
    {
        private Color _color;
        private Font _font;
        private float _space;
        private StringAlignment _alignText;
        private string _text;

        public Label Copy()
        {
            // Copy gets a clone of the Font, as DeepCopy does, so disposing either label leaves
            // the other's font intact.
            return new Label(_text,_visible,_alignText,_space,_color,_font == null ? null : (Font)_font.Clone());
        }

        /// <summary>
        /// The parameterless constructor uses a font size of 8.123, while the text constructor uses
        /// 8. Both start visible and near-aligned, with space 1 and ColorPalette.BlackColor.
        /// </summary>
        public Label() : this("", true, StringAlignment.Near, 1, ColorPalette.BlackColor, new Font(FontDefaults.DefaultFontFamily,  8.123f)) { }
        public Label(string text) : this(text, true, StringAlignment.Near, 1, ColorPalette.BlackColor, new Font(FontDefaults.DefaultFontFamily, 8)) { }
        /// <summary>
        /// Initialized to true here, but every constructor chains to the main constructor, which
        /// assigns it again.
        /// </summary>
        private bool _visible = true;

        /// <summary>
        /// Text must not be null and space must not be negative. The font argument is stored as
        /// given, and Dispose later disposes it.
        /// </summary>
        public Label(string text, bool visible, StringAlignment alignment, float space, Color color, Font font)
        {
            if ( text == null )
            {
                throw new ArgumentNullException ( "text" );
            }

            ValidateNotNegative ( space, "Space" );
            _text = text;
            _visible = visible;
            _alignText = alignment;
            _space = space;
            _font = font;
            _color = color;
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        public Color ForeColor
        {
            get { return _color; }
            set { _color = value; }
        }

        public Font Font
        {
            get { return _font; }
            set
            {
                // Unlike the constructor argument, a null font is rejected here.
                if ( value == null )
                    throw new ArgumentNullException ();

                _font = value;
            }
        }

        public float Space
        {
            get { return _space; }
            set
            {
                ValidateNotNegative ( value, "Space" );
                _space = value;
            }
        }

        public StringAlignment TextAlignment
        {
            get { return _alignText; }
            set { _alignText = value; }
        }

        public string Text
        {
            get { return _text; }
            // Unlike the constructor, this setter has no null check, so Text can become null after
            // construction.
            set { _text = value; }
        }

        /// <summary>
        /// Used by both the constructor and the Space setter; name appears only in the exception
        /// message.
        /// </summary>
        private void ValidateNotNegative(float value, String name)
        {
            if ( value < 0 )
            {
                throw new ArgumentException(name + " should not less than zero." );
            }
        }

        /// <summary>
        /// Each setting is written only when it differs from the defaults returned by
        /// BarcodeDefaults.GetInstance().GetTopLabel(). Anything left out is taken to be the default when read back.
        /// </summary>
        internal override void WriteElementsToXml(XmlBarcodeWriter writer)
        {
            // These converters turn Font and Color into invariant-culture strings, so the XML
            // reads back the same under any culture.
            var converter = new FontConverter();
            var colorConverter = new ColorConverter();

            if (Text != BarcodeDefaults.GetInstance().GetTopLabel().Text)
            {
                writer.WriteElementObject(XmlNodeKind.c, "Text", Text);
            }
            if (Visible != BarcodeDefaults.GetInstance().GetTopLabel().Visible)
            {
                writer.WriteElementObject(XmlNodeKind.c, "Visible", Visible);
            }
            // Uses Font.Equals, so a font that matches the default in family, size, style and unit
            // is left out.
            if (!Font.Equals(BarcodeDefaults.GetInstance().GetTopLabel().Font))
            {
                writer.WriteElementObject(XmlNodeKind.c, "Font", converter.ConvertToInvariantString(Font));
            }
            var foreColor = ForeColor;
            if (!foreColor.Equals(BarcodeDefaults.GetInstance().GetTopLabel().ForeColor))
            {
                writer.WriteElementObject(XmlNodeKind.c, "ForeColor", colorConverter.ConvertToInvariantString(ForeColor));
            }
            if (TextAlignment != BarcodeDefaults.GetInstance().GetTopLabel().TextAlignment)
            {
                writer.WriteElementObject(XmlNodeKind.c, "TextAlignment", TextAlignment);
            }
            // A Space within ToleranceMath's tolerance of the default counts as the default and is
            // not written.
            if (!ToleranceMath.AlmostEqual(Space, BarcodeDefaults.GetInstance().GetTopLabel().Space))
            {
                writer.WriteElementObject(XmlNodeKind.c, "Space", Space);
            }
        }

        internal override bool TryReadElementFromXml(XmlBarcodeReader reader)
        {
            string elementName, colorString, fontString;

            // Each call consumes at most one element. A known name sets the matching property
            // through its setter, so a negative Space still throws. An unknown name, or no element
            // at all, goes to the base class.
            while ((elementName = reader.FindElement()) != null)
            {
                if (elementName == "Text")
                {
                    Text = reader.ReadElementObject<string>();
                    return true;
                }
                else if (elementName == "TextAlignment")
                {
                    TextAlignment = reader.ReadElementObject<StringAlignment>();
                    return true;
                }
                else if (elementName == "Space")
                {
                    Space = reader.ReadElementObject<float>();
                    return true;
                }
                else if (elementName == "ForeColor")
                {
                    // Empty color or font text leaves the current value unchanged instead of being
                    // parsed.
                    colorString = reader.ReadElementString();
                    if (!string.IsNullOrEmpty(colorString))
                    {
                        var c = new ColorConverter();
                        ForeColor = (Color)c.ConvertFromInvariantString(colorString);
                    }
                    return true;
                }
                else if (elementName == "Visible")
                {
                    Visible = reader.ReadElementObject<Boolean>();
                    return true;
                }
                else if (elementName == "Font")
                {
                    fontString = reader.ReadElementString();
                    if (!string.IsNullOrEmpty(fontString))
                    {
                        var ef = new FontConverter();
                        Font = (System.Drawing.Font)ef.ConvertFromInvariantString(fontString);
                    }
                    return true;
                }
                else
                {
                    return base.TryReadElementFromXml(reader);
                }
            }

            return base.TryReadElementFromXml(reader);
        }

        #region IDisposable

        public void Dispose()
        {
            // The field is set to null after disposal, so a second Dispose does nothing.
            // Afterwards Font returns null, so == and WriteElementsToXml, which call Font.Equals,
            // need a label that has not been disposed.
            if (_font != null) {
                _font.Dispose();
                _font = null;
            }

            GC.SuppressFinalize(this);
        }

        #endregion

        public static bool operator == (Label left, Label right)
        {
            if ((object)left == null)
                return ((object)right == null);

            if ((object)right == null)
                return false;

            // Cheap fields are checked first and Font last. Space uses ToleranceMath.AlmostEqual,
            // while ForeColor uses Color.Equals, which also compares how the color was named.
            if (left.Text != right.Text) return false;
            if (left.Visible != right.Visible) return false;
            if (left.TextAlignment != right.TextAlignment) return false;
            if (!left.ForeColor.Equals(right.ForeColor)) return false;
            if (!ToleranceMath.AlmostEqual(left.Space, right.Space)) return false;
            return left.Font.Equals(right.Font);
        }

        public static bool operator !=(Label left, Label right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Any non-Label object is unequal; a Label is compared with == on all six settings.
            if (obj is Label)
            {
                return this == (Label)obj;
            }

            return false;
        }

        internal Label DeepCopy()
        {
            // Starts from a default label and overwrites every field; the font is cloned, so the
            // copy owns a separate Font.
            Label copy = new Label();
            copy._alignText = _alignText;
            copy._color = _color;
            copy._font = (Font) _font.Clone();
            copy._space = _space;
            copy._text = _text;
            copy._visible = Visible;
            return copy;
        }

        public static Label FromString(string v)
        {
            // Parses with LabelConverter under the invariant culture and casts the result to
            // Label.
            var converter = new LabelConverter();

            return (Valrozo.Barcodes.Label)converter.ConvertFromInvariantString(v);
        }
    }
}
