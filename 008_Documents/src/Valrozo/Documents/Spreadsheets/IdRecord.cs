/*
 * Stores position, size, offset, extent, child offset and extent, rotation and flag values, plus a
 * text label, as a plain property bag; each setter stores its value unchanged and each getter
 * returns it.
 */
using System;
using System.Security.Cryptography;

namespace Valrozo.Documents.Spreadsheets
{
    internal class IdRecord
    {
        /// <summary>
        /// All eighteen numeric fields are uint?, so each holds zero up to uint.MaxValue, or null
        /// when unset; a negative value cannot be stored.
        /// </summary>
        private System.Nullable<uint> left;
        private System.Nullable<uint> top;
        private System.Nullable<uint> right;
        private System.Nullable<uint> bottom;
        /// <summary>
        /// ColumnSpan and RowSpan are stored apart from Left, Top, Right and Bottom, and nothing
        /// keeps them in step, so a Right smaller than Left is kept as given.
        /// </summary>
        private System.Nullable<uint> columnSpan;
        private System.Nullable<uint> rowSpan;
        private string label;
        private System.Nullable<uint> width;
        private System.Nullable<uint> height;
        private System.Nullable<uint> offsetX;
        private System.Nullable<uint> offsetY;
        private System.Nullable<uint> extentX;
        private System.Nullable<uint> extentY;
        /// <summary>
        /// The child offset and extent values are separate from OffsetX, OffsetY, ExtentX and
        /// ExtentY; setting one group leaves the other untouched.
        /// </summary>
        private System.Nullable<uint> childOffsetX;
        private System.Nullable<uint> childOffsetY;
        private System.Nullable<uint> childExtentX;
        private System.Nullable<uint> childExtentY;
        /// <summary>
        /// RotationAngle and Flags are raw uint? values with no range check here, so any unsigned
        /// value, such as 400 for the angle, is kept as given.
        /// </summary>
        private System.Nullable<uint> rotationAngle;
        private System.Nullable<uint> flags;

        /// <summary>
        /// Accessors are read-write properties.
        /// </summary>
        public System.Nullable<uint> Left { get { return left; } set { left = value; } }
        public System.Nullable<uint> Top { get { return top; } set { top = value; } }
        public System.Nullable<uint> Right { get { return right; } set { right = value; } }
        public System.Nullable<uint> Bottom { get { return bottom; } set { bottom = value; } }
        public System.Nullable<uint> ColumnSpan { get { return columnSpan; } set { columnSpan = value; } }
        public System.Nullable<uint> RowSpan { get { return rowSpan; } set { rowSpan = value; } }
        public string Label { get { return label; } set { label = value; } }
        public System.Nullable<uint> Width { get { return width; } set { width = value; } }
        public System.Nullable<uint> Height { get { return height; } set { height = value; } }
        public System.Nullable<uint> OffsetX { get { return offsetX; } set { offsetX = value; } }
        public System.Nullable<uint> OffsetY { get { return offsetY; } set { offsetY = value; } }
        public System.Nullable<uint> ExtentX { get { return extentX; } set { extentX = value; } }
        public System.Nullable<uint> ExtentY { get { return extentY; } set { extentY = value; } }
        public System.Nullable<uint> ChildOffsetX { get { return childOffsetX; } set { childOffsetX = value; } }
        public System.Nullable<uint> ChildOffsetY { get { return childOffsetY; } set { childOffsetY = value; } }
        public System.Nullable<uint> ChildExtentX { get { return childExtentX; } set { childExtentX = value; } }
        public System.Nullable<uint> ChildExtentY { get { return childExtentY; } set { childExtentY = value; } }
        public System.Nullable<uint> RotationAngle { get { return rotationAngle; } set { rotationAngle = value; } }
        public System.Nullable<uint> Flags { get { return flags; } set { flags = value; } }
    }
}
