/*
 * Stores a non-negative pair of float measures, X and Y, as a barcode setting. Text conversion in
 * both directions goes through DimensionConverter with the invariant culture. Equality compares
 * both coordinates within a small tolerance rather than exactly. XML persistence writes X and Y as
 * child elements after the base elements and reads them back one element per TryReadElementFromXml
 * call.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace Valrozo.Barcodes
{
    /// <summary> Provides a display format for Dimension values. </summary>
    [Serializable]
    [TypeConverter(typeof(DimensionConverter))]
    public sealed class Dimension : CustomProperty
    {
        private float xdimension_;
        private float ydimension_;

        /// <summary>
        /// Created once and shared by every caller of Empty, with size 0 by 0.
        /// </summary>
        private static Dimension s_Empty = new Dimension(0, 0);
        /// <summary>
        /// Gets the default instance of Dimension.
        /// </summary>
        public static Dimension Empty
        {
            get { return s_Empty; }
        }

        /// <summary> Gets or sets width of the dimension area.</summary>
        public float X
        {
            get { return xdimension_; }
            set
            {
                // Negative values throw an ArgumentException; zero is allowed.
                if (value < 0)
                {
                    throw new ArgumentException("X");
                }

                xdimension_ = value;
            }
        }

        /// <summary> Gets or sets height of the barcode. </summary>
        public float Y
        {
            get { return ydimension_; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentException("Y");
                }

                ydimension_ = value;
            }
        }

        /// <summary>
        /// Parameterless construction gives X = 0.3 and Y = 1, which differs from Empty's 0 by 0.
        /// </summary>
        public Dimension()
        {
            xdimension_ = 0.3f;
            ydimension_ = 1;
        }

        public Dimension(float x, float y)
        {
            // Applies the same non-negative rule as the setters, so new Dimension(0, 0) is valid
            // and a negative argument throws.
            if (x < 0) { throw new ArgumentException("x"); }
            if (y < 0) { throw new ArgumentException("y"); }

            xdimension_ = x;
            ydimension_ = y;
        }

        public override string ToString()
        {
            // Uses the invariant culture, so the text does not depend on the current culture and
            // FromString can parse it back.
            return new DimensionConverter().ConvertToInvariantString(this);
        }

        public static Dimension FromString(string value)
        {
            return (Dimension)new DimensionConverter().ConvertFromInvariantString(value);
        }

        /// <summary>
        /// Performs an equality.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>true if equal, otherwise false.</returns>
        public static bool operator == (Dimension left, Dimension right)
        {
            // The casts to object stop this operator from calling itself. Two nulls are equal; a
            // single null is not.
            if ((object)left == null)
                return ((object)right == null);

            else if ((object)right == null)
                return false;

            // Coordinates are compared with ToleranceMath.AlmostEqual instead of exact float
            // equality.
            if (!ToleranceMath.AlmostEqual(left.X, right.X)) return false;
            return ToleranceMath.AlmostEqual(left.Y, right.Y);
        }

        public static bool operator !=(Dimension left, Dimension right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            Dimension d = obj as Dimension;
            if (d == null) return false;
            // Uses an absolute tolerance of 0.0001 per coordinate. For example, X values 0.3 and
            // 0.30005 differ by 0.00005 and count as equal; a difference of 0.0001 or more does
            // not.
            if (Math.Abs(this.X - d.X) >= 0.0001) { return false; }
            return (Math.Abs(this.Y - d.Y) < 0.0001);
        }

        public override int GetHashCode()
        {
 	        return base.GetHashCode();
        }

        internal override void WriteElementsToXml(XmlBarcodeWriter writer)
        {
            base.WriteElementsToXml(writer);
            // Each coordinate is written as an element of kind c holding the float value.
            writer.WriteElementObject(XmlNodeKind.c, "X", X);
            writer.WriteElementObject(XmlNodeKind.c, "Y", Y);
        }

        internal override bool TryReadElementFromXml(XmlBarcodeReader reader)
        {
            string elementName;

            // Each call handles at most the next element found. X or Y is parsed as a float and
            // assigned through its setter, so a negative stored value throws. Any other name, or
            // no element at all, is passed to the base class.
            while ((elementName = reader.FindElement()) != null)
            {
                if (elementName == "X")
                {
                    X = reader.ReadElementObject<float>();
                    return true;
                }
                else if (elementName == "Y")
                {
                    Y = reader.ReadElementObject<float>();
                    return true;
                }
                else
                {
                    return base.TryReadElementFromXml(reader);
                }
            }

            return base.TryReadElementFromXml(reader);
        }
    }
}
