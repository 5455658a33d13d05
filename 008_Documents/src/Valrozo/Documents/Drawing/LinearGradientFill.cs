/*
 * Linear shading settings for GradientFill: a nullable Int32 angle and a nullable Scaled flag. The
 * angle is stored as given and is never wrapped into a range, so 400 stays 400.
 */
using System;
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class LinearGradientFill
    {
        private Int32? a;

        private Boolean? b;

        public Int32? Angle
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

        public Boolean? Scaled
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

        public LinearGradientFill()
        {
        }
    }
}
