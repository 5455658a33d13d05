namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// The line style of a cell border ([MS-XLS] 2.5.11 BorderStyle).
    /// </summary>
    public enum XlsCellBorderType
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
        SlantDashDot,
    }
}
