using System;

namespace Valrozo.Barcodes;


/// <summary>
/// Library error; the constructors only pass their arguments on to Exception.
/// </summary>
public class BarcodeException : Exception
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
