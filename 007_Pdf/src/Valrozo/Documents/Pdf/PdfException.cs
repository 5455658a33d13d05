using System;
using System.Runtime.Serialization;

namespace Valrozo.Documents.Pdf
{
	/// <summary>
	/// Represents exception that can occur while working with PDF documents.
	/// </summary>
	public class PdfException : Exception
	{
		/// <summary>
		/// Initializes a new instance of <b>PdfException</b> class.
		/// </summary>
		public PdfException()
		{
		}

		/// <summary>
		/// Initializes a new instance of <b>PdfException</b> instance with reason explanation message.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public PdfException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Keeps the underlying failure as the inner exception so its details are preserved.
		/// </summary>
		public PdfException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// This is the serialization constructor, required for the exception to be deserialized,
		/// for example across application domain boundaries.
		/// </summary>
		protected PdfException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
