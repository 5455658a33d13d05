using System;

/// <summary>
/// Thrown when the content of a PDF object is not what its reader expects.
/// </summary>
internal class InvalidContentException : Exception
{
	public InvalidContentException() : base("Invalid content.")
	{
	}
	public InvalidContentException(string message) : base(message)
	{
	}
	public InvalidContentException(string message, Exception innerException) : base(message, innerException)
	{
	}
}
