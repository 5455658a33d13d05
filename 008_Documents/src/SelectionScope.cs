/// <summary>
/// Four tokens numbered 0 to 3. None is 0 and the default, then All is 1, Row is 2 and Column is 3.
/// </summary>
enum SelectionScope
{
    [EnumValue("all")]
    All = 1,
    [EnumValue("column")]
    Column = 3,
    [EnumValue("none")]
    None = 0,
    [EnumValue("row")]
    Row = 2,
}
