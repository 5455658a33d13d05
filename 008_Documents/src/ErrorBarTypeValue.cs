internal enum ErrorBarTypeValue
{
    [EnumValue("both")]
    Both = 0,

    [EnumValue("minus")]
    Minus = 1,

    [EnumValue("plus")]
    Plus = 2,
}
