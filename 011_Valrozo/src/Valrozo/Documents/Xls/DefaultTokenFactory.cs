/*
 * Provides a token factory whose Create yields a ReferenceToken, and one shared two-way table
 * between five label strings and SheetScope values. ErrorMessages fills the inherited entries
 * table from label to scope and its own Messages table from scope to label, so a lookup works in
 * either direction.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Valrozo.Documents.Xls
{
    class DefaultTokenFactory : UnsupportedTokenFactory
    {
        internal override FormulaToken Create()
        {
            return new ReferenceToken();
        }
    }
    class ErrorMessages : ValueRegistry
    {
        internal Hashtable Messages = new Hashtable((IEqualityComparer)StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Created once when the type is initialized; the constructor is private, so this is the
        /// only instance.
        /// </summary>
        internal static ErrorMessages Instance = new ErrorMessages();

        private ErrorMessages()
        {
            this.entries.Add((object)"drFill", (object)SheetScope.a);
            this.entries.Add((object)"drText", (object)SheetScope.b);
            this.entries.Add((object)"drAxis", (object)SheetScope.c);
            this.entries.Add((object)"drGridline", (object)SheetScope.d);
            this.entries.Add((object)"drEdited", (object)SheetScope.e);
            this.Messages.Add((object)SheetScope.a, (object)"drFill");
            this.Messages.Add((object)SheetScope.b, (object)"drText");
            this.Messages.Add((object)SheetScope.c, (object)"drAxis");
            this.Messages.Add((object)SheetScope.d, (object)"drGridline");
            this.Messages.Add((object)SheetScope.e, (object)"drEdited");
        }

        /// <summary>
        /// Returns null for a scope that is not among the five added.
        /// </summary>
        internal string GetMessage(SheetScope scope)
        {
            return (string)this.Messages[(object)scope];
        }
    }
}
