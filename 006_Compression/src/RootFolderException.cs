/*
 * Signals that an operation was refused because the compressed item is a root folder; every
 * constructor hands the item to the base type.
 */
using System;
using Valrozo.Documents.Compression;

internal class RootFolderException : CompressionException
{
	const string MessageText = "Cannot perform the requested operation on an item that is a root folder.";

	public RootFolderException(CompressedItem item) : base(MessageText, item) { }
	public RootFolderException(string message, CompressedItem item) : base(message, item) { }

	/// <summary>
	/// Default message, with the underlying cause attached.
	/// </summary>
	public RootFolderException(CompressedItem item, Exception innerException) : base(MessageText, item, innerException) { }
	public RootFolderException(string message, CompressedItem item, Exception innerException) : base(message, item, innerException) { }
}
