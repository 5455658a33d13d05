/*
 * Sealed exception type that adds no state and forwards message and inner exception to the
 * Exception constructors.
 */
using Valrozo.Barcodes;
using System;

internal sealed class BarcodeException : Exception
{
	// Methods
	public BarcodeException()
	{
	}

	public BarcodeException(string message)
		: base(message)
	{
	}

	public BarcodeException(string message, Exception innerException)
		: base(message, innerException)
	{
	}
}
