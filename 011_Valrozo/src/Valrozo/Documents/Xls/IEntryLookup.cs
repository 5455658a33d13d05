using System.Reflection;

namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// Entries are looked up by name through GetEntryByName or by position through GetEntry.
    /// </summary>
    [DefaultMember("Item")]
    internal interface IEntryLookup
    {
        /// <summary>
        /// a takes a name and returns the new entry. ContainsKey lets callers check for a
        /// duplicate first.
        /// </summary>
        INameProvider2 a(string name);

        bool ContainsKey(string name);

        int Count
        {
            get;
        }

        [System.Runtime.CompilerServices.SpecialName]
        INameProvider2 GetEntryByName(string name);

        [System.Runtime.CompilerServices.SpecialName]
        INameProvider2 GetEntry(int index);
    }
}
