/// <summary>
/// Eight defined-name kinds mapped to 0 through 7 with no gaps. Sheet is 0, so
/// default(DefinedNameKind) is Sheet, and PrintArea is 1.
/// </summary>
enum DefinedNameKind
{
    [EnumValue("autoFilter")]
    AutoFilter = 2,
    [EnumValue("chart")]
    Chart = 4,
    [EnumValue("label")]
    Label = 7,
    [EnumValue("pivotTable")]
    PivotTable = 5,
    [EnumValue("printArea")]
    PrintArea = 1,
    [EnumValue("query")]
    Query = 6,
    [EnumValue("range")]
    Range = 3,
    [EnumValue("sheet")]
    Sheet = 0,
}
