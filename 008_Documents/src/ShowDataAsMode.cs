/// <summary>
/// Six display modes with tokens, numbered 0 to 5. PercentOfParentRow is 1 and
/// PercentOfParentColumn is 2, although the column member is declared first.
/// </summary>
internal enum ShowDataAsMode
{
    [EnumValue("percentOfParent")]
    PercentOfParent = 0,
    [EnumValue("percentOfParentCol")]
    PercentOfParentColumn = 2,
    [EnumValue("percentOfParentRow")]
    PercentOfParentRow = 1,
    [EnumValue("percentOfRunningTotal")]
    PercentOfRunningTotal = 3,
    [EnumValue("rankAscending")]
    RankAscending = 4,
    [EnumValue("rankDescending")]
    RankDescending = 5
}
