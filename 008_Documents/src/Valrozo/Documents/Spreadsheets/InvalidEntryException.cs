/*
 * Thrown when directory or sector data fails a bounds or size check.
 */
namespace Valrozo.Documents.Spreadsheets
{
	internal class InvalidEntryException : StorageException
	{
		public InvalidEntryException()
		{
		}

		public InvalidEntryException(string message)
			: base(message)
		{
		}
	}
}
