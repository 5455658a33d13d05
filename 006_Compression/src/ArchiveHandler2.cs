using System;
using System.Collections;
using System.IO;
using Valrozo.Documents.Compression;
using Valrozo.Documents.Compression.GZip;

/// <summary>
/// Handler of a gzip archive: one entry, named after the name stored in its header.
/// </summary>
internal class ArchiveHandler2 : ArchiveHandler
{
	/// <summary>
	/// Whether reading an archive inflates its data to find the end of the entry, its CRC-32 and
	/// its size, rather than taking the rest of the file as the entry.
	/// </summary>
	private static bool scanEntries = true;

	private ArchiveHandler2(CompressedFile file) : base(file)
	{
	}

	/// <summary>
	/// The handler of the gzip archive stored in the file.
	/// </summary>
	public static ArchiveHandler2 a(CompressionJob job, CompressedFile file)
	{
		ArchiveHandler2 handler = new ArchiveHandler2(file);
		handler.Load();
		return handler;
	}

	public static bool a()
	{
		return scanEntries;
	}

	protected override CompressedFolder NewStorage(CompressedFile storageFile)
	{
		return new CompressedFileBlockReader(this, storageFile);
	}

	protected override ArchiveItem NewRoot()
	{
		return new EntryAccessor(this);
	}

	protected override ArchiveItem NewItem(StorageItem header)
	{
		// A header without a stored name gets the name of the archive file less its extension,
		// as gunzip does.
		if (header.Key.Length == 0)
			header.Key = Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(this.HostFile().Name);
		return new EntryAccessor(this, (GZipItem)header);
	}

	protected override ArchiveItem NewItem(string fullName)
	{
		return new EntryAccessor(this, fullName, false);
	}

	/// <summary>
	/// A handle to the entry of the full name.
	/// </summary>
	public EntryHandle a(string fullName)
	{
		return new EntryHandle((EntryAccessor)this.b(fullName, false));
	}

	/// <summary>
	/// A handle to the entry of the archive; an archive without one gets a new entry named after
	/// the archive file, created when create is true.
	/// </summary>
	public EntryHandle c(bool create)
	{
		this.UpdateBegin();
		try
		{
			ArrayList entries = new ArrayList();
			this.Root().CollectChildren(entries, true);
			if (entries.Count > 0)
				return new EntryHandle((EntryAccessor)entries[0]);
			string name = Path.GetFileNameWithoutExtension(this.HostFile().Name);
			return new EntryHandle((EntryAccessor)this.b(Path.DirectorySeparatorChar + name, create));
		}
		finally
		{
			this.UpdateEnd();
		}
	}

	/// <summary>
	/// Reads the archive file again.
	/// </summary>
	public void c(CompressionJob job)
	{
		this.Load();
	}
}
