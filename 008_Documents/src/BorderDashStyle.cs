/// <summary>The values of the val attribute of PresetDashElement (tokens as the schema spells them).</summary>
internal enum BorderDashStyle
{
    [EnumValue("solid")]
    Solid = 0,
    [EnumValue("dot")]
    Dot = 1,
    [EnumValue("dash")]
    Dash = 2,
    [EnumValue("lgDash")]
    LargeDash = 3,
    [EnumValue("dashDot")]
    DashDot = 4,
    [EnumValue("lgDashDot")]
    LargeDashDot = 5,
    [EnumValue("lgDashDotDot")]
    LargeDashDotDot = 6,
    [EnumValue("sysDash")]
    SystemDash = 7,
    [EnumValue("sysDot")]
    SystemDot = 8,
    [EnumValue("sysDashDot")]
    SystemDashDot = 9,
    [EnumValue("sysDashDotDot")]
    SystemDashDotDot = 10
}
