using System;
using System.Collections;
using System.IO;
using System.Threading;
using Valrozo.Documents.Compression;

/// <summary>
/// Owns the items of one archive file: their tree by full path, the storage that holds their
/// bytes and the lock that guards both. UpdateBegin and UpdateEnd nest; when the outermost
/// UpdateEnd finds changes and no batch update is open, the storage is saved.
/// </summary>
internal abstract class ArchiveHandler
{
	private static CompressedDirectory defaultTempFolder;

	private readonly object sync = new object();
	private readonly Hashtable items = new Hashtable();
	private CompressedFile file;
	private CompressedFolder storage;
	private CompressedDirectory tempFolder;
	private int lockCount;
	private int batchCount;
	private bool changed;

	protected ArchiveHandler(CompressedFile file)
	{
		if (file == null)
			throw new ArgumentNullException("file");
		this.file = file;
	}

	/// <summary>A storage of this archive format over the given file.</summary>
	protected abstract CompressedFolder NewStorage(CompressedFile storageFile);

	/// <summary>The hidden root item.</summary>
	protected abstract ArchiveItem NewRoot();

	/// <summary>The item of a header read from the archive.</summary>
	protected abstract ArchiveItem NewItem(StorageItem header);

	/// <summary>An item that does not exist yet.</summary>
	protected abstract ArchiveItem NewItem(string fullName);

	/// <summary>
	/// Reads the items of the archive file again.
	/// </summary>
	protected void Load()
	{
		this.UpdateBegin();
		try
		{
			if (this.storage != null)
				this.storage.CloseAll();
			this.items.Clear();
			this.changed = false;
			this.storage = this.NewStorage(this.file);
			ArchiveItem root = this.NewRoot();
			this.items[root.FullPath] = root;
			if (this.file.Exists && this.file.Size != 0L)
			{
				Stream stream = this.file.OpenRead(FileShare.Read);
				try
				{
					if (!stream.CanSeek)
						stream = new BufferedSeekStream(stream);
					this.storage.ReadAllItems(stream);
				}
				finally
				{
					stream.Close();
				}
			}
		}
		finally
		{
			this.UpdateEnd();
		}
	}

	public CompressedFile HostFile()
	{
		return this.file;
	}

	public CompressedFolder Storage()
	{
		return this.storage;
	}

	protected ArchiveItem Root()
	{
		return (ArchiveItem)this.items[Path.DirectorySeparatorChar.ToString()];
	}

	#region Lock

	public void UpdateBegin()
	{
		Monitor.Enter(this.sync);
		this.lockCount++;
	}

	public void UpdateEnd()
	{
		try
		{
			if (this.lockCount == 1)
			{
				if (this.changed && this.batchCount == 0)
					this.Save();
				if (this.storage != null)
					this.storage.CloseAll();
			}
		}
		finally
		{
			this.lockCount--;
			Monitor.Exit(this.sync);
		}
	}

	public IDisposable UpdateZone()
	{
		return new Zone(this);
	}

	private sealed class Zone : IDisposable
	{
		private ArchiveHandler owner;

		public Zone(ArchiveHandler owner)
		{
			this.owner = owner;
			owner.UpdateBegin();
		}

		public void Dispose()
		{
			if (this.owner != null)
			{
				this.owner.UpdateEnd();
				this.owner = null;
			}
		}
	}

	#endregion

	#region Batch updates

	public void BeginUpdate(CompressionJob job)
	{
		lock (this.sync)
		{
			this.batchCount++;
		}
	}

	public void EndUpdate(CompressionJob job)
	{
		this.UpdateBegin();
		try
		{
			if (this.batchCount == 0)
				throw new StorageException("EndUpdate was called without BeginUpdate.");
			this.batchCount--;
		}
		finally
		{
			this.UpdateEnd();
		}
	}

	private void Save()
	{
		this.changed = false;
		try
		{
			this.storage.Save();
		}
		finally
		{
			this.storage.DeleteQueuedChildren();
		}
	}

	public void NotifyChanged()
	{
		this.changed = true;
	}

	#endregion

	#region Items

	/// <summary>
	/// Registers the item of a header read by the storage.
	/// </summary>
	public void UpdateCounter(StorageItem header)
	{
		this.Register(this.NewItem(header));
	}

	private void Register(ArchiveItem item)
	{
		this.items[item.FullPath] = item;
		this.b(item.ParentPath, false).AddChild(item);
	}

	/// <summary>
	/// Whether an existing item has the full name.
	/// </summary>
	public bool b(string fullName)
	{
		ArchiveItem item = this.items[fullName] as ArchiveItem;
		return item != null && item.IsCreated;
	}

	/// <summary>
	/// The item of the full name; one that is not in the archive yet is made, and created when
	/// create is true.
	/// </summary>
	public ArchiveItem b(string fullName, bool create)
	{
		this.UpdateBegin();
		try
		{
			ArchiveItem item = this.items[fullName] as ArchiveItem;
			if (item == null)
			{
				item = this.NewItem(fullName);
				this.Register(item);
			}
			if (create && !item.IsCreated)
				item.Create();
			return item;
		}
		finally
		{
			this.UpdateEnd();
		}
	}

	/// <summary>
	/// Files an item under its new full name.
	/// </summary>
	public void a(ArchiveItem item, string oldName, string newName)
	{
		this.items.Remove(oldName);
		this.items[newName] = item;
	}

	#endregion

	#region Storage

	/// <summary>
	/// A storage over a new temporary file, for items that cannot be written in place.
	/// </summary>
	public CompressedFolder CreateStorage()
	{
		return this.NewStorage(this.WriteGate().o());
	}

	/// <summary>
	/// The folder of the temporary files.
	/// </summary>
	public CompressedDirectory WriteGate()
	{
		CompressedDirectory folder = this.tempFolder;
		return folder != null ? folder : GetDefaultTempFolder();
	}

	public CompressedDirectory GetTempFolder()
	{
		return this.tempFolder;
	}

	public void SetTempFolder(CompressedDirectory value)
	{
		this.tempFolder = value;
	}

	public static CompressedDirectory GetDefaultTempFolder()
	{
		CompressedDirectory folder = defaultTempFolder;
		return folder != null ? folder : new FileCompressedDirectory(Path.GetTempPath());
	}

	public static void SetDefaultTempFolder(CompressedDirectory value)
	{
		defaultTempFolder = value;
	}

	#endregion
}
