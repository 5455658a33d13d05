namespace Valrozo.Documents.Xls
{
	/// <summary>The kind of a shape fill (the drawing fill type).</summary>
	public enum XlsFillFormatType
	{
		Solid = 0,
		Patterned = 1,
		Textured = 2,
		Picture = 3,
		Gradient = 7,
	}
}
