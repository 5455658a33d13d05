using System;
using System.IO;

namespace Valrozo.Documents.Compression
{
	/// <summary>
	/// Base class of the files of the Compression component.
	/// </summary>
	public abstract class CompressedFile : CompressedItem
	{
		internal CompressedFile()
		{
		}

		/// <summary>
		/// Gets the size of the file in bytes, or -1 when it is unknown.
		/// </summary>
		public long Size { get { return this.DoSize; } }

		/// <summary>
		/// Opens the file for reading.
		/// </summary>
		public Stream OpenRead(FileShare share)
		{
			return this.OpenRead(ArchiveEvents.Instance, null, share);
		}

		internal Stream OpenRead(ArchiveEvents events, object userData, FileShare share)
		{
			return this.DoOpenRead(events.CreateJob(this, userData), share);
		}

		/// <summary>
		/// Opens the file for writing without sharing; a missing file is created first.
		/// </summary>
		/// <param name="overwrite">True to replace the content, false to update it in place.</param>
		public Stream OpenWrite(bool overwrite)
		{
			return this.OpenWrite(overwrite, FileShare.None);
		}

		/// <summary>
		/// Opens the file for writing; a missing file is created first.
		/// </summary>
		/// <param name="overwrite">True to replace the content, false to update it in place.</param>
		/// <param name="share">The access other streams may have meanwhile.</param>
		public Stream OpenWrite(bool overwrite, FileShare share)
		{
			CompressionJob job = ArchiveEvents.Instance.CreateJob(this, null);
			if (!this.DoExists)
				this.DoCreate(job);
			return this.DoOpenWrite(job, overwrite, share);
		}

		/// <summary>
		/// Creates the file and opens it for writing without sharing.
		/// </summary>
		public Stream CreateWrite()
		{
			return this.CreateWrite(FileShare.None);
		}

		/// <summary>
		/// Creates the file and opens it for writing.
		/// </summary>
		public Stream CreateWrite(FileShare share)
		{
			CompressionJob job = ArchiveEvents.Instance.CreateJob(this, null);
			this.DoCreate(job);
			return this.DoOpenWrite(job, true, share);
		}

		/// <summary>
		/// Copies the content of this file over the target file and deletes this file.
		/// </summary>
		public void MoveTo(CompressedItem target, bool replace)
		{
			CompressedFile file = target as CompressedFile;
			if (file == null)
				throw new ArgumentException("The target must be a file.", "target");
			if (file.Exists && !replace)
				throw new CompressedItemExistsException(file);
			using (Stream input = this.OpenRead(FileShare.Read))
			using (Stream output = file.OpenWrite(true))
			{
				StreamCopier.CopyStream(input, output, -1L);
			}
			this.Delete();
		}

		internal abstract Stream DoOpenRead(CompressionJob session, FileShare share);
		internal abstract Stream DoOpenWrite(CompressionJob session, bool overwrite, FileShare share);
		internal abstract long DoSize { get; }
	}
}
