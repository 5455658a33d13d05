/*
 * Holds two nullable Int32 settings, font scale and line space reduction, stored as given with no
 * range checks. Both start null, which keeps a value that was not given apart from zero.
 */
using System;
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class NormalAutoFit
    {
        private Int32? a;

        private Int32? b;

        public Int32? FontScale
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

        public Int32? LineSpaceReduction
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

        public NormalAutoFit()
        {
        }
    }
}
