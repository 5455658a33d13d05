/*
 * Holds a pair of non-negative float values, X and Y, that is edited and shown as text through
 * DimensionConverter, which also turns the invariant string form back into an instance. Both
 * setters and the two-argument constructor throw ArgumentException on a negative value, and the
 * parameterless constructor sets fixed positive values. Equality allows a small tolerance: the
 * operators use FloatComparer.AreClose, and Equals uses a fixed 0.0001 margin. The XML overrides
 * add X and Y to whatever the CustomProperty base writes and reads.
 */
using System;
using System.ComponentModel;

namespace Valrozo.Barcodes.Writing.WindowsForms
{
    [Serializable()]
    [TypeConverter(typeof(DimensionConverter))]
    public sealed class Dimension : CustomProperty
    {
        private float m_X;
        private float m_Y;

        /// <summary>
        /// Returns the same shared instance, with both values zero, on every call.
        /// </summary>
        public static Dimension Empty
        {
            get { return _empty; }
        }

        public float X
        {
            get { return m_X; }
            set
            {
                if (value < 0.0f)
                {
                    throw new ArgumentException("X");
                }
                m_X = value;
            }
        }

        public float Y
        {
            get { return m_Y; }
            set
            {
                if (value < 0.0f)
                {
                    throw new ArgumentException("Y");
                }
                m_Y = value;
            }
        }

        /// <summary>
        /// Parameterless construction starts at X 0.3 and Y 1.0, not at zero; use Empty for the
        /// zero value.
        /// </summary>
        public Dimension()
        {
            m_X = 0.3f;
            m_Y = 1.0f;
        }

        public Dimension(float x, float y)
        {
            if (x < 0.0f) throw new ArgumentException("x");
            if (y < 0.0f) throw new ArgumentException("y");
            m_X = x;
            m_Y = y;
        }

        public override string ToString()
        {
            // ConvertToInvariantString uses the invariant culture, so the text does not change
            // with the user's locale, and FromString reads the same form back.
            return new DimensionConverter().ConvertToInvariantString(this);
        }

        public static Dimension FromString(string value)
        {
            return (Dimension)new DimensionConverter().ConvertFromInvariantString(value);
        }

        public static bool operator ==(Dimension left, Dimension right)
        {
            // Casting to object keeps these null checks from calling this operator again; two
            // nulls are equal, and exactly one null is not.
            if ((object)left == null && (object)right == null)
            {
                return true;
            }
            if ((object)left == null || (object)right == null)
            {
                return false;
            }
            if (FloatComparer.AreClose(left.X, right.X))
            {
                return FloatComparer.AreClose(left.Y, right.Y);
            }
            return false;
        }

        public static bool operator !=(Dimension left, Dimension right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            Dimension dimension;
            if (obj == null)
            {
                return false;
            }
            // An object that is not a Dimension becomes null here and gives false.
            dimension = obj as Dimension;
            if ((object)dimension == null)
            {
                return false;
            }
            // Each axis must differ by less than 0.0001: X of 1.00005 against 1.0 differs by
            // 0.00005 and matches, while 1.0002 does not.
            if (Math.Abs(X - dimension.X) < 0.0001)
            {
                return Math.Abs(Y - dimension.Y) < 0.0001;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal override void WriteElementsToXml(BarcodeXmlWriter writer)
        {
            // The base elements are written first, then X and Y, both in the Types namespace.
            base.WriteElementsToXml(writer);
            writer.WriteElement(XmlNamespaces.Types, "X", X);
            writer.WriteElement(XmlNamespaces.Types, "Y", Y);
        }

        internal override bool TryReadElementFromXml(BarcodeXmlReader reader)
        {
            switch (reader.GetLocalName())
            {
                case ("X"):
                    // Assigning through the property runs the negative check, so a negative value
                    // in the XML throws ArgumentException.
                    X = reader.ReadElement<float>();
                    return true;

                case ("Y"):
                    Y = reader.ReadElement<float>();
                    return true;
            }
            // Any other element name goes to the base class, whose result tells the caller whether
            // the element was handled.
            return base.TryReadElementFromXml(reader);
        }

        private static Dimension _empty = new Dimension(0.0f, 0.0f);
    }
}
