/*
 * Presents one file entry of a tar archive as a CompressedFile by forwarding each operation to the
 * shared TarConstants handler, keyed by the entry's full path. The object holds only the handler
 * and the path. Existence, size and time are asked of the handler on every call, and renaming
 * replaces the path with the one the handler returns.
 */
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
		public long StorageOffset { get { return this.handler.StorageOffset(this.fullPath); } }

		internal override void DoCreate(CompressionJob session)
		{
			// The handler gets this item, its path and the kind "file", the same argument shape
			// that DoDelete uses.
			this.handler.Create(this, this.fullPath, "file");
		}

		internal override void DoDelete(CompressionJob session)
		{
			this.handler.Delete(this, this.fullPath, "file");
		}

		internal override void DoRefresh(CompressionJob session)
		{
		}

		internal override Stream DoOpenRead(CompressionJob session, FileShare share)
		{
			// The stream is returned before the wrapper is disposed at the end of the using block.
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
			// Unlike in DoOpenRead, the share mode is not passed on here.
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
			// Needs the same handler object and the same path string, so two TarFile objects over
			// different handlers never match.
			return file != null && (object)file.handler == (object)this.handler && file.fullPath == this.fullPath;
		}

		internal override DateTime DoLastWriteDateTime
		{
			get { return this.handler.GetModifiedTime(this.fullPath); }
			set { this.handler.SetModifiedTime(this.fullPath, value); }
		}

		internal override bool DoExists { get { return this.handler.Exists(this.fullPath); } }
		internal override string DoFullName { get { return this.fullPath; } }
		/// <summary>
		/// Only the last write time is exposed; the other time and attribute members are not
		/// overridden in this class.
		/// </summary>
		internal override bool DoHasLastWriteDateTime { get { return true; } }

		internal override string DoName
		{
			get { return Path.GetFileName(this.fullPath); }
			// The handler decides the new full path, and the stored path changes only if Rename
			// returns without throwing.
			set { this.fullPath = this.handler.Rename(this.fullPath, value); }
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

		internal override CompressedFile HostFile_ { get { return this.handler.HostFile(); } }

		/// <summary>
		/// The handler itself serves as the batch-update target.
		/// </summary>
		internal override IBatchUpdateable BatchUpdateable { get { return this.handler; } }
	}
}
