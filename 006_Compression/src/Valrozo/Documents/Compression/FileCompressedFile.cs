/*
 * Maps the archive library's file operations onto one file on disk. The stored full path is the
 * whole state: existence, size, times and attributes are read from disk on each call. Open
 * failures from System.IO surface as CompressedItemException, with the original kept as the inner
 * exception.
 */
using System;
using System.IO;

namespace Valrozo.Documents.Compression
{
	/// <summary>
	/// A file on disk, for example the host file of an archive.
	/// </summary>
	public class FileCompressedFile : CompressedFile
	{
		private string path;

		/// <summary>
		/// Initializes a new instance for the file at the given path; the file need not exist.
		/// </summary>
		public FileCompressedFile(string path)
		{
			if (path == null)
				throw new ArgumentNullException("path");
			if (path.Length == 0)
				throw new ArgumentException("The path cannot be empty.", "path");
			this.path = Path.GetFullPath(path);
		}

		internal override void DoCreate(CompressionJob session)
		{
			if (File.Exists(this.path))
				throw new CompressedItemExistsException("The file already exists.", this);
			// File.Create returns an open stream; closing it at once leaves an empty file and no
			// handle held.
			File.Create(this.path).Close();
		}

		internal override void DoDelete(CompressionJob session)
		{
			if (!File.Exists(this.path))
				throw new CompressedItemNotFoundException("The file does not exist.", this);
			File.Delete(this.path);
		}

		internal override void DoRefresh(CompressionJob session)
		{
		}

		internal override Stream DoOpenRead(CompressionJob session, FileShare share)
		{
			try
			{
				// FileNotFoundException and DirectoryNotFoundException derive from IOException, so
				// a missing file also becomes a CompressedItemException.
				// UnauthorizedAccessException does not derive from it and passes through
				// unwrapped.
				return new FileStream(this.path, FileMode.Open, FileAccess.Read, share);
			}
			catch (IOException ex)
			{
				throw new CompressedItemException("The file could not be opened for reading.", this, ex);
			}
		}

		/// <summary>
		/// Overwriting empties the file; otherwise its bytes stay and are written over in place.
		/// </summary>
		internal override Stream DoOpenWrite(CompressionJob session, bool overwrite, FileShare share)
		{
			try
			{
				// Opened with ReadWrite access rather than write-only, so the returned stream can
				// also be read and sought.
				return new FileStream(this.path, overwrite ? FileMode.Create : FileMode.OpenOrCreate, FileAccess.ReadWrite, share);
			}
			catch (IOException ex)
			{
				throw new CompressedItemException("The file could not be opened for writing.", this, ex);
			}
		}

		internal override bool IsPathRooted(string path)
		{
			return Path.IsPathRooted(path);
		}

		internal override bool IsSameAs(CompressedItem target)
		{
			FileCompressedFile file = target as FileCompressedFile;
			// Exact full-path string match: another FileCompressedFile over the same file, spelled
			// with different letter case, does not match.
			return file != null && file.path == this.path;
		}

		internal override FileAttributes DoAttributes
		{
			get { return File.GetAttributes(this.path); }
			set { File.SetAttributes(this.path, value); }
		}

		internal override DateTime DoCreationDateTime
		{
			get { return File.GetCreationTime(this.path); }
			set { File.SetCreationTime(this.path, value); }
		}

		internal override DateTime DoLastAccessDateTime
		{
			get { return File.GetLastAccessTime(this.path); }
			set { File.SetLastAccessTime(this.path, value); }
		}

		internal override DateTime DoLastWriteDateTime
		{
			get { return File.GetLastWriteTime(this.path); }
			set { File.SetLastWriteTime(this.path, value); }
		}

		internal override bool DoExists { get { return File.Exists(this.path); } }
		internal override string DoFullName { get { return this.path; } }
		internal override bool DoHasAttributes { get { return true; } }
		internal override bool DoHasCreationDateTime { get { return true; } }
		internal override bool DoHasLastAccessDateTime { get { return true; } }
		internal override bool DoHasLastWriteDateTime { get { return true; } }

		/// <summary>
		/// Renaming moves an existing file; the instance then names the new path either way.
		/// </summary>
		internal override string DoName
		{
			get { return Path.GetFileName(this.path); }
			set
			{
				string target = Path.Combine(Path.GetDirectoryName(this.path), value);
				if (File.Exists(this.path))
					File.Move(this.path, target);
				this.path = target;
			}
		}

		internal override CompressedDirectory DoParentFolder
		{
			// Built from the stored path each time, so the parent folder need not exist.
			get { return new FileCompressedDirectory(Path.GetDirectoryName(this.path)); }
		}

		internal override CompressedDirectory DoRootFolder
		{
			get { return new FileCompressedDirectory(Path.GetPathRoot(this.path)); }
		}

		internal override long DoSize
		{
			// A missing file reports size 0 rather than throwing.
			get { return File.Exists(this.path) ? new FileInfo(this.path).Length : 0L; }
		}
	}
}
