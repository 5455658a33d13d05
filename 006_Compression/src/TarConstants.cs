using System;
using System.IO;
using Valrozo.Documents.Compression;

/// <summary>
/// Handler of a tar archive: its entries and folders by full path over an
/// <see cref="EntrySource"/> of 512-byte blocks. It is also the batch target of its items.
/// </summary>
internal class TarConstants : ArchiveHandler, IBatchUpdateable
{
	public const int BlockSize = 512;

	private static bool ignoreEndingHeaders;

	public TarConstants(CompressionJob job, CompressedFile file) : base(file)
	{
		this.Load();
	}

	/// <summary>
	/// Whether reading goes on past the zero blocks that end an archive.
	/// </summary>
	public static bool GetIgnoreEndingHeaders()
	{
		return ignoreEndingHeaders;
	}

	public static void SetIgnoreEndingHeaders(bool value)
	{
		ignoreEndingHeaders = value;
	}

	protected override CompressedFolder NewStorage(CompressedFile storageFile)
	{
		return new EntrySource(this, storageFile);
	}

	protected override ArchiveItem NewRoot()
	{
		return new ArchiveNode(this);
	}

	protected override ArchiveItem NewItem(StorageItem header)
	{
		return new ArchiveNode(this, (TarHeader)header);
	}

	protected override ArchiveItem NewItem(string fullName)
	{
		return new ArchiveNode(this, fullName, false);
	}

	/// <summary>
	/// A handle to the item of the full name.
	/// </summary>
	public ArchiveItemWrapper a(string fullName)
	{
		return new ArchiveItemWrapper((ArchiveNode)this.b(fullName, false));
	}

	void IBatchUpdateable.BeginUpdate()
	{
		this.BeginUpdate((CompressionJob)null);
	}

	void IBatchUpdateable.EndUpdate()
	{
		this.EndUpdate((CompressionJob)null);
	}

	void IBatchUpdateable.BeginUpdate(ArchiveEvents events, object userData)
	{
		this.BeginUpdate(events.CreateJob(null, userData));
	}

	void IBatchUpdateable.EndUpdate(ArchiveEvents events, object userData)
	{
		this.EndUpdate(events.CreateJob(null, userData));
	}
}
