/// <summary>
/// Three paging tokens. Manual is 0, Auto 1 and AutoNoTable 2.
/// </summary>
internal enum PageMode
{
    [EnumValue("auto")]
    Auto = 1,
    [EnumValue("autoNoTable")]
    AutoNoTable = 2,
    [EnumValue("manual")]
    Manual = 0
}
