/// <summary>
/// Three named relationships at 0 to 2, then UnknownRelationship at 3.
/// </summary>
internal enum RelationshipKind
{
    [EnumValue("parOf")]
    ParOf = 0,

    [EnumValue("presOf")]
    PresOf = 1,

    [EnumValue("presParOf")]
    PresParOf = 2,

    [EnumValue("unknownRelationship")]
    UnknownRelationship = 3,
}
