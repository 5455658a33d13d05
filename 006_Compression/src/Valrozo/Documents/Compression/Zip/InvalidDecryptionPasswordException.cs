namespace Valrozo.Documents.Compression.Zip
{
	/// <summary>
	/// Represents an exception that is thrown when a password does not decrypt a zip entry.
	/// </summary>
	public class InvalidDecryptionPasswordException : CompressionException
	{
		internal InvalidDecryptionPasswordException(string message) : base(message) { }
	}
}
