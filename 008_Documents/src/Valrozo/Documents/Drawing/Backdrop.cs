/*
 * Groups an anchor point with two direction vectors, Normal and UpVector, as plain settable
 * properties.
 */
namespace Valrozo.Documents.Drawing
{
    public class Backdrop
    {
        /// <summary>
        /// No setter validates or normalizes, so nothing here keeps the two vectors perpendicular
        /// or non-zero.
        /// </summary>
        private Point3D anchor;
        private Vector3D normal;
        private Vector3D upVector;

        public Point3D Anchor
        {
            get
            {
                return this.anchor;
            }
            set
            {
                this.anchor = value;
            }
        }

        public Vector3D Normal
        {
            get
            {
                return this.normal;
            }
            set
            {
                this.normal = value;
            }
        }

        public Vector3D UpVector
        {
            get
            {
                return this.upVector;
            }
            set
            {
                this.upVector = value;
            }
        }
    }
}
