/// <summary>The values of the type attribute of WrapModel (tokens as the schema spells them).</summary>
internal enum WrapMode
{
    [EnumValue("topAndBottom")]
    TopAndBottom = 0,
    [EnumValue("square")]
    Square = 1,
    [EnumValue("none")]
    None = 2,
    [EnumValue("tight")]
    Tight = 3,
    [EnumValue("through")]
    Through = 4
}
