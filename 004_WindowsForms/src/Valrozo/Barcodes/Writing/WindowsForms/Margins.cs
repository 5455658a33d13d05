#region Using directives

using System;
using System.ComponentModel;
using System.Xml;

#endregion // Using directives

namespace Valrozo.Barcodes
{
	/// <summary>Specifies the white space around the four sides of the barcode.</summary>
	[Serializable()]
	[TypeConverter(typeof(MarginsConverter))]
	public class Margins : CustomProperty
	{
		#region Fields

		private float m_Bottom;
		private float m_Left;
		private float m_Right;
		private float m_Top;

		#endregion // Fields

		#region Public Static Properties

		/// <summary>
		/// Copied for every caller of Empty; all four sides are zero.
		/// </summary>
		private static Margins m_Empty = new Margins(0, 0, 0, 0);

		/// <summary>
		/// Gets a <see cref="Valrozo.Barcodes.Writing.WindowsForms.Margins"/> instance that represents a barcode with no margins.
		/// </summary>
		/// <value>A <see cref="Valrozo.Barcodes.Writing.WindowsForms.Margins"/> instance that has no margins.</value>
		public static Margins Empty
		{
			get { return m_Empty.Duplicate(); }
		}

		#endregion // Public Static Properties

		#region Public Constructors

		/// <overloads>Initializes a new instance of the <see cref="Valrozo.Barcodes.Writing.WindowsForms.Margins"/> class.</overloads>
		/// <summary>
		/// Initializes a new instance of the <see cref="Valrozo.Barcodes.Writing.WindowsForms.Margins"/> class that represents a barcode with no margins.
		/// </summary>
		public Margins() : this(0, 0, 0, 0) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="Valrozo.Barcodes.Writing.WindowsForms.Margins"/> class.
		/// </summary>
		/// <param name="left">The <see cref="Left"/> margin.</param>
		/// <param name="right">The <see cref="Right"/> margin.</param>
		/// <param name="top">The <see cref="Top"/> margin.</param>
		/// <param name="bottom">The <see cref="Bottom"/> margin.</param>
		/// <exception cref="System.ArgumentException">
		/// <paramref name="left"/> is less than 0. -or- 
		/// <paramref name="right"/> is less than 0. -or- 
		/// <paramref name="top"/> is less than 0. -or- 
		/// <paramref name="bottom"/> is less than 0.</exception>
		public Margins(float left, float right, float top, float bottom) : base()
		{
			// Zero is allowed on every side; only negative values are rejected, and nothing is
			// stored until all four sides pass.
			if (left < 0)
				throw new ArgumentException("left");
			if (right < 0)
				throw new ArgumentException("right");
			if (top < 0)
				throw new ArgumentException("top");
			if (bottom < 0)
				throw new ArgumentException("bottom");
			this.m_Left = left;
			this.m_Right = right;
			this.m_Top = top;
			this.m_Bottom = bottom;
		}

		#endregion // Public Constructors

		#region Utilities

		/// <summary>
		/// Serves as a hash function for a particular type, suitable for use in hashing algorithms and data structures like a hash table. 
		/// </summary>
		/// <returns>A hash code for the current margins.</returns>
		public override int GetHashCode()
		{
			// The hash comes from the text form, so margins with the same text form always get the
			// same hash code.
			return this.ToString().GetHashCode();
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents the current <see cref="Valrozo.Barcodes.Writing.WindowsForms.Margins"/>.
		/// </summary>
		/// <returns>A <see cref="System.String"/> that represents the current <see cref="Valrozo.Barcodes.Writing.WindowsForms.Margins"/>.</returns>
		/// <seealso cref="FromString"/>
		public override string ToString()
		{
			// Uses the invariant culture, so the text does not depend on the user's regional
			// settings.
			return new MarginsConverter().ConvertToInvariantString(this);
		}

		/// <summary>
		/// Parses a <see cref="System.String"/> to return a new <see cref="Valrozo.Barcodes.Writing.WindowsForms.Margins"/> instance.
		/// </summary>
		/// <param name="value">A <see cref="System.String"/> that represents the <see cref="Valrozo.Barcodes.Writing.WindowsForms.Margins"/>.</param>
		/// <returns>A <see cref="Valrozo.Barcodes.Writing.WindowsForms.Margins"/> instance</returns>
		/// <example>
		/// <para>C#: The following example demonstrates initializing an <see cref="Valrozo.Barcodes.Writing.WindowsForms.Margins"/> instance using <see cref="FromString"/> with a string of four comma-separated values.
		/// <code lang="C#">
		/// string marginsString = "0.5, 1, 2.15, 1.27";
		/// Margins m = Margins.FromString(marginsString);
		/// </code>
		/// </para>
		/// </example>
		public static Margins FromString(string value)
		{
			return (Margins)new MarginsConverter().ConvertFromString(value);
		}

		#endregion // Utilities

		#region Properties

		/// <summary>
		/// Gets or sets the bottom margin.
		/// </summary>
		/// <value>A number that represents the bottom margin of the barcode.</value>
		public float Bottom
		{
			get { return this.m_Bottom; }
			set
			{
				if (value < 0)
					throw new ArgumentException("Bottom");
				this.m_Bottom = value;
			}
		}

		/// <summary>
		/// Gets or sets the left margin.
		/// </summary>
		/// <value>A number that represents the left margin of the barcode.</value>
		public float Left
		{
			get { return this.m_Left; }
			set
			{
				if (value < 0)
					throw new ArgumentException("Left");
				this.m_Left = value;
			}
		}

		/// <summary>
		/// Gets or sets the right margin.
		/// </summary>
		/// <value>A number that represents the right margin of the barcode.</value>
		public float Right
		{
			get { return this.m_Right; }
			set
			{
				if (value < 0)
					throw new ArgumentException("Right");
				this.m_Right = value;
			}
		}

		/// <summary>
		/// Gets or sets the top margin.
		/// </summary>
		/// <value>A number that represents the top margin of the barcode.</value>
		public float Top
		{
			get { return this.m_Top; }
			set
			{
				if (value < 0)
					throw new ArgumentException("Top");
				this.m_Top = value;
			}
		}

		#endregion // Properties

		#region Comparison

		/// <summary>Tests whether two specified <see cref="Valrozo.Barcodes.Writing.WindowsForms.Margins"/> instances are identical.</summary>
		/// <param name="left">The <see cref="Valrozo.Barcodes.Writing.WindowsForms.Margins"/> that is to the left of the equality operator.</param>
		/// <param name="right">The <see cref="Valrozo.Barcodes.Writing.WindowsForms.Margins"/> that is to the right of the equality operator.</param>
		/// <returns><see langword="true"/> if the two <see cref="Valrozo.Barcodes.Writing.WindowsForms.Margins"/> instances are identical; otherwise, <see langword="false"/>.</returns>
		public static bool operator ==(Margins left, Margins right)
		{
			// The casts to object force reference checks; comparing the operands directly would
			// call this operator again and recurse. Two null references are equal, and null never
			// equals an instance.
			if ((object)left == null)
				return (object)right == null;
			if ((object)right == null)
				return false;
			// Each side is compared with FloatComparer.AreClose rather than exact equality, so
			// tiny differences from float arithmetic do not make margins unequal.
			if (
				!ToleranceMath.AlmostEqual(left.m_Right, right.m_Right) ||
				!ToleranceMath.AlmostEqual(left.m_Left, right.m_Left) ||
				!ToleranceMath.AlmostEqual(left.m_Top, right.m_Top) ||
				!ToleranceMath.AlmostEqual(left.m_Bottom, right.m_Bottom))
				return false;
			return true;
		}

		/// <summary>Tests whether two specified <see cref="Valrozo.Barcodes.Writing.WindowsForms.Margins"/> instances are different.</summary>
		/// <param name="left">The <see cref="Valrozo.Barcodes.Writing.WindowsForms.Margins"/> that is to the left of the inequality operator.</param>
		/// <param name="right">The <see cref="Valrozo.Barcodes.Writing.WindowsForms.Margins"/> that is to the right of the inequality operator.</param>
		/// <returns><see langword="true"/> if the two <see cref="Valrozo.Barcodes.Writing.WindowsForms.Margins"/> instances are different; otherwise, <see langword="false"/>.</returns>
		public static bool operator !=(Margins left, Margins right)
		{
			// Defined through == so the two operators cannot disagree.
			return !(left == right);
		}

		/// <summary>Indicates whether this instance and a specified object are equal.</summary>
		/// <param name="obj">Another object to compare to.</param>
		/// <returns><see langword="true"/> if <paramref name="obj"/> and this instance are the same type and represent the same value; otherwise, <see langword="false"/>.</returns>
		public override bool Equals(object obj)
		{
			// A null obj or any type other than Margins fails this check, so Equals returns false.
			if (!(obj is Margins))
				return false;
			Margins m = (Margins)obj;
			// Each side must differ by less than 0.0001 to count as equal. For example, Left
			// values of 1.0 and 1.00005 are equal, but 1.0 and 1.0002 are not.
			if (!(Math.Abs(this.m_Left - m.m_Left) < 0.0001) ||
				!(Math.Abs(this.m_Right - m.m_Right) < 0.0001) ||
				!(Math.Abs(this.m_Top - m.m_Top) < 0.0001))
				return false;
			return Math.Abs(this.m_Bottom - m.m_Bottom) < 0.0001;
		}

		#endregion // Comparison

		#region Xml Serialization

		internal override void WriteElementsToXml(XmlBarcodeWriter writer)
		{
			// The element names written here must match the cases read in TryReadElementFromXml,
			// or saved margins will not load back.
			writer.WriteElementObject(XmlNodeKind.c, "Left", this.Left);
			writer.WriteElementObject(XmlNodeKind.c, "Right", this.Right);
			writer.WriteElementObject(XmlNodeKind.c, "Top", this.Top);
			writer.WriteElementObject(XmlNodeKind.c, "Bottom", this.Bottom);
		}

		/// <summary>
		/// Handles only the Left, Right, Top and Bottom elements. Values go through the property
		/// setters, so a negative value in the XML throws ArgumentException just as the constructor
		/// does.
		/// </summary>
		internal override bool TryReadElementFromXml(XmlBarcodeReader reader)
		{
			string s;
			if ((s = reader.FindElement()) != null)
			{
				switch (s)
				{
					case "Left":
						this.Left = reader.ReadElementObject<float>();
						return true;
					case "Right":
						this.Right = reader.ReadElementObject<float>();
						return true;
					case "Top":
						this.Top = reader.ReadElementObject<float>();
						return true;
					case "Bottom":
						this.Bottom = reader.ReadElementObject<float>();
						return true;
				}
			}

			// Elements not named here, or a null element name, are passed to the base class.
			return base.TryReadElementFromXml(reader);
		}

		#endregion // Xml Serialization

		#region Other Members

		internal Margins Duplicate()
		{
			// Arguments follow the constructor's order of left, right, top, bottom. The stored
			// values were already checked, so this call does not throw.
			return new Margins(this.m_Left, this.m_Right, this.m_Top, this.m_Bottom);
		}

		#endregion // Other Members
	}
}
