using System;
using Valrozo.Documents.Compression;

namespace Valrozo.Documents.Compression
{
	/// <summary>
	/// Represents errors that occur while reading or writing the data of an item.
	/// </summary>
	internal class CompressionIOException : CompressionException
	{
		public CompressionIOException(string message) : base(message) { }

		public CompressionIOException(string message, CompressedItem item, Exception inner) : base(message, item, inner) { }
	}
}
