namespace Valrozo.Documents.Xls
{
	/// <summary>
	/// What the size of a bubble in a bubble chart represents.
	/// </summary>
	public enum XlsBubbleSize
	{
		/// <summary>The bubble's area.</summary>
		Area = 1,
		/// <summary>The bubble's width.</summary>
		Width = 2
	}
}
