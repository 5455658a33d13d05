/// <summary>
/// One line item of a pivot table row or column area (SXLIItem [MS-XLS 2.5.262]), as the SXLI record keeps it.
/// </summary>
internal class ListItem
{
}
