/*
 * Adds no members of its own; its constructor passes both arguments unchanged to ResourceEntry.
 */
using Valrozo.Documents.Spreadsheets;
internal class MenuResourceEntry : ResourceEntry
{
	public MenuResourceEntry(TypeDeclaration typeDeclaration, ResourceDirectory directory) : base(typeDeclaration, directory)
	{
	}
}
