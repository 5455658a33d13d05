using System;
using System.Security.Cryptography;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Every flag is a nullable bool, so an unset option (null) can be told apart from an explicit
    /// false.
    /// </summary>
    internal class SheetOptions
    {
        private string description;
        private System.Nullable<bool> isHidden;
        private System.Nullable<bool> isLocked;
        private System.Nullable<bool> isPrinted;
        private System.Nullable<bool> hasBorder;
        private System.Nullable<bool> showGridlines;
        private System.Nullable<bool> showHeaders;
        private string caption;
        private System.Nullable<bool> isSelected;
        private string comment;
        private System.Nullable<bool> isDefault;
        /// <summary>
        /// isVisible and isHidden are stored separately and never reconciled, so both may be true
        /// at once.
        /// </summary>
        private System.Nullable<bool> isVisible;
        /// <summary>
        /// Held by reference and not copied, so changes made through the returned object show up in
        /// this record.
        /// </summary>
        private RangeBounds2 geometry;

        public string Description() { return description; }
        public void Description(string A_0) { description = A_0; }
        public System.Nullable<bool> IsHidden() { return isHidden; }
        public void IsHidden(System.Nullable<bool> A_0) { isHidden = A_0; }
        public System.Nullable<bool> IsLocked() { return isLocked; }
        public void IsLocked(System.Nullable<bool> A_0) { isLocked = A_0; }
        public System.Nullable<bool> IsPrinted() { return isPrinted; }
        public void IsPrinted(System.Nullable<bool> A_0) { isPrinted = A_0; }
        public System.Nullable<bool> HasBorder() { return hasBorder; }
        public void HasBorder(System.Nullable<bool> A_0) { hasBorder = A_0; }
        public System.Nullable<bool> ShowGridlines() { return showGridlines; }
        public void ShowGridlines(System.Nullable<bool> A_0) { showGridlines = A_0; }
        public System.Nullable<bool> ShowHeaders() { return showHeaders; }
        public void ShowHeaders(System.Nullable<bool> A_0) { showHeaders = A_0; }
        public string Caption() { return caption; }
        public void Caption(string A_0) { caption = A_0; }
        public System.Nullable<bool> IsSelected() { return isSelected; }
        public void IsSelected(System.Nullable<bool> A_0) { isSelected = A_0; }
        public string Comment() { return comment; }
        public void Comment(string A_0) { comment = A_0; }
        public System.Nullable<bool> IsDefault() { return isDefault; }
        public void IsDefault(System.Nullable<bool> A_0) { isDefault = A_0; }
        public System.Nullable<bool> IsVisible() { return isVisible; }
        public void IsVisible(System.Nullable<bool> A_0) { isVisible = A_0; }
        /// <summary>
        /// May return null when no geometry has been assigned.
        /// </summary>
        public RangeBounds2 Geometry() { return geometry; }
        public void Geometry(RangeBounds2 A_0) { geometry = A_0; }
    }
}
