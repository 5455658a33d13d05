/*
 * Sealed exception type with no extra members; each constructor hands its arguments to the
 * matching Exception constructor unchanged.
 */
using Valrozo.Barcodes;
using System;

internal sealed class BarcodeFormatException : Exception
{
	// Methods
	public BarcodeFormatException()
	{
	}

	public BarcodeFormatException(string message)
		: base(message)
	{
	}

	public BarcodeFormatException(string message, Exception innerException)
		: base(message, innerException)
	{
	}
}
