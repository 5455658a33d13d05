/// <summary>
/// A built-in cell style: its index in CellStyle3.Names (the BIFF built-in style id), as a range gives and takes it.
/// </summary>
internal enum ChartElement
{
}
