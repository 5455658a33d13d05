/*
 * Declares the program's enumerations plus one string-conversion interface and one holder for a
 * constant message. Nothing here has behavior, so every rule lies in the member values. Many enums
 * pair each member with an EnumValue string and give it an explicit integer, often listed in order
 * of that string rather than by number, so the initializer and not the position fixes the value.
 * The rest take implicit sequential values, where position is the value and inserting a member
 * shifts every later one. Several declare alias names that share an existing value, and two choose
 * a byte or ushort base instead of int.
 */
using System;

/// <summary>
/// Plain int enum whose member names spell their value in hex, so Record0221 is 0x221 = 545 and
/// Record1033 is 0x1033 = 4147. The values are explicit, so the scattered order is harmless. There
/// is no [Flags] attribute, so ToString on a value with no member prints the bare number rather
/// than a list of names.
/// </summary>
enum ObjectFlags
{
    Record0221 = 545,
    Record009E = 158,
    Record009D = 157,
    Record0040 = 64,
    Record1033 = 4147,
    Record00E9 = 233,
    Record0201 = 513,
    Record0809 = 2057,
    Record0409 = 1033,
    Record00DA = 218,
    Record0863 = 2147,
    Record0205 = 517,
    Record0029 = 41,
    Record0085 = 133,
    Record00C6 = 198,
    Record0122 = 290,
    Record000D = 13,
    Record000C = 12,
    Record01B1 = 433,
    Record103A = 4154,
    Record105F = 4191,
    Record1051 = 4177,
    Record1050 = 4176,
    Record101A = 4122,
    Record100A = 4106,
    Record100C = 4108,
    Record1062 = 4194,
    Record1046 = 4166,
    Record101D = 4125,
    Record0857 = 2135,
    Record1021 = 4129,
    Record0856 = 2134,
    Record1041 = 4161,
    Record1017 = 4119,
    Record0854 = 2132,
    Record1067 = 4199,
    Record1061 = 4193,
    Record1020 = 4128,
    Record1002 = 4098,
    Record1014 = 4116,
    Record101C = 4124,
    Record1063 = 4195,
    Record1006 = 4102,
    Record086B = 2155,
    Record1024 = 4132,
    Record103D = 4157,
    Record0855 = 2133,
    Record1060 = 4192,
    Record1026 = 4134,
    Record1022 = 4130,
    Record1032 = 4146,
    Record1066 = 4198,
    Record104E = 4174,
    Record1015 = 4117,
    Record1043 = 4163,
    Record1018 = 4120,
    Record1007 = 4103,
    Record1009 = 4105,
    Record1027 = 4135,
    Record103C = 4156,
    Record1019 = 4121,
    Record100B = 4107,
    Record1035 = 4149,
    Record1064 = 4196,
    Record104F = 4175,
    Record103E = 4158,
    Record1040 = 4160,
    Record1048 = 4168,
    Record101B = 4123,
    Record105B = 4187,
    Record104B = 4171,
    Record105D = 4189,
    Record1003 = 4099,
    Record1016 = 4118,
    Record100D = 4109,
    Record104A = 4170,
    Record1045 = 4165,
    Record1068 = 4200,
    Record1044 = 4164,
    Record1065 = 4197,
    Record103F = 4159,
    Record1025 = 4133,
    Record101E = 4126,
    Record1001 = 4097,
    Record101F = 4127,
    Record0851 = 2129,
    Record01BA = 442,
    Record0042 = 66,
    Record007D = 125,
    Record088C = 2188,
    Record01B0 = 432,
    Record003C = 60,
    Record008C = 140,
    Record005A = 90,
    Record0418 = 1048,
    Record00C5 = 197,
    Record0022 = 34,
    Record00D7 = 215,
    Record0803 = 2051,
    Record0050 = 80,
    Record01B5 = 437,
    Record0052 = 82,
    Record0051 = 81,
    Record0055 = 85,
    Record0225 = 549,
    Record0010 = 16,
    Record0200 = 512,
    Record0161 = 353,
    Record01BE = 446,
    Record01B2 = 434,
    Record1034 = 4148,
    Record000A = 10,
    Record00E0 = 224,
    Record00DC = 220,
    Record0016 = 22,
    Record0023 = 35,
    Record0017 = 23,
    Record00FF = 255,
    Record0FFF = 4095,
    Record002F = 47,
    Record005B = 91,
    Record009B = 155,
    Record009C = 156,
    Record0031 = 49,
    Record0015 = 21,
    Record041E = 1054,
    Record0006 = 6,
    Record0082 = 130,
    Record0080 = 128,
    Record00D3 = 211,
    Record0083 = 131,
    Record0014 = 20,
    Record089C = 2204,
    Record0866 = 2150,
    Record008D = 141,
    Record01B8 = 440,
    Record001B = 27,
    Record007F = 127,
    Record020B = 523,
    Record00E2 = 226,
    Record00E1 = 225,
    Record0011 = 17,
    Record0204 = 516,
    Record015F = 351,
    Record00FD = 253,
    Record0026 = 38,
    Record00B5 = 181,
    Record00E5 = 229,
    Record00C1 = 193,
    Record00EC = 236,
    Record00EB = 235,
    Record00BE = 190,
    Record00BD = 189,
    Record0018 = 24,
    Record001C = 28,
    Record0203 = 515,
    Record005D = 93,
    Record0063 = 99,
    Record00DE = 222,
    Record00B6 = 182,
    Record00D2 = 210,
    Record00D1 = 209,
    Record0092 = 146,
    Record0041 = 65,
    Record00F9 = 249,
    Record0013 = 19,
    Record01BC = 444,
    Record00CA = 202,
    Record00CE = 206,
    Record00C9 = 201,
    Record00CF = 207,
    Record00CB = 203,
    Record00C7 = 199,
    Record00FB = 251,
    Record0103 = 259,
    Record00C8 = 200,
    Record00F6 = 246,
    Record00F8 = 248,
    Record00D0 = 208,
    Record00CD = 205,
    Record0864 = 2148,
    Record00B0 = 176,
    Record00B1 = 177,
    Record0100 = 256,
    Record00B2 = 178,
    Record00E3 = 227,
    Record000E = 14,
    Record0033 = 51,
    Record004D = 77,
    Record002B = 43,
    Record002A = 42,
    Record00A1 = 161,
    Record0012 = 18,
    Record01AF = 431,
    Record0800 = 2048,
    Record0868 = 2152,
    Record000F = 15,
    Record01B7 = 439,
    Record0027 = 39,
    Record027E = 638,
    Record0208 = 520,
    Record00B4 = 180,
    Record00D6 = 214,
    Record00F0 = 240,
    Record00F2 = 242,
    Record005F = 95,
    Record00DD = 221,
    Record001D = 29,
    Record00F7 = 247,
    /// <summary>
    /// Record00A1Alt has the same value as Record00A1 (161), and the Alt suffix only keeps the name
    /// unique. With duplicated values, Enum.GetName and ToString may return either name, and a
    /// switch cannot carry case labels for both.
    /// </summary>
    Record00A1Alt = 161,
    Record00BC = 188,
    Record04BC = 1212,
    Record0862 = 2146,
    Record0867 = 2151,
    Record0090 = 144,
    Record01BB = 443,
    Record00FC = 252,
    Record00D5 = 213,
    Record0207 = 519,
    Record0293 = 659,
    Record01AE = 430,
    Record013D = 317,
    Record0036 = 54,
    Record0060 = 96,
    Record01B6 = 438,
    Record0028 = 40,
    Record01C0 = 448,
    Record01C1 = 449,
    Record01BD = 445,
    Record00EF = 239,
    /// <summary>
    /// Record0000 is 0, so default(ObjectFlags) and any zero-initialized field of this type compare
    /// equal to it.
    /// </summary>
    Record0000 = 0,
    Record0160 = 352,
    Record0084 = 132,
    Record001A = 26,
    Record00F1 = 241,
    Record003D = 61,
    Record0019 = 25,
    Record023E = 574,
    Record00A0 = 160,
    Record005C = 92,
    Record0086 = 134,
    Record0081 = 129,
    Record087C = 2172,
    Record087D = 2173,
    Record0892 = 2194,
    Record088E = 2190,
    Record0896 = 2198,
    Record089B = 2203,
    Record089A = 2202,
    Record08A3 = 2211,
    Record088B = 2187,
    Record0059 = 89,
    Record01AA = 426,
    Record01AB = 427,
    Record01A9 = 425,
    /// <summary>
    /// Duplicates Record00E9 at 233, with the same naming caveat as Record00A1Alt.
    /// </summary>
    Record00E9Alt = 233,
    Record085A = 2138,
    Record08A5 = 2213,
    Record08A6 = 2214,
    Record086A = 2154,
    /// <summary>
    /// Duplicates Record1002 at 4098; code that maps values back to names cannot tell the two
    /// apart.
    /// </summary>
    Record1002Alt = 4098,
    Record089E = 2206,
    /// <summary>
    /// Duplicates Record0033 at 51.
    /// </summary>
    Record0033Alt = 51,
    /// <summary>
    /// The trailing names are aliases: h equals Record0809 (2057), n equals Record0085 (133) and cn
    /// equals Record000A (10). They add names, not values.
    /// </summary>
    h = Record0809,
    n = Record0085,
    cn = Record000A
}

/// <summary>
/// Implicit values Level0 = 0 through Level5 = 5. Inserting a member shifts every later value,
/// which changes the meaning of any stored or cast integer.
/// </summary>
enum Level2
{
    Level0,
    Level1,
    Level2,
    Level3,
    Level4,
    Level5
}

/// <summary>
/// Direction0..Direction3 take 0..3. The a and b declared after them are aliases with values 0 and
/// 1, so the enum still has four distinct values.
/// </summary>
enum Direction2
{
    Direction0,
    Direction1,
    Direction2,
    Direction3,
    a = Direction0,
    b = Direction1
}

/// <summary>
/// Values are explicit because the declaration order differs from numeric order. For example,
/// Average is declared first but is 4, and Data is 0, so default(AggregateFunction) reads as Data.
/// </summary>
enum AggregateFunction
{
    [EnumValue( "avg" )]       Average  = 4,
    [EnumValue( "blank" )]     Blank  = 14,
    [EnumValue( "count" )]     Count  = 8,
    [EnumValue( "countA" )]    CountA  = 3,
    [EnumValue( "data" )]      Data  = 0,
    [EnumValue( "default" )]   Default  = 1,
    [EnumValue( "grand" )]     Grand  = 13,
    [EnumValue( "max" )]       Max  = 5,
    [EnumValue( "min" )]       Min  = 6,
    [EnumValue( "product" )]   Product  = 7,
    [EnumValue( "stdDev" )]    StdDev  = 9,
    [EnumValue( "" )]          Empty  = 10,
    [EnumValue( "sum" )]       Sum  = 2,
    [EnumValue( "var" )]       Var  = 11,
    [EnumValue( "varP" )]      VarP  = 12
}

/// <summary>
/// Mode0..Mode7 are implicitly 0..7, then Mode17 and Mode18 jump to 17 and 18. Nothing is named 8
/// through 16, so a cast such as (Mode)9 compiles but Enum.IsDefined returns false for it.
/// </summary>
enum Mode
{
    Mode0,
    Mode1,
    Mode2,
    Mode3,
    Mode4,
    Mode5,
    Mode6,
    Mode7,
    Mode17  = 17,
    Mode18  = 18
}

/// <summary>
/// All has no initializer and is first, so it is 0. Moving it below None = 1 would make it 2 and
/// collide with NoIndicator.
/// </summary>
enum ErrorIndicator
{
    [EnumValue( "all" )]          All,
    [EnumValue( "noIndicator" )]  NoIndicator  = 2,
    [EnumValue( "none" )]         None  = 1
}

/// <summary>
/// Normal carries 0, so an unset field reads as Normal even though it is declared third. The other
/// values are explicit and run 1 through 8.
/// </summary>
enum ShowDataAs
{
    [EnumValue( "difference" )]       Difference = 1,
    [EnumValue( "index" )]            Index = 8,
    [EnumValue( "normal" )]           Normal = 0,
    [EnumValue( "percent" )]          Percent = 2,
    [EnumValue( "percentDiff" )]      PercentDiff = 3,
    [EnumValue( "percentOfCol" )]     PercentOfCol = 6,
    [EnumValue( "percentOfRow" )]     PercentOfRow = 5,
    [EnumValue( "percentOfTotal" )]   PercentOfTotal = 7,
    [EnumValue( "runTotal" )]         RunTotal = 4
}

/// <summary>
/// Always = 0 and OnCall = 1 come only from declaration order, so swapping the lines swaps the
/// stored numbers.
/// </summary>
enum OleUpdateMode
{
    [EnumValue( "OLEUPDATE_ALWAYS" )]  Always,
    [EnumValue( "OLEUPDATE_ONCALL" )]  OnCall
}

/// <summary>
/// Black is an alias of State1 (1), not a third state; the enum has only the two values 0 and 1.
/// </summary>
enum Toggle2
{
    State0,
    State1,
    Black = State1
}

enum Switch2
{
    State0,
    State1
}

/// <summary>
/// Values run 0 through 26 with none missing, but they are declared by their EnumValue string. That
/// string can differ in case from the member name, as with HtmlInset and "HTMLInset". None = 0 is
/// what an unset field holds.
/// </summary>
enum LineStyle
{
    [EnumValue( "dash" )]             Dash = 6,
    [EnumValue( "dashDotDot" )]       DashDotDot = 8,
    [EnumValue( "dashDotStroked" )]   DashDotStroked = 22,
    [EnumValue( "dashedSmall" )]      DashedSmall = 21,
    [EnumValue( "dot" )]              Dot = 5,
    [EnumValue( "dotDash" )]          DotDash = 7,
    [EnumValue( "double" )]           Double = 3,
    [EnumValue( "doubleWave" )]       DoubleWave = 20,
    [EnumValue( "hairline" )]         Hairline = 4,
    [EnumValue( "HTMLInset" )]        HtmlInset = 26,
    [EnumValue( "HTMLOutset" )]       HtmlOutset = 25,
    [EnumValue( "none" )]             None = 0,
    [EnumValue( "single" )]           Single = 1,
    [EnumValue( "thick" )]            Thick = 2,
    [EnumValue( "thickBetweenThin" )]  ThickBetweenThin = 15,
    [EnumValue( "thickBetweenThinLarge" )]  ThickBetweenThinLarge = 18,
    [EnumValue( "thickBetweenThinSmall" )]  ThickBetweenThinSmall = 12,
    [EnumValue( "thickThin" )]  ThickThin = 14,
    [EnumValue( "thickThinLarge" )]  ThickThinLarge = 17,
    [EnumValue( "thickThinSmall" )]  ThickThinSmall = 11,
    [EnumValue( "thinThick" )]  ThinThick = 13,
    [EnumValue( "thinThickLarge" )]  ThinThickLarge = 16,
    [EnumValue( "thinThickSmall" )]  ThinThickSmall = 10,
    [EnumValue( "threeDEmboss" )]   ThreeDEmboss = 23,
    [EnumValue( "threeDEngrave" )]   ThreeDEngrave = 24,
    [EnumValue( "triple" )]    Triple = 9,
    [EnumValue( "wave" )]      Wave = 19
}

/// <summary>
/// Default is an alias of Quadrant0 (0), and b and c alias 1 and 2. Quadrant3 has no second name.
/// </summary>
enum Quadrant2
{
    Quadrant0,
    Quadrant1,
    Quadrant2,
    Quadrant3,
    Default = Quadrant0,
    b = Quadrant1,
    c = Quadrant2
}

/// <summary>
/// Explicit values cover 0 through 20 with none missing, and Variant = 0 is the default. The
/// declaration order follows neither the values nor the strings strictly, so keep the initializers
/// when editing.
/// </summary>
enum VariantType2
{
    [EnumValue( "bool" )]      Bool = 16,
    [EnumValue( "bstr" )]      Bstr = 13,
    [EnumValue( "clsid" )]     Clsid = 19,
    [EnumValue( "cf" )]        Cf = 20,
    [EnumValue( "cy" )]        Cy = 17,
    [EnumValue( "date" )]      Date = 14,
    [EnumValue( "r8" )]        R8 = 10,
    [EnumValue( "i8" )]        I8 = 4,
    [EnumValue( "ui8" )]       Ui8 = 8,
    [EnumValue( "error" )]     Error = 18,
    [EnumValue( "filetime" )]  Filetime = 15,
    [EnumValue( "r4" )]        R4 = 9,
    [EnumValue( "i4" )]        I4 = 3,
    [EnumValue( "ui4" )]       Ui4 = 7,
    [EnumValue( "" )]          Other11 = 11,
    [EnumValue( "" )]          Other12 = 12,
    [EnumValue( "i1" )]        I1 = 1,
    [EnumValue( "ui1" )]       Ui1 = 5,
    [EnumValue( "i2" )]        I2 = 2,
    [EnumValue( "ui2" )]       Ui2 = 6,
    [EnumValue( "variant" )]   Variant = 0
}

/// <summary>
/// No initializers: RevDir is 0 and SameDir is 1 purely by position.
/// </summary>
enum FlowDirection
{
    [EnumValue( "revDir" )]   RevDir,
    [EnumValue( "sameDir" )]  SameDir
}

enum LevelMode
{
    /// <summary>
    /// Center is declared first but is 2; None = 0 is the zero value.
    /// </summary>
    [EnumValue( "ctr" )]   Center = 2,
    [EnumValue( "lvl" )]   Level = 1,
    [EnumValue( "none" )]  None = 0
}

/// <summary>
/// Normal = 0 is the zero value although Array is listed first.
/// </summary>
enum FormulaKind
{
    [EnumValue( "array" )]      Array = 1,
    [EnumValue( "dataTable" )]  DataTable = 2,
    [EnumValue( "normal" )]     Normal = 0,
    [EnumValue( "shared" )]     Shared = 3
}

/// <summary>
/// Explicit 0..7, with TopLeft = 0 as the zero value. The declaration is ordered by the short
/// EnumValue code, not by number.
/// </summary>
enum Placement
{
    [EnumValue( "b" )]    Bottom = 6,
    [EnumValue( "bl" )]   BottomLeft = 5,
    [EnumValue( "br" )]   BottomRight = 7,
    [EnumValue( "l" )]    Left = 3,
    [EnumValue( "r" )]    Right = 4,
    [EnumValue( "t" )]    Top = 1,
    [EnumValue( "tl" )]   TopLeft = 0,
    [EnumValue( "tr" )]   TopRight = 2
}

/// <summary>
/// Top = 0 is the zero value; the others run 1 through 4.
/// </summary>
enum VerticalAlignment3
{
    [EnumValue( "bottom" )]        Bottom = 2,
    [EnumValue( "center" )]        Center = 1,
    [EnumValue( "distributed" )]   Distributed = 4,
    [EnumValue( "justify" )]       Justify = 3,
    [EnumValue( "top" )]           Top = 0
}

/// <summary>
/// Number = 0 is the zero value even though Boolean is declared first.
/// </summary>
enum CellValueType2
{
    [EnumValue( "boolean" )]   Boolean = 3,
    [EnumValue( "dateTime" )]  DateTime = 1,
    [EnumValue( "error" )]     Error = 4,
    [EnumValue( "number" )]    Number = 0,
    [EnumValue( "string" )]    String = 2
}

/// <summary>
/// Column0..Column27 take 0..27 by position, and every one of those values also has a descriptive
/// alias from None (0) to Is (27). Each value therefore has at least two names, and ToString or
/// Enum.GetName may return any of them.
/// </summary>
enum ColumnIndex2
{
    Column0,
    Column1,
    Column2,
    Column3,
    Column4,
    Column5,
    Column6,
    Column7,
    Column8,
    Column9,
    Column10,
    Column11,
    Column12,
    Column13,
    Column14,
    Column15,
    Column16,
    Column17,
    Column18,
    Column19,
    Column20,
    Column21,
    Column22,
    Column23,
    Column24,
    Column25,
    Column26,
    Column27,
    None = Column0,
    Not = Column1,
    Positive = Column2,
    Invert = Column3,
    Negate = Column4,
    Add = Column5,
    Subtract = Column6,
    Multiply = Column7,
    Divide = Column8,
    TrueDivide = Column9,
    Percentage = Column10,
    Concatenate = Column11,
    BitwiseOr = Column12,
    Xor = Column13,
    LeftShift = Column14,
    RightShift = Column15,
    Power = Column16,
    FloorDivide = Column17,
    LessThan = Column18,
    LessThanOrEqual = Column19,
    GreaterThan = Column20,
    GreaterThanOrEqual = Column21,
    Equal = Column22,
    NotEqual = Column23,
    In = Column24,
    NotIn = Column25,
    IsNot = Column26,
    Is = Column27,
    /// <summary>
    /// The single-letter aliases cover only some values (2, 4 to 8, 10, 11, 16 and 18 to 23). Other
    /// values have no short name.
    /// </summary>
    c = Column2,
    e = Column4,
    f = Column5,
    g = Column6,
    h = Column7,
    i = Column8,
    k = Column10,
    l = Column11,
    q = Column16,
    s = Column18,
    t = Column19,
    u = Column20,
    v = Column21,
    w = Column22,
    x = Column23
}

enum Flag
{
    Value0,
    Value1
}

/// <summary>
/// DoubleQuote has no initializer and is first, so it is 0. The explicit None = 2 and SingleQuote =
/// 1 keep it from colliding.
/// </summary>
enum QuoteStyle
{
    [EnumValue( "doubleQuote" )]  DoubleQuote,
    [EnumValue( "none" )]         None = 2,
    [EnumValue( "singleQuote" )]  SingleQuote = 1
}

/// <summary>
/// None = 0 is the zero value, and the explicit values span 0 through 7.
/// </summary>
enum SelectionType2
{
    [EnumValue( "all" )]     All = 3,
    [EnumValue( "button" )]  Button = 5,
    [EnumValue( "data" )]    Data = 2,
    [EnumValue( "none" )]    None = 0,
    [EnumValue( "normal" )]  Normal = 1,
    [EnumValue( "origin" )]  Origin = 4,
    /// <summary>
    /// Options.Option2 is 2, which several other Options names share, so the attribute stores the
    /// same argument whichever of those names is written.
    /// </summary>
    [DisplayAttribute( Options.Option2 )]
    [EnumValue( "topEnd" )]    TopEnd = 7,
    [EnumValue( "topRight" )]  TopRight = 6
}

/// <summary>
/// The ushort base makes sizeof(Code) 2 and rules out negative members. Code0..Code13 take 0..13 by
/// position.
/// </summary>
enum Code : ushort
{
    Code0,
    Code1,
    Code2,
    Code3,
    Code4,
    Code5,
    Code6,
    Code7,
    Code8,
    Code9,
    Code10,
    Code11,
    Code12,
    Code13
}

/// <summary>
/// TopLeft = 0 is the zero value.
/// </summary>
enum CornerPosition
{
    [EnumValue( "bL" )]  BottomLeft = 2,
    [EnumValue( "bR" )]  BottomRight = 3,
    [EnumValue( "tL" )]  TopLeft = 0,
    [EnumValue( "tR" )]  TopRight = 1
}

/// <summary>
/// TwoCell = 0 is the zero value, although Absolute is listed first.
/// </summary>
enum AnchorType
{
    [EnumValue( "absolute" )]  Absolute = 2,
    [EnumValue( "oneCell" )]   OneCell = 1,
    [EnumValue( "twoCell" )]   TwoCell = 0
}

/// <summary>
/// Edge = 0 and Factor = 1 by position only.
/// </summary>
enum ScaleType
{
    [EnumValue( "edge" )]    Edge,
    [EnumValue( "factor" )]  Factor
}

/// <summary>
/// None = 0 is the zero value.
/// </summary>
enum SaveFormat
{
    [EnumValue( "all" )]   All = 2,
    [EnumValue( "rtf" )]   Rtf = 1,
    [EnumValue( "none" )]  None = 0
}

/// <summary>
/// Rank0..Rank3 are 0..3 by position.
/// </summary>
enum Rank2
{
    Rank0,
    Rank1,
    Rank2,
    Rank3
}

/// <summary>
/// Over = 0 is the zero value. The EnumValue text "mult" differs from the member name Multiply, so
/// the string and the name are not interchangeable.
/// </summary>
enum BlendMode
{
    [EnumValue( "darken" )]   Darken = 3,
    [EnumValue( "lighten" )]  Lighten = 4,
    [EnumValue( "mult" )]     Multiply = 1,
    [EnumValue( "over" )]     Over = 0,
    [EnumValue( "screen" )]   Screen = 2
}

/// <summary>
/// Stroke, not None, is 0, so a zero-initialized field reads as Stroke. None is 2.
/// </summary>
enum SortMethod2
{
    [EnumValue( "none" )]     None = 2,
    [EnumValue( "pinYin" )]   PinYin = 1,
    [EnumValue( "stroke" )]   Stroke = 0
}

/// <summary>
/// Baseline is implicitly 0 as the first member; Subscript is 2 and Superscript is 1.
/// </summary>
enum ScriptPosition
{
    [EnumValue( "baseline" )]     Baseline,
    [EnumValue( "subscript" )]    Subscript = 2,
    [EnumValue( "superscript" )]  Superscript = 1
}

enum GridlineKind
{
    /// <summary>
    /// Major is implicitly 0, so an unset field reads as Major, not None (2).
    /// </summary>
    [EnumValue( "major" )]  Major,
    [EnumValue( "minor" )]  Minor = 1,
    [EnumValue( "none" )]   None = 2
}

/// <summary>
/// Phase0..Phase4 take 0..4 by position.
/// </summary>
enum Phase
{
    Phase0,
    Phase1,
    Phase2,
    Phase3,
    Phase4
}

/// <summary>
/// RealTimeData = 0 is the zero value.
/// </summary>
enum DataSource
{
    [EnumValue( "olapFunctions" )]  OlapFunctions = 1,
    [EnumValue( "realTimeData" )]   RealTimeData = 0
}

/// <summary>
/// None = 0 is the zero value; the comparisons take 1 to 3.
/// </summary>
enum Comparison
{
    [EnumValue( "equ" )]   Equal = 1,
    [EnumValue( "gte" )]   GreaterThanOrEqual = 2,
    [EnumValue( "lte" )]   LessThanOrEqual = 3,
    [EnumValue( "none" )]  None = 0
}

/// <summary>
/// Single-method string-to-string contract. Nothing shown here fixes how null or empty input is
/// handled, so callers cannot assume either.
/// </summary>
interface IStringConverter
{
    string Convert(string value);
}

/// <summary>
/// None = -1 sits below Code0, and Code0 is set to 0 explicitly so that Code0..Code64 still run 0
/// to 64 by position after it.
/// </summary>
enum ErrorCode
{
    None = -1,
    Code0 = 0,
    Code1,
    Code2,
    Code3,
    Code4,
    Code5,
    Code6,
    Code7,
    Code8,
    Code9,
    Code10,
    Code11,
    Code12,
    Code13,
    Code14,
    Code15,
    Code16,
    Code17,
    Code18,
    Code19,
    Code20,
    Code21,
    Code22,
    Code23,
    Code24,
    Code25,
    Code26,
    Code27,
    Code28,
    Code29,
    Code30,
    Code31,
    Code32,
    Code33,
    Code34,
    Code35,
    Code36,
    Code37,
    Code38,
    Code39,
    Code40,
    Code41,
    Code42,
    Code43,
    Code44,
    Code45,
    Code46,
    Code47,
    Code48,
    Code49,
    Code50,
    Code51,
    Code52,
    Code53,
    Code54,
    Code55,
    Code56,
    Code57,
    Code58,
    Code59,
    Code60,
    Code61,
    Code62,
    Code63,
    Code64,
    /// <summary>
    /// The aliases d (2) and f (4) are placed after Code64. Without an initializer, the next member
    /// would continue from f and get 5.
    /// </summary>
    d = Code2,
    f = Code4,
    /// <summary>
    /// The explicit 65 is needed because the preceding f = Code4 would otherwise make Warning 5 and
    /// collide with Code5. Adding a Code65 before this line would collide with Warning, since its
    /// values are fixed from 65 to 75.
    /// </summary>
    Warning = 65,
    Low = 66,
    Packed = 67,
    Normal = 68,
    Default = 69,
    Ignored = 70,
    Invalid = 71,
    Reserved = 72,
    BitGroupStart = 73,
    U_1_bit_flag = 74,
    U_7_bit_flags = 75
}

static class ObsoleteMessages
{
    /// <summary>
    /// A const string, so it can serve as an attribute argument, which must be a compile-time
    /// constant.
    /// </summary>
    internal const string ObsoleteWarning = "This functionality is obsolete and will be removed from future version release. Please see OpenXmlValidator class for supported validation functionality.";
}

enum ViewType
{
    /// <summary>
    /// Normal is implicitly 0 as the first member.
    /// </summary>
    [EnumValue( "normal" )]           Normal,
    [EnumValue( "pageBreakPreview" )]  PageBreakPreview = 1,
    [EnumValue( "pageLayout" )]        PageLayout = 2
}

enum ChartGrouping
{
    /// <summary>
    /// PercentStacked is first without an initializer, so it is 0; Standard is 1 and Stacked is 2.
    /// </summary>
    [EnumValue( "percentStacked" )]  PercentStacked,
    [EnumValue( "stacked" )]         Stacked = 2,
    [EnumValue( "standard" )]        Standard = 1
}

enum Side
{
    /// <summary>
    /// Both is implicitly 0; the explicit 1 to 3 keep the other sides from colliding with it.
    /// </summary>
    [EnumValue( "both" )]     Both,
    [EnumValue( "largest" )]  Largest = 3,
    [EnumValue( "left" )]     Left = 1,
    [EnumValue( "right" )]    Right = 2
}

enum CalloutSide
{
    /// <summary>
    /// None = 0 is the zero value; the sides take 1 through 4.
    /// </summary>
    [EnumValue( "fromB" )]  FromBottom = 4,
    [EnumValue( "fromL" )]  FromLeft = 1,
    [EnumValue( "fromR" )]  FromRight = 2,
    [EnumValue( "fromT" )]  FromTop = 3,
    [EnumValue( "none" )]   None = 0
}

enum ReadingDirection
{
    /// <summary>
    /// Context is implicitly 0 as the first member.
    /// </summary>
    [EnumValue( "context" )]      Context,
    [EnumValue( "leftToRight" )]  LeftToRight = 1,
    [EnumValue( "rightToLeft" )]  RightToLeft = 2
}

enum AnchorBase
{
    /// <summary>
    /// Margin is implicitly 0 as the first member.
    /// </summary>
    [EnumValue( "margin" )]  Margin,
    [EnumValue( "page" )]    Page = 1,
    [EnumValue( "text" )]    Text = 2
}

enum CellType
{ 
    /// <summary>
    /// Nil = 0 is the zero value. The EnumValue codes are single letters or short words, not the
    /// member names.
    /// </summary>
    [EnumValue( "b" )] Boolean = 1,
    [EnumValue( "e" )] Error = 3,
    [EnumValue( "nil" )] Nil = 0,
    [EnumValue( "n" )] Number = 2,
    [EnumValue( "str" )] String = 4
}

enum Option
{
    /// <summary>
    /// Option0..Option2 take 0..2, and a, b and c alias them one-to-one, so there are three values
    /// and six names.
    /// </summary>
    Option0,
    Option1,
    Option2,
    a = Option0,
    b = Option1,
    c = Option2
}

enum MarkerSymbol
{
    /// <summary>
    /// Auto is implicitly 0, and the explicit values run without gaps through X = 11.
    /// </summary>
    [EnumValue( "auto" )]      Auto,
    [EnumValue( "circle" )]    Circle = 1,
    [EnumValue( "dash" )]      Dash = 2,
    [EnumValue( "diamond" )]   Diamond = 3,
    [EnumValue( "dot" )]       Dot = 4,
    [EnumValue( "none" )]      None = 5,
    [EnumValue( "picture" )]   Picture = 6,
    [EnumValue( "plus" )]      Plus = 7,
    [EnumValue( "square" )]    Square = 8,
    [EnumValue( "star" )]      Star = 9,
    [EnumValue( "triangle" )]  Triangle = 10,
    [EnumValue( "x" )]         X = 11
}

enum ComparisonOperator
{
    /// <summary>
    /// Between is implicitly 0 and is declared first; the explicit values for the other operators
    /// run 1 through 7.
    /// </summary>
    [EnumValue( "between" )]         Between,
    [EnumValue( "equal" )]           Equal = 2,
    [EnumValue( "greaterThan" )]     GreaterThan = 6,
    [EnumValue( "greaterThanOrEqual" )]  GreaterThanOrEqual = 7,
    [EnumValue( "lessThan" )]        LessThan = 4,
    [EnumValue( "lessThanOrEqual" )]  LessThanOrEqual = 5,
    [EnumValue( "notBetween" )]      NotBetween = 1,
    [EnumValue( "notEqual" )]        NotEqual = 3
}

enum DateOrder
{
    /// <summary>
    /// General = 0 is the zero value; the explicit values cover 0 through 9.
    /// </summary>
    [EnumValue( "DMY" )]      Dmy = 3,
    [EnumValue( "DYM" )]      Dym = 6,
    [EnumValue( "EMD" )]      Emd = 9,
    [EnumValue( "general" )]  General = 0,
    [EnumValue( "MDY" )]      Mdy = 2,
    [EnumValue( "MYD" )]      Myd = 5,
    [EnumValue( "skip" )]     Skip = 8,
    [EnumValue( "text" )]     Text = 1,
    [EnumValue( "YDM" )]      Ydm = 7,
    [EnumValue( "YMD" )]      Ymd = 4
}

/// <summary>
/// Marked [Flags], but only the bits 1 and 2 are used, and five names share 2. ToString on 2 may
/// print any of those names, and 3 prints as a combination of two names.
/// </summary>
[Flags]
enum Options
{
    None,
    Option1 = 1,
    Office2010 = 2,
    Excel2010 = 2,
    Extended = 2,
    c = 2,
    Option2 = 2
}

enum TextWarpShape
{
    /// <summary>
    /// Explicit values cover 0 through 40 without gaps, ordered here by string. TextNoShape = 0 is
    /// the zero value.
    /// </summary>
    [EnumValue( "textArchDown" )]   TextArchDown = 10,
    [EnumValue( "textArchDownPour" )]  TextArchDownPour = 14,
    [EnumValue( "textArchUp" )]     TextArchUp = 9,
    [EnumValue( "textArchUpPour" )]  TextArchUpPour = 13,
    [EnumValue( "textButton" )]     TextButton = 12,
    [EnumValue( "textButtonPour" )]  TextButtonPour = 16,
    [EnumValue( "textCanDown" )]    TextCanDown = 20,
    [EnumValue( "textCanUp" )]      TextCanUp = 19,
    [EnumValue( "textCascadeDown" )]  TextCascadeDown = 40,
    [EnumValue( "textCascadeUp" )]  TextCascadeUp = 39,
    [EnumValue( "textChevron" )]    TextChevron = 5,
    [EnumValue( "textChevronInverted" )]  TextChevronInverted = 6,
    [EnumValue( "textCircle" )]     TextCircle = 11,
    [EnumValue( "textCirclePour" )]  TextCirclePour = 15,
    [EnumValue( "textCurveDown" )]  TextCurveDown = 18,
    [EnumValue( "textCurveUp" )]    TextCurveUp = 17,
    [EnumValue( "textDeflate" )]    TextDeflate = 26,
    [EnumValue( "textDeflateBottom" )]  TextDeflateBottom = 28,
    [EnumValue( "textDeflateInflate" )]  TextDeflateInflate = 31,
    [EnumValue( "textDeflateInflateDeflate" )]  TextDeflateInflateDeflate = 32,
    [EnumValue( "textDeflateTop" )]  TextDeflateTop = 30,
    [EnumValue( "textDoubleWave1" )]  TextDoubleWave1 = 23,
    [EnumValue( "textFadeDown" )]   TextFadeDown = 36,
    [EnumValue( "textFadeLeft" )]   TextFadeLeft = 34,
    [EnumValue( "textFadeRight" )]  TextFadeRight = 33,
    [EnumValue( "textFadeUp" )]     TextFadeUp = 35,
    [EnumValue( "textInflate" )]    TextInflate = 25,
    [EnumValue( "textInflateBottom" )]  TextInflateBottom = 27,
    [EnumValue( "textInflateTop" )]  TextInflateTop = 29,
    [EnumValue( "textNoShape" )]    TextNoShape = 0,
    [EnumValue( "textPlain" )]      TextPlain = 1,
    [EnumValue( "textRingInside" )]  TextRingInside = 7,
    [EnumValue( "textRingOutside" )]  TextRingOutside = 8,
    [EnumValue( "textSlantDown" )]  TextSlantDown = 38,
    [EnumValue( "textSlantUp" )]    TextSlantUp = 37,
    [EnumValue( "textStop" )]       TextStop = 2,
    [EnumValue( "textTriangle" )]   TextTriangle = 3,
    [EnumValue( "textTriangleInverted" )]  TextTriangleInverted = 4,
    [EnumValue( "textWave1" )]      TextWave1 = 21,
    [EnumValue( "textWave2" )]      TextWave2 = 22,
    [EnumValue( "textWave4" )]      TextWave4 = 24
}

enum EmptyCellMode
{
    /// <summary>
    /// Span = 0 is the zero value, although Gap is declared first.
    /// </summary>
    [EnumValue( "gap" )]   Gap = 1,
    [EnumValue( "span" )]  Span = 0,
    [EnumValue( "zero" )]  Zero = 2
}

enum Status : byte
{
    /// <summary>
    /// The byte base is why None uses byte.MaxValue (255) instead of -1. Status0..Status7 are 0..7,
    /// and the letters c to i alias 1 to 7.
    /// </summary>
    None = byte.MaxValue,
    Status0 = 0,
    Status1,
    Status2,
    Status3,
    Status4,
    Status5,
    Status6,
    Status7 = 7,
    c = Status1,
    d = Status2,
    e = Status3,
    f = Status4,
    g = Status5,
    h = Status6,
    i = Status7
}

enum CameraPreset
{
    /// <summary>
    /// Explicit values cover 0 through 61 without gaps. The zero value is LegacyObliqueTopLeft, not
    /// the first member listed.
    /// </summary>
    [EnumValue( "isometricBottomDown" )]  IsometricBottomDown = 22,
    [EnumValue( "isometricBottomUp" )]  IsometricBottomUp = 21,
    [EnumValue( "isometricLeftDown" )]  IsometricLeftDown = 24,
    [EnumValue( "isometricLeftUp" )]  IsometricLeftUp = 23,
    [EnumValue( "isometricOffAxis1Left" )]  IsometricOffAxis1Left = 27,
    [EnumValue( "isometricOffAxis1Right" )]  IsometricOffAxis1Right = 28,
    [EnumValue( "isometricOffAxis1Top" )]  IsometricOffAxis1Top = 29,
    [EnumValue( "isometricOffAxis2Left" )]  IsometricOffAxis2Left = 30,
    [EnumValue( "isometricOffAxis2Right" )]  IsometricOffAxis2Right = 31,
    [EnumValue( "isometricOffAxis2Top" )]  IsometricOffAxis2Top = 32,
    [EnumValue( "isometricOffAxis3Bottom" )]  IsometricOffAxis3Bottom = 35,
    [EnumValue( "isometricOffAxis3Left" )]  IsometricOffAxis3Left = 33,
    [EnumValue( "isometricOffAxis3Right" )]  IsometricOffAxis3Right = 34,
    [EnumValue( "isometricOffAxis4Bottom" )]  IsometricOffAxis4Bottom = 38,
    [EnumValue( "isometricOffAxis4Left" )]  IsometricOffAxis4Left = 36,
    [EnumValue( "isometricOffAxis4Right" )]  IsometricOffAxis4Right = 37,
    [EnumValue( "isometricRightDown" )]  IsometricRightDown = 26,
    [EnumValue( "isometricRightUp" )]  IsometricRightUp = 25,
    [EnumValue( "isometricTopDown" )]  IsometricTopDown = 20,
    [EnumValue( "isometricTopUp" )]  IsometricTopUp = 19,
    [EnumValue( "legacyObliqueBottom" )]  LegacyObliqueBottom = 7,
    [EnumValue( "legacyObliqueBottomLeft" )]  LegacyObliqueBottomLeft = 6,
    [EnumValue( "legacyObliqueBottomRight" )]  LegacyObliqueBottomRight = 8,
    [EnumValue( "legacyObliqueFront" )]  LegacyObliqueFront = 4,
    [EnumValue( "legacyObliqueLeft" )]  LegacyObliqueLeft = 3,
    [EnumValue( "legacyObliqueRight" )]  LegacyObliqueRight = 5,
    [EnumValue( "legacyObliqueTop" )]  LegacyObliqueTop = 1,
    [EnumValue( "legacyObliqueTopLeft" )]  LegacyObliqueTopLeft = 0,
    [EnumValue( "legacyObliqueTopRight" )]  LegacyObliqueTopRight = 2,
    [EnumValue( "legacyPerspectiveBottom" )]  LegacyPerspectiveBottom = 16,
    [EnumValue( "legacyPerspectiveBottomLeft" )]  LegacyPerspectiveBottomLeft = 15,
    [EnumValue( "legacyPerspectiveBottomRight" )]  LegacyPerspectiveBottomRight = 17,
    [EnumValue( "legacyPerspectiveFront" )]  LegacyPerspectiveFront = 13,
    [EnumValue( "legacyPerspectiveLeft" )]  LegacyPerspectiveLeft = 12,
    [EnumValue( "legacyPerspectiveRight" )]  LegacyPerspectiveRight = 14,
    [EnumValue( "legacyPerspectiveTop" )]  LegacyPerspectiveTop = 10,
    [EnumValue( "legacyPerspectiveTopLeft" )]  LegacyPerspectiveTopLeft = 9,
    [EnumValue( "legacyPerspectiveTopRight" )]  LegacyPerspectiveTopRight = 11,
    [EnumValue( "obliqueBottom" )]  ObliqueBottom = 45,
    [EnumValue( "obliqueBottomLeft" )]  ObliqueBottomLeft = 44,
    [EnumValue( "obliqueBottomRight" )]  ObliqueBottomRight = 46,
    [EnumValue( "obliqueLeft" )]  ObliqueLeft = 42,
    [EnumValue( "obliqueRight" )]  ObliqueRight = 43,
    [EnumValue( "obliqueTop" )]  ObliqueTop = 40,
    [EnumValue( "obliqueTopLeft" )]  ObliqueTopLeft = 39,
    [EnumValue( "obliqueTopRight" )]  ObliqueTopRight = 41,
    [EnumValue( "orthographicFront" )]  OrthographicFront = 18,
    [EnumValue( "perspectiveAbove" )]  PerspectiveAbove = 50,
    [EnumValue( "perspectiveAboveLeftFacing" )]  PerspectiveAboveLeftFacing = 52,
    [EnumValue( "perspectiveAboveRightFacing" )]  PerspectiveAboveRightFacing = 53,
    [EnumValue( "perspectiveBelow" )]  PerspectiveBelow = 51,
    [EnumValue( "perspectiveContrastingLeftFacing" )]  PerspectiveContrastingLeftFacing = 54,
    [EnumValue( "perspectiveContrastingRightFacing" )]  PerspectiveContrastingRightFacing = 55,
    [EnumValue( "perspectiveFront" )]  PerspectiveFront = 47,
    [EnumValue( "perspectiveHeroicExtremeLeftFacing" )]  PerspectiveHeroicExtremeLeftFacing = 58,
    [EnumValue( "perspectiveHeroicExtremeRightFacing" )]  PerspectiveHeroicExtremeRightFacing = 59,
    [EnumValue( "perspectiveHeroicLeftFacing" )]  PerspectiveHeroicLeftFacing = 56,
    [EnumValue( "perspectiveHeroicRightFacing" )]  PerspectiveHeroicRightFacing = 57,
    [EnumValue( "perspectiveLeft" )]  PerspectiveLeft = 48,
    [EnumValue( "perspectiveRelaxed" )]  PerspectiveRelaxed = 60,
    [EnumValue( "perspectiveRelaxedModerately" )]  PerspectiveRelaxedModerately = 61,
    [EnumValue( "perspectiveRight" )]  PerspectiveRight = 49
}

enum Unit
{
    /// <summary>
    /// Unit0..Unit8 take 0..8 by position. The named aliases String (0) through Shared (5) cover
    /// only the first six, and 6 to 8 have no second name.
    /// </summary>
    Unit0,
    Unit1,
    Unit2,
    Unit3,
    Unit4,
    Unit5,
    Unit6,
    Unit7,
    Unit8,
    String = Unit0,
    Numeric = Unit1,
    Bool = Unit2,
    Blank = Unit3,
    Formula = Unit4,
    Shared = Unit5
}

enum ContentKind
{
    /// <summary>
    /// Content is implicitly 0 and Icon is explicitly 1.
    /// </summary>
    [EnumValue( "Content" )]  Content,
    [EnumValue( "Icon" )]     Icon = 1
}

enum Shade2
{
    /// <summary>
    /// Shade0..Shade4 take 0..4 by position.
    /// </summary>
    Shade0,
    Shade1,
    Shade2,
    Shade3,
    Shade4
}

enum Step
{
    /// <summary>
    /// Step0..Step10 take 0..10 by position.
    /// </summary>
    Step0,
    Step1,
    Step2,
    Step3,
    Step4,
    Step5,
    Step6,
    Step7,
    Step8,
    Step9,
    Step10
}

enum Stage
{
    /// <summary>
    /// Stage0..Stage5 take 0..5 by position.
    /// </summary>
    Stage0,
    Stage1,
    Stage2,
    Stage3,
    Stage4,
    Stage5
}

enum VerticalAnchor2
{
    /// <summary>
    /// Top = 0 is the zero value, though Bottom is declared first.
    /// </summary>
    [EnumValue( "b" )]    Bottom = 2,
    [EnumValue( "ctr" )]  Center = 1,
    [EnumValue( "t" )]    Top = 0
}

enum ColorMode
{
    /// <summary>
    /// Color = 0 is the zero value, and the explicit values cover 0 through 10 without gaps.
    /// </summary>
    [EnumValue( "auto" )]  Auto = 1,
    [EnumValue( "black" )]  Black = 7,
    [EnumValue( "blackTextAndLines" )]  BlackTextAndLines = 10,
    [EnumValue( "color" )]  Color = 0,
    [EnumValue( "grayOutline" )]  GrayOutline = 5,
    [EnumValue( "grayScale" )]  GrayScale = 2,
    [EnumValue( "highContrast" )]  HighContrast = 6,
    [EnumValue( "inverseGray" )]  InverseGray = 4,
    [EnumValue( "lightGrayScale" )]  LightGrayScale = 3,
    [EnumValue( "undrawn" )]  Undrawn = 9,
    [EnumValue( "white" )]  White = 8
}
