/*
 * One stop in a gradient: a nullable Int32 position and a ColorModel. GradientStopList keeps these
 * in insertion order. Nothing here sorts the stops or checks Position against any range.
 */
using System;
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class GradientStop
    {
        private Int32? a;

        private ColorModel b;

        public Int32? Position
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

        public GradientStop()
        {
        }
    }
}
