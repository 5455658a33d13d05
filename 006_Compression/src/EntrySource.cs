using System;
using System.IO;
using Valrozo.Documents.Compression;

/// <summary>
/// Storage of a tar archive: one header block per entry, its data padded to whole blocks, and
/// two zero blocks that end the archive.
/// </summary>
internal class EntrySource : CompressedFolder
{
	public EntrySource(TarConstants handler, CompressedFile file) : base(handler, file)
	{
	}

	protected override StorageItem CreateItem()
	{
		return new TarHeader();
	}

	/// <summary>
	/// A zero block ends the entries, unless ending headers are ignored: then it is skipped.
	/// </summary>
	protected override StorageItem ReadItem(Stream stream, ref bool endOfData)
	{
		StorageItem item = base.ReadItem(stream, ref endOfData);
		if (item != null && ((TarHeader)item).IsEmptyHeader)
		{
			if (!TarConstants.GetIgnoreEndingHeaders())
				endOfData = true;
			return null;
		}
		return item;
	}

	/// <summary>
	/// Writes the end of the archive after the last entry.
	/// </summary>
	protected override void OnLoadStream(Stream destinationStream)
	{
		byte[] end = new byte[TarConstants.BlockSize * 2];
		destinationStream.Write(end, 0, end.Length);
	}
}
