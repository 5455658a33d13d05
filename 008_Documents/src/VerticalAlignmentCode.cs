/// <summary>
/// The vertical alignment code of a BIFF cell format (XF alcV): top, center, bottom, justify,
/// distributed.
/// </summary>
internal enum VerticalAlignmentCode
{
    Top = 0,
    Center = 1,
    Bottom = 2,
    Justify = 3,
    Distributed = 4,
    a = Top,
    b = Center,
    d = Justify,
    e = Distributed
}
