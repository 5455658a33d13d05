using System;
namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// Raised when the data of a binary stream cannot be parsed.
/// </summary>
internal class ParseException : Exception
{
	public ParseException()
	{
	}

	public ParseException(string message) : base(message)
	{
	}
}

/// <summary>
/// Raised when a record or structure of a binary stream breaks its expected layout.
/// </summary>
internal class ParseException2 : ParseException
{
	public ParseException2()
	{
	}

	public ParseException2(string message) : base(message)
	{
	}
}

/// <summary>
/// Raised when a record holds a type its container does not accept.
/// </summary>
internal class InvalidRecordException : ParseException
{
	public InvalidRecordException()
	{
	}
}

/// <summary>
/// Raised when a field of a record is looked up by a name or index its descriptors lack.
/// </summary>
internal class AnnotationException : Exception
{
	public AnnotationException()
	{
	}

	public AnnotationException(string message) : base(message)
	{
	}

	public AnnotationException(string message, Exception innerException) : base(message, innerException)
	{
	}
}
}
