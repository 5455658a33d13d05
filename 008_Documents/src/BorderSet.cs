/// <summary>
/// The reference style of the workbook model (calcPr refMode); the numbers are those of
/// CellReferenceStyle, which the converter casts it to and from.
/// </summary>
internal enum BorderSet
{
    A1 = 0,
    R1C1 = 1
}
