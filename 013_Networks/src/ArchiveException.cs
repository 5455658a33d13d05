using System;
using System.Runtime.Serialization;

/// <summary>
/// Exception thrown on archive errors.
/// </summary>
internal class ArchiveException : Exception
{
    public ArchiveException(string message) : base(message)
    {
    }

    /// <summary>
    /// Rebuilds the exception from serialized data through the base Exception constructor;
    /// protected, so only serialization and derived types call it.
    /// </summary>
    protected ArchiveException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    /// <summary>
    /// Keeps the underlying failure as InnerException, so callers can see the original cause behind
    /// the archive error.
    /// </summary>
    public ArchiveException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
