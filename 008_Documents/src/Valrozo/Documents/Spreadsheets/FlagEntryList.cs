/*
 * Names List<FlagEntry> as its own type, adding no members.
 */
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Valrozo.Documents.Spreadsheets
{
    internal class FlagEntryList : System.Collections.Generic.List<FlagEntry>
    {
    }
}
