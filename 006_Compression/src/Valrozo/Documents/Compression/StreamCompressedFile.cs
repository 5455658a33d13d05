using System;
using System.IO;

namespace Valrozo.Documents.Compression
{
	/// <summary>
	/// A file whose content is a stream the caller owns; the streams opened on it leave the
	/// caller's stream open. It has no name and cannot be renamed or deleted.
	/// </summary>
	public class StreamCompressedFile : CompressedFile
	{
		private Stream stream;

		/// <summary>
		/// Initializes a new instance over the given stream.
		/// </summary>
		public StreamCompressedFile(Stream stream)
		{
			if (stream == null)
				throw new ArgumentNullException("stream");
			this.stream = stream;
		}

		internal override void DoCreate(CompressionJob session)
		{
		}

		internal override void DoDelete(CompressionJob session)
		{
			throw new CompressedItemException("A stream cannot be deleted.", this);
		}

		internal override void DoRefresh(CompressionJob session)
		{
		}

		internal override Stream DoOpenRead(CompressionJob session, FileShare share)
		{
			if (this.stream.CanSeek)
				this.stream.Seek(0L, SeekOrigin.Begin);
			return new CountingStream(this.stream);
		}

		/// <summary>
		/// Overwriting empties a seekable stream; otherwise writing starts at its beginning.
		/// </summary>
		internal override Stream DoOpenWrite(CompressionJob session, bool overwrite, FileShare share)
		{
			if (this.stream.CanSeek)
			{
				if (overwrite)
					this.stream.SetLength(0L);
				this.stream.Seek(0L, SeekOrigin.Begin);
			}
			return new CountingStream(this.stream);
		}

		internal override bool IsPathRooted(string path)
		{
			return false;
		}

		internal override bool IsSameAs(CompressedItem target)
		{
			StreamCompressedFile file = target as StreamCompressedFile;
			return file != null && file.stream == this.stream;
		}

		internal override bool DoExists { get { return true; } }
		internal override string DoFullName { get { return string.Empty; } }

		internal override string DoName
		{
			get { return string.Empty; }
			set { throw new CompressedItemException("A stream cannot be renamed.", this); }
		}

		/// <summary>
		/// A stream cannot be renamed aside while its archive is rewritten, so it reports itself
		/// as its host: the rewrite then goes to a temporary file that is copied back into it.
		/// </summary>
		internal override CompressedFile HostFile_ { get { return this; } }

		internal override CompressedDirectory DoParentFolder { get { return null; } }
		internal override CompressedDirectory DoRootFolder { get { return null; } }

		internal override long DoSize
		{
			get { return this.stream.CanSeek ? this.stream.Length : -1L; }
		}
	}
}
