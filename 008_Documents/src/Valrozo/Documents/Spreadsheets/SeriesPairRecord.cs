/*
 * Holds a Kind word and two EntryListRecord2 token lists, tagged with field ids 0 to 2.
 */
namespace Valrozo.Documents.Spreadsheets
{
	internal class SeriesPairRecord : SizedRecord
	{
		public SeriesPairRecord(RecordReader reader) : base(reader)
		{
		}

		[FieldId(0UL)]
		public BitField Kind;

		[FieldId(1UL)]
		public EntryListRecord2 First;

		[FieldId(2UL)]
		public EntryListRecord2 Second;
	}
}
