namespace Valrozo.Documents.Spreadsheets.Formats {

internal static class TextHelper
{
	/// <summary>
	/// True when the text has a character outside 7-bit ASCII, so that it must be stored as
	/// UTF-16 rather than one byte a character.
	/// </summary>
	public static bool d(string text)
	{
		if (text == null)
		{
			return false;
		}
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] > '\u007f')
			{
				return true;
			}
		}
		return false;
	}
}
}
