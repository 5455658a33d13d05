namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// The comparison a data validation applies. The values match ComparisonOperator, which the converters cast to and from.
    /// </summary>
    public enum DataValidationOperatorType
    {
        Between,
        Equal = 2,
        GreaterThan = 6,
        GreaterThanOrEqual = 7,
        LessThan = 4,
        LessThanOrEqual = 5,
        NotBetween = 1,
        NotEqual = 3
    }
}
