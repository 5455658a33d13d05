namespace Valrozo.Documents.Xls
{
	/// <summary>The comparison of a data validation (DV typOperator).</summary>
	public enum XlsOperatorType
	{
		Between = 0,
		NotBetween = 1,
		Equal = 2,
		NotEqual = 3,
		GreaterThan = 4,
		LessThan = 5,
		GreaterThanOrEqual = 6,
		LessThanOrEqual = 7,
	}
}
