using System;
using Valrozo.Documents.Compression;

/// <summary>
/// Error of the zip reader.
/// </summary>
internal class ZipException : CompressionException
{
	public ZipException(string message) : base(message) { }
	public ZipException(string message, Exception inner) : base(message, inner) { }
}

/// <summary>
/// Error of the zip writer.
/// </summary>
internal class ZipException2 : CompressionException
{
	public ZipException2(string message) : base(message) { }
	public ZipException2(string message, Exception inner) : base(message, inner) { }
}

/// <summary>
/// The check byte of a classic zip encryption header does not match the password.
/// </summary>
internal class DecryptionException : CompressionException
{
	public DecryptionException(string message) : base(message) { }
}

/// <summary>
/// The authentication code of a WinZip AES entry does not match its data.
/// </summary>
internal class AuthenticationMismatchException : CompressionException
{
	public AuthenticationMismatchException(string message) : base(message) { }
}
