namespace Valrozo.Documents.Xls
{
	/// <summary>The colours of a gradient fill.</summary>
	public enum XlsGradientColorType
	{
		OneColor = 0,
		TwoColors = 1,
		Preset = 2,
	}
}
