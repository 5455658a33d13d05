/// <summary>
/// Three grouping modes numbered 0 to 2. Individual is 0 and therefore the default, then Group is 1
/// and Custom is 2.
/// </summary>
enum GroupingMode
{
    [EnumValue("custom")]
    Custom = 2,
    [EnumValue("group")]
    Group = 1,
    [EnumValue("individual")]
    Individual = 0,
}
