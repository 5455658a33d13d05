using Valrozo.Documents.Xls;

internal partial class SpreadsheetXmlReader
{
	/// <summary>Sets a font's vertical alignment (superscript, subscript) from its name; the font is returned.</summary>
	private IVisualElement a(IVisualElement font, string alignment)
	{
		font.Anchor((FillMode)ChoiceRegistry.Instance.a(alignment));
		return font;
	}
}
