/*
 * Routes writes to a wrapped compressed file into a temporary file, which replaces the target only
 * when the write stream is closed. DoOpenWrite calls ConstructFile to choose and open the
 * temporary file, then wraps the stream in an ArchiveStream whose close handler commits through
 * Revert(true); setup failures discard through Revert(false). Create, delete, refresh, read and
 * every metadata property go straight to the wrapped file. A lock on m_SyncRoot and a reference
 * count keep construction and revert from interleaving.
 */
using Valrozo.Documents.Compression;

internal class PendingFileWriter : Valrozo.Documents.Compression.CompressedFile {

		#region Fields

		private readonly object m_SyncRoot = new object();
		/// <summary>
		/// Holds the wrapped file's name from before the ".original" suffix was added, so discard
		/// can restore it.
		/// </summary>
		private string m_OriginalName = string.Empty;
		private IBatchUpdateable m_BatchUpdateable;
		private Valrozo.Documents.Compression.CompressedFile m_Item;
		private Valrozo.Documents.Compression.CompressedDirectory m_Parent;
		private Valrozo.Documents.Compression.CompressedFile m_TempFile;
		/// <summary>
		/// Set only when ConstructFile renamed the wrapped file aside and created the temporary
		/// file under its old name; it selects the rename branch in Revert.
		/// </summary>
		private bool m_RenameOriginal;
		/// <summary>
		/// Each ConstructFile call raises this count and each Revert call lowers it; Revert does
		/// its work only when the count is back at zero.
		/// </summary>
		private int m_References;

		#endregion

		#region Implementation of CompressedItem

		public PendingFileWriter(Valrozo.Documents.Compression.CompressedFile matchingFile) : this(matchingFile, null) {
		}

		public PendingFileWriter(Valrozo.Documents.Compression.CompressedFile matchingFile, Valrozo.Documents.Compression.CompressedDirectory parent) {
			if (matchingFile == null) {
				#region Sanity Check

				throw new System.ArgumentNullException("matchingFile");

				#endregion
			}

			m_Item = matchingFile;
			m_Parent = parent;

			try {
				// Reads the non-public BatchUpdateable property of the runtime type by reflection;
				// any exception is swallowed and leaves the field null.
				System.Reflection.PropertyInfo bpi = matchingFile.GetType().GetProperty("BatchUpdateable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
				if (bpi != null) {
					System.Reflection.MethodInfo gm = bpi.GetGetMethod(true);
					if (gm != null) {
						m_BatchUpdateable = gm.Invoke(matchingFile, null) as IBatchUpdateable;
					}
				}
			}
			catch {
			}

			#region Sanity Check

			// When reflection yields nothing, the root folder is used if it implements
			// IBatchUpdateable; otherwise the field stays null.
			if (m_BatchUpdateable == null)
			{
				m_BatchUpdateable = matchingFile.RootFolder_ as IBatchUpdateable;
			}

			#endregion
		}

		#endregion

		#region Privates

		private System.IO.Stream ConstructFile()
		{
			lock (m_SyncRoot)
			{
				// The count is raised before any check, so the catch below can lower it through
				// Revert(false) even when this call throws.
				m_References++;

				try
				{
					// A temporary file that is still set means an earlier write stream has been
					// neither committed nor discarded.
					if (m_TempFile != null) {
						throw new StorageException("A CommitFile cannot be open for writing more than once.", this);
					}

					#region Local temp file

					// With no host file, the wrapped file is renamed aside and a new file takes
					// its old name: "data.bin" becomes "data.bin.original", and the temporary file
					// is "data.bin" in the same folder.
					if (m_Item.HostFile_ == null) {
						#region Destination over-write

						m_OriginalName = m_Item.Name;
						m_Item.Name += ".original";
						m_TempFile = m_Item.ParentFolder_.GetFile(m_OriginalName);
						m_RenameOriginal = true;

						#endregion

						#region Sanity Check

						if (m_TempFile.Exists) {
							throw new CompressedItemExistsException("The output file already exists.", m_TempFile);
						}

						#endregion

						#region Stream construction

						try {
							return m_TempFile.CreateWrite(System.IO.FileShare.None);
						}
						catch {
							// Removes any partly created file and undoes the rename, then clears
							// the state; control then continues into the output file path below.
							if (m_TempFile.Exists) {
								m_TempFile.Delete();
							}
							#region Rename the original

							m_Item.Name = m_OriginalName;
							m_OriginalName = string.Empty;

							#endregion
							m_TempFile = null;
							m_RenameOriginal = false;
						}

						#endregion
					}

					#region Output file over-write

					// The temporary file comes from m_Parent, or from m_Item's folder when no parent
					// was given, and commit moves it over m_Item.
					m_TempFile = (m_Parent ?? m_Item.ParentFolder_).o();

					return m_TempFile.OpenWrite(true, System.IO.FileShare.None);

					#endregion

					#endregion
				}
				catch {
					// revert-all if an error ocurrs here
					Revert(false);
					throw;
				}
			}
		}

		/// <summary>
		/// Holds the worker's write access for the forwarded call and releases it even if that call
		/// throws; DoDelete and DoRefresh follow the same pattern.
		/// </summary>
		internal override void DoCreate(CompressionJob context)
		{
			context.Worker.CheckWriteAccess();

			try
			{
				m_Item.Create(context.Worker, context.Result);
			}
			finally
			{
				context.Worker.ReleaseWriteAccess();
			}
		}

		internal override void DoDelete(CompressionJob context)
		{
			context.Worker.CheckWriteAccess();

			try
			{
				m_Item.Delete(context.Worker, context.Result);
			}
			finally
			{
				context.Worker.ReleaseWriteAccess();
			}
		}

		/// <summary>
		/// The access check sits inside the try here, so the release also runs when the check
		/// itself throws.
		/// </summary>
		internal override System.IO.Stream DoOpenRead(CompressionJob context, System.IO.FileShare share)
		{
			System.IO.Stream output;

			try
			{
				context.Worker.CheckWriteAccess();

				output = m_Item.OpenRead(context.Worker, context.Result, share);
			}
			finally
			{
				context.Worker.ReleaseWriteAccess();
			}

			return output;
		}

		internal override System.IO.Stream DoOpenWrite(CompressionJob context, bool overwrite, System.IO.FileShare share)
		{
			#region Sanity Check

			// Only a full overwrite is accepted, and any share mode with the Write flag, such as
			// FileShare.ReadWrite, is rejected before a temporary file is made.
			if (!overwrite) {
				throw new CompressedItemException("Cannot open a CommitFile for appending.", null);
			}
			if ((share & System.IO.FileShare.Write) == System.IO.FileShare.Write) {
				throw new CompressedItemException("Cannot open a CommitFile more than once for writing.", null);
			}

			#endregion

			System.IO.Stream output = ConstructFile();

			try
			{
				// wrap around object commits the changes when it is closed
				ArchiveStream stream = new ArchiveStream(output, null);
				stream.CloseHandler += new ErrorHandler(OnStreamClosed);

				return stream;
			}
			catch
			{
				// If wrapping fails, the raw stream is closed and the reference taken by
				// ConstructFile is released by discarding.
				if (output != null)
				{
					output.Close();
				}
				Revert(false);
				throw;
			}
		}

		internal override void DoRefresh(CompressionJob context)
		{
			context.Worker.CheckWriteAccess();

			try
			{
				m_Item.Refresh(context.Worker, context.Result);
			}
			finally
			{
				context.Worker.ReleaseWriteAccess();
			}
		}

		internal override bool IsPathRooted(string path) {
			// Asks the wrapped file's own non-public IsPathRooted by reflection and answers false
			// when its type has no such method.
			System.Reflection.MethodInfo gmi = m_Item.GetType().GetMethod("IsPathRooted", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			if (gmi == null) {
				return false;
			}

			return (bool)gmi.Invoke(m_Item, new object[] {path});
		}

		internal override bool IsSameAs(Valrozo.Documents.Compression.CompressedItem item) {
			// Passes the wrapped file, not this wrapper, to the other item's non-public IsSameAs;
			// answers false when that method is absent.
			System.Reflection.MethodInfo gmi = item.GetType().GetMethod("IsSameAs", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			if (gmi == null) {
				return false;
			}

			return (bool)gmi.Invoke(item, new object[] {m_Item});
		}

		#endregion

		#region Private

		private void OnStreamClosed(object sender, ContentProvider e)
		{
			Revert(true);
		}

		private void Revert(bool commit)
		{
			lock (m_SyncRoot)
			{
				m_References--;

				if (m_References != 0)
				{
					return;
				}

				try {
					if (m_TempFile == null) {
						return;
					}

					if (!commit) {
						#region Discard

						// Discard deletes the temporary file and, in the rename case, gives the
						// wrapped file back its old name.
						try {
							m_TempFile.Delete();
							if (m_RenameOriginal) {
								m_Item.Name = m_OriginalName;
								m_OriginalName = string.Empty;
							}
						}
						catch (System.Exception ex) {
							// If the delete fails, the temporary file gets a ".discarded" suffix
							// to free the old name, and the thrown message says whether the
							// original name was restored.
							bool renamed = !m_RenameOriginal;
							try {
								if (m_RenameOriginal) {
									m_TempFile.Name += ".discarded";
									m_Item.Name = m_OriginalName;
									renamed = true;
								}
							}
							catch {
							}
							if (renamed) {
								throw new Valrozo.Documents.Compression.CompressionIOException("Could not delete the temporary file while reverting changes.", m_TempFile, ex);
							}
							throw new Valrozo.Documents.Compression.CompressionIOException("Could not delete the temporary file while reverting changes. The original file could not be renamed to its original name.", m_TempFile, ex);
						}

						#endregion
					}
					else {
						#region Commit
						// In the rename case, the renamed original is deleted and the wrapped file
						// takes the temporary file's name; errors here are swallowed.
						if (m_RenameOriginal)
						{
							try
							{
								if (m_Item.Exists) {
									m_Item.Delete();
								}
								m_Item.Name = m_TempFile.Name;
							}
							catch
							{
							}
						}
						else
						{
							try
							{
								m_TempFile.MoveTo(m_Item, true);
							}
							catch (System.Exception ex)
							{
								Valrozo.Documents.Compression.CompressionException compressionException = ex as Valrozo.Documents.Compression.CompressionException;
								try {
									m_TempFile.Delete();
								}
								catch {
									// If the move failed on the temporary file itself and that
									// file also cannot be deleted, the message warns that the
									// commit may already have happened.
									if (compressionException != null && compressionException.Item == m_TempFile) {
										throw new Valrozo.Documents.Compression.CompressionIOException("Though the changes may have been committed, the temporary file could not be deleted.", m_TempFile, ex);
									}
								}
								throw new Valrozo.Documents.Compression.CompressionIOException("The temporary file could not be copied over its destination file.", m_TempFile, ex);
							}
						}
						#endregion
					}
				}
				finally {
					// Runs on every path past the reference check, so a later ConstructFile can
					// open a new temporary file.
					m_TempFile = null;
				}
			}
		}

		#endregion

		#region Proprietary Members

		internal override IBatchUpdateable BatchUpdateable
		{
			get { return m_BatchUpdateable; }
		}

		/// <summary>
		/// These properties read and write the wrapped file directly, so the metadata describes the
		/// target rather than the temporary file.
		/// </summary>
		internal override System.IO.FileAttributes DoAttributes
		{
			get { return m_Item.Attributes; }
			set { m_Item.Attributes = value; }
		}

		internal override System.DateTime DoCreationDateTime
		{
			get { return m_Item.CreationDateTime; }
			set { m_Item.CreationDateTime = value; }
		}

		internal override bool DoExists
		{
			get { return m_Item.Exists; }
		}

		internal override string DoFullName
		{
			get { return m_Item.FullName; }
		}

		internal override bool DoHasAttributes
		{
			get { return m_Item.HasAttributes; }
		}

		internal override bool DoHasCreationDateTime
		{
			get { return m_Item.HasCreationDateTime; }
		}

		internal override bool DoHasLastAccessDateTime
		{
			get { return m_Item.HasLastAccessDateTime; }
		}

		internal override bool DoHasLastWriteDateTime
		{
			get { return m_Item.HasLastWriteDateTime; }
		}

		internal override System.DateTime DoLastAccessDateTime
		{
			get { return m_Item.LastAccessDateTime; }
			set { m_Item.LastAccessDateTime = value; }
		}

		internal override System.DateTime DoLastWriteDateTime
		{
			get { return m_Item.LastWriteDateTime; }
			set { m_Item.LastWriteDateTime = value; }
		}

		internal override string DoName
		{
			get { return m_Item.Name; }
			set { m_Item.Name = value; }
		}

		internal override Valrozo.Documents.Compression.CompressedDirectory DoParentFolder
		{
			get { return m_Item.ParentFolder_; }
		}

		internal override Valrozo.Documents.Compression.CompressedDirectory DoRootFolder
		{
			get { return m_Item.RootFolder_; }
		}

		internal override long DoSize
		{
			get { return m_Item.Size; }
		}

		#endregion
}
