/*
 * Glow effect settings: a nullable 64-bit radius and a ColorModel. Radius has no range check, so
 * zero or negative values are stored as given, and a new instance has both members null.
 */
using System;
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class Glow
    {
        private Int64? a;

        private ColorModel b;

        public Int64? Radius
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

        public ColorModel ColorModel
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

        public Glow()
        {
        }
    }
}
