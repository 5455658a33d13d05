/*
 * Maps the archive library's folder operations onto a real directory through System.IO. Every
 * member works straight from the stored full path, so there is no cached state to refresh, and
 * renaming updates that path in place.
 */
using System;
using System.IO;

namespace Valrozo.Documents.Compression
{
	/// <summary>
	/// A folder on disk; the default place of the temporary files of archive updates.
	/// </summary>
	internal class FileCompressedDirectory : CompressedDirectory
	{
		private string path;

		public FileCompressedDirectory(string path)
		{
			if (path == null)
				throw new ArgumentNullException("path");
			// Resolved once to a full path, so a relative path depends on the current directory at
			// construction, and IsSameAs can compare plain strings.
			this.path = Path.GetFullPath(path);
		}

		public override CompressedFile GetFile(string name)
		{
			return new FileCompressedFile(Path.Combine(this.path, name));
		}

		internal override CompressedFile o()
		{
			// Names a new file in this folder from a GUID in N format, which is 32 hex digits,
			// plus .tmp; the file is not created here.
			return this.GetFile(Guid.NewGuid().ToString("N") + ".tmp");
		}

		internal override void DoCreate(CompressionJob session)
		{
			if (Directory.Exists(this.path))
				throw new CompressedItemExistsException("The folder already exists.", this);
			Directory.CreateDirectory(this.path);
		}

		internal override void DoDelete(CompressionJob session)
		{
			if (!Directory.Exists(this.path))
				throw new CompressedItemNotFoundException("The folder does not exist.", this);
			// Deletes recursively, contents included.
			Directory.Delete(this.path, true);
		}

		internal override void DoRefresh(CompressionJob session)
		{
		}

		internal override bool IsPathRooted(string path)
		{
			return Path.IsPathRooted(path);
		}

		internal override bool IsSameAs(CompressedItem target)
		{
			FileCompressedDirectory folder = target as FileCompressedDirectory;
			// Ordinal string comparison of the full paths, so paths that differ only in letter
			// case count as different folders.
			return folder != null && folder.path == this.path;
		}

		internal override FileAttributes DoAttributes
		{
			get { return File.GetAttributes(this.path); }
			set { File.SetAttributes(this.path, value); }
		}

		internal override DateTime DoCreationDateTime
		{
			get { return Directory.GetCreationTime(this.path); }
			set { Directory.SetCreationTime(this.path, value); }
		}

		internal override DateTime DoLastAccessDateTime
		{
			get { return Directory.GetLastAccessTime(this.path); }
			set { Directory.SetLastAccessTime(this.path, value); }
		}

		internal override DateTime DoLastWriteDateTime
		{
			get { return Directory.GetLastWriteTime(this.path); }
			set { Directory.SetLastWriteTime(this.path, value); }
		}

		internal override bool DoExists { get { return Directory.Exists(this.path); } }
		internal override string DoFullName { get { return this.path; } }
		internal override bool DoHasAttributes { get { return true; } }
		internal override bool DoHasCreationDateTime { get { return true; } }
		internal override bool DoHasLastAccessDateTime { get { return true; } }
		internal override bool DoHasLastWriteDateTime { get { return true; } }

		internal override string DoName
		{
			// The trailing separator is trimmed first, so a path ending in a separator still
			// yields the last folder name rather than an empty string.
			get { return Path.GetFileName(this.path.TrimEnd(Path.DirectorySeparatorChar)); }
			set
			{
				string target = Path.Combine(Path.GetDirectoryName(this.path.TrimEnd(Path.DirectorySeparatorChar)), value);
				if (Directory.Exists(this.path))
					Directory.Move(this.path, target);
				this.path = target;
			}
		}

		internal override CompressedDirectory DoParentFolder
		{
			get
			{
				string parent = Path.GetDirectoryName(this.path.TrimEnd(Path.DirectorySeparatorChar));
				// GetDirectoryName returns null for a root, which ends the parent chain with null.
				return parent == null ? null : new FileCompressedDirectory(parent);
			}
		}

		internal override CompressedDirectory DoRootFolder
		{
			get { return new FileCompressedDirectory(Path.GetPathRoot(this.path)); }
		}
	}
}
