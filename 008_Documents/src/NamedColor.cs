/// <summary>
/// Color names, each tied to a lower-camel EnumValue text and numbered 0 to 189 with no number used
/// twice. Values 0 to 139 carry no Display attribute and use the short dk, lt and med forms; every
/// member from 140 to 189 carries Display(Options.Extended) and spells out dark, light or medium,
/// uses grey in place of gray, or both. Each such spelling gets its own number apart from its short
/// partner: DarkBlue is 140 while DkBlue is 21, and SlateGrey is 189 while SlateGray is 125, so
/// code storing numbers must keep both values for one pair of texts.
/// </summary>
internal enum NamedColor
{
    [EnumValue("aliceBlue")]
    AliceBlue = 0,

    [EnumValue("antiqueWhite")]
    AntiqueWhite = 1,

    [EnumValue("aqua")]
    Aqua = 2,

    [EnumValue("aquamarine")]
    Aquamarine = 3,

    [EnumValue("azure")]
    Azure = 4,

    [EnumValue("beige")]
    Beige = 5,

    [EnumValue("bisque")]
    Bisque = 6,

    [EnumValue("black")]
    Black = 7,

    [EnumValue("blanchedAlmond")]
    BlanchedAlmond = 8,

    [EnumValue("blue")]
    Blue = 9,

    [EnumValue("blueViolet")]
    BlueViolet = 10,

    [EnumValue("brown")]

    Brown = 11,

    [EnumValue("burlyWood")]
    BurlyWood = 12,

    [EnumValue("cadetBlue")]
    CadetBlue = 13,

    [EnumValue("chartreuse")]
    Chartreuse = 14,

    [EnumValue("chocolate")]
    Chocolate = 15,

    [EnumValue("coral")]
    Coral = 16,

    [EnumValue("cornflowerBlue")]
    CornflowerBlue = 17,

    [EnumValue("cornsilk")]
    Cornsilk = 18,

    [EnumValue("crimson")]
    Crimson = 19,

    [EnumValue("cyan")]
    Cyan = 20,

    /// <summary>`dkBlue`, `darkBlue`</summary>
    [EnumValue("dkBlue")]
    DkBlue = 21,

    [Display(Options.Extended)]
    [EnumValue("darkBlue")]
    DarkBlue = 140,

    /// <summary>`dkCyan`, `darkCyan`</summary>
    [EnumValue("dkCyan")]
    DkCyan = 22,

    [Display(Options.Extended)]
    [EnumValue("darkCyan")]
    DarkCyan = 141,

    /// <summary>`dkGoldenrod`, `darkGoldenrod`</summary>
    [EnumValue("dkGoldenrod")]
    DkGoldenrod = 23,

    [Display(Options.Extended)]
    [EnumValue("darkGoldenrod")]
    DarkGoldenrod = 142,

    /// <summary>`dkGray`, `darkGray`</summary>
    [EnumValue("dkGray")]
    DkGray = 24,

    [Display(Options.Extended)]
    [EnumValue("darkGray")]
    DarkGray = 143,

    /// <summary>`dkGreen`, `darkGreen`</summary>
    [EnumValue("dkGreen")]
    DkGreen = 25,

    [Display(Options.Extended)]
    [EnumValue("darkGreen")]
    DarkGreen = 145,

    [Display(Options.Extended)]
    [EnumValue("dkGrey")]
    DkGrey = 183,

    [Display(Options.Extended)]
    [EnumValue("darkGrey")]
    DarkGrey = 144,

    /// <summary>`dkKhaki`, `darkKhaki`</summary>
    [EnumValue("dkKhaki")]
    DkKhaki = 26,

    [Display(Options.Extended)]
    [EnumValue("darkKhaki")]
    DarkKhaki = 146,

    /// <summary>`dkMagenta`, `darkMagenta`</summary>
    [EnumValue("dkMagenta")]
    DkMagenta = 27,

    [Display(Options.Extended)]
    [EnumValue("darkMagenta")]
    DarkMagenta = 147,

    /// <summary>`dkOliveGreen`, `darkOliveGreen`</summary>
    [EnumValue("dkOliveGreen")]
    DkOliveGreen = 28,

    [Display(Options.Extended)]
    [EnumValue("darkOliveGreen")]
    DarkOliveGreen = 148,

    /// <summary>`dkOrange`, `darkOrange`</summary>
    [EnumValue("dkOrange")]
    DkOrange = 29,

    [Display(Options.Extended)]
    [EnumValue("darkOrange")]
    DarkOrange = 149,

    /// <summary>`dkOrchid`, `darkOrchid`</summary>
    [EnumValue("dkOrchid")]
    DkOrchid = 30,

    [Display(Options.Extended)]
    [EnumValue("darkOrchid")]
    DarkOrchid = 150,

    /// <summary>`dkRed`, `darkRed`</summary>
    [EnumValue("dkRed")]
    DkRed = 31,

    [Display(Options.Extended)]
    [EnumValue("darkRed")]
    DarkRed = 151,

    /// <summary>`dkSalmon`, `darkSalmon`</summary>
    [EnumValue("dkSalmon")]
    DkSalmon = 32,

    [Display(Options.Extended)]
    [EnumValue("darkSalmon")]
    DarkSalmon = 152,

    /// <summary>`dkSeaGreen`, `darkSeaGreen`</summary>
    [EnumValue("dkSeaGreen")]
    DkSeaGreen = 33,

    [Display(Options.Extended)]
    [EnumValue("darkSeaGreen")]
    DarkSeaGreen = 153,

    /// <summary>`dkSlateBlue`, `darkSlateBlue`</summary>
    [EnumValue("dkSlateBlue")]
    DkSlateBlue = 34,

    [Display(Options.Extended)]
    [EnumValue("darkSlateBlue")]
    DarkSlateBlue = 154,

    /// <summary>`dkSlateGray`, `darkSlateGray`</summary>
    [EnumValue("dkSlateGray")]
    DkSlateGray = 35,

    [Display(Options.Extended)]
    [EnumValue("darkSlateGray")]
    DarkSlateGray = 155,

    /// <summary>`dkSlateGrey`, `darkSlateGrey`</summary>
    [Display(Options.Extended)]
    [EnumValue("dkSlateGrey")]
    DkSlateGrey = 185,

    [Display(Options.Extended)]
    [EnumValue("darkSlateGrey")]
    DarkSlateGrey = 156,

    /// <summary>`dkTurquoise`, `darkTurquoise`</summary>
    [EnumValue("dkTurquoise")]
    DkTurquoise = 36,

    [Display(Options.Extended)]
    [EnumValue("darkTurquoise")]
    DarkTurquoise = 157,

    /// <summary>`dkViolet`, `darkViolet`</summary>
    [EnumValue("dkViolet")]
    DkViolet = 37,

    [Display(Options.Extended)]
    [EnumValue("darkViolet")]
    DarkViolet = 158,

    [EnumValue("deepPink")]
    DeepPink = 38,

    [EnumValue("deepSkyBlue")]
    DeepSkyBlue = 39,

    [EnumValue("dimGray")]
    DimGray = 40,

    [Display(Options.Extended)]
    [EnumValue("dimGrey")]
    DimGrey = 184,

    [EnumValue("dodgerBlue")]
    DodgerBlue = 41,

    [EnumValue("firebrick")]
    Firebrick = 42,

    [EnumValue("floralWhite")]
    FloralWhite = 43,

    [EnumValue("forestGreen")]
    ForestGreen = 44,

    [EnumValue("fuchsia")]
    Fuchsia = 45,

    [EnumValue("gainsboro")]
    Gainsboro = 46,

    [EnumValue("ghostWhite")]
    GhostWhite = 47,

    [EnumValue("gold")]
    Gold = 48,

    [EnumValue("goldenrod")]
    Goldenrod = 49,

    [EnumValue("gray")]
    Gray = 50,

    [EnumValue("green")]
    Green = 51,

    [EnumValue("greenYellow")]
    GreenYellow = 52,

    [Display(Options.Extended)]
    [EnumValue("grey")]
    Grey = 186,

    [EnumValue("honeydew")]
    Honeydew = 53,

    [EnumValue("hotPink")]
    HotPink = 54,

    [EnumValue("indianRed")]
    IndianRed = 55,

    [EnumValue("indigo")]
    Indigo = 56,

    [EnumValue("ivory")]
    Ivory = 57,

    [EnumValue("khaki")]
    Khaki = 58,

    [EnumValue("lavender")]
    Lavender = 59,

    [EnumValue("lavenderBlush")]
    LavenderBlush = 60,

    [EnumValue("lawnGreen")]
    LawnGreen = 61,

    [EnumValue("lemonChiffon")]
    LemonChiffon = 62,

    /// <summary>`ltBlue`, `lightBlue`</summary>
    [EnumValue("ltBlue")]
    LtBlue = 63,

    [Display(Options.Extended)]
    [EnumValue("lightBlue")]
    LightBlue = 159,

    /// <summary>`ltCoral`, `lightCoral`</summary>
    [EnumValue("ltCoral")]
    LtCoral = 64,

    [Display(Options.Extended)]
    [EnumValue("lightCoral")]
    LightCoral = 160,

    /// <summary>`ltCyan`, `lightCyan`</summary>
    [EnumValue("ltCyan")]
    LtCyan = 65,

    [Display(Options.Extended)]
    [EnumValue("lightCyan")]
    LightCyan = 161,

    /// <summary>`ltGoldenrodYellow`, `lightGoldenrodYellow`</summary>
    [EnumValue("ltGoldenrodYellow")]
    LtGoldenrodYellow = 66,

    [Display(Options.Extended)]
    [EnumValue("lightGoldenrodYellow")]
    LightGoldenrodYellow = 162,

    /// <summary>`ltGray`, `lightGray`</summary>
    [EnumValue("ltGray")]
    LtGray = 67,

    [Display(Options.Extended)]
    [EnumValue("lightGray")]
    LightGray = 163,

    /// <summary>`ltGreen`, `lightGreen`</summary>
    [EnumValue("ltGreen")]
    LtGreen = 68,

    [Display(Options.Extended)]
    [EnumValue("lightGreen")]
    LightGreen = 165,

    [Display(Options.Extended)]
    [EnumValue("ltGrey")]
    LtGrey = 187,

    [Display(Options.Extended)]
    [EnumValue("lightGrey")]
    LightGrey = 164,

    /// <summary>`ltPink`, `lightPink`</summary>
    [EnumValue("ltPink")]
    LtPink = 69,

    [Display(Options.Extended)]
    [EnumValue("lightPink")]
    LightPink = 166,

    /// <summary>`ltSalmon`, `lightSalmon`</summary>
    [EnumValue("ltSalmon")]
    LtSalmon = 70,

    [Display(Options.Extended)]
    [EnumValue("lightSalmon")]
    LightSalmon = 167,

    /// <summary>`ltSeaGreen`, `lightSeaGreen`</summary>
    [EnumValue("ltSeaGreen")]
    LtSeaGreen = 71,

    [Display(Options.Extended)]
    [EnumValue("lightSeaGreen")]
    LightSeaGreen = 168,

    /// <summary>`ltSkyBlue`, `lightSkyBlue`</summary>
    [EnumValue("ltSkyBlue")]
    LtSkyBlue = 72,

    [Display(Options.Extended)]
    [EnumValue("lightSkyBlue")]
    LightSkyBlue = 169,

    /// <summary>`ltSlateGray`, `lightSlateGray`</summary>
    [EnumValue("ltSlateGray")]
    LtSlateGray = 73,

    [Display(Options.Extended)]
    [EnumValue("lightSlateGray")]
    LightSlateGray = 170,

    /// <summary>`ltSlateGrey`, `lightSlateGrey`</summary>
    [Display(Options.Extended)]
    [EnumValue("ltSlateGrey")]
    LtSlateGrey = 188,

    [Display(Options.Extended)]
    [EnumValue("lightSlateGrey")]
    LightSlateGrey = 171,

    /// <summary>`ltSteelBlue`, `lightSteelBlue`</summary>
    [EnumValue("ltSteelBlue")]
    LtSteelBlue = 74,

    [Display(Options.Extended)]
    [EnumValue("lightSteelBlue")]
    LightSteelBlue = 172,

    /// <summary>`ltYellow`, `lightYellow`</summary>
    [EnumValue("ltYellow")]
    LtYellow = 75,

    [Display(Options.Extended)]
    [EnumValue("lightYellow")]
    LightYellow = 173,

    [EnumValue("lime")]
    Lime = 76,

    [EnumValue("limeGreen")]
    LimeGreen = 77,

    [EnumValue("linen")]
    Linen = 78,

    [EnumValue("magenta")]
    Magenta = 79,

    [EnumValue("maroon")]
    Maroon = 80,

    /// <summary>`medAquamarine`, `mediumAquamarine`</summary>
    [EnumValue("medAquamarine")]
    MedAquamarine = 81,

    [Display(Options.Extended)]
    [EnumValue("mediumAquamarine")]
    MediumAquamarine = 174,

    /// <summary>`medBlue`, `mediumBlue`</summary>
    [EnumValue("medBlue")]
    MedBlue = 82,

    [Display(Options.Extended)]
    [EnumValue("mediumBlue")]
    MediumBlue = 175,

    /// <summary>`medOrchid`, `mediumOrchid`</summary>
    [EnumValue("medOrchid")]
    MedOrchid = 83,

    [Display(Options.Extended)]
    [EnumValue("mediumOrchid")]
    MediumOrchid = 176,

    /// <summary>`medPurple`, `mediumPurple`</summary>
    [EnumValue("medPurple")]
    MedPurple = 84,

    [Display(Options.Extended)]
    [EnumValue("mediumPurple")]
    MediumPurple = 177,

    /// <summary>`medSeaGreen`, `mediumSeaGreen`</summary>
    [EnumValue("medSeaGreen")]
    MedSeaGreen = 85,

    [Display(Options.Extended)]
    [EnumValue("mediumSeaGreen")]
    MediumSeaGreen = 178,

    /// <summary>`medSlateBlue`, `mediumSlateBlue`</summary>
    [EnumValue("medSlateBlue")]
    MedSlateBlue = 86,

    [Display(Options.Extended)]
    [EnumValue("mediumSlateBlue")]
    MediumSlateBlue = 179,

    /// <summary>`medSpringGreen`, `mediumSpringGreen`</summary>
    [EnumValue("medSpringGreen")]
    MedSpringGreen = 87,

    [Display(Options.Extended)]
    [EnumValue("mediumSpringGreen")]
    MediumSpringGreen = 180,

    /// <summary>`medTurquoise`, `mediumTurquoise`</summary>
    [EnumValue("medTurquoise")]
    MedTurquoise = 88,

    [Display(Options.Extended)]
    [EnumValue("mediumTurquoise")]
    MediumTurquoise = 181,

    /// <summary>`medVioletRed`, `mediumVioletRed`</summary>
    [EnumValue("medVioletRed")]
    MedVioletRed = 89,

    [Display(Options.Extended)]
    [EnumValue("mediumVioletRed")]
    MediumVioletRed = 182,

    [EnumValue("midnightBlue")]
    MidnightBlue = 90,

    [EnumValue("mintCream")]
    MintCream = 91,

    [EnumValue("mistyRose")]
    MistyRose = 92,

    [EnumValue("moccasin")]
    Moccasin = 93,

    [EnumValue("navajoWhite")]
    NavajoWhite = 94,

    [EnumValue("navy")]
    Navy = 95,

    [EnumValue("oldLace")]
    OldLace = 96,

    [EnumValue("olive")]
    Olive = 97,

    [EnumValue("oliveDrab")]
    OliveDrab = 98,

    [EnumValue("orange")]
    Orange = 99,

    [EnumValue("orangeRed")]
    OrangeRed = 100,

    [EnumValue("orchid")]
    Orchid = 101,

    [EnumValue("paleGoldenrod")]
    PaleGoldenrod = 102,

    [EnumValue("paleGreen")]
    PaleGreen = 103,

    [EnumValue("paleTurquoise")]
    PaleTurquoise = 104,

    [EnumValue("paleVioletRed")]
    PaleVioletRed = 105,

    [EnumValue("papayaWhip")]
    PapayaWhip = 106,

    [EnumValue("peachPuff")]
    PeachPuff = 107,

    [EnumValue("peru")]
    Peru = 108,

    [EnumValue("pink")]
    Pink = 109,

    [EnumValue("plum")]
    Plum = 110,

    [EnumValue("powderBlue")]
    PowderBlue = 111,

    [EnumValue("purple")]
    Purple = 112,

    [EnumValue("red")]
    Red = 113,

    [EnumValue("rosyBrown")]
    RosyBrown = 114,

    [EnumValue("royalBlue")]
    RoyalBlue = 115,

    [EnumValue("saddleBrown")]
    SaddleBrown = 116,

    [EnumValue("salmon")]
    Salmon = 117,

    [EnumValue("sandyBrown")]
    SandyBrown = 118,

    [EnumValue("seaGreen")]
    SeaGreen = 119,

    [EnumValue("seaShell")]
    SeaShell = 120,

    [EnumValue("sienna")]
    Sienna = 121,

    [EnumValue("silver")]
    Silver = 122,

    /// <summary>`skyBlue`</summary>
    [EnumValue("skyBlue")]
    SkyBlue = 123,

    [EnumValue("slateBlue")]
    SlateBlue = 124,

    /// <summary>`slateGray`, `slateGrey`</summary>
    [EnumValue("slateGray")]
    SlateGray = 125,

    [Display(Options.Extended)]
    [EnumValue("slateGrey")]
    SlateGrey = 189,

    [EnumValue("snow")]
    Snow = 126,

    [EnumValue("springGreen")]
    SpringGreen = 127,

    [EnumValue("steelBlue")]
    SteelBlue = 128,

    [EnumValue("tan")]
    Tan = 129,

    [EnumValue("teal")]
    Teal = 130,

    [EnumValue("thistle")]
    Thistle = 131,

    [EnumValue("tomato")]
    Tomato = 132,

    [EnumValue("turquoise")]
    Turquoise = 133,

    [EnumValue("violet")]
    Violet = 134,

    [EnumValue("wheat")]
    Wheat = 135,

    [EnumValue("white")]
    White = 136,

    [EnumValue("whiteSmoke")]
    WhiteSmoke = 137,

    [EnumValue("yellow")]
    Yellow = 138,

    [EnumValue("yellowGreen")]
    YellowGreen = 139,
}
