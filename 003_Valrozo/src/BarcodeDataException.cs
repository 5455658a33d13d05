/*
 * Exception type with the three standard constructors, each passing its message and inner
 * exception straight to Exception.
 */
using Valrozo.Barcodes;
using System;
using System.Runtime.CompilerServices;

internal class BarcodeDataException : Exception
{
	// Methods
	public BarcodeDataException()
	{
	}

	public BarcodeDataException(string message)
		: base(message)
	{
	}

	public BarcodeDataException(string message, Exception innerException)
		: base(message, innerException)
	{
	}
}
