/*
 * Holds the formatting overrides for a single data point as nullable properties, all left null by
 * the empty constructor, with no checks in any setter.
 */
using System;
using Valrozo.Documents.Spreadsheets;
namespace Valrozo.Documents.Drawing.Charts
{
    public class DataPoint
    {
        public DataPoint()
        {
        }
        
        /// <summary>
        /// Accepts any int or null; nothing here checks that it is non-negative or unique among
        /// points.
        /// </summary>
        private int? _index;
        public int? Index
        {
            get { return _index; }
            set { _index = value; }
        }

        private bool? _invertIfNegative;
        public bool? InvertIfNegative
        {
            get { return _invertIfNegative; }
            set { _invertIfNegative = value; }
        }

        private Marker _marker;
        public Marker Marker
        {
            get { return _marker; }
            set { _marker = value; }
        }

        private bool ? _bubble3D;
        public bool? Bubble3D
        {
            get { return _bubble3D; }
            set { _bubble3D = value; }
        }

        /// <summary>
        /// Stored as given, so negative or very large values pass through unchanged; no range is
        /// enforced.
        /// </summary>
        private int? _explosion;
        public int? Explosion
        {
            get { return _explosion; }
            set { _explosion = value; }
        }

        /// <summary>
        /// Stored by reference, so one ShapeProperties assigned to several points is shared, and an
        /// edit to it shows up in all of them.
        /// </summary>
        private ShapeProperties _shapeProperties;
        public ShapeProperties ChartShapeProperties
        {
            get { return _shapeProperties; }
            set { _shapeProperties = value; }
        }

        private PictureOptions _pictureOptions;
        public PictureOptions PictureOptions
        {
            get { return _pictureOptions; }
            set { _pictureOptions = value; }
        }
    }
}
