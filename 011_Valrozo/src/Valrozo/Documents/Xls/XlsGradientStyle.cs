namespace Valrozo.Documents.Xls
{
	/// <summary>The direction of a gradient fill.</summary>
	public enum XlsGradientStyle
	{
		Horizontal = 0,
		Vertical = 1,
		DiagonalUp = 2,
		DiagonalDown = 3,
		FromCorner = 4,
		FromCenter = 5,
	}
}
