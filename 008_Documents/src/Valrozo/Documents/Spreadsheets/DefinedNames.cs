/*
 * A List of DefinedName entries with an extra Add overload that builds an entry from a name and a
 * reference string.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    public class DefinedNames : List<DefinedName>
    {
        public DefinedNames()
        {
        }

        public void Add(string name, string reference)
        {
            // Both arguments must be non-empty, and even an empty string raises
            // ArgumentNullException. The name is checked first, so Add("", "") reports name. There
            // is no duplicate check, so adding the same name twice gives two entries.
            if (string.IsNullOrEmpty(name)) throw new System.ArgumentNullException("name");
            if (string.IsNullOrEmpty(reference)) throw new System.ArgumentNullException("reference");

            var definedName = new DefinedName();
            definedName.Name = name;
            definedName.Reference = reference;
            base.Add(definedName);
        }
    }
}
