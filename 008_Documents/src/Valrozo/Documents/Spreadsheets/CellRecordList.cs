/*
 * Names List<CellRecord> as its own type, adding no members.
 */
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Valrozo.Documents.Spreadsheets
{
    internal class CellRecordList : System.Collections.Generic.List<CellRecord>
    {
    }
}
