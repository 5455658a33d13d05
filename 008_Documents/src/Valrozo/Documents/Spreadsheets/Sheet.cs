using System;

namespace Valrozo.Documents.Spreadsheets {
    /// <summary>
    /// Abstract class that represents a sheet in a Workbook
    /// </summary>
    public abstract class Sheet {
        /// <summary>Gets / sets the workbook to which the sheet refers to</summary>
        public Workbook Workbook { get; internal set; }
        
        private string _sheetName;
        /// <summary>
        /// Gets / sets name of the sheet. Throws an ArgumentNullException if
        /// the value being set is null or empty.
        /// </summary>
        public virtual string Name {
            get {
                return _sheetName;
            }
            set {
                // Null and empty names are refused here, but a sheet that is never named still
                // returns null from the getter.
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentNullException("value");
                _sheetName = value;
            }
        }

        internal uint? SheetId { get; set; }

        /// <summary>
        /// Gets / sets the state of the sheet. Defaults to null.
        /// For more information see http://msdn.microsoft.com/en-us/library/ee922070(v=office.14).aspx
        /// </summary>
        public virtual SheetStateType? State { get; set; }

        /// <summary>
        /// Hide the sheet. Convenience method for setting the State property to
        /// SheetStateType.Hidden
        /// </summary>
        public virtual void HideSheet() {
            // Sets a fixed state; the overload below accepts null, which clears the state back to
            // the default.
            State = SheetStateType.Hidden;
        }

        /// <summary>
        /// Hide the sheet (or show it). Convenience method for setting the State property.
        /// </summary>
        /// <param name="state">State to set</param>
        public virtual void HideSheet(SheetStateType? state) {
            // Passing null removes any explicit state rather than making the sheet visible by
            // choice.
            State = state;
        }
    }
}
