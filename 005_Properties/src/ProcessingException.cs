/*
 * An exception type with the three standard constructors, each passing its message and inner
 * exception on to Exception.
 */
using System;

internal class ProcessingException : Exception
{
	public ProcessingException()
	{
	}

	public ProcessingException(string message) : base(message)
	{
	}

	public ProcessingException(string message, Exception innerException) : base(message, innerException)
	{
	}
}
