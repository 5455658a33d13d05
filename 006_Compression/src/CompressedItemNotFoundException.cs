/*
 * Signals an operation on a compressed item that does not exist; every constructor passes the
 * item, and any inner exception, to CompressionException, which stores the item.
 */
using System;
using Valrozo.Documents.Compression;

internal class CompressedItemNotFoundException : CompressionException
{
    /// <summary>
    /// Used as the message by the two constructors that take no message argument.
    /// </summary>
    private const string msg = "Cannot perform the requested operation on an item that does not exist.";

    public CompressedItemNotFoundException(CompressedItem item) : base(msg, item) { }

    public CompressedItemNotFoundException(string message, CompressedItem item) : base(message, item) { }

    public CompressedItemNotFoundException(CompressedItem item, Exception inner) : base(msg, item, inner) { }

    public CompressedItemNotFoundException(string message, CompressedItem item, Exception inner) : base(message, item, inner) { }
}
