/*
 * Base exception for this storage code; InvalidEntryException derives from it.
 */
using System;

namespace Valrozo.Documents.Spreadsheets
{
	internal class StorageException : Exception
	{
		public StorageException()
		{
		}

		public StorageException(string message)
			: base(message)
		{
		}
	}
}
