/*
 * Reads entries from a compressed file as GZipItem objects and sets each entry's data length after
 * the base reader has parsed it.
 */
using System.IO;
using Valrozo.Documents.Compression;

namespace Valrozo.Documents.Compression
{
	internal class CompressedFileBlockReader : CompressedFolder
	{
		public CompressedFileBlockReader(ArchiveHandler2 handler, CompressedFile file) : base(handler, file)
		{
		}

		protected override StorageItem CreateItem()
		{
			return new GZipItem();
		}

		protected override StorageItem ReadItem(System.IO.Stream stream, ref bool sizeResolved)
		{
			StorageItem item;
			item = base.ReadItem(stream, ref sizeResolved);
			if (item == null)
			{
				return null;
			}
			if (ArchiveHandler2.a())
			{
				return item;
			}
			// A size of -1 marks the host size as unknown; otherwise the data length is the file
			// size minus the header, so 1000 with a 10-byte header gives 990.
			if (this.GetHost().HostFile().Size != -1L)
			{
				item.Handle().SetDataLength(this.GetHost().HostFile().Size - item.Handle().HeaderLength());
			}
			else
			{
				item.Handle().SetDataLength(item.WriteFooter(stream));
			}
			// Reached only after a data length has been set.
			sizeResolved = true;
			return item;
		}
	}
}
