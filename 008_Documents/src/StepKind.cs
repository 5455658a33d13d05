/// <summary>The values of the type attribute of ElementBase2 (tokens as the schema spells them).</summary>
internal enum StepKind
{
    [EnumValue("gradientCenter")]
    GradientCenter = 0,
    [EnumValue("solid")]
    Solid = 1,
    [EnumValue("pattern")]
    Pattern = 2,
    [EnumValue("tile")]
    Tile = 3,
    [EnumValue("frame")]
    Frame = 4,
    [EnumValue("gradientUnscaled")]
    GradientUnscaled = 5,
    [EnumValue("gradientRadial")]
    GradientRadial = 6,
    [EnumValue("gradient")]
    Gradient = 7,
    [EnumValue("background")]
    Background = 8
}
