namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// The horizontal alignment of a cell style (XF alc, [MS-XLS] 2.4.353).
    /// </summary>
    public enum XlsHorizontalAlignment
    {
        General,
        Left,
        Center,
        Right,
        Fill,
        Justify,
        CenterAcrossSelection,
        Distributed,
    }
}
