/*
 * Collects the outline settings for a line: pen alignment, cap, compound type, width, dash preset,
 * fill, miter, the Round flag, and the head and tail ends. Every member is a nullable value or a
 * reference, so an instance built by the implicit default constructor has all ten members null. No
 * property validates its value or links to another; Miter and Round, for example, can both be set
 * at once.
 */
using System;
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class LineProperties
    {
        private PenAlignmentType? a;

        private LineCapType? b;

        private CompoundLineType? c;

        private Int32? d;

        private LineEndProperties e;

        private PresetLineDashType? f;

        /// <summary>
        /// Fill accepts any FillStyle subclass, such as GradientFill or NoFill, and each of those
        /// supplies its own ToXmlElement override.
        /// </summary>
        private FillStyle g;

        private Int32? h;

        private Boolean? i;

        private LineEndProperties j;

        public PenAlignmentType? Alignment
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

        public LineCapType? CapType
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

        public CompoundLineType? CompoundLineType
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

        /// <summary>
        /// Width and Miter are Int32 values stored as given, with no unit conversion or range check
        /// here, so zero and negative values are kept.
        /// </summary>
        public Int32? Width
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
        /// HeadEnd and TailEnd are separate references, and either one may be left null while the
        /// other is set.
        /// </summary>
        public LineEndProperties HeadEnd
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

        public PresetLineDashType? PresetDash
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

        public FillStyle Fill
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

        public Int32? Miter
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

        /// <summary>
        /// Round is a three-state flag: null means no value was given, which is different from
        /// false.
        /// </summary>
        public Boolean? Round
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

        public LineEndProperties TailEnd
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
    }
}
