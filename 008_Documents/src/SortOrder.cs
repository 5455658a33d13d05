/// <summary>
/// Ascending is 0 and Descending 1, each with its EnumValue text.
/// </summary>
internal enum SortOrder
{
    [EnumValue("ascending")]
    Ascending = 0,

    [EnumValue("descending")]
    Descending = 1,
}
