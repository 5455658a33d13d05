/*
 * Holds four margins (left, right, top and bottom) as floats that may never be negative, packaged
 * as a custom property. A Thickness can be compared, converted to and from text, and written to or
 * read from XML. Every constructor and setter rejects a negative side with an ArgumentException.
 * Equality compares the four sides through FloatComparer, while the hash code uses
 * ThicknessConverter's invariant-culture text. XML reading takes one side element per call and
 * passes any other element to the base class.
 */
namespace Valrozo.Barcodes
{
    using System;
    using System.ComponentModel;

    [Serializable]
    [TypeConverter(typeof(ThicknessConverter))]
    public class Thickness : CustomProperty
    {
        private float left;
        private float top;
        private float right;
        private float bottom;
        /// <summary>
        /// Created once, so Empty returns the same object on every call.
        /// </summary>
        private static Thickness s_Empty = new Thickness(0f, 0f, 0f, 0f);

        /// <summary>
        /// Gets a empty thickness
        /// </summary>
        public static Thickness Empty
        {
            get
            {
                return s_Empty;
            }
        }

        /// <summary>
        /// Creates an empty <see cref="Thickness"/>.
        /// </summary>
        public Thickness()
            : this(0f, 0f, 0f, 0f)
        {
        }

        /// <summary>
        /// Create specified <see cref="Thickness"/>.
        /// </summary>
        public Thickness(float left, float right, float top, float bottom)
        {
            // The parameters run left, right, top, bottom, unlike the field order. Checks stop at
            // the first negative side, and the exception message is just that side's name.
            if (left < 0f)
                throw new ArgumentException("left");
            if (top < 0f)
                throw new ArgumentException("top");
            if (right < 0f)
                throw new ArgumentException("right");
            if (bottom < 0f)
                throw new ArgumentException("bottom");

            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }

        public override int GetHashCode()
        {
            // Built from the same text that ToString returns, so the hash follows any change to a
            // side.
            return ToString().GetHashCode();
        }

        public override string ToString()
        {
            TypeConverter converter = new ThicknessConverter();

            // The invariant culture makes the output independent of the current culture's number
            // format.
            return converter.ConvertToInvariantString(this);
        }

        /// <summary>
        /// Create thickness from string ex: 10,10,10,10. Using <see cref="ThicknessConverter"/>
        /// </summary>
        /// <param name="value">The string</param>
        /// <returns>Thickness</returns>
        public static Thickness FromString(string value)
        {
            TypeConverter converter = new ThicknessConverter();

            return (Thickness)converter.ConvertFromString(value);
        }

        /// <summary>
        /// Each setter applies the constructor's rule: a negative value throws and leaves the side
        /// unchanged.
        /// </summary>
        public float Bottom
        {
            get
            {
                return bottom;
            }
            set
            {
                if (value < 0f)
                    throw new ArgumentException("Bottom");

                bottom = value;
            }
        }

        public float Left
        {
            get
            {
                return left;
            }
            set
            {
                if (value < 0f)
                    throw new ArgumentException("Left");

                left = value;
            }
        }

        public float Right
        {
            get
            {
                return right;
            }
            set
            {
                if (value < 0f)
                    throw new ArgumentException("Right");

                right = value;
            }
        }

        public float Top
        {
            get
            {
                return top;
            }
            set
            {
                if (value < 0f)
                    throw new ArgumentException("Top");

                top = value;
            }
        }

        /// <summary>
        /// Determines wheter <see cref="Thickness"/> are equals
        /// </summary>
        public static bool operator ==(Thickness left, Thickness right)
        {
            // Casting to object makes these plain reference checks rather than recursive calls to
            // this operator. Two nulls are equal; a single null is not.
            if (null == (object)left)
                return null == (object)right;
            else if (null == (object)right)
                return false;

            // The sides are compared one by one with FloatComparer.AreEqual, stopping at the first
            // mismatch.
            return FloatComparer.AreEqual(left.right, right.right) &&
                   FloatComparer.AreEqual(left.left, right.left) &&
                   FloatComparer.AreEqual(left.top, right.top) &&
                   FloatComparer.AreEqual(left.bottom, right.bottom);
        }

        /// <summary>
        /// Determines wheter <see cref="Thickness"/> aren't equals
        /// </summary>
        public static bool operator !=(Thickness left, Thickness right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            // Anything that is not a Thickness, including null, is unequal; otherwise the ==
            // operator decides.
            return obj is Thickness && this == (Thickness)obj;
        }

        internal override void WriteElementsToXml(IXmlElementWriter writer)
        {
            // Writes one element per side. TryReadElementFromXml matches them by name, so their
            // order on reading does not matter.
            writer.WriteElementStringExt(XmlNames.Float, "Left", Left);
            writer.WriteElementStringExt(XmlNames.Float, "Right", Right);
            writer.WriteElementStringExt(XmlNames.Float, "Top", Top);
            writer.WriteElementStringExt(XmlNames.Float, "Bottom", Bottom);
        }

        /// <summary>
        /// Called once per element. A recognised side name returns true; if its value fails to read
        /// or is negative, the error is swallowed and the side keeps its earlier value. Any other
        /// name, or no start element, falls through to the base class.
        /// </summary>
        internal override bool TryReadElementFromXml(IXmlElementReader reader)
        {
            string name;

            if ((name = reader.TryReadStartElement()) != null)
            {
                if (name == "Left")
                {
                    try
                    {
                        this.Left = reader.ReadElement<float>();
                    }
                    catch { }

                    return true;
                }
                else if (name == "Right")
                {
                    try
                    {
                        this.Right = reader.ReadElement<float>();
                    }
                    catch { }

                    return true;
                }
                else if (name == "Top")
                {
                    try
                    {
                        this.Top = reader.ReadElement<float>();
                    }
                    catch { }

                    return true;
                }
                else if (name == "Bottom")
                {
                    try
                    {
                        this.Bottom = reader.ReadElement<float>();
                    }
                    catch { }

                    return true;
                }
            }
            return base.TryReadElementFromXml(reader);
        }

        /// <summary>
        /// Clone <see cref="Thickness"/>
        /// </summary>
        /// <returns></returns>
        public Thickness Clone()
        {
            // Passes the sides in constructor order into a new object, so changing the clone
            // leaves the original alone.
            return new Thickness(left, right, top, bottom);
        }
    }
}
