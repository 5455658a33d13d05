/// <summary>
/// Twelve comparison and text-match operators, each paired with its EnumValue text. The numbers 0
/// to 11 put the plain comparisons first, from LessThan at 0 to GreaterThan at 5, then the two
/// range tests at 6 and 7, then the four text tests at 8 to 11.
/// </summary>
internal enum ConditionalOperator
{
    [EnumValue("beginsWith")]
    BeginsWith = 10,

    [EnumValue("between")]
    Between = 6,

    [EnumValue("containsText")]
    ContainsText = 8,

    [EnumValue("endsWith")]
    EndsWith = 11,

    [EnumValue("equal")]
    Equal = 2,

    [EnumValue("greaterThan")]
    GreaterThan = 5,

    [EnumValue("greaterThanOrEqual")]
    GreaterThanOrEqual = 4,

    [EnumValue("lessThan")]
    LessThan = 0,

    [EnumValue("lessThanOrEqual")]
    LessThanOrEqual = 1,

    [EnumValue("notBetween")]
    NotBetween = 7,

    [EnumValue("notContains")]
    NotContains = 9,

    [EnumValue("notEqual")]
    NotEqual = 3,
}
