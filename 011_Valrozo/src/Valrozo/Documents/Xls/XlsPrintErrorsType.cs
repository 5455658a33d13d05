namespace Valrozo.Documents.Xls
{
	/// <summary>How cell errors are printed (SETUP iErrors).</summary>
	public enum XlsPrintErrorsType
	{
		Displayed = 0,
		Blank = 1,
		Dash = 2,
		NotAvailable = 3,
	}
}
