namespace Valrozo.Documents.Xls
{
	/// <summary>The position of a data label (TEXT dlp).</summary>
	public enum XlsLabelPositionType
	{
		Default = 0,
		OutsideEnd = 1,
		InsideEnd = 2,
		Center = 3,
		InsideBase = 4,
		Above = 5,
		Below = 6,
		Left = 7,
		Right = 8,
		BestFit = 9,
		Moved = 10,
	}
}
