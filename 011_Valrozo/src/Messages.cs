// The message texts the library's exceptions and legends read by key.

internal static class AssemblyInfo
{
	internal static class ErrorMessages
	{
		internal static string GetString(string key)
		{
			switch (key)
			{
				// Each key maps to one fixed English text. The switch matches keys exactly,
				// including case.
				case "fileStreamNull": return "The stream is null.";
				case "keyNull": return "The separator is null.";
				case "keyEmpty": return "The separator is empty.";
				case "filePathEmpty": return "The file path is empty.";
				case "errorIOOutputReadonly": return "The output file is read-only.";
				// An unknown key comes back unchanged, so a caller always gets a string to
				// display.
				default: return key;
			}
		}
	}
}

internal static class Res
{
	/// <summary>
	/// Key1713 and Key1877 hold the same text, as do Key1878 and Key1913.
	/// </summary>
	internal const string Key1713 = "Lowest value";
	internal const string Key1864 = "The color scale has 2 or 3 colors.";
	internal const string Key1877 = "Lowest value";
	internal const string Key1878 = "Highest value";
	internal const string Key1912 = "Percentile";
	internal const string Key1913 = "Highest value";
}

internal static class Strings
{
	internal const string WRONG_BUILTIN_FORMAT_NAME = "The name is not the name of a built-in style.";
	internal const string OFFSET_TYPE_EXCEP = "Unknown value type.";
}

internal static class Messages
{
	internal const string CollectionEmpty = "The collection is empty.";
	internal const string ItemOutOfRange = "The item lies outside the range of this view.";
}

internal static class Excepts
{
	internal const string MERGING_INTERSECT = "The range intersects a merged range only in part.";
}

// Exceptions that the engine throws and catches by type.
internal class CryptoException : XlsDocumentEngineException
{
	internal CryptoException() { }
	internal CryptoException(string message) : base(message) { }
}

internal class InvalidStateException : XlsDocumentEngineException
{
	/// <summary>
	/// Unlike its neighbours, this exception has no constructor taking a message, so callers cannot
	/// attach one.
	/// </summary>
	internal InvalidStateException() { }
}

/// <summary>A record other than the one a reader expects stands where it reads.</summary>
internal class UnexpectedRecordException : XlsDocumentEngineException
{
	/// <summary>
	/// The kind is printed as four uppercase hex digits, e.g. kind 516 gives "Unexpected record
	/// 0x0204.".
	/// </summary>
	internal UnexpectedRecordException(RecordKind2 kind) : base("Unexpected record 0x" + ((int)kind).ToString("X4") + ".") { }
}

internal class InvalidCfbException : XlsDocumentEngineException
{
	internal InvalidCfbException() { }
	internal InvalidCfbException(string message) : base(message) { }
}
