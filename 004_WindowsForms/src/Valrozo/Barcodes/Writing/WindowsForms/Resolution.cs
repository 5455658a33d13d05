/*
 * Represents a horizontal and vertical DPI pair that defaults to 96 by 96 and can be edited as a
 * property. Text conversion in both directions goes through ResolutionConverter. Equality compares
 * the two axes within a small tolerance. XML serialization writes the base class elements first
 * and then DpiX and DpiY, and reading dispatches on element name.
 */
using System;
using System.ComponentModel;

namespace Valrozo.Barcodes.Writing.WindowsForms
{
	[TypeConverter(typeof(ResolutionConverter))]
	[Serializable]
	public sealed class Resolution : CustomProperty
	{
		/// <summary>
		/// Shared instance with both axes at zero, returned by every read of Empty.
		/// </summary>
		private static Resolution empty = new Resolution(0f, 0f);
		private float dpix;
		private float dpiy;
		public static Resolution Empty => empty;

		public float DpiX
		{
			get => dpix;
			set
			{
				ValidateDpi(value, "Dpix");
				dpix = value;
			}
		}
		public float DpiY
		{
			get => dpiy;
			set
			{
				ValidateDpi(value, "DpiY");
				dpiy = value;
			}
		}
		public Resolution()
			: this(96f, 96f)
		{
		}
		public Resolution(float dpix, float dpiy)
		{
			this.dpix = dpix;
			this.dpiy = dpiy;
		}
		public override string ToString()
		{
			ResolutionConverter obj = new ResolutionConverter();
			return obj.ConvertToInvariantString(this);
		}
		public static Resolution FromString(string value)
		{
			ResolutionConverter obj = new ResolutionConverter();
			return (Resolution)obj.ConvertFrom(value);
		}
		/// <summary>
		/// Casting to object makes the null checks compare references instead of calling this
		/// operator again. Two nulls are equal, and a single null is not.
		/// </summary>
		public static bool operator ==(Resolution left, Resolution right)
		{
			if ((object)left == null)
			{
				return (object)right == null;
			}
			if ((object)right == null)
			{
				return false;
			}
			return FloatComparer.AreClose(left.dpix, right.dpix) && FloatComparer.AreClose(left.dpiy, right.dpiy);
		}
		public static bool operator !=(Resolution left, Resolution right) => !(left == right);
		/// <summary>
		/// Both axes must differ by less than 0.0001, so 96 and 96.00005 count as equal. A null or
		/// a non-Resolution argument gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			Resolution resolution = obj as Resolution;
			if (resolution == null)
			{
				return false;
			}
			if (Math.Abs(DpiX - resolution.DpiX) < 0.0001)
			{
				return Math.Abs(DpiY - resolution.DpiY) < 0.0001;
			}
			return false;
		}
		/// <summary>
		/// Hashes the invariant string form produced by ResolutionConverter.
		/// </summary>
		public override int GetHashCode() => ToString().GetHashCode();
		/// <summary>
		/// Zero is accepted, and only negative values throw.
		/// </summary>
		private void ValidateDpi(float value, string paramName)
		{
			if (value < 0f)
			{
				throw new ArgumentException("Argument Error.", paramName);
			}
		}
		internal override void WriteElementsToXml(BarcodeXmlWriter writer)
		{
			base.WriteElementsToXml(writer);
			writer.WriteElement(XmlNamespaces.Default, "DpiX", (object)DpiX);
			writer.WriteElement(XmlNamespaces.Default, "DpiY", (object)DpiY);
		}
		/// <summary>
		/// Values read here pass through the property setters, so a negative value in the XML
		/// throws. Unknown element names are left to the base class.
		/// </summary>
		internal override bool TryReadElementFromXml(BarcodeXmlReader reader)
		{
			switch (reader.ReadElementName())
			{
				case "DpiX":
					DpiX = reader.ReadElementValue<float>();
					return true;
				case "DpiY":
					DpiY = reader.ReadElementValue<float>();
					return true;
			}
			return base.TryReadElementFromXml(reader);
		}
		internal Resolution Clone() => new Resolution(dpix, dpiy);
	}
}
