/// <summary>
/// Pairs each member with a string token through EnumValue. Some tokens match DiagramNodeType's but
/// the numbers differ, so only the token converts between them.
/// </summary>
internal enum ActivityFilter
{
    [EnumValue("all")]
    All = 0,
    [EnumValue("asst")]
    Assistant = 5,
    [EnumValue("doc")]
    Document = 1,
    [EnumValue("node")]
    Node = 2,
    [EnumValue("nonAsst")]
    NonAssistant = 6,
    [EnumValue("nonNorm")]
    NonNormal = 4,
    [EnumValue("norm")]
    Normal = 3,
    [EnumValue("parTrans")]
    ParentTransition = 7,
    [EnumValue("pres")]
    Presentation = 8,
    [EnumValue("sibTrans")]
    SiblingTransition = 9
}
