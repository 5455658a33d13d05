/// <summary>
/// Three source tokens numbered 0 to 2. Worksheet is 0 and the default, then Xml is 1 and
/// QueryTable is 2.
/// </summary>
enum SourceType
{
    [EnumValue("queryTable")]
    QueryTable = 2,
    [EnumValue("worksheet")]
    Worksheet = 0,
    [EnumValue("xml")]
    Xml = 1,
}
