/// <summary>
/// Seventeen kinds numbered 0 to 16, each with its EnumValue text: Variant at 0; I1, I2, I4 and Int
/// at 1 to 4; Ui1, Ui2, Ui4 and UInt at 5 to 8; and R4, R8, Decimal, BStr, Date, Bool, Cy and Error
/// at 9 to 16.
/// </summary>
internal enum VariantType
{
    [EnumValue("bool")]
    Bool = 14,

    [EnumValue("bstr")]
    BStr = 12,

    [EnumValue("cy")]
    Cy = 15,

    [EnumValue("date")]
    Date = 13,

    [EnumValue("decimal")]
    Decimal = 11,

    [EnumValue("r8")]
    R8 = 10,

    [EnumValue("error")]
    Error = 16,

    [EnumValue("r4")]
    R4 = 9,

    [EnumValue("i4")]
    I4 = 3,

    [EnumValue("ui4")]
    Ui4 = 7,

    [EnumValue("int")]
    Int = 4,

    [EnumValue("i1")]
    I1 = 1,

    [EnumValue("ui1")]
    Ui1 = 5,

    [EnumValue("i2")]
    I2 = 2,

    [EnumValue("ui2")]
    Ui2 = 6,

    [EnumValue("uint")]
    UInt = 8,

    [EnumValue("variant")]
    Variant = 0,
}
