/*
 * Signals that an operation was refused because the compressed item is read-only; every
 * constructor hands the item, and any inner exception, to the base type.
 */
using System;
using Valrozo.Documents.Compression;

internal class ReadOnlyItemException : CompressionException
{
	const string MessageText = "Cannot perform the requested operation on an item that has the read-only attribute.";

	public ReadOnlyItemException(CompressedItem item) : base(MessageText, item) { }
	/// <summary>
	/// Caller text replaces the default message.
	/// </summary>
	public ReadOnlyItemException(string message, CompressedItem item) : base(message, item) { }

	public ReadOnlyItemException(CompressedItem item, Exception innerException) : base(MessageText, item, innerException) { }
	public ReadOnlyItemException(string message, CompressedItem item, Exception innerException) : base(message, item, innerException) { }
}
