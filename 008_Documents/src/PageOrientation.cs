internal enum PageOrientation
{
    [EnumValue("default")]
    Default = 0,

    [EnumValue("portrait")]
    Portrait = 1,

    [EnumValue("landscape")]
    Landscape = 2,
}
