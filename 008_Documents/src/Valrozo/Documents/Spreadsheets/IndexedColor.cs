/*
 * Reads exactly like a BitField; the subtype marks color index fields.
 */
namespace Valrozo.Documents.Spreadsheets
{
	internal class IndexedColor : BitField
	{
		public IndexedColor(RecordReader reader) : base(reader)
		{
		}
	}
}
