namespace Valrozo.Documents.Xls
{
	/// <summary>
	/// What protecting a workbook locks.
	/// </summary>
	public enum XlsProtectionType
	{
		/// <summary>The structure: sheets cannot be added, removed, moved or renamed.</summary>
		Structure,
		/// <summary>The windows: their size and position cannot be changed.</summary>
		Windows
	}
}
