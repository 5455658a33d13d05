using System;

namespace Valrozo.Networks.Pop3;

/// <summary>
/// Represents errors that occur during application execution.
/// </summary>
/// <seealso cref="Exception"/>
public class Pop3Exception : Exception
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Pop3Exception"/> class.
    /// </summary>
    public Pop3Exception() : base("Unknown error.")
	{
	}

    /// <summary>
    /// Initializes a new instance of the <see cref="Pop3Exception"/> class with a specified error message.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    public Pop3Exception(string message) : base(message) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="Pop3Exception"/> class with a specified error message and a reference to the inner exception that is the cause of this exception.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="innerException">The exception that is the cause of the current exception.</param>
    public Pop3Exception(string message, Exception innerException) : base(message, innerException) { }
}
