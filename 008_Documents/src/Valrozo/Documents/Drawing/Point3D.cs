using System;
using Valrozo.Documents.Xml;

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Represents the properties of the 3D point.
    /// </summary>
    public class Point3D
    {
        /// <summary>
        /// Each coordinate is nullable, so each axis can be left unset on its own, and Int64 leaves
        /// room for large values.
        /// </summary>
        private Nullable<Int64> _x;
        private Nullable<Int64> _y;
        private Nullable<Int64> _z;

        /// <summary>
        /// Gets and sets distance of point along x axis.
        /// </summary>
        public Nullable<Int64> X
        {
            get { return _x; }
            set { this._x = value; }
        }

        /// <summary>
        /// Gets and sets distance of point along y axis.
        /// </summary>
        public Nullable<Int64> Y
        {
            get { return _y; }
            set { this._y = value; }
        }

        /// <summary>
        /// Gets and sets distance of point along z axis.
        /// </summary>
        public Nullable<Int64> Z
        {
            get { return _z; }
            set { this._z = value; }
        }
    }
}
