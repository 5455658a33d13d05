/*
 * Committable stream that knows its directory Entry and owning Storage. Apply passes itself and
 * Entry to Storage.a only when Capacity is zero or less, so both must be set before then.
 */
namespace Valrozo.Documents.Spreadsheets
{
	internal class PropertyStream : CommittableStream, IPrintable
	{
		private DirectoryEntry entry;

		private StorageNode storage;

		public PropertyStream()
		{
		}

		public PropertyStream(int capacity)
			: base(capacity)
		{
		}

		public PropertyStream(byte[] buffer)
			: base(buffer)
		{
		}

		public override void Apply()
		{
			if (base.Capacity <= 0)
			{
				Storage.a(this, Entry);
			}
		}

		public DirectoryEntry Entry
		{
			get
			{
				return entry;
			}
			set
			{
				entry = value;
			}
		}

		public StorageNode Storage
		{
			get
			{
				return storage;
			}
			set
			{
				storage = value;
			}
		}
	}
}
