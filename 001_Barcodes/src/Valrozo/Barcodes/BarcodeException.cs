using System;

namespace Valrozo.Barcodes;


/// <summary>
/// Sealed library error; the constructors only pass their arguments on to Exception.
/// </summary>
internal sealed class BarcodeException : Exception
{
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
