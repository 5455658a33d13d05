using System;
using System.Security.Cryptography;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// A keyed set of tri-state flags; null in any flag means the value was never given.
    /// </summary>
    internal class FlagEntry
    {
        private System.Nullable<bool> isEnabled;
        private System.Nullable<bool> isDirty;
        /// <summary>
        /// Nothing here enforces uniqueness, so two entries may share a key.
        /// </summary>
        private string key;
        private System.Nullable<bool> isReadOnly;

        public System.Nullable<bool> IsEnabled() { return isEnabled; }
        public void IsEnabled(System.Nullable<bool> A_0) { isEnabled = A_0; }
        public System.Nullable<bool> IsDirty() { return isDirty; }
        public void IsDirty(System.Nullable<bool> A_0) { isDirty = A_0; }
        public string Key() { return key; }
        public void Key(string A_0) { key = A_0; }
        public System.Nullable<bool> IsReadOnly() { return isReadOnly; }
        public void IsReadOnly(System.Nullable<bool> A_0) { isReadOnly = A_0; }
    }
}
