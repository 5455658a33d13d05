/*
 * An exception type that signals a code page or charset is not installed; every constructor only
 * forwards its arguments to the matching EncodingException constructor and adds no state of its
 * own.
 */
using System;
using System.Runtime.Serialization;
internal class CodePageNotInstalledException : EncodingException
{
	public CodePageNotInstalledException(int codePage): base(codePage)
	{
	}
	public CodePageNotInstalledException(string charset): base(charset)
	{
	}
	public CodePageNotInstalledException(int codePage, string message): base(codePage, message)
	{
	}
	protected CodePageNotInstalledException(SerializationInfo info, StreamingContext context): base(info, context)
	{
	}
	/// <summary>
	/// Unlike the public overloads, this internal constructor takes both identifiers and supplies
	/// the fixed text "NotInstalledCharsetCodePage" itself instead of a caller's message.
	/// </summary>
	internal CodePageNotInstalledException(string charset, int codePage): base(charset, codePage, "NotInstalledCharsetCodePage")
	{
	}
	public CodePageNotInstalledException(string charset, string message): base(charset, message)
	{
	}
	public CodePageNotInstalledException(int codePage, string message, Exception innerException): base(codePage, message, innerException)
	{
	}
	public CodePageNotInstalledException(string charset, string message, Exception innerException): base(charset, message, innerException)
	{
	}
}
