/// <summary>
/// The calculation mode of the workbook model (calcPr calcMode); the numbers are those of PageMode,
/// which the converter casts it to and from.
/// </summary>
internal enum Mode3
{
    Manual = 0,
    Auto = 1,
    AutoNoTable = 2
}
