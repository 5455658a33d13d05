/*
 * Directory entry list whose GetAt returns null for uint.MaxValue and for any index past the end.
 */
namespace Valrozo.Documents.Spreadsheets
{
	internal class EntryCollection : ItemList<DirectoryEntry>
	{
		internal DirectoryEntry GetAt(uint index)
		{
			if (index != uint.MaxValue && index >= 0 && index < Count)
			{
				return this[(int)index];
			}
			return null;
		}
	}
}
