/*
 * A FillStyle subclass that describes a gradient through its stop list, an optional linear or path
 * shading, a tile rectangle, a flip mode and a rotate-with-shape flag. The properties are plain
 * storage. LinearGradientFill and PathGradientFill are independent here, so both may be set or
 * both left null. Writing to XML goes through the ToXmlElement override, which delegates to
 * DrawingMapper.
 */
using System;
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class GradientFill : FillStyle
    {
        private TileFlipType? a;

        private GradientStopList b;

        private Boolean? c;

        private LinearGradientFill d;

        private PathGradientFill e;

        private Rectangle f;

        public TileFlipType? Flip
        {
            get
            {
                return this.a;
            }
            set
            {
                this.a = value;
            }
        }

        /// <summary>
        /// GradientStopList starts null, unlike the list in FontCollection, so callers must assign
        /// a list before adding stops.
        /// </summary>
        public GradientStopList GradientStopList
        {
            get
            {
                return this.b;
            }
            set
            {
                this.b = value;
            }
        }

        public Boolean? RotateWithShape
        {
            get
            {
                return this.c;
            }
            set
            {
                this.c = value;
            }
        }

        public LinearGradientFill LinearGradientFill
        {
            get
            {
                return this.d;
            }
            set
            {
                this.d = value;
            }
        }

        public PathGradientFill PathGradientFill
        {
            get
            {
                return this.e;
            }
            set
            {
                this.e = value;
            }
        }

        public Rectangle TileRectangle
        {
            get
            {
                return this.f;
            }
            set
            {
                this.f = value;
            }
        }

        /// <summary>
        /// Creates the element here and hands it to DrawingMapper.WriteGradientFill together with
        /// this object and the write context. The same instance is then returned as an XmlNode, so
        /// whatever the mapper sets on it is what the caller receives.
        /// </summary>
        internal override XmlNode ToXmlElement(WriteContext context)
        {
            GradientFillElement gradientFill = new GradientFillElement();
            DrawingMapper.WriteGradientFill(this, gradientFill, context);
            return gradientFill;
        }
    }
}
