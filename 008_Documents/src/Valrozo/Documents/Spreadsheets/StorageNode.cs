namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// Fills the streams of a storage read from a compound file with their data.
	/// </summary>
	internal class StorageNode
	{
		private CompoundFile file;

		public StorageNode(CompoundFile file)
		{
			this.file = file;
		}

		/// <summary>
		/// Writes the data of the entry into the stream and rewinds it.
		/// </summary>
		public void a(PropertyStream stream, DirectoryEntry entry)
		{
			byte[] data = file.ReadStream(entry);
			stream.Write(data, 0, data.Length);
			stream.Position = 0L;
		}
	}
}
