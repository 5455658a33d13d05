/*
 * Groups sheet-level display and protection settings: description, caption and comment text, flags
 * for hidden, locked, printed, border, gridlines, headers, selected, default and visible, and a
 * RangeBounds2 geometry. CellRecord reaches it through its Options property.
 */
using System;
using System.Security.Cryptography;

namespace Valrozo.Documents.Spreadsheets
{
    internal class SheetOptions
    {
        /// <summary>
        /// The three string values, Description, Caption and Comment, may be null or empty; nothing
        /// here checks them.
        /// </summary>
        private string description;
        /// <summary>
        /// IsHidden and IsVisible are separate fields, so setting one leaves the other as it was;
        /// both may be true at once, or both null.
        /// </summary>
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
        private System.Nullable<bool> isVisible;
        /// <summary>
        /// Geometry stores whatever RangeBounds2 it is given, with no check on its bounds.
        /// </summary>
        private RangeBounds2 geometry;

        public string Description { get { return description; } set { description = value; } }
        public System.Nullable<bool> IsHidden { get { return isHidden; } set { isHidden = value; } }
        public System.Nullable<bool> IsLocked { get { return isLocked; } set { isLocked = value; } }
        public System.Nullable<bool> IsPrinted { get { return isPrinted; } set { isPrinted = value; } }
        public System.Nullable<bool> HasBorder { get { return hasBorder; } set { hasBorder = value; } }
        public System.Nullable<bool> ShowGridlines { get { return showGridlines; } set { showGridlines = value; } }
        public System.Nullable<bool> ShowHeaders { get { return showHeaders; } set { showHeaders = value; } }
        public string Caption { get { return caption; } set { caption = value; } }
        public System.Nullable<bool> IsSelected { get { return isSelected; } set { isSelected = value; } }
        public string Comment { get { return comment; } set { comment = value; } }
        public System.Nullable<bool> IsDefault { get { return isDefault; } set { isDefault = value; } }
        public System.Nullable<bool> IsVisible { get { return isVisible; } set { isVisible = value; } }
        public RangeBounds2 Geometry { get { return geometry; } set { geometry = value; } }
    }
}
