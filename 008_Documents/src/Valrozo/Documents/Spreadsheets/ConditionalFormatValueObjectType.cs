/*
 * How a conditional formatting threshold is given: number, percent, extreme, formula or
 * percentile.
 */
namespace Valrozo.Documents.Spreadsheets;

public enum ConditionalFormatValueObjectType
{
	Number = 0,
	Percent = 1,
	Max = 2,
	Min = 3,
	Formula = 4,
	Percentile = 5,
}
