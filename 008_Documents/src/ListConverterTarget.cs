/// <summary>The values of the connecttype attribute of OptionsReader (tokens as the schema spells them).</summary>
internal enum ListConverterTarget
{
    [EnumValue("none")]
    None = 0,
    [EnumValue("rect")]
    Rectangle = 1,
    [EnumValue("segments")]
    Segments = 2,
    [EnumValue("custom")]
    Custom = 3
}
