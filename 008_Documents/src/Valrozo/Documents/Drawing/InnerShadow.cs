/*
 * Inner shadow effect settings: blur radius and distance as nullable Int64, direction as nullable
 * Int32, and a ColorModel. Values are stored exactly as set, with no range or sign checks, and all
 * four start null. OuterShadow uses the same four names and types and adds alignment, ratio, skew
 * and rotation settings.
 */
using System;
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class InnerShadow
    {
        private Int64? a;

        private Int32? b;

        private Int64? c;

        private ColorModel d;

        public Int64? BlurRadius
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

        public Int32? Direction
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

        public Int64? Distance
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

        public ColorModel ColorModel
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

        public InnerShadow()
        {
        }
    }
}
