/*
 * Path-based shading settings for GradientFill: a nullable PathShadeType and a Rectangle to fill
 * toward. Both start null. The Path property holds the shade enum, not an instance of the Path
 * class.
 */
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class PathGradientFill
    {
        private Rectangle a;

        private PathShadeType? b;

        public Rectangle FillToRectangle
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

        public PathShadeType? Path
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

        public PathGradientFill()
        {
        }
    }
}
