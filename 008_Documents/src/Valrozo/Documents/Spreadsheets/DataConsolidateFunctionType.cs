namespace Valrozo.Documents.Spreadsheets;

/// <summary>
/// The function that a data consolidation applies; the values are those of the function
/// attribute, which the converter casts them to and from.
/// </summary>
public enum DataConsolidateFunctionType
{
	Average = 0,
	Count = 1,
	CountNumbers = 2,
	Maximum = 3,
	Minimum = 4,
	Product = 5,
	StandardDeviation = 6,
	StandardDeviationP = 7,
	Sum = 8,
	Variance = 9,
	VarianceP = 10,
}
