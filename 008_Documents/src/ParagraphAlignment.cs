/// <summary>The values of the alignment attribute of OptionalValuesModel (tokens as the schema spells them).</summary>
internal enum ParagraphAlignment
{
    [EnumValue("noControl")]
    NoControl = 0,

    [EnumValue("left")]
    Left = 1,

    [EnumValue("center")]
    Center = 2,

    [EnumValue("distributed")]
    Distributed = 3,
}
