using System.IO;

namespace Valrozo.Documents.Compression.Tar
{
	public partial class TarArchive
	{
		/// <summary>
		/// Opens the archive stored in the file; a missing or empty file is a new, empty archive.
		/// </summary>
		internal TarArchive(ArchiveEvents events, object userData, CompressedFile tarFile)
			: base(new TarConstants(events.CreateJob(null, userData), tarFile), Path.DirectorySeparatorChar.ToString())
		{
		}
	}
}
