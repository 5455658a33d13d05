/*
 * Exception type for stream errors, offering the standard message, inner-exception and
 * serialization constructors.
 */
using System;
using System.Runtime.Serialization;

internal class StreamException : Exception
{
    public StreamException() { }
    public StreamException(string Message) : base(Message) { }
    protected StreamException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    public StreamException(string Message, Exception Inner) : base(Message, Inner) { }
}
