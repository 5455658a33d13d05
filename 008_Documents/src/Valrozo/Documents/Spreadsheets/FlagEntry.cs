/*
 * Holds a string key with three nullable flags for enabled, dirty and read-only state; each flag
 * has its own field, so setting one never changes another.
 */
using System;
using System.Security.Cryptography;

namespace Valrozo.Documents.Spreadsheets
{
    internal class FlagEntry
    {
        /// <summary>
        /// Null means unset, which stays distinct from false.
        /// </summary>
        private System.Nullable<bool> isEnabled;
        private System.Nullable<bool> isDirty;
        private string key;
        private System.Nullable<bool> isReadOnly;

        public System.Nullable<bool> IsEnabled { get { return isEnabled; } set { isEnabled = value; } }
        public System.Nullable<bool> IsDirty { get { return isDirty; } set { isDirty = value; } }
        public string Key { get { return key; } set { key = value; } }
        public System.Nullable<bool> IsReadOnly { get { return isReadOnly; } set { isReadOnly = value; } }
    }
}
