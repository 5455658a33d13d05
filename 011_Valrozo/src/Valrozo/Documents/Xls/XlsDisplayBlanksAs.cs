namespace Valrozo.Documents.Xls
{
	/// <summary>How empty cells are plotted (SHTPROPS mdBlank).</summary>
	public enum XlsDisplayBlanksAs
	{
		NotPlotted = 0,
		Zero = 1,
		Interpolated = 2,
	}
}
