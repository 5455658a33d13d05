using System;
using System.IO;

namespace Valrozo.Documents.Compression.Tar
{
	/// <summary>
	/// Represents a file entry of a tar archive. Every member takes the entry through the
	/// handler by its full name and releases it before returning.
	/// </summary>
	public class TarFile : CompressedFile
	{
		private TarConstants handler;
		private string fullPath;

		internal TarFile(TarConstants handler, string fullPath)
		{
			if (handler == null)
				throw new ArgumentNullException("handler");
			if (fullPath == null)
				throw new ArgumentNullException("fullPath");
			this.handler = handler;
			this.fullPath = fullPath;
		}

		/// <summary>
		/// Gets the offset of the entry's header in the archive.
		/// </summary>
		public long StorageOffset
		{
			get
			{
				using (ArchiveItemWrapper item = this.handler.a(this.fullPath))
					return item.Entry.Storage.Handle().Offset();
			}
		}

		internal override void DoCreate(CompressionJob session)
		{
			using (ArchiveItemWrapper item = this.handler.a(this.fullPath))
			{
				if (item.Entry.IsCreated)
					throw new CompressedItemExistsException("The file already exists.", this);
				item.Entry.Create();
			}
		}

		internal override void DoDelete(CompressionJob session)
		{
			using (ArchiveItemWrapper item = this.handler.a(this.fullPath))
			{
				if (!item.Entry.IsCreated)
					throw new CompressedItemNotFoundException("The file does not exist.", this);
				item.Entry.Delete();
			}
		}

		internal override void DoRefresh(CompressionJob session)
		{
		}

		internal override Stream DoOpenRead(CompressionJob session, FileShare share)
		{
			using (ArchiveItemWrapper item = this.handler.a(this.fullPath))
				return item.Entry.OpenRead(session, share);
		}

		/// <summary>
		/// An entry is always written whole, so appending is refused.
		/// </summary>
		internal override Stream DoOpenWrite(CompressionJob session, bool overwrite, FileShare share)
		{
			if (!overwrite)
				throw new CompressedItemException("Cannot open a TarFile for appending.", this);
			using (ArchiveItemWrapper item = this.handler.a(this.fullPath))
				return item.Entry.OpenWrite(session);
		}

		internal override bool IsPathRooted(string path)
		{
			return path.StartsWith(Path.DirectorySeparatorChar.ToString());
		}

		internal override bool IsSameAs(CompressedItem target)
		{
			TarFile file = target as TarFile;
			return file != null && (object)file.handler == (object)this.handler && file.fullPath == this.fullPath;
		}

		internal override FileAttributes DoAttributes
		{
			get { return FileAttributes.Normal; }
			set { throw new CompressedItemException("A TarFile does not support attributes.", this); }
		}

		internal override DateTime DoCreationDateTime
		{
			get { return DateTime.MinValue; }
			set { throw new CompressedItemException("A TarFile does not support a CreationDateTime.", this); }
		}

		internal override DateTime DoLastAccessDateTime
		{
			get { return DateTime.MinValue; }
			set { throw new CompressedItemException("A TarFile does not support a LastAccessDateTime.", this); }
		}

		internal override DateTime DoLastWriteDateTime
		{
			get
			{
				using (ArchiveItemWrapper item = this.handler.a(this.fullPath))
					return item.Entry.ModifiedTime;
			}
			set
			{
				using (ArchiveItemWrapper item = this.handler.a(this.fullPath))
					item.Entry.ModifiedTime = value;
			}
		}

		internal override bool DoExists
		{
			get
			{
				using (ArchiveItemWrapper item = this.handler.a(this.fullPath))
					return item.Entry.IsCreated;
			}
		}

		internal override string DoFullName { get { return this.fullPath; } }
		internal override bool DoHasAttributes { get { return false; } }
		internal override bool DoHasCreationDateTime { get { return false; } }
		internal override bool DoHasLastAccessDateTime { get { return false; } }
		internal override bool DoHasLastWriteDateTime { get { return true; } }

		internal override string DoName
		{
			get { return Path.GetFileName(this.fullPath); }
			set
			{
				using (ArchiveItemWrapper item = this.handler.a(this.fullPath))
				{
					string text = item.Entry.ParentPath + value;
					item.Entry.Attach(text);
					this.fullPath = text;
				}
			}
		}

		internal override CompressedDirectory DoParentFolder
		{
			get { return new TarDirectory(this.handler, ArchiveItem.GetParentPath(this.fullPath)); }
		}

		internal override CompressedDirectory DoRootFolder
		{
			get { return new TarDirectory(this.handler, Path.DirectorySeparatorChar.ToString()); }
		}

		internal override long DoSize
		{
			get
			{
				using (ArchiveItemWrapper item = this.handler.a(this.fullPath))
					return item.Entry.FileSize;
			}
		}

		internal override CompressedFile HostFile_ { get { return this.handler.i(); } }

		internal override IBatchUpdateable BatchUpdateable { get { return this.handler; } }
	}
}
