/// <summary>
/// Short-backed codes covering 4 to 11 and 13 to 15, with no EnumValue texts.
/// </summary>
internal enum PatternCode : short
{
    Value4 = 4,

    Value5 = 5,

    Value6 = 6,

    Value7 = 7,

    Value8 = 8,

    Value9 = 9,

    Value10 = 10,

    Value11 = 11,

    Value13 = 13,

    Value14 = 14,

    Value15 = 15,
}
