using System;
using System.Security.Cryptography;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Two independent lock settings; null leaves each lock unspecified.
    /// </summary>
    internal class LockFlags
    {

        private System.Nullable<bool> lockText;
        private System.Nullable<bool> lockAspect;

        public System.Nullable<bool> LockText() { return lockText; }
        public void LockText(System.Nullable<bool> A_0) { lockText = A_0; }
        public System.Nullable<bool> LockAspect() { return lockAspect; }
        public void LockAspect(System.Nullable<bool> A_0) { lockAspect = A_0; }
    }
}
