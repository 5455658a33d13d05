namespace Valrozo.Documents.Compression.GZip
{
	using System;
	using System.IO;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Represents the only entry of a GZIP archive; every member reopens the entry through the
	/// handler by fullPath and disposes that handle before returning.
	/// </summary>
	public sealed class GZipFile : CompressedFile
	{
		private string fullPath;
		private ArchiveHandler2 handler;

		/// <summary>
		/// Get or set the comment of the file.
		/// May be an empty string or a <see langword="null"/> reference.
		/// </summary>
		public string Comment
		{
			get
			{
				string result;
				try
				{
					EntryHandle item = this.handler.a(fullPath);
					try
					{
						result = item.Accessor().Name;
					}
					finally
					{
						if (item != null)
						{
							((IDisposable)item).Dispose();
						}
					}
					return result;
				}
				catch (Exception ex)
				{
					throw TranslateException(ex);
				}
			}
			set
			{
				try
				{
					if (value == null)
					{
						value = string.Empty;
					}
					EntryHandle item = this.handler.a(fullPath);
					try
					{
						item.Accessor().GetParentPath(value);
					}
					finally
					{
						if (item != null)
						{
							((IDisposable)item).Dispose();
						}
					}
				}
				catch (Exception ex)
				{
					throw TranslateException(ex);
				}
			}
		}

		/// <summary>
		/// Get the extra header of the file.
		/// May not be <see langword="null"/>.
		/// </summary>
		public byte[] ExtraHeader
		{
			get
			{
				byte[] value = null;
				byte[] result = null;
				try
				{
					EntryHandle item = this.handler.a(fullPath);
					try
					{
						value = item.Accessor().Extra;
						if (value == null)
						{
							return new byte[0];
						}
						result = (byte[])value.Clone();
					}
					finally
					{
						if (item != null)
						{
							((IDisposable)item).Dispose();
						}
					}
					return result;
				}
				catch (Exception ex)
				{
					throw TranslateException(ex);
				}
			}
		}

		/// <exception cref="T:System.ArgumentException">
		/// <paramref name="fullName"/> contains no path or only a root path.
		/// </exception>
		/// <exception cref="T:System.ArgumentNullException">
		/// <paramref name="gzipFile"/> is <see langword="null"/>.-or-
		/// <paramref name="fullName"/> is <see langword="null"/>.
		/// </exception>
		public GZipFile(CompressedFile gzipFile, string fullName)
		{
			// Set before any check so the field is never null, even if validation below throws.
			this.fullPath = string.Empty;
			if (gzipFile == null)
			{
				throw new ArgumentNullException("gzipFile");
			}
			if (fullName == null)
			{
				throw new ArgumentNullException("fullName");
			}
			if (fullName.Length == 0)
			{
				throw new ArgumentException("The fullName cannot be empty.", "fullName");
			}
			// Alternate separators are normalized first, so "a/b" and "a\b" are both rejected as
			// subfolders below.
			string text = fullName.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
			// Leading separators are dropped so "\name" and "name" give the same entry; a string
			// of only separators becomes empty and fails the next check.
			fullName = text.TrimStart(Path.DirectorySeparatorChar);
			if (fullName.Length == 0)
			{
				throw new ArgumentException("The fullName must contain a filename.", "fullName");
			}
			if (fullName.IndexOf(Path.DirectorySeparatorChar) != -1)
			{
				throw new ArgumentException("A GZIP archive does not support subfolders.", "fullName");
			}
			try
			{
				this.handler = ArchiveHandler2.a((CompressionJob)null, gzipFile);
				// Stored with one leading separator, which DoName relies on when it strips the
				// first character; for example "data.txt" becomes "\data.txt".
				this.fullPath = Path.DirectorySeparatorChar + fullName;
			}
			catch (Exception ex)
			{
				throw TranslateException(ex, gzipFile);
			}
		}

		/// <exception cref="T:System.ArgumentNullException">
		/// <paramref name="gzipFile"/> is <see langword="null"/>.
		/// </exception>
		public GZipFile(CompressedFile gzipFile)
		{
			this.fullPath = string.Empty;
			if (gzipFile == null)
			{
				throw new ArgumentNullException("gzipFile");
			}
			try
			{
				this.handler = ArchiveHandler2.a((CompressionJob)null, gzipFile);
			}
			catch (Exception ex)
			{
				throw TranslateException(ex, gzipFile);
			}
			// With no name given, the path is taken from the entry already in the archive rather
			// than built from input.
			EntryHandle item = this.handler.c(true);
			try
			{
				this.fullPath = item.Target().FullPath;
			}
			finally
			{
				if (item != null)
				{
					((IDisposable)item).Dispose();
				}
			}
		}

		internal GZipFile(ArchiveHandler2 handler, string fullName)
		{
			this.fullPath = string.Empty;
			if (handler == null)
			{
				throw new ArgumentNullException("handler");
			}
			if (fullName == null)
			{
				throw new ArgumentNullException("fullName");
			}
			if (fullName.Length == 0)
			{
				throw new ArgumentException("The fullName cannot be empty.", "fullName");
			}
			try
			{
				// Refreshes the supplied handler before it is kept, so a failure surfaces here as
				// a translated exception tied to the host file.
				handler.c(null);
			}
			catch (Exception ex)
			{
				throw TranslateException(ex, handler.HostFile());
			}
			this.handler = handler;
			// Unlike the public constructors, this name is kept exactly as passed, without
			// separator normalization or a subfolder check.
			this.fullPath = fullName;
		}

		/// <exception cref="T:System.ArgumentException">
		/// <paramref name="fullName"/> contains no path or only a root path.
		/// </exception>
		/// <exception cref="T:System.ArgumentNullException">
		/// <paramref name="events"/> is <see langword="null"/>.-or-
		/// <paramref name="gzipFile"/> is <see langword="null"/>.-or-
		/// <paramref name="fullName"/> is <see langword="null"/>.
		/// </exception>
		internal GZipFile(ArchiveEvents events, object state, CompressedFile gzipFile, string fullName)
		{
			this.fullPath = string.Empty;
			if (events == null)
			{
				throw new ArgumentNullException("events");
			}
			if (gzipFile == null)
			{
				throw new ArgumentNullException("gzipFile");
			}
			if (fullName == null)
			{
				throw new ArgumentNullException("fullName");
			}
			if (fullName.Length == 0)
			{
				throw new ArgumentException("The fullName cannot be empty.", "fullName");
			}
			string input = fullName.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
			fullName = input.TrimStart(Path.DirectorySeparatorChar);
			if (fullName.Length == 0)
			{
				throw new ArgumentException("The fullName must contain a filename.", "fullName");
			}
			if (fullName.IndexOf(Path.DirectorySeparatorChar) != -1)
			{
				throw new ArgumentException("A GZIP archive does not support subfolders. The fullName cannot contain a path.", "fullName");
			}
			// The job is created before the handler so the handler is bound to the caller's events
			// and state.
			CompressionJob job = events.a(this, state);
			try
			{
				this.handler = ArchiveHandler2.a(job, gzipFile);
				this.fullPath = Path.DirectorySeparatorChar + fullName;
			}
			catch (Exception ex)
			{
				throw TranslateException(ex, gzipFile);
			}
		}

		/// <exception cref="T:System.ArgumentNullException">
		/// <paramref name="events"/> is <see langword="null"/>.-or-
		/// <paramref name="gzipFile"/> is <see langword="null"/>.
		/// </exception>
		internal GZipFile(ArchiveEvents events, object state, CompressedFile gzipFile)
		{
			this.fullPath = string.Empty;
			if (events == null)
			{
				throw new ArgumentNullException("events");
			}
			if (gzipFile == null)
			{
				throw new ArgumentNullException("gzipFile");
			}
			CompressionJob job = events.a(this, state);
			try
			{
				this.handler = ArchiveHandler2.a(job, gzipFile);
			}
			catch (Exception ex)
			{
				throw TranslateException(ex, gzipFile);
			}
			EntryHandle item = this.handler.c(true);
			try
			{
				this.fullPath = item.Target().FullPath;
			}
			finally
			{
				if (item != null)
				{
					((IDisposable)item).Dispose();
				}
			}
		}

		/// <summary>
		/// Copy properties from the source item. 
		/// </summary>
		internal override void DoApplyPropertiesFrom(CompressionJob session, CompressedItem sourceItem)
		{
			// DateTime.MinValue is treated as "no time", so it is not copied onto the entry.
			if (sourceItem.HasLastWriteDateTime && sourceItem.LastWriteDateTime != DateTime.MinValue)
			{
				try
				{
					base.LastWriteDateTime = sourceItem.LastWriteDateTime;
				}
				catch (CompressedItemException)
				{
				}
			}
		}

		internal override void DoApplyPropertiesTo(CompressionJob session, CompressedItem targetItem)
		{
		}

		internal override void DoCreate(CompressionJob session)
		{
			try
			{
				EntryHandle item = this.handler.a(fullPath);
				try
				{
					// Creation is refused if the entry already exists, rather than replacing it.
					if (item.Target().IsCreated)
					{
						throw new CompressedItemExistsException("The file already exists.", this);
					}
					item.Target().Create();
				}
				finally
				{
					if (item != null)
					{
						((IDisposable)item).Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				throw TranslateException(ex);
			}
		}

		internal override void DoDelete(CompressionJob session)
		{
			try
			{
				EntryHandle item = this.handler.a(fullPath);
				try
				{
					// Deleting a missing entry is reported as not found instead of being silently
					// ignored.
					if (!item.Target().IsCreated)
					{
						throw new CompressedItemNotFoundException("The file does not exist.", this);
					}
					item.Target().Delete();
				}
				finally
				{
					if (item != null)
					{
						((IDisposable)item).Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				throw TranslateException(ex);
			}
		}

		internal override Stream DoOpenRead(CompressionJob session, FileShare share)
		{
			Stream result;
			try
			{
				EntryHandle item = this.handler.a(fullPath);
				try
				{
					result = item.Accessor().OpenRead(session, share);
				}
				finally
				{
					if (item != null)
					{
						((IDisposable)item).Dispose();
					}
				}
				return result;
			}
			catch (Exception ex)
			{
				throw TranslateException(ex);
			}
		}

		internal override Stream DoOpenWrite(CompressionJob session, bool overwrite, FileShare share)
		{
			// A GZIP entry can only be rewritten whole, so appending is refused before the archive
			// is touched.
			if (!overwrite)
			{
				throw new CompressedItemException("Cannot open a GZipFile for appending.", this);
			}
			// Writing needs exclusive access; any sharing mode is refused up front.
			if (share != FileShare.None)
			{
				throw new CompressedItemException("Cannot open a GZipFile for writing with sharing.", this);
			}
			Stream result;
			try
			{
				EntryHandle item = this.handler.a(fullPath);
				try
				{
					// The stream is returned after the handle is disposed, so the stream must not
					// depend on the handle staying open.
					result = item.Target().OpenWrite(session);
				}
				finally
				{
					if (item != null)
					{
						((IDisposable)item).Dispose();
					}
				}
				return result;
			}
			catch (Exception ex)
			{
				throw TranslateException(ex);
			}
		}

		internal override void DoRefresh(CompressionJob session)
		{
			try
			{
				this.handler.c(session);
			}
			catch (Exception ex)
			{
				throw TranslateException(ex);
			}
		}

		/// <summary>
		/// Does not throw an exception.
		/// </summary>
		internal override bool IsPathRooted(string path)
		{
			return path.StartsWith(Path.DirectorySeparatorChar.ToString());
		}

		/// <summary>
		/// Does not throw an exception.
		/// </summary>
		internal override bool IsSameAs(CompressedItem target)
		{
			GZipFile gZipFile = target as GZipFile;
			if (gZipFile == null)
			{
				return false;
			}
			// Reference comparison: two objects are the same entry only when they share one
			// handler instance and the same full name.
			if ((object)gZipFile.handler != (object)handler)
			{
				return false;
			}
			return gZipFile.FullName == base.FullName;
		}

		/// <summary>
		/// Library exceptions keep their type and get this item attached if they had none;
		/// NotSupportedException becomes an item error; non-critical exceptions pass through
		/// unchanged; anything else is wrapped as a storage error.
		/// </summary>
		private Exception TranslateException(Exception exception)
		{
			CompressionException ex = exception as CompressionException;
			if (ex != null)
			{
				if (ex.Item == null)
				{
					ex.Item = this;
				}
				return ex;
			}
			if (exception is NotSupportedException)
			{
				return new CompressedItemException(this, exception);
			}
			if (ExceptionClassifier.IsNonCritical(exception))
			{
				return exception;
			}
			return new StorageException(this, exception);
		}

		/// <summary>
		/// Same mapping as above, but attaches the given host file; used where this item may not be
		/// fully built yet.
		/// </summary>
		private Exception TranslateException(Exception exception, CompressedFile file)
		{
			CompressionException ex = exception as CompressionException;
			if (ex != null)
			{
				if (ex.Item == null)
				{
					ex.Item = file;
				}
				return ex;
			}
			if (exception is NotSupportedException)
			{
				return new CompressedItemException(file, exception);
			}
			if (ExceptionClassifier.IsNonCritical(exception))
			{
				return exception;
			}
			return new StorageException(file, exception);
		}

		/// <summary>
		/// Get or set the attributes of a file or folder.
		/// Returns one or a combination of <see cref="T:System.IO.FileAttributes"/> values.
		/// </summary>
		/// <exception cref="T:Valrozo.Documents.Compression.CompressedItemException">
		/// Cannot set attributes for a file in a GZIP archive.
		/// </exception>
		/// <seealso cref="T:Valrozo.Documents.Compression.CompressedItemException"/>
		internal override FileAttributes DoAttributes
		{
			get
			{
				// Attributes are not stored for a GZIP entry, so reads always report Normal and
				// writes throw.
				return FileAttributes.Normal;
			}
			set
			{
				throw new CompressedItemException("A GZipFile does not support attributes.", this);
			}
		}

		/// <summary>
		/// Get or set the creation date and time of the file or folder in local time.
		/// Throws an exception if not supported.
		/// </summary>
		/// <exception cref="T:Valrozo.Documents.Compression.CompressedItemException">
		/// Cannot set the CreationDateTime for an entry in a GZIP archive.
		/// </exception>
		/// <seealso cref="T:Valrozo.Documents.Compression.CompressedItemException"/>
		internal override DateTime DoCreationDateTime
		{
			get
			{
				// MinValue stands for "no creation time", matching DoHasCreationDateTime returning
				// false.
				return DateTime.MinValue;
			}
			set
			{
				throw new CompressedItemException("A GZipFile does not support a CreationDateTime.", this);
			}
		}

		/// <summary>
		/// Determine whether a file or directory exists.
		/// </summary>
		internal override bool DoExists
		{
			get
			{
				bool result;
				try
				{
					EntryHandle item = this.handler.a(fullPath);
					try
					{
						result = item.Target().IsCreated;
					}
					finally
					{
						if (item != null)
						{
							((IDisposable)item).Dispose();
						}
					}
					return result;
				}
				catch (Exception ex)
				{
					throw TranslateException(ex);
				}
			}
		}

		/// <summary>
		/// Get the fully qualified name of a file or directory.
		/// </summary>
		internal override string DoFullName
		{
			get
			{
				return fullPath;
			}
		}

		/// <summary>
		/// Get whether the file or folder has defined attributes.
		/// </summary>
		internal override bool DoHasAttributes
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Get whether the file or folder has defined creation time.
		/// </summary>
		internal override bool DoHasCreationDateTime
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Get whether the file or folder has defined last access time.
		/// </summary>
		internal override bool DoHasLastAccessDateTime
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Get whether the file or folder has defined last write time.
		/// </summary>
		internal override bool DoHasLastWriteDateTime
		{
			get
			{
				// Only the last write time is stored for an entry, so this is the only date
				// reported as defined.
				return true;
			}
		}

		/// <summary>
		/// Get or set the last access date and time of the file or folder in local time.
		/// Throws an exception if not supported.
		/// </summary>
		/// <exception cref="T:Valrozo.Documents.Compression.CompressedItemException">
		/// Cannot set the LastAccessDateTime for an entry in a GZIP archive.
		/// </exception>
		/// <seealso cref="T:Valrozo.Documents.Compression.CompressedItemException"/>
		internal override DateTime DoLastAccessDateTime
		{
			get
			{
				return DateTime.MinValue;
			}
			set
			{
				throw new CompressedItemException("A GZipFile does not support a LastAccessDateTime.", this);
			}
		}

		/// <summary>
		/// Get or set the last write date and time of the file or folder in local time.
		/// </summary>
		internal override DateTime DoLastWriteDateTime
		{
			get
			{
				DateTime result;
				try
				{
					EntryHandle item = this.handler.a(fullPath);
					try
					{
						result = item.Accessor().ModifiedTime;
					}
					finally
					{
						if (item != null)
						{
							((IDisposable)item).Dispose();
						}
					}
					return result;
				}
				catch (Exception ex)
				{
					throw TranslateException(ex);
				}
			}
			set
			{
				try
				{
					EntryHandle item = this.handler.a(fullPath);
					try
					{
						item.Accessor().ModifiedTime = value;
					}
					finally
					{
						if (item != null)
						{
							((IDisposable)item).Dispose();
						}
					}
				}
				catch (Exception ex)
				{
					throw TranslateException(ex);
				}
			}
		}

		/// <summary>
		/// Get or set the name of the file or directory.
		/// </summary>
		internal override string DoName
		{
			get
			{
				// Drops the single leading separator added by the constructors, for example
				// "\data.txt" gives "data.txt".
				return fullPath.Substring(1);
			}
			set
			{
				try
				{
					EntryHandle item = this.handler.a(fullPath);
					try
					{
						// The new name is appended to the entry's current prefix, so the leading
						// separator is kept.
						string text = item.Target().ParentPath + value;
						item.Target().Attach(text);
						// Updated only after the rename succeeds, so a failed rename leaves
						// fullPath pointing at the old entry.
						fullPath = text;
					}
					finally
					{
						if (item != null)
						{
							((IDisposable)item).Dispose();
						}
					}
				}
				catch (Exception ex)
				{
					throw TranslateException(ex);
				}
			}
		}

		/// <summary>
		/// Get the parent folder of the file or folder.
		/// Can be null if the file or folder has no parent.
		/// </summary>
		internal override CompressedDirectory DoParentFolder
		{
			get
			{
				// The archive root is the only parent, since GZIP entries cannot sit in
				// subfolders.
				return RootFolder_;
			}
		}

		/// <summary>
		/// Get the root folder of the hierarchy the file or folder is part of.
		/// Always returns a an instance of the CompressedDirectory class even if the
		/// file or folder represents the root of the hierarchy.
		/// </summary>
		internal override CompressedDirectory DoRootFolder
		{
			get
			{
				// A new archive object is made on each call, so callers should not rely on
				// reference equality between results.
				return new GZipArchive(handler);
			}
		}

		/// <summary>
		/// Get the size of the file, or 0 if it is a folder.
		/// </summary>
		internal override long DoSize
		{
			get
			{
				long value;
				try
				{
					EntryHandle item = this.handler.a(fullPath);
					try
					{
						value = item.Accessor().Size;
					}
					finally
					{
						if (item != null)
						{
							((IDisposable)item).Dispose();
						}
					}
					return value;
				}
				catch (Exception ex)
				{
					throw TranslateException(ex);
				}
			}
		}

		/// <summary>
		/// Get the file that hosts the instance.
		/// </summary>
		internal override CompressedFile HostFile_
		{
			get
			{
				return handler.HostFile();
			}
		}

		/// <summary>
		/// Get or set whether this file is a text file.
		/// </summary>
		public bool IsTextFile
		{
			get
			{
				bool result;
				try
				{
					EntryHandle item = this.handler.a(fullPath);
					try
					{
						result = item.Accessor().IsEncrypted;
					}
					finally
					{
						if (item != null)
						{
							((IDisposable)item).Dispose();
						}
					}
					return result;
				}
				catch (Exception ex)
				{
					throw TranslateException(ex);
				}
			}
			set
			{
				try
				{
					EntryHandle item = this.handler.a(fullPath);
					try
					{
						item.Accessor().IsEncrypted = value;
					}
					finally
					{
						if (item != null)
						{
							((IDisposable)item).Dispose();
						}
					}
				}
				catch (Exception ex)
				{
					throw TranslateException(ex);
				}
			}
		}
	}
}
