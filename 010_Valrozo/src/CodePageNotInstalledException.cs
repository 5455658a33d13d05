/// <summary>
/// A CharsetException subtype that adds no state or behaviour of its own: every constructor only
/// forwards its code page number, charset name, message and inner exception to the matching base
/// constructor.
/// </summary>
internal class CodePageNotInstalledException : CharsetException {
	public CodePageNotInstalledException(int codePage) : base(codePage) {
	}
	public CodePageNotInstalledException(string charsetName) : base(charsetName) {
	}
	public CodePageNotInstalledException(int codePage, string message) : base(codePage, message) {
	}
	/// <summary>
	/// Unlike the public overloads, this one takes both the name and the number, and it supplies
	/// the fixed string "NotInstalledCharsetCodePage" to the base instead of a caller's message.
	/// Being internal, it can only be called from within this assembly.
	/// </summary>
	internal CodePageNotInstalledException(string charsetName, int codePage) : base(charsetName, codePage, "NotInstalledCharsetCodePage") {
	}
	public CodePageNotInstalledException(string charsetName, string message) : base(charsetName, message) {
	}
	public CodePageNotInstalledException(int codePage, string message, System.Exception innerException) : base(codePage, message, innerException) {
	}
	public CodePageNotInstalledException(string charsetName, string message, System.Exception innerException) : base(charsetName, message, innerException) {
	}
}
