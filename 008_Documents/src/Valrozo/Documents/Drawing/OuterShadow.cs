/*
 * Outer shadow effect settings: alignment, blur radius, direction, distance, horizontal and
 * vertical ratio and skew, a rotate-with-shape flag, and a ColorModel. All ten members are plain
 * properties over private fields and start null. They accept any value, with no range, sign or
 * consistency checks between them.
 */
using System;
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class OuterShadow
    {
        /// <summary>
        /// Fields a through j back the properties in declaration order, from a for Alignment to j
        /// for ColorModel. The types are mixed: BlurRadius and Distance hold 64-bit values, while
        /// direction, the ratios and the skews are 32-bit.
        /// </summary>
        private RectangleAlignmentType? a;

        private Int64? b;

        private Int32? c;

        private Int64? d;

        private Int32? e;

        private Int32? f;

        private Boolean? g;

        private Int32? h;

        private Int32? i;

        private ColorModel j;

        public RectangleAlignmentType? Alignment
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

        public Int64? BlurRadius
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

        public Int32? Direction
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

        public Int64? Distance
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

        /// <summary>
        /// Ratio and skew are set separately for each axis. Setting HorizontalRatio leaves
        /// VerticalRatio null rather than copying the value across.
        /// </summary>
        public Int32? HorizontalRatio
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

        public Int32? HorizontalSkew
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
        /// RotateWithShape has the same name and type as the flag on GradientFill. Null here is
        /// separate from false.
        /// </summary>
        public Boolean? RotateWithShape
        {
            get
            {
                return this.g;
            }
            set
            {
                this.g = value;
            }
        }

        public Int32? VerticalRatio
        {
            get
            {
                return this.h;
            }
            set
            {
                this.h = value;
            }
        }

        public Int32? VerticalSkew
        {
            get
            {
                return this.i;
            }
            set
            {
                this.i = value;
            }
        }

        public ColorModel ColorModel
        {
            get
            {
                return this.j;
            }
            set
            {
                this.j = value;
            }
        }

        public OuterShadow()
        {
        }
    }
}
