using System;
using System.Security.Cryptography;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Alignment values use nullable enums, so "not specified" is kept apart from each enum member.
    /// </summary>
    internal class CellRecord
    {
        private System.Nullable<bool> isMerged;
        private System.Nullable<DrawAspect> horizontalAlign;
        private string address;
        private string formula;
        /// <summary>
        /// Vertical alignment uses a different enum type from horizontal, so the two values cannot
        /// be swapped directly.
        /// </summary>
        private System.Nullable<Toggle3> verticalAlign;
        private string format;
        /// <summary>
        /// Nullable so that a missing index is not read as position zero.
        /// </summary>
        private System.Nullable<uint> index;
        /// <summary>
        /// Shared by reference; assigning the same SheetOptions to several cells links their
        /// settings.
        /// </summary>
        private SheetOptions options;

        public System.Nullable<bool> IsMerged() { return isMerged; }
        public void IsMerged(System.Nullable<bool> A_0) { isMerged = A_0; }
        public System.Nullable<DrawAspect> HorizontalAlign() { return horizontalAlign; }
        public void HorizontalAlign(System.Nullable<DrawAspect> A_0) { horizontalAlign = A_0; }
        public string Address() { return address; }
        public void Address(string A_0) { address = A_0; }
        public string Formula() { return formula; }
        public void Formula(string A_0) { formula = A_0; }
        public System.Nullable<Toggle3> VerticalAlign() { return verticalAlign; }
        public void VerticalAlign(System.Nullable<Toggle3> A_0) { verticalAlign = A_0; }
        public string Format() { return format; }
        public void Format(string A_0) { format = A_0; }
        public System.Nullable<uint> Index() { return index; }
        public void Index(System.Nullable<uint> A_0) { index = A_0; }
        public SheetOptions Options() { return options; }
        public void Options(SheetOptions A_0) { options = A_0; }
    }
}
