namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// The line style of a cell border edge. The values match BorderStyle3, which the converters cast to and from.
    /// </summary>
    public enum BorderStyleType
    {
        None,
        Thin,
        Medium,
        Dashed,
        Dotted,
        Thick,
        Double,
        Hair,
        MediumDashed,
        DashDot,
        MediumDashDot,
        DashDotDot,
        MediumDashDotDot,
        SlantDashDot
    }
}
