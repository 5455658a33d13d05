/// <summary>
/// Eight position tokens numbered 0 to 7. They are declared in the alphabetical order of the token,
/// not by value.
/// </summary>
internal enum ConditionalPosition
{
    [EnumValue("cnt")]
    Count = 0,
    [EnumValue("depth")]
    Depth = 6,
    [EnumValue("maxDepth")]
    MaxDepth = 7,
    [EnumValue("pos")]
    Position = 1,
    [EnumValue("posEven")]
    PositionEven = 3,
    [EnumValue("posOdd")]
    PositionOdd = 4,
    [EnumValue("revPos")]
    ReversePosition = 2,
    [EnumValue("var")]
    Variable = 5
}
