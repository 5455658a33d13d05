namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// The kind of value a data validation allows. The values match ValidationType, which the converters cast to and from.
    /// </summary>
    public enum DataValidationType
    {
        Custom = 7,
        Date = 4,
        Decimal = 2,
        List = 3,
        None = 0,
        TextLength = 6,
        Time = 5,
        Whole = 1
    }
}
