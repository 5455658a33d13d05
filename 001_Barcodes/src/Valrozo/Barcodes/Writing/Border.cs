using System;
using System.Drawing;
using System.ComponentModel;
using System.Xml;

namespace Valrozo.Barcodes.Writing
{
	/// <summary>
	///     Border of a barcode.
	/// </summary>
	[
		Serializable,
		TypeConverter(typeof(BorderConverter)),
	]
	public class Border : CustomProperty
	{
		#region Color

		/// <summary>
		///     Border color.
		/// </summary>
		public Color Color
		{
			get
			{
				return this.color;
			}
			set
			{
				// Color and Visible assign through SetFieldValue, but TryReadElementFromXml writes
				// these fields directly.
				this.SetFieldValue(ref this.color, value);
			}
		}

		#endregion

		#region Visible
		
		/// <summary>
		///     true if visible; otherwise, false.
		/// </summary>
		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				this.SetFieldValue(ref this.visible, value);
			}
		}

		#endregion

		#region Margins
		
		/// <summary>
		///     Margins of the border.
		/// </summary>
		public Margins Margins
		{
			get
			{
				return this.margins;
			}
			set
			{
				// A null value is ignored and the current margins are kept. Thickness behaves the
				// same way.
				if (value != null)
				{
					this.SetFieldValue(ref this.margins, value);
				}
			}
		}

		#endregion

		#region Thickness

		/// <summary>
		///     Thickness of the border.
		/// </summary>
		public Thickness Thickness
		{
			get
			{
				return this.thickness;
			}
			set
			{
				if (value != null)
				{
					this.SetFieldValue(ref this.thickness, value);
				}
			}
		}

		#endregion

		#region Border()

		/// <summary>
		///     Create a new instance of the <see cref="Border"/> class.
		/// </summary>
		public Border()
		{
		}

		#endregion

		#region Border(...)

		/// <summary>
		/// Values pass through the property setters, so a null margins or thickness keeps the field
		/// defaults: margins of 1 on each side and thickness of 0.1 on each side.
		/// </summary>
		public Border(bool visible, Margins margins, Thickness thickness, Color color)
		{
			this.Color = color;
			this.Visible = visible;
			this.Margins = margins;
			this.Thickness = thickness;
		}

		#endregion

		#region ToString

		public override string ToString()
		{
			BorderConverter converter = new BorderConverter();
			return converter.ConvertToInvariantString(this);
		}

		#endregion

		#region FromString

		internal static Border FromString(string value)
		{
			BorderConverter converter = new BorderConverter();
			return (Border)converter.ConvertFromInvariantString(value);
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
		public static bool operator ==(Border left, Border right)
		{
			// The casts to object avoid recursion into this operator. When both operands are
			// non-null, the comparison is delegated to Equals.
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
				return left.Equals(right);
			}
		}

		public static bool operator !=(Border left, Border right)
		{
			return !(left == right);
		}

		#endregion

		#region override Equals

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			Border b = obj as Border;
			if ((object)b == null)
			{
				return false;
			}
			if (b.Visible != this.Visible)
			{
				return false;
			}
			// Margins are compared with Equals. Thickness is compared with its == operator, which
			// allows the AlmostEquals tolerance on each side.
			if (!b.Margins.Equals(this.Margins))
			{
				return false;
			}
			if (b.Thickness != this.Thickness)
			{
				return false;
			}
			Color c = b.Color;
			return c.Equals(this.Color);
		}

		#endregion
		
		#region override GetHashCode

		public override int GetHashCode()
		{
			// The hash is taken from the invariant string produced by BorderConverter.
			return this.ToString().GetHashCode();
		}

		#endregion

		/// <summary>
		///     Read value from xml.
		/// </summary>
		/// <param name="reader">
		///     XmlReader.
		/// </param>
		/// <returns>
		///     true for success; otherwise, false.
		/// </returns>
		internal override bool TryReadElementFromXml(BarcodesXmlTextReader reader)
		{
			// A value that cannot be parsed is swallowed. The current value is kept, and the name
			// is still reported as handled.
			switch (reader.LocalName)
			{
				case "Color":
					string colorString = reader.ReadContentAsString();
					if (!string.IsNullOrEmpty(colorString))
					{
						ColorConverter converter = new ColorConverter();
						try
						{
							this.color = (Color)converter.ConvertFromInvariantString(colorString);
						}
						catch (Exception)
						{
						}
					}
					return true;
				
				case "Visible":
					try
					{
						this.visible = reader.ReadContentAsBoolean();
					}
					catch (Exception)
					{
					}
					return true;
				
				case "Margins":
					try
					{
						// Nested values are loaded into a fresh instance and assigned only after
						// loading finishes, so a failure part-way keeps the previous margins or
						// thickness.
						Margins margins = new Margins();
						margins.LoadFromXml(reader, reader.LocalName);
						this.Margins = margins;
					}
					catch
					{
					}
					return true;
				
				case "Thickness":
					try
					{
						Thickness thickness = new Thickness();
						thickness.LoadFromXml(reader, reader.LocalName);
						this.Thickness = thickness;
					}
					catch
					{
					}
					return true;
				
				default:
					return base.TryReadElementFromXml(reader);
			}
		}

		#region WriteElementsToXml

		/// <summary>
		/// Only values that differ from Barcode.Default.Border are written. Visible and Color are
		/// attributes, so they come first; Thickness and Margins are written after them as nested
		/// elements whose names match the cases in TryReadElementFromXml.
		/// </summary>
		internal override void WriteElementsToXml(XmlTextWriter writer)
		{
			if (this.Visible != Barcode.Default.Border.Visible)
			{
				writer.WriteAttributeString("Visible", XmlConvert.ToString(this.Visible));
			}
			if (this.Color != Barcode.Default.Border.Color)
			{
				ColorConverter converter = new ColorConverter();
				writer.WriteAttributeString("Color", converter.ConvertToInvariantString(this.Color));
			}
			if (!this.Thickness.Equals(Barcode.Default.Border.Thickness))
			{
				this.Thickness.WriteToXml(writer, "Thickness");
			}
			if (!this.Margins.Equals(Barcode.Default.Border.Margins))
			{
				this.Margins.WriteToXml(writer, "Margins");
			}
		}

		#endregion

		#region Copy

		/// <summary>  
		/// Copy all values of current instance to a new instance.
		/// </summary> 
		/// <returns>
		///     A copy of this border.
		/// </returns>
		public Border Clone()
		{
			// Margins and thickness are copied rather than shared, so changing the copy's sides
			// does not change this border.
			Border copy = new Border();
			copy.margins = this.margins.Copy();
			copy.color = this.color;
			copy.visible = this.visible;
			copy.thickness = this.thickness.Clone();
			return copy;
		}

		#endregion

		private Color color = Color.Black;
		/// <summary>
		/// The visible field has no initializer, so a border built with the parameterless
		/// constructor starts hidden, black, with margins of 1 and thickness of 0.1.
		/// </summary>
		private bool visible;
		private Margins margins = new Margins(1, 1, 1, 1);
		private Thickness thickness = new Thickness(0.1f, 0.1f, 0.1f, 0.1f);
	}
}
