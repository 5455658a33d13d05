/*
 * Stores the four non-negative side widths of a border as floats. The constructor and each setter
 * reject negative values with an ArgumentException. Two instances compare equal when every side
 * matches within FloatComparer.AreClose. Text conversion goes through ThicknessConverter, and the
 * hash code is built from that text. XML output always writes all four sides, while XML input sets
 * the sides it finds by element name.
 */
namespace Valrozo.Barcodes.Writing.WindowsForms {
    using System;

    /// <summary>
    /// Represents the thickness of a border.
    /// </summary>
    [Serializable, System.ComponentModel.TypeConverter(typeof(ThicknessConverter))]
    public class Thickness : CustomProperty {
        /// <summary>
        /// Each side starts at zero from the parameterless constructor and is never negative after
        /// construction or any setter call.
        /// </summary>
        private float bottom;
        private float left;
        private float right;
        private float top;

        /// <summary>
        /// The hash is taken from the converter's invariant text rather than from the raw floats.
        /// </summary>
        public override int GetHashCode() {
            return ToString().GetHashCode();
        }

        /// <summary>
        /// Returns the same static instance on every call, with all four sides at zero.
        /// </summary>
        public static Thickness Empty { get { return empty; } }

        /// <summary>
        /// Initializes a new instance of the Thickness.
        /// </summary>
        public Thickness() : this(0, 0, 0, 0) {
        }

        /// <summary>
        /// Initializes a new instance of the Thickness.
        /// </summary>
        public Thickness(float left, float right, float top, float bottom) {
            // Arguments are taken in left, right, top, bottom order, so new Thickness(0.1f, 0.2f,
            // 0, 0) sets Left to 0.1 and Right to 0.2. The first negative argument throws before
            // any field is assigned.
            if (left < 0)
                throw new ArgumentException("left");
            if (right < 0)
                throw new ArgumentException("right");
            if (top < 0)
                throw new ArgumentException("top");
            if (bottom < 0)
                throw new ArgumentException("bottom");
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }

        public override string ToString() {
            ThicknessConverter converter = new ThicknessConverter();
            return converter.ConvertToInvariantString(this);
        }

        public static Thickness FromString(string value) {
            ThicknessConverter converter = new ThicknessConverter();
            // Parses with ConvertFromString, while ToString formats with ConvertToInvariantString.
            return (Thickness)converter.ConvertFromString(value);
        }

        public float Bottom {
            get { return bottom; }
            set {
                if (value < 0) {
                    throw new ArgumentException("Bottom");
                }
                bottom = value;
            }
        }

        public float Left {
            get { return left; }
            set {
                if (value < 0) {
                    throw new ArgumentException("Left");
                }
                left = value;
            }
        }

        public float Right {
            get { return right; }
            set {
                if (value < 0) {
                    throw new ArgumentException("Right");
                }
                right = value;
            }
        }

        public float Top {
            get { return top; }
            set {
                if (value < 0) {
                    throw new ArgumentException("Top");
                }
                top = value;
            }
        }

        /// <summary>
        /// Compares two Thickness objects...
        /// </summary>
        public static bool operator ==(Thickness left, Thickness right) {
            // Two nulls are equal and a single null is unequal; the casts to object keep these
            // checks from calling this operator again.
            if ((object)left == null && (object)right == null)
                return true;
            if ((object)left == null)
                return false;
            if ((object)right == null)
                return false;
            // Sides are compared with AreClose rather than exact float equality, and the first
            // side that differs ends the comparison.
            if (!FloatComparer.AreClose(left.Bottom, right.Bottom))
                return false;
            if (!FloatComparer.AreClose(left.Left, right.Left))
                return false;
            if (!FloatComparer.AreClose(left.Right, right.Right))
                return false;
            return FloatComparer.AreClose(left.Top, right.Top);
        }

        /// <summary>
        /// Compares two Thickness objects...
        /// </summary>
        public static bool operator !=(Thickness left, Thickness right) {
            return !(left == right);
        }

        /// <summary>
        /// Compares two objects...
        /// </summary>
        public override bool Equals(object obj) {
            // A null or non-Thickness argument fails the type test and returns false before the
            // operator runs.
            return obj is Thickness && this == (Thickness)obj;
        }

        internal override void WriteElementsToXml(BarcodeXmlWriter writer) {
            // All four sides are written, even when they are zero.
            writer.Write(XmlNamespaces.BarCode, nameof(this.Left), this.Left);
            writer.Write(XmlNamespaces.BarCode, nameof(this.Right), this.Right);
            writer.Write(XmlNamespaces.BarCode, nameof(this.Top), this.Top);
            writer.Write(XmlNamespaces.BarCode, nameof(this.Bottom), this.Bottom);
        }

        internal override bool TryReadElementFromXml(BarcodeXmlReader reader) {
            string name = reader.GetName();
            if (name != null) {
                // Element names are matched against the property names, so they must agree with
                // the names written by WriteElementsToXml.
                switch (name) { case nameof(this.Top):
                    try {
                        // A failed read, or a negative value rejected by the setter, is swallowed,
                        // and the side keeps its previous value.
                        Top = reader.Read<float>();
                    } catch {
                    }
                    break;
                 case nameof(this.Bottom):
                    try {
                        Bottom = reader.Read<float>();
                    } catch {
                    }
                    break;
                 case nameof(this.Left):
                    try {
                        Left = reader.Read<float>();
                    } catch {
                    }
                    break;
                 case nameof(this.Right):
                    try {
                        Right = reader.Read<float>();
                    } catch {
                    }
                    break;
                 // Unrecognised names and a null name are passed to the base class, which decides
                 // the return value.
                 default:
                    return base.TryReadElementFromXml(reader);
                }
            } else {
                return base.TryReadElementFromXml(reader);
            }

            // A recognised side element reports true even when its value could not be applied.
            return true;
        }

        public Thickness Clone() {
            // The constructor's argument order is preserved here, so each side is copied into the
            // matching side of the new instance.
            return new Thickness(this.left, this.right, this.top, this.bottom);
        }

        private static Thickness empty = new Thickness(0F, 0F, 0F, 0F);
    }
}
