/// <summary>
/// Six node kinds, where Node is 0. Its tokens match ActivityFilter's, but its numbers do not.
/// </summary>
internal enum DiagramNodeType
{
    [EnumValue("asst")]
    Assistant = 1,
    [EnumValue("doc")]
    Document = 2,
    [EnumValue("node")]
    Node = 0,
    [EnumValue("parTrans")]
    ParentTransition = 4,
    [EnumValue("pres")]
    Presentation = 3,
    [EnumValue("sibTrans")]
    SiblingTransition = 5
}
