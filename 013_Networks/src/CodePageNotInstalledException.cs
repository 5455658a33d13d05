/*
 * Defines a CharsetException subtype whose constructors each pass their charset name, code number,
 * message or inner exception unchanged to the matching base constructor, adding no state of its
 * own.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

[Serializable()]
internal class CodePageNotInstalledException: CharsetException {

    public CodePageNotInstalledException(int code) : 
            base(code) {
    }

    public CodePageNotInstalledException(string charsetName) : 
            base(charsetName) {
    }

    public CodePageNotInstalledException(int code, string message) : 
            base(code, message) {
    }

    /// <summary>
    /// Serialization constructor used when the exception is rebuilt from SerializationInfo; it adds
    /// no fields, so it restores only what the base class stored.
    /// </summary>
    protected CodePageNotInstalledException(SerializationInfo info, StreamingContext context) : 
            base(info, context) {
    }

    /// <summary>
    /// Unlike the public overloads, this one passes a fixed string as the third base argument
    /// instead of a message from the caller.
    /// </summary>
    internal CodePageNotInstalledException(string charsetName, int code) : 
            base(charsetName, code, "NotInstalledCharsetCodePage") {
    }

    public CodePageNotInstalledException(string charsetName, string message) : 
            base(charsetName, message) {
    }

    public CodePageNotInstalledException(int code, string message, Exception innerException) : 
            base(code, message, innerException) {
    }

    public CodePageNotInstalledException(string charsetName, string message, Exception innerException) : 
            base(charsetName, message, innerException) {
    }
}
