/// <summary>
/// The two cell reference notations, A1 as 0 and R1C1 as 1.
/// </summary>
internal enum CellReferenceStyle
{
    [EnumValue("A1")]
    A1 = 0,
    [EnumValue("R1C1")]
    R1C1 = 1
}
