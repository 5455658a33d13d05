/*
 * Converts between TokenType values and their names in both directions, so a token kind can be
 * written out as text and read back. ToName returns the member name with its exact casing.
 * FromName lowercases its input before matching, so any casing is accepted. Both switches list the
 * same names, so passing ToName's output to FromName gives back the original value, and both throw
 * ArgumentException for anything they do not list.
 */
using System;

internal static class TokenTypeConverter
{
    /// <summary>
    /// Gets a string from a TokenType.
    /// </summary>
    public static string ToName(TokenType state)
    {
        // Each case returns a literal that spells its member exactly, so TokenType.StartXRef
        // yields "StartXRef", with capital letters kept as in the member name.
        switch (state)
        {
        case TokenType.Unknown:
            return "Unknown";
        case TokenType.DictionaryStart:
            return "DictionaryStart";
        case TokenType.DictionaryEnd:
            return "DictionaryEnd";
        case TokenType.StreamStart:
            return "StreamStart";
        case TokenType.StreamEnd:
            return "StreamEnd";
        case TokenType.HexStringStart:
            return "HexStringStart";
        case TokenType.HexStringEnd:
            return "HexStringEnd";
        case TokenType.String:
            return "String";
        case TokenType.UnicodeString:
            return "UnicodeString";
        case TokenType.Number:
            return "Number";
        case TokenType.Real:
            return "Real";
        case TokenType.Name:
            return "Name";
        case TokenType.ArrayStart:
            return "ArrayStart";
        case TokenType.ArrayEnd:
            return "ArrayEnd";
        case TokenType.Reference:
            return "Reference";
        case TokenType.ObjectStart:
            return "ObjectStart";
        case TokenType.ObjectEnd:
            return "ObjectEnd";
        case TokenType.Boolean:
            return "Boolean";
        case TokenType.HexDigit:
            return "HexDigit";
        case TokenType.Eof:
            return "Eof";
        case TokenType.Trailer:
            return "Trailer";
        case TokenType.StartXRef:
            return "StartXRef";
        case TokenType.XRef:
            return "XRef";
        case TokenType.Null:
            return "Null";
        case TokenType.ObjectType:
            return "ObjectType";
        case TokenType.HexStringWeird:
            return "HexStringWeird";
        case TokenType.HexStringWeirdEscape:
            return "HexStringWeirdEscape";
        case TokenType.WhiteSpace:
            return "WhiteSpace";
        case TokenType.Comment:
            return "Comment";
        // Any TokenType value without a case here, including a number cast to the enum, ends up in
        // this branch.
        default:
            throw new ArgumentException();
        }
    }

    /// <summary>
    /// Convert a string to a TokenType.
    /// </summary>
    public static TokenType FromName(string state)
    {
        // Lowercasing makes matching case-insensitive, so "STREAMSTART", "StreamStart" and
        // "streamstart" all return TokenType.StreamStart; a null argument throws
        // NullReferenceException here rather than ArgumentException.
        switch (state.ToLower())
        {
        case "unknown":
            return TokenType.Unknown;
        case "dictionarystart":
            return TokenType.DictionaryStart;
        case "dictionaryend":
            return TokenType.DictionaryEnd;
        case "streamstart":
            return TokenType.StreamStart;
        case "streamend":
            return TokenType.StreamEnd;
        case "hexstringstart":
            return TokenType.HexStringStart;
        case "hexstringend":
            return TokenType.HexStringEnd;
        case "string":
            return TokenType.String;
        case "unicodestring":
            return TokenType.UnicodeString;
        case "number":
            return TokenType.Number;
        case "real":
            return TokenType.Real;
        case "name":
            return TokenType.Name;
        case "arraystart":
            return TokenType.ArrayStart;
        case "arrayend":
            return TokenType.ArrayEnd;
        case "reference":
            return TokenType.Reference;
        case "objectstart":
            return TokenType.ObjectStart;
        case "objectend":
            return TokenType.ObjectEnd;
        case "boolean":
            return TokenType.Boolean;
        case "hexdigit":
            return TokenType.HexDigit;
        case "eof":
            return TokenType.Eof;
        case "trailer":
            return TokenType.Trailer;
        // Matching is on the whole string, so "startxref" reaches only this case and never the
        // "xref" case below; likewise "hexstringweirdescape" never matches "hexstringweird".
        case "startxref":
            return TokenType.StartXRef;
        case "xref":
            return TokenType.XRef;
        case "null":
            return TokenType.Null;
        case "objecttype":
            return TokenType.ObjectType;
        case "hexstringweird":
            return TokenType.HexStringWeird;
        case "hexstringweirdescape":
            return TokenType.HexStringWeirdEscape;
        case "whitespace":
            return TokenType.WhiteSpace;
        case "comment":
            return TokenType.Comment;
        // Unlisted names, surrounding whitespace and the empty string all land here, because the
        // input is only lowercased and never trimmed.
        default:
            throw new ArgumentException();
        }
    }
}
