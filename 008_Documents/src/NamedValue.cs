/// <summary>
/// Twenty members whose numbers match their suffixes and cover 0 through 19 with no gaps, although
/// they are declared out of order. Every EnumValue argument is identical, so the attribute cannot
/// tell members apart; only the integer does.
/// </summary>
enum NamedValue
{
    [EnumValue("")]
    Value18 = 18,
    [EnumValue("")]
    Value10 = 10,
    [EnumValue("")]
    Value2 = 2,
    [EnumValue("")]
    Value11 = 11,
    [EnumValue("")]
    Value3 = 3,
    [EnumValue("")]
    Value4 = 4,
    [EnumValue("")]
    Value5 = 5,
    [EnumValue("")]
    Value13 = 13,
    [EnumValue("")]
    Value19 = 19,
    [EnumValue("")]
    Value14 = 14,
    [EnumValue("")]
    Value6 = 6,
    [EnumValue("")]
    Value15 = 15,
    [EnumValue("")]
    Value7 = 7,
    [EnumValue("")]
    Value17 = 17,
    [EnumValue("")]
    Value16 = 16,
    [EnumValue("")]
    Value12 = 12,
    [EnumValue("")]
    Value0 = 0,
    [EnumValue("")]
    Value9 = 9,
    [EnumValue("")]
    Value8 = 8,
    [EnumValue("")]
    Value1 = 1,
}
