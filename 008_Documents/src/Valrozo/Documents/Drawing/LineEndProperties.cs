/*
 * Describes one end of a line through nullable length, type and width enums. LineProperties holds
 * two separate slots for these, HeadEnd and TailEnd. If the same object is assigned to both, an
 * edit made through either end also shows on the other.
 */
using System;
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class LineEndProperties
    {
        private LineEndLengthType? a;

        private LineEndType? b;

        private LineEndWidthType? c;

        public LineEndLengthType? Length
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

        public LineEndType? Type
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

        public LineEndWidthType? Width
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

        public LineEndProperties()
        {
        }
    }
}
