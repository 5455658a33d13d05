/// <summary>
/// How CodetextValidator.ValidateLength compares a length with its limit: a less, b at most,
/// c equal, d more, e at least.
/// </summary>
internal enum EncodingKind
{
    a,
    b,
    c,
    d,
    e,
    AtLeast = e
}

/// <summary>
/// Character classes of CodetextValidator: a digits, b letters, c letters or digits, d 7-bit,
/// e 8-bit.
/// </summary>
internal enum CharClass
{
    a,
    b,
    c,
    d,
    e,
    Digits = a
}

/// <summary>
/// Checks a codetext and sets the result it is given.
/// </summary>
internal delegate void ParseHandler(string codetext, ref ValidationResult result);

/// <summary>
/// A codetext holds a character that its symbology cannot encode.
/// </summary>
internal class InvalidCharacterException : Valrozo.Barcodes.BarcodeException
{
    internal InvalidCharacterException(string message)
        : base(message)
    {
    }
}
