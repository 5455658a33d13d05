/// <summary>The values of the prst attribute of PresetShadowTarget (tokens as the schema spells them).</summary>
internal enum PresetShadowValues
{
    [EnumValue("shdw1")]
    TopLeftDropShadow = 0,
    [EnumValue("shdw2")]
    TopRightDropShadow = 1,
    [EnumValue("shdw3")]
    BackLeftPerspectiveShadow = 2,
    [EnumValue("shdw4")]
    BackRightPerspectiveShadow = 3,
    [EnumValue("shdw5")]
    BottomLeftDropShadow = 4,
    [EnumValue("shdw6")]
    BottomRightDropShadow = 5,
    [EnumValue("shdw7")]
    FrontLeftPerspectiveShadow = 6,
    [EnumValue("shdw8")]
    FrontRightPerspectiveShadow = 7,
    [EnumValue("shdw9")]
    TopLeftSmallDropShadow = 8,
    [EnumValue("shdw10")]
    TopLeftLargeDropShadow = 9,
    [EnumValue("shdw11")]
    BackLeftLongPerspectiveShadow = 10,
    [EnumValue("shdw12")]
    BackRightLongPerspectiveShadow = 11,
    [EnumValue("shdw13")]
    TopLeftDoubleDropShadow = 12,
    [EnumValue("shdw14")]
    BottomRightSmallDropShadow = 13,
    [EnumValue("shdw15")]
    FrontLeftLongPerspectiveShadow = 14,
    [EnumValue("shdw16")]
    FrontRightLongPerspectiveShadow = 15,
    [EnumValue("shdw17")]
    ThreeDimensionalOuterBoxShadow = 16,
    [EnumValue("shdw18")]
    ThreeDimensionalInnerBoxShadow = 17,
    [EnumValue("shdw19")]
    BackCenterPerspectiveShadow = 18,
    [EnumValue("shdw20")]
    FrontBottomShadow = 19
}
