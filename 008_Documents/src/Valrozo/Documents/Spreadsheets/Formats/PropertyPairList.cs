/*
 * Groups a UInt32Field count with a list of PropertyPair entries, each an id and a value; the
 * constructor only passes the reader to the SizedRecord base.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets.Formats
{
    internal class PropertyPairList : Valrozo.Documents.Spreadsheets.Formats.SizedRecord
    {
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field PairCount;
        public System.Collections.Generic.List<Valrozo.Documents.Spreadsheets.Formats.PropertyPair> Pairs;
        
        public PropertyPairList(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) : base(reader)
        {
        }
    }
}
