/*
 * Internal exception whose three constructors, like BarcodeException's, only forward to Exception.
 */
using System;

namespace Valrozo.Barcodes;


internal class EncodingException : Exception
{
	public EncodingException()
	{
	}

	public EncodingException(string message)
		: base(message)
	{
	}

	public EncodingException(string message, Exception innerException)
		: base(message, innerException)
	{
	}
}
