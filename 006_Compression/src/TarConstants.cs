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

	// The members below serve TarFile and TarDirectory alike: each takes the item of the full
	// name and releases it before returning.

	public long StorageOffset(string fullName)
	{
		using (ArchiveItemWrapper item = this.a(fullName))
			return item.Entry.Storage.Handle().Offset();
	}

	public void Create(CompressedItem owner, string fullName, string kind)
	{
		using (ArchiveItemWrapper item = this.a(fullName))
		{
			if (item.Entry.IsCreated)
				throw new CompressedItemExistsException("The " + kind + " already exists.", owner);
			item.Entry.Create();
		}
	}

	public void Delete(CompressedItem owner, string fullName, string kind)
	{
		using (ArchiveItemWrapper item = this.a(fullName))
		{
			if (!item.Entry.IsCreated)
				throw new CompressedItemNotFoundException("The " + kind + " does not exist.", owner);
			item.Entry.Delete();
		}
	}

	public bool Exists(string fullName)
	{
		using (ArchiveItemWrapper item = this.a(fullName))
			return item.Entry.IsCreated;
	}

	public DateTime GetModifiedTime(string fullName)
	{
		using (ArchiveItemWrapper item = this.a(fullName))
			return item.Entry.ModifiedTime;
	}

	public void SetModifiedTime(string fullName, DateTime value)
	{
		using (ArchiveItemWrapper item = this.a(fullName))
			item.Entry.ModifiedTime = value;
	}

	/// <summary>
	/// Gives the item the name (a folder's ends with a separator) in its own folder; returns the new full name.
	/// </summary>
	public string Rename(string fullName, string name)
	{
		using (ArchiveItemWrapper item = this.a(fullName))
		{
			string text = item.Entry.ParentPath + name;
			item.Entry.Attach(text);
			return text;
		}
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
