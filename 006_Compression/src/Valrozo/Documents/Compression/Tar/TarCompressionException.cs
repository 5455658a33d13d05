namespace Valrozo.Documents.Compression.Tar
{
	/// <summary>
	/// Represents an exception that is thrown when reading or writing a tar archive.
	/// </summary>
	public class TarCompressionException : CompressionException
	{
		internal TarCompressionException(string message) : base(message) { }
		public TarCompressionException(string message, CompressedFile tarFile) : base(message, tarFile) { }
	}
}
