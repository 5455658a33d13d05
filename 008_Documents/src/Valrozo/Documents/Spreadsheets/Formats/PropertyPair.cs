/*
 * Holds a property id and its value as two UInt32Fields; the constructor only hands the reader to
 * the SizedRecord base.
 */
namespace Valrozo.Documents.Spreadsheets.Formats
{
    internal class PropertyPair : Valrozo.Documents.Spreadsheets.Formats.SizedRecord
    {
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field PropertyId;
        
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field PropertyValue;
        
        public PropertyPair(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) : base(reader)
        {
        }
    }
}
