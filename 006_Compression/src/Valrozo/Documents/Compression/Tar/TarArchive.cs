#region Using directives

using System;
using Valrozo.Documents.Compression;

#endregion

namespace Valrozo.Documents.Compression.Tar
{
	#region TarArchive Class

	/// <summary>
	/// TarArchive class is the top auto-closable directory that contains ALL entries. The physical format file is specified by constructor.
	/// </summary>
	public partial class TarArchive : TarDirectory, IBatchUpdateable
	{
		#region #1 Public Constructors

		/// <summary>
		/// Initializes a new instance of the TarArchive class with the specified file name.
		/// </summary>
		/// <param name="filename">A string that contains the file name to TarArchive.</param>
		/// <library>Valrozo.Tar</library>
		public TarArchive(string filename) : this(new FileCompressedFile(filename)) { }

		/// <summary>
		/// Initializes a new instance of the TarArchive class based on the specified Stream.
		/// </summary>
		/// <param name="stream">A specified Stream object.</param>
		/// <library>Valrozo.Tar</library>
		public TarArchive(System.IO.Stream stream) : this(new StreamCompressedFile(stream)) { }

		/// <summary>
		/// Initializes a new instance of the TarArchive class based on the specified CompressedFile.
		/// </summary>
		/// <param name="tarFile">A specified CompressedFile object.</param>
		/// <library>Valrozo.Tar</library>
		public TarArchive(CompressedFile tarFile) : this(ArchiveEvents.Create(), null, tarFile) { }

		#endregion

		#region #2 Internal Properties

		/// <summary>
		/// The archive is its own batch target, so update sessions opened through entries are
		/// opened on the archive.
		/// </summary>
		internal override IBatchUpdateable BatchUpdateable { get { return this; } }

		/// <summary>
		/// Static and delegated to ArchiveHandler, so a change here applies to every archive, not
		/// only this instance.
		/// </summary>
		internal static CompressedDirectory DefaultTempFolder
		{
			get { return ArchiveHandler.GetDefaultTempFolder(); }
			set { ArchiveHandler.SetDefaultTempFolder(value); }
		}
		/// <summary>
		/// Static and shared by all archives through TarConstants; setting it affects every
		/// archive.
		/// </summary>
		internal static bool IgnoreEndingHeaders
		{
			get { return TarConstants.GetIgnoreEndingHeaders(); }
			set { TarConstants.SetIgnoreEndingHeaders(value); }
		}
		/// <summary>
		/// Per archive: it reads and writes the temp folder of this archive's own TarHandler.
		/// </summary>
		internal CompressedDirectory TempFolder
		{
			get { return TarHandler.GetTempFolder(); }
			set { TarHandler.SetTempFolder(value); }
		}

		#endregion

		#region #3 Public Methods

		/// <summary>
		/// Opens a batch-updating session.
		/// </summary>
		/// <library>Valrozo.Tar</library>
		public void BeginUpdate() { ((ArchiveHandler)TarHandler).BeginUpdate((CompressionJob)null); }
		/// <summary>
		/// Unlike the public BeginUpdate, which passes a null job, this path builds a job from
		/// events and userData, so events is required.
		/// </summary>
		void IBatchUpdateable.BeginUpdate(ArchiveEvents events, object userData)
		{
			if (events == null) throw new ArgumentNullException("events");

			TarHandler.BeginUpdate(events.CreateJob(this, userData));
		}

		/// <summary>
		/// Closes the current batch-updating session and forces the flush operation to the physical file to do.
		/// </summary>
		/// <library>Valrozo.Tar</library>
		public void EndUpdate() { ((ArchiveHandler)TarHandler).EndUpdate((CompressionJob)null); }
		/// <summary>
		/// Must pair with the matching BeginUpdate; the job is built from events the same way.
		/// </summary>
		void IBatchUpdateable.EndUpdate(ArchiveEvents events, object userData)
		{
			if (events == null) throw new ArgumentNullException("events");

			TarHandler.EndUpdate(events.CreateJob(this, userData));
		}

		#endregion
	}

	#endregion
}
