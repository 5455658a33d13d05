using System;
using System.Security.Cryptography;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Plain data holder; every numeric setting is a nullable uint, so null means "not set" and
    /// stays distinct from an explicit zero.
    /// </summary>
    internal class IdRecord
    {
        /// <summary>
        /// Position and size values are unsigned, so negative offsets or coordinates cannot be
        /// stored here.
        /// </summary>
        private System.Nullable<uint> left;
        private System.Nullable<uint> top;
        private System.Nullable<uint> right;
        private System.Nullable<uint> bottom;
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
        /// The child offset and extent fields are set independently of offsetX/extentX; nothing
        /// here keeps the two sets consistent.
        /// </summary>
        private System.Nullable<uint> childOffsetX;
        private System.Nullable<uint> childOffsetY;
        private System.Nullable<uint> childExtentX;
        private System.Nullable<uint> childExtentY;
        /// <summary>
        /// Stored as a raw uint with no range check; any wrap or normalisation is left to whoever
        /// reads it.
        /// </summary>
        private System.Nullable<uint> rotationAngle;
        /// <summary>
        /// Kept as one packed uint rather than separate booleans, so callers must mask individual
        /// bits themselves.
        /// </summary>
        private System.Nullable<uint> flags;

        /// <summary>
        /// Accessors are method pairs, not properties: the getter takes no arguments and the
        /// overload with one argument sets the value.
        /// </summary>
        public System.Nullable<uint> Left() { return left; }
        public void Left(System.Nullable<uint> A_0) { left = A_0; }
        public System.Nullable<uint> Top() { return top; }
        public void Top(System.Nullable<uint> A_0) { top = A_0; }
        public System.Nullable<uint> Right() { return right; }
        public void Right(System.Nullable<uint> A_0) { right = A_0; }
        public System.Nullable<uint> Bottom() { return bottom; }
        public void Bottom(System.Nullable<uint> A_0) { bottom = A_0; }
        public System.Nullable<uint> ColumnSpan() { return columnSpan; }
        public void ColumnSpan(System.Nullable<uint> A_0) { columnSpan = A_0; }
        public System.Nullable<uint> RowSpan() { return rowSpan; }
        public void RowSpan(System.Nullable<uint> A_0) { rowSpan = A_0; }
        public string Label() { return label; }
        public void Label(string A_0) { label = A_0; }
        public System.Nullable<uint> Width() { return width; }
        public void Width(System.Nullable<uint> A_0) { width = A_0; }
        public System.Nullable<uint> Height() { return height; }
        public void Height(System.Nullable<uint> A_0) { height = A_0; }
        public System.Nullable<uint> OffsetX() { return offsetX; }
        public void OffsetX(System.Nullable<uint> A_0) { offsetX = A_0; }
        public System.Nullable<uint> OffsetY() { return offsetY; }
        public void OffsetY(System.Nullable<uint> A_0) { offsetY = A_0; }
        public System.Nullable<uint> ExtentX() { return extentX; }
        public void ExtentX(System.Nullable<uint> A_0) { extentX = A_0; }
        public System.Nullable<uint> ExtentY() { return extentY; }
        public void ExtentY(System.Nullable<uint> A_0) { extentY = A_0; }
        public System.Nullable<uint> ChildOffsetX() { return childOffsetX; }
        public void ChildOffsetX(System.Nullable<uint> A_0) { childOffsetX = A_0; }
        public System.Nullable<uint> ChildOffsetY() { return childOffsetY; }
        public void ChildOffsetY(System.Nullable<uint> A_0) { childOffsetY = A_0; }
        public System.Nullable<uint> ChildExtentX() { return childExtentX; }
        public void ChildExtentX(System.Nullable<uint> A_0) { childExtentX = A_0; }
        public System.Nullable<uint> ChildExtentY() { return childExtentY; }
        public void ChildExtentY(System.Nullable<uint> A_0) { childExtentY = A_0; }
        public System.Nullable<uint> RotationAngle() { return rotationAngle; }
        public void RotationAngle(System.Nullable<uint> A_0) { rotationAngle = A_0; }
        public System.Nullable<uint> Flags() { return flags; }
        public void Flags(System.Nullable<uint> A_0) { flags = A_0; }
    }
}
