/*
 * Reports a code page or charset that could not be used, carrying whichever one failed next to the
 * TransformException message and keeping both fields across serialization.
 */
using System;
using System.Runtime.Serialization;
using Valrozo.Documents.Transform;

/// <summary>
/// Raised when a charset or code page cannot be used; keeps the code page number and the charset
/// name it was raised for.
/// </summary>
[Serializable]
internal class EncodingException : TransformException
{
	private int codePage;

	private string charset;

	/// <summary>
	/// The single-argument forms pass a fixed message, "InvalidCodePage" or "InvalidCharset"; a
	/// code-page-only exception leaves charset null, and a charset-only one leaves codePage at 0.
	/// </summary>
	public EncodingException(int codePage) : base("InvalidCodePage")
	{
		this.codePage = codePage;
	}

	public EncodingException(string charset) : base("InvalidCharset")
	{
		this.charset = charset;
	}

	public EncodingException(int codePage, string message) : base(message)
	{
		this.codePage = codePage;
	}

	public EncodingException(string charset, string message) : base(message)
	{
		this.charset = charset;
	}

	public EncodingException(string charset, int codePage, string message) : base(message)
	{
		this.charset = charset;
		this.codePage = codePage;
	}

	public EncodingException(int codePage, string message, Exception innerException) : base(message, innerException)
	{
		this.codePage = codePage;
	}

	public EncodingException(string charset, string message, Exception innerException) : base(message, innerException)
	{
		this.charset = charset;
	}

	/// <summary>
	/// Reads the values back under the same keys GetObjectData writes, so renaming a key on one
	/// side makes GetInt32 or GetString throw here.
	/// </summary>
	protected EncodingException(SerializationInfo info, StreamingContext context) : base(info, context)
	{
		this.codePage = info.GetInt32("codePage");
		this.charset = info.GetString("charset");
	}

	public override void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		base.GetObjectData(info, context);
		info.AddValue("codePage", this.codePage);
		info.AddValue("charset", this.charset);
	}
}
