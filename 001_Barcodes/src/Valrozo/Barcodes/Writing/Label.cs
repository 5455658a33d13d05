using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;

namespace Valrozo.Barcodes.Writing
{
	/// <summary>
	///     Text label.
	/// </summary>
	[
		Serializable,
		TypeConverter(typeof(LabelConverter)),
	]
	public class Label : CustomProperty, IDisposable
	{
        /// <summary>
        ///     Duplicate current label.
        /// </summary>
        /// <returns>
        ///     New label.
        /// </returns>
        public Label Copy()
        {
            // A clone of this label's Font is passed to the new label, and the other values go
            // through the validating constructor.
            return new Label(this.text, this.Visible, this.alignment, this.space, this.foreColor, (Font)this.font.Clone());
        }

        /// <summary>
        ///     Create a new instance of the <see cref="Label"/> class.
        /// </summary>
        public Label()
            : this("", true, StringAlignment.Near, 1, Color.Black, new Font(FontFamily.GenericSansSerif, 8.123f))
        {
        }
        
        /// <summary>
        ///     Create a new instance of the <see cref="Label"/> class.
        /// </summary>
        /// <param name="text">
        ///     Label text.
        /// </param>
        public Label(string text)
            : this(text, true, StringAlignment.Near, 1, Color.Black, new Font(FontFamily.GenericSansSerif, 8))
        {
        }
        
        /// <summary>
        ///     Create a new instance of the <see cref="Label"/> class.
        /// </summary>
        /// <param name="text">
        ///     Displayed text.
        /// </param>
        /// <param name="visible">
        ///     true if visible; otherwise, false.
        /// </param>
        /// <param name="alignment">
        ///     Text alignment.
        /// </param>
        /// <param name="space">
        ///     A space between this label and the barcode.
        /// </param>
        /// <param name="color">
        ///     Text color.
        /// </param>
        /// <param name="font">
        ///     Font.
        /// </param>
        public Label(string text, bool visible, StringAlignment alignment, float space, Color color, Font font)
        {
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }

            // The space is validated before any field is assigned. Zero is accepted and only
            // values below zero throw.
            this.CheckSpace(space, "Space");
            this.text = text;
            this.visible = visible;
            this.alignment = alignment;
            this.space = space;
            this.font = font;
            this.foreColor = color;
        }

        #region Visible

        /// <summary>
        ///     true if visible; otherwise, false.
        /// </summary>
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
            }
        }
        private bool visible = true;

        #endregion

        #region ForeColor

        /// <summary>
        ///     Display color.
        /// </summary>
        public Color ForeColor
        {
            get
            {
                return this.foreColor;
            }
            set
            {
                this.foreColor = value;
            }
        }

        #endregion

        #region Font
        
        /// <summary>
        ///     Font.
        /// </summary>
        public Font Font
        {
            get
            {
                return this.font;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.font = value;
            }
        }

        #endregion
        
        #region Space

        /// <summary>
        ///     A space between this label and the barcodes, in pixels.
        /// </summary>
        public float Space
        {
            get
            {
                return this.space;
            }
            set
            {
                // The value is checked before it is stored, so a rejected value leaves the
                // previous space in place.
                this.CheckSpace(value, "Space");
                this.space = value;
            }
        }

        #endregion

        #region TextAlignment

        /// <summary>
        ///      Text alignment.
        /// </summary>
        public StringAlignment TextAlignment
        {
            get
            {
                return this.alignment;
            }
            set
            {
                this.alignment = value;
            }
        }

        #endregion

        #region Text

        /// <summary>
        ///     Label displayed text.
        /// </summary>
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }

        #endregion

		#region CheckSpace

		private void CheckSpace(float param, string name)
		{
			if (param < 0)
			{
				throw new ArgumentException(name + " should not less than zero.");
			}
		}

		#endregion

		#region override WriteElementsToXml

		/// <summary>
		/// Only values that differ from Barcode.Default.Label are written. Reading sets values onto
		/// an existing label, so omitted attributes keep whatever that label already holds. A label
		/// read back must therefore start out holding the default values.
		/// </summary>
		internal override void WriteElementsToXml(XmlTextWriter writer)
		{
			// Font and colour use the invariant converter forms, so their text does not depend on
			// the current culture.
			FontConverter converter = new FontConverter();
			ColorConverter colorConverter = new ColorConverter();

			// Write items who has different value from the default.
			if (this.Text != Barcode.Default.Label.Text)
			{
				writer.WriteAttributeString("Text", this.Text);
			}
			if (this.Visible != Barcode.Default.Label.Visible)
			{
				writer.WriteAttributeString("Visible", XmlConvert.ToString(this.Visible));
			}
			// Font.Equals compares the font's family, size, style and unit, not object identity.
			// An equal but separate Font is therefore not written.
			if (!this.Font.Equals(Barcode.Default.Label.Font))
			{
				writer.WriteAttributeString("Font", converter.ConvertToInvariantString(this.Font));
			}
			if (!this.ForeColor.Equals(Barcode.Default.Label.ForeColor))
			{
				writer.WriteAttributeString("ForeColor", colorConverter.ConvertToInvariantString(this.ForeColor));
			}
            if (!this.TextAlignment.Equals(Barcode.Default.Label.TextAlignment))
            {
                writer.WriteAttributeString("TextAlignment", this.TextAlignment.ToString());
            }
			// Space is a float and is compared with AlmostEquals. A value within that tolerance of
			// the default is not written.
			if (!this.Space.AlmostEquals(Barcode.Default.Label.Space))
			{
				writer.WriteAttributeString("Space", XmlConvert.ToString(this.Space));
			}
		}

		#endregion

		#region TryReadElementFromXml

		/// <summary>
		/// Returns true when the name belongs to the label; any other name is passed to the base
		/// class. Values go through the property setters, so a negative Space from the XML throws
		/// ArgumentException.
		/// </summary>
		internal override bool TryReadElementFromXml(BarcodesXmlTextReader reader)
		{
			string fontString;
			string colorString;

			switch (reader.LocalName)
			{
				case "Text":
					this.Text = reader.ReadContentAsString();
					return true;
				case "TextAlignment":
					this.TextAlignment = reader.ReadContentAsEnumConstant<StringAlignment>();
					return true;
				case "Space":
					this.Space = reader.ReadContentAsFloat();
					return true;
				case "Visible":
					this.Visible = reader.ReadContentAsBoolean();
					return true;
				case "Font":
					fontString = reader.ReadContentAsString();
					// An empty or missing font string leaves the current font unchanged. The same
					// applies to ForeColor below.
					if (!string.IsNullOrEmpty(fontString))
					{
						FontConverter converter = new FontConverter();
						this.Font = (Font)converter.ConvertFromInvariantString(fontString);
					}
					return true;
				case "ForeColor":
					colorString = reader.ReadContentAsString();
					if (!string.IsNullOrEmpty(colorString))
					{
						ColorConverter converter = new ColorConverter();
						this.ForeColor = (Color)converter.ConvertFromInvariantString(colorString);
					}
					return true;
				default:
					return base.TryReadElementFromXml(reader);
			}
		}

		#endregion

		#region Dispose

		/// <summary>
		///     Dispose all resources used by current instance.
		/// </summary>
		public void Dispose()
		{
			// The field is set to null, so a second Dispose call does not dispose the font again.
			if (this.font != null)
			{
				this.font.Dispose();
				this.font = null;
			}

			GC.SuppressFinalize(this);
		}

		#endregion

		#region == !=

		/// <summary>
		///      Compare whether two instances have same display values.
		/// </summary>
		/// <param name="left">
		///     Target.
		/// </param>
		/// <param name="right">
		///     Compare to.
		/// </param>
		/// <returns>
		///     true if two instances have same values (eg. Color, Visible...);
		///     false for not.
		/// </returns>
		public static bool operator ==(Label left, Label right)
		{
			// The operands are cast to object so that these null checks do not call this operator
			// again. Two nulls are equal; one null is not.
			if ((object)left == null)
			{
				if ((object)right == null)
				{
					return true;
				}
				return false;
			}
			else if ((object)right == null)
			{
				return false;
			}
			else
			{
				// All six display values must match. Space uses the AlmostEquals tolerance, and
				// Font is compared by value.
				if (left.ForeColor != right.ForeColor)
				{
					return false;
				}
				if (!left.Space.AlmostEquals(right.Space))
				{
					return false;
				}
				if (left.TextAlignment != right.TextAlignment)
				{
					return false;
				}
				if (left.Visible != right.Visible)
				{
					return false;
				}
				if (left.Text != right.Text)
				{
					return false;
				}
				if (!left.Font.Equals(right.Font))
				{
					return false;
				}
				return true;
			}
		}

		public static bool operator !=(Label left, Label right)
		{
			return !(left == right);
		}

		#endregion

		#region override Equals

		public override bool Equals(object obj)
		{
			if (obj != null && obj is Label)
			{
				return this == (Label)obj;
			}
			else
			{
				return false;
			}
		}

		#endregion

		#region FromString

		/// <summary>  
		/// Create a new instance of label from a string.
		/// </summary>
		/// <param name="v">
		///     Target string.
		/// </param>  
		/// <returns>  
		///     New instance of label.
		/// </returns>  
		public static Label FromString(string v)
		{
			// Parsing uses the invariant culture; LabelConverter defines the accepted text format.
			LabelConverter converter = new LabelConverter();
			return (Label)converter.ConvertFromInvariantString(v);
		}

		#endregion

		#region Copy

		/// <summary>  
		/// Copy all values of current instance to a new instance.
		/// </summary> 
		/// <returns>
		///     A copy of this label.
		/// </returns>
		internal Label Copy_()
		{
			// Every field is overwritten after default construction. The font is cloned, so the
			// copy owns its own Font, and disposing either label does not affect the other.
			// Calling this after Dispose throws, because font is then null.
			Label label = new Label();
			label.alignment = this.alignment;
			label.foreColor = this.foreColor;
			label.font = (Font)this.font.Clone();
			label.space = this.space;
			label.text = this.text;
			label.visible = this.Visible;
			return label;
		}

		#endregion
		private Color foreColor;
		private Font font;
		private float space;
		private StringAlignment alignment;
		private string text;
	}
}
