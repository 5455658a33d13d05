/// <summary>
/// The type attribute of a cfRule (tokens as the schema spells them); the numbers are those of
/// ConditionalFormatType, which the converter casts them to and from.
/// </summary>
internal enum ConditionalFormatType2
{
    [EnumValue("expression")]
    Expression = 0,
    [EnumValue("cellIs")]
    CellIs = 1,
    [EnumValue("colorScale")]
    ColorScale = 2,
    [EnumValue("dataBar")]
    DataBar = 3,
    [EnumValue("iconSet")]
    IconSet = 4,
    [EnumValue("top10")]
    Top10 = 5,
    [EnumValue("uniqueValues")]
    UniqueValues = 6,
    [EnumValue("duplicateValues")]
    DuplicateValues = 7,
    [EnumValue("containsText")]
    ContainsText = 8,
    [EnumValue("notContainsText")]
    NotContainsText = 9,
    [EnumValue("beginsWith")]
    BeginsWith = 10,
    [EnumValue("endsWith")]
    EndsWith = 11,
    [EnumValue("containsBlanks")]
    ContainsBlanks = 12,
    [EnumValue("notContainsBlanks")]
    NotContainsBlanks = 13,
    [EnumValue("containsErrors")]
    ContainsErrors = 14,
    [EnumValue("notContainsErrors")]
    NotContainsErrors = 15,
    [EnumValue("timePeriod")]
    TimePeriod = 16,
    [EnumValue("aboveAverage")]
    AboveAverage = 17
}
