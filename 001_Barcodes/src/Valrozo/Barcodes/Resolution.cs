/*
 * Holds a horizontal and vertical resolution in DPI, defaulting to 96 x 96. Text conversion in
 * both directions goes through ResolutionConverter with the invariant culture. XML persistence
 * writes and reads DpiX and DpiY elements after the base CustomProperty elements. Equality
 * compares both axes within a tolerance instead of exactly.
 */
using System;
using System.ComponentModel;

namespace Valrozo.Barcodes
{
	[Serializable]
	[TypeConverter(typeof(ResolutionConverter))]
	public sealed class Resolution : CustomProperty
	{
		/// <summary>
		/// Returns a new 0 x 0 instance each time, so changing it leaves later Empty values alone.
		/// </summary>
		public static Resolution Empty
		{
			get
			{
				return s_Empty.Copy();
			}
		}

		private float dpiX;

		public float DpiX
		{
			get
			{
				return dpiX;
			}
			set
			{
				// Only values below 0 throw ArgumentException, so zero is accepted.
				CheckNonNegative(value, "Dpix");
				dpiX = value;
			}
		}

		private float dpiY;

		public float DpiY
		{
			get
			{
				return dpiY;
			}
			set
			{
				CheckNonNegative(value, "DpiY");
				dpiY = value;
			}
		}

		public Resolution()
			: this(96, 96)
		{
		}

		public Resolution(float dpix, float dpiy)
		{
			dpiX = dpix;
			dpiY = dpiy;
		}

		public override string ToString()
		{
			return new ResolutionConverter().ConvertToInvariantString(this);
		}

		public static Resolution FromString(string value)
		{
			return (Resolution)new ResolutionConverter().ConvertFromInvariantString(value);
		}

		/// <summary>
		/// Reference equality, including both sides null, gives true; exactly one null gives false;
		/// otherwise both axes must pass ToleranceMath.AlmostEqual.
		/// </summary>
		public static bool operator ==(Resolution left, Resolution right)
		{
			if (System.Object.ReferenceEquals(left, right))
				return true;
			if (object.ReferenceEquals(left, null))
				return false;
			if (object.ReferenceEquals(right, null))
				return false;
			return ToleranceMath.AlmostEqual(left.dpiX, right.dpiX) && ToleranceMath.AlmostEqual(left.dpiY, right.dpiY);
		}

		public static bool operator !=(Resolution left, Resolution right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Uses a fixed absolute tolerance: 96 and 96.00005 differ by 0.00005, below 0.0001, so
		/// they count as equal; any object that is not a Resolution, including null, gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is Resolution)
			{
				Resolution other = (Resolution)obj;
				if (Math.Abs(this.DpiX - other.DpiX) < 0.0001)
				if (Math.Abs(this.DpiY - other.DpiY) < 0.0001)
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return this.ToString().GetHashCode();
		}

		private void CheckNonNegative(float value, string paramName)
		{
			if (value < 0)
				throw new ArgumentException("Argument Error.", paramName);
		}

		private static Resolution s_Empty = new Resolution(0, 0);

		internal override void WriteElementsToXml(XmlBarcodeWriter writer)
		{
			base.WriteElementsToXml(writer);
			writer.WriteElementObject(XmlNodeKind.Element, "DpiX", this.DpiX);
			writer.WriteElementObject(XmlNodeKind.Element, "DpiY", this.DpiY);
		}

		internal override bool TryReadElementFromXml(XmlBarcodeReader reader)
		{
			// FindElement names the current element. DpiX and DpiY are set through the property
			// setters, so a negative value in the XML throws ArgumentException. Any other name is
			// passed to the base class, and its result is returned.
			switch (reader.FindElement())
			{
				case "DpiX":
					this.DpiX = reader.ReadElementObject<System.Single>();
					return true;
				case "DpiY":
					this.DpiY = reader.ReadElementObject<System.Single>();
					return true;
				default:
					return base.TryReadElementFromXml(reader);
			}
		}

		internal Resolution Copy()
		{
			return new Resolution(this.dpiX, this.dpiY);
		}
	}
}
