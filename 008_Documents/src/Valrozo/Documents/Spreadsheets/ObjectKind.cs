namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// The object type of a compound-file directory entry.
	/// </summary>
	internal enum ObjectKind : byte
	{
		Empty = 0,
		Storage = 1,
		Stream = 2,
		Root = 5
	}
}
