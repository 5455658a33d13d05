/*
 * Models the single, fixed root folder of a GZIP archive on top of a shared handler. The root
 * cannot be created, deleted or renamed, always exists, and hands out GZipFile objects for names
 * under it. Refresh and the host file are passed on to the handler.
 */
namespace Valrozo.Documents.Compression.GZip
{
	using System;
	using System.IO;

	/// <summary>
	/// Represents the root folder of a GZIP archive, which holds its only file.
	/// </summary>
	public sealed class GZipArchive : CompressedDirectory
	{
		private ArchiveHandler2 handler;

		internal GZipArchive(ArchiveHandler2 handler)
		{
			if (handler == null)
				throw new ArgumentNullException("handler");
			this.handler = handler;
		}

		/// <summary>
		/// Gets the file of the given name in the archive.
		/// </summary>
		public override CompressedFile GetFile(string name)
		{
			if (name == null)
				throw new ArgumentNullException("name");
			// Leading separators are trimmed and one is put back, so with '/' as separator both
			// 'a.txt' and '//a.txt' give '/a.txt'.
			return new GZipFile(this.handler, Path.DirectorySeparatorChar + name.TrimStart(Path.DirectorySeparatorChar));
		}

		internal override void DoCreate(CompressionJob session)
		{
			throw new CompressedItemException("The root folder of a GZIP archive cannot be created.", this);
		}

		internal override void DoDelete(CompressionJob session)
		{
			throw new CompressedItemException("The root folder of a GZIP archive cannot be deleted.", this);
		}

		internal override void DoRefresh(CompressionJob session)
		{
			this.handler.c(session);
		}

		internal override bool IsPathRooted(string path)
		{
			return path.StartsWith(Path.DirectorySeparatorChar.ToString());
		}

		internal override bool IsSameAs(CompressedItem target)
		{
			GZipArchive archive = target as GZipArchive;
			// Identity rests on the handler object alone: two roots built over the same handler
			// are the same folder.
			return archive != null && (object)archive.handler == (object)this.handler;
		}

		internal override bool DoExists { get { return true; } }
		/// <summary>
		/// The root's full name is the bare separator, which matches the rooted names that GetFile
		/// builds.
		/// </summary>
		internal override string DoFullName { get { return Path.DirectorySeparatorChar.ToString(); } }

		internal override string DoName
		{
			get { return string.Empty; }
			set { throw new CompressedItemException("The root folder of a GZIP archive cannot be renamed.", this); }
		}

		internal override CompressedDirectory DoParentFolder { get { return null; } }
		internal override CompressedDirectory DoRootFolder { get { return this; } }
		internal override CompressedFile HostFile_ { get { return this.handler.HostFile(); } }
	}
}
