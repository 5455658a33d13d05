/*
 * Holds the XML element and attribute names for defined names, external book references, sheet
 * names and sheet data as compile-time string constants, which the compiler copies into each place
 * they are used.
 */
#nullable enable

internal sealed class ElementNames
{
	internal const string DefinedNames = "definedNames";

	internal const string DefinedName = "definedName";

	internal const string ExternalBook = "externalBook";

	internal const string ExternalLink = "externalLink";

	internal const string ExternalReferences = "externalReferences";

	internal const string ExternalReference = "externalReference";

	internal const string Value = "val";

	internal const string Name = "name";

	internal const string EmptyText = "";

	internal const string RefersTo = "refersTo";

	internal const string SheetDataSet = "sheetDataSet";

	internal const string SheetId = "sheetId";

	internal const string SheetNames = "sheetNames";

	internal const string SheetName = "sheetName";

	public ElementNames()
	{
	}
}
