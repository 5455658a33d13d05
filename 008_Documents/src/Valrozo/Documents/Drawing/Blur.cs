/*
 * Holds two optional blur settings, a Grow flag and a Radius. Each is nullable so that null marks
 * it as unset, and Radius has no range check.
 */
namespace Valrozo.Documents.Drawing
{
    public class Blur
    {
        private bool? grow;
        private long? radius;

        public bool? Grow
        {
            get
            {
                return this.grow;
            }
            set
            {
                this.grow = value;
            }
        }

        public long? Radius
        {
            get
            {
                return this.radius;
            }
            set
            {
                this.radius = value;
            }
        }
    }
}
