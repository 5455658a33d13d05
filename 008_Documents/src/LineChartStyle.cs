internal enum LineChartStyle
{
    [EnumValue("line")]
    Line = 0,

    [EnumValue("lineMarker")]
    LineMarker = 1,

    [EnumValue("marker")]
    Marker = 2,

    [EnumValue("smooth")]
    Smooth = 3,

    [EnumValue("smoothMarker")]
    SmoothMarker = 4,
}
