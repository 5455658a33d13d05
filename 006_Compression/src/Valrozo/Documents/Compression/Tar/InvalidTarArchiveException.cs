/*
 * Reports a tar archive whose structure cannot be read; public constructors attach the offending
 * file, while the internal one takes only a message.
 */
namespace Valrozo.Documents.Compression.Tar
{
	public class InvalidTarArchiveException : TarCompressionException
	{
		internal InvalidTarArchiveException(string message) : base(message) { }
		public InvalidTarArchiveException(CompressedFile tarFile)
			: this("The internal structure of the tar file is invalid. The file may be corrupted, or it may not be a tar file.", tarFile) { }
		public InvalidTarArchiveException(string message, CompressedFile tarFile) : base(message, tarFile) { }
	}
}
