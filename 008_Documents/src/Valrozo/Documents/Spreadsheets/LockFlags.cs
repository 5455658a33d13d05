/*
 * Pairs two nullable lock settings, for text and for aspect, each of which can be true, false or
 * null when unset.
 */
using System;
using System.Security.Cryptography;

namespace Valrozo.Documents.Spreadsheets
{
    internal class LockFlags
    {

        private System.Nullable<bool> lockText;
        private System.Nullable<bool> lockAspect;

        public System.Nullable<bool> LockText { get { return lockText; } set { lockText = value; } }
        public System.Nullable<bool> LockAspect { get { return lockAspect; } set { lockAspect = value; } }
    }
}
