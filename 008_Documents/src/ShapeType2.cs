/// <summary>
/// Enumerates 187 shape kinds, giving each a fixed integer and an EnumValue token written as the
/// member name with its first letter lowercased, as with rtTriangle for RtTriangle. The integers
/// cover 0 through 186 with no gaps, so a new member needs 187 or higher to keep every value
/// unique. Members are declared alphabetically by token, not by number, which scatters related
/// shapes that sit in unbroken numeric runs. Line is 0, so default(ShapeType2) is Line.
/// </summary>
enum ShapeType2
{
    /// <summary>
    /// The callout family spans 104 through 119. Callout1 to Callout3 are 104 to 106, AccentCallout
    /// 107 to 109, BorderCallout 110 to 112, and this AccentBorderCallout group 113 to 115. The
    /// wedge rect, wedge round-rect and wedge ellipse callouts take 116 to 118, and CloudCallout
    /// takes 119.
    /// </summary>
    [EnumValue("accentBorderCallout1")]
    AccentBorderCallout1 = 113,
    [EnumValue("accentBorderCallout2")]
    AccentBorderCallout2 = 114,
    [EnumValue("accentBorderCallout3")]
    AccentBorderCallout3 = 115,
    [EnumValue("accentCallout1")]
    AccentCallout1 = 107,
    [EnumValue("accentCallout2")]
    AccentCallout2 = 108,
    [EnumValue("accentCallout3")]
    AccentCallout3 = 109,
    /// <summary>
    /// The twelve action buttons occupy 160 through 171 in the order blank, home, help,
    /// information, forwardNext, backPrevious, end, beginning, return, document, sound, movie,
    /// which differs from the alphabetical order declared here.
    /// </summary>
    [EnumValue("actionButtonBackPrevious")]
    ActionButtonBackPrevious = 165,
    [EnumValue("actionButtonBeginning")]
    ActionButtonBeginning = 167,
    [EnumValue("actionButtonBlank")]
    ActionButtonBlank = 160,
    [EnumValue("actionButtonDocument")]
    ActionButtonDocument = 169,
    [EnumValue("actionButtonEnd")]
    ActionButtonEnd = 166,
    [EnumValue("actionButtonForwardNext")]
    ActionButtonForwardNext = 164,
    [EnumValue("actionButtonHelp")]
    ActionButtonHelp = 162,
    [EnumValue("actionButtonHome")]
    ActionButtonHome = 161,
    [EnumValue("actionButtonInformation")]
    ActionButtonInformation = 163,
    [EnumValue("actionButtonMovie")]
    ActionButtonMovie = 171,
    [EnumValue("actionButtonReturn")]
    ActionButtonReturn = 168,
    [EnumValue("actionButtonSound")]
    ActionButtonSound = 170,
    [EnumValue("arc")]
    Arc = 88,
    [EnumValue("bentArrow")]
    BentArrow = 62,
    /// <summary>
    /// BentConnector2 through BentConnector5 take 96 to 99, and CurvedConnector2 through
    /// CurvedConnector5 take 100 to 103. Within each group the value is the suffix plus 94, or plus
    /// 98, so CurvedConnector4 is 102. StraightConnector1 sits just before them at 95.
    /// </summary>
    [EnumValue("bentConnector2")]
    BentConnector2 = 96,
    [EnumValue("bentConnector3")]
    BentConnector3 = 97,
    [EnumValue("bentConnector4")]
    BentConnector4 = 98,
    [EnumValue("bentConnector5")]
    BentConnector5 = 99,
    [EnumValue("bentUpArrow")]
    BentUpArrow = 49,
    [EnumValue("bevel")]
    Bevel = 82,
    [EnumValue("blockArc")]
    BlockArc = 40,
    [EnumValue("borderCallout1")]
    BorderCallout1 = 110,
    [EnumValue("borderCallout2")]
    BorderCallout2 = 111,
    [EnumValue("borderCallout3")]
    BorderCallout3 = 112,
    [EnumValue("bracePair")]
    BracePair = 94,
    [EnumValue("bracketPair")]
    BracketPair = 93,
    [EnumValue("callout1")]
    Callout1 = 104,
    [EnumValue("callout2")]
    Callout2 = 105,
    [EnumValue("callout3")]
    Callout3 = 106,
    [EnumValue("can")]
    Can = 73,
    /// <summary>
    /// ChartPlus is the highest value at 186. It follows ChartX at 184 and ChartStar at 185, and
    /// the tab shapes CornerTabs, SquareTabs and PlaqueTabs take 181 to 183.
    /// </summary>
    [EnumValue("chartPlus")]
    ChartPlus = 186,
    [EnumValue("chartStar")]
    ChartStar = 185,
    [EnumValue("chartX")]
    ChartX = 184,
    [EnumValue("chevron")]
    Chevron = 37,
    [EnumValue("chord")]
    Chord = 87,
    /// <summary>
    /// The circular arrows are CircularArrow 64, LeftCircularArrow 65 and LeftRightCircularArrow
    /// 66. The curved arrows follow in the order right 67, left 68, up 69, down 70.
    /// </summary>
    [EnumValue("circularArrow")]
    CircularArrow = 64,
    [EnumValue("cloud")]
    Cloud = 120,
    [EnumValue("cloudCallout")]
    CloudCallout = 119,
    [EnumValue("corner")]
    Corner = 85,
    [EnumValue("cornerTabs")]
    CornerTabs = 181,
    [EnumValue("cube")]
    Cube = 72,
    [EnumValue("curvedConnector2")]
    CurvedConnector2 = 100,
    [EnumValue("curvedConnector3")]
    CurvedConnector3 = 101,
    [EnumValue("curvedConnector4")]
    CurvedConnector4 = 102,
    [EnumValue("curvedConnector5")]
    CurvedConnector5 = 103,
    [EnumValue("curvedDownArrow")]
    CurvedDownArrow = 70,
    [EnumValue("curvedLeftArrow")]
    CurvedLeftArrow = 68,
    [EnumValue("curvedRightArrow")]
    CurvedRightArrow = 67,
    [EnumValue("curvedUpArrow")]
    CurvedUpArrow = 69,
    [EnumValue("decagon")]
    Decagon = 13,
    [EnumValue("diagStripe")]
    DiagStripe = 86,
    [EnumValue("diamond")]
    Diamond = 5,
    [EnumValue("dodecagon")]
    Dodecagon = 14,
    [EnumValue("donut")]
    Donut = 41,
    [EnumValue("doubleWave")]
    DoubleWave = 129,
    [EnumValue("downArrow")]
    DownArrow = 46,
    [EnumValue("downArrowCallout")]
    DownArrowCallout = 58,
    [EnumValue("ellipse")]
    Ellipse = 34,
    [EnumValue("ellipseRibbon")]
    EllipseRibbon = 123,
    [EnumValue("ellipseRibbon2")]
    EllipseRibbon2 = 124,
    /// <summary>
    /// The 29 flowchart members fill 131 through 159 without a break, starting with
    /// FlowChartProcess at 131 and ending with FlowChartOffpageConnector at 159. Plus at 130 and
    /// ActionButtonBlank at 160 border the run.
    /// </summary>
    [EnumValue("flowChartAlternateProcess")]
    FlowChartAlternateProcess = 158,
    [EnumValue("flowChartCollate")]
    FlowChartCollate = 147,
    [EnumValue("flowChartConnector")]
    FlowChartConnector = 142,
    [EnumValue("flowChartDecision")]
    FlowChartDecision = 132,
    [EnumValue("flowChartDelay")]
    FlowChartDelay = 157,
    [EnumValue("flowChartDisplay")]
    FlowChartDisplay = 156,
    [EnumValue("flowChartDocument")]
    FlowChartDocument = 136,
    [EnumValue("flowChartExtract")]
    FlowChartExtract = 149,
    [EnumValue("flowChartInputOutput")]
    FlowChartInputOutput = 133,
    [EnumValue("flowChartInternalStorage")]
    FlowChartInternalStorage = 135,
    [EnumValue("flowChartMagneticDisk")]
    FlowChartMagneticDisk = 154,
    [EnumValue("flowChartMagneticDrum")]
    FlowChartMagneticDrum = 155,
    [EnumValue("flowChartMagneticTape")]
    FlowChartMagneticTape = 153,
    [EnumValue("flowChartManualInput")]
    FlowChartManualInput = 140,
    [EnumValue("flowChartManualOperation")]
    FlowChartManualOperation = 141,
    [EnumValue("flowChartMerge")]
    FlowChartMerge = 150,
    [EnumValue("flowChartMultidocument")]
    FlowChartMultidocument = 137,
    [EnumValue("flowChartOfflineStorage")]
    FlowChartOfflineStorage = 151,
    [EnumValue("flowChartOffpageConnector")]
    FlowChartOffpageConnector = 159,
    [EnumValue("flowChartOnlineStorage")]
    FlowChartOnlineStorage = 152,
    [EnumValue("flowChartOr")]
    FlowChartOr = 146,
    [EnumValue("flowChartPredefinedProcess")]
    FlowChartPredefinedProcess = 134,
    [EnumValue("flowChartPreparation")]
    FlowChartPreparation = 139,
    [EnumValue("flowChartProcess")]
    FlowChartProcess = 131,
    [EnumValue("flowChartPunchedCard")]
    FlowChartPunchedCard = 143,
    [EnumValue("flowChartPunchedTape")]
    FlowChartPunchedTape = 144,
    [EnumValue("flowChartSort")]
    FlowChartSort = 148,
    [EnumValue("flowChartSummingJunction")]
    FlowChartSummingJunction = 145,
    [EnumValue("flowChartTerminator")]
    FlowChartTerminator = 138,
    [EnumValue("foldedCorner")]
    FoldedCorner = 81,
    [EnumValue("frame")]
    Frame = 83,
    [EnumValue("funnel")]
    Funnel = 174,
    [EnumValue("gear6")]
    Gear6 = 172,
    [EnumValue("gear9")]
    Gear9 = 173,
    [EnumValue("halfFrame")]
    HalfFrame = 84,
    [EnumValue("heart")]
    Heart = 75,
    [EnumValue("heptagon")]
    Heptagon = 11,
    [EnumValue("hexagon")]
    Hexagon = 10,
    [EnumValue("homePlate")]
    HomePlate = 36,
    [EnumValue("horizontalScroll")]
    HorizontalScroll = 127,
    [EnumValue("irregularSeal1")]
    IrregularSeal1 = 79,
    [EnumValue("irregularSeal2")]
    IrregularSeal2 = 80,
    /// <summary>
    /// The plain arrows are right 43, left 44, up 45 and down 46, but their callout forms are left
    /// 55, right 56, up 57 and down 58. The offset from an arrow to its callout is therefore not
    /// constant: it is 11 for left and 13 for right.
    /// </summary>
    [EnumValue("leftArrow")]
    LeftArrow = 44,
    [EnumValue("leftArrowCallout")]
    LeftArrowCallout = 55,
    [EnumValue("leftBrace")]
    LeftBrace = 91,
    [EnumValue("leftBracket")]
    LeftBracket = 89,
    [EnumValue("leftCircularArrow")]
    LeftCircularArrow = 65,
    [EnumValue("leftRightArrow")]
    LeftRightArrow = 50,
    [EnumValue("leftRightArrowCallout")]
    LeftRightArrowCallout = 59,
    [EnumValue("leftRightCircularArrow")]
    LeftRightCircularArrow = 66,
    [EnumValue("leftRightRibbon")]
    LeftRightRibbon = 125,
    [EnumValue("leftRightUpArrow")]
    LeftRightUpArrow = 53,
    [EnumValue("leftUpArrow")]
    LeftUpArrow = 52,
    [EnumValue("lightningBolt")]
    LightningBolt = 74,
    /// <summary>
    /// LineInv is 1, just after this one. The basic polygons follow at 2 through 14, from Triangle
    /// and RtTriangle through Pentagon 9, Hexagon 10, Heptagon 11 and Octagon 12, up to Decagon 13
    /// and Dodecagon 14.
    /// </summary>
    [EnumValue("line")]
    Line = 0,
    [EnumValue("lineInv")]
    LineInv = 1,
    /// <summary>
    /// The math symbols are numbered plus 175, minus 176, multiply 177, divide 178, equal 179 and
    /// notEqual 180, so their alphabetical declaration here does not follow numeric order.
    /// </summary>
    [EnumValue("mathDivide")]
    MathDivide = 178,
    [EnumValue("mathEqual")]
    MathEqual = 179,
    [EnumValue("mathMinus")]
    MathMinus = 176,
    [EnumValue("mathMultiply")]
    MathMultiply = 177,
    [EnumValue("mathNotEqual")]
    MathNotEqual = 180,
    [EnumValue("mathPlus")]
    MathPlus = 175,
    [EnumValue("moon")]
    Moon = 77,
    [EnumValue("nonIsoscelesTrapezoid")]
    NonIsoscelesTrapezoid = 8,
    [EnumValue("noSmoking")]
    NoSmoking = 42,
    [EnumValue("notchedRightArrow")]
    NotchedRightArrow = 48,
    [EnumValue("octagon")]
    Octagon = 12,
    [EnumValue("parallelogram")]
    Parallelogram = 6,
    [EnumValue("pentagon")]
    Pentagon = 9,
    [EnumValue("pie")]
    Pie = 39,
    [EnumValue("pieWedge")]
    PieWedge = 38,
    [EnumValue("plaque")]
    Plaque = 33,
    [EnumValue("plaqueTabs")]
    PlaqueTabs = 183,
    [EnumValue("plus")]
    Plus = 130,
    [EnumValue("quadArrow")]
    QuadArrow = 54,
    [EnumValue("quadArrowCallout")]
    QuadArrowCallout = 61,
    [EnumValue("rect")]
    Rect = 4,
    [EnumValue("ribbon")]
    Ribbon = 121,
    [EnumValue("ribbon2")]
    Ribbon2 = 122,
    [EnumValue("rightArrow")]
    RightArrow = 43,
    [EnumValue("rightArrowCallout")]
    RightArrowCallout = 56,
    [EnumValue("rightBrace")]
    RightBrace = 92,
    [EnumValue("rightBracket")]
    RightBracket = 90,
    [EnumValue("rtTriangle")]
    RtTriangle = 3,
    /// <summary>
    /// Rounded rectangles take 25 to 28 (RoundRect, Round1Rect, Round2SameRect, Round2DiagRect) and
    /// snipped ones take 29 to 32 (SnipRoundRect, Snip1Rect, Snip2SameRect, Snip2DiagRect). In both
    /// groups the Same variant comes before Diag numerically but after it alphabetically.
    /// </summary>
    [EnumValue("round1Rect")]
    Round1Rect = 26,
    [EnumValue("round2DiagRect")]
    Round2DiagRect = 28,
    [EnumValue("round2SameRect")]
    Round2SameRect = 27,
    [EnumValue("roundRect")]
    RoundRect = 25,
    [EnumValue("smileyFace")]
    SmileyFace = 78,
    [EnumValue("snip1Rect")]
    Snip1Rect = 30,
    [EnumValue("snip2DiagRect")]
    Snip2DiagRect = 32,
    [EnumValue("snip2SameRect")]
    Snip2SameRect = 31,
    [EnumValue("snipRoundRect")]
    SnipRoundRect = 29,
    [EnumValue("squareTabs")]
    SquareTabs = 182,
    /// <summary>
    /// Star values rise with point count but not in step with the suffix. Star4 through Star8 are
    /// 15 to 19, then Star10 is 20, Star12 21, Star16 22, Star24 23 and Star32 24, so a star's
    /// value cannot be computed from its suffix.
    /// </summary>
    [EnumValue("star10")]
    Star10 = 20,
    [EnumValue("star12")]
    Star12 = 21,
    [EnumValue("star16")]
    Star16 = 22,
    [EnumValue("star24")]
    Star24 = 23,
    [EnumValue("star32")]
    Star32 = 24,
    [EnumValue("star4")]
    Star4 = 15,
    [EnumValue("star5")]
    Star5 = 16,
    [EnumValue("star6")]
    Star6 = 17,
    [EnumValue("star7")]
    Star7 = 18,
    [EnumValue("star8")]
    Star8 = 19,
    [EnumValue("straightConnector1")]
    StraightConnector1 = 95,
    [EnumValue("stripedRightArrow")]
    StripedRightArrow = 47,
    [EnumValue("sun")]
    Sun = 76,
    [EnumValue("swooshArrow")]
    SwooshArrow = 71,
    [EnumValue("teardrop")]
    Teardrop = 35,
    [EnumValue("trapezoid")]
    Trapezoid = 7,
    [EnumValue("triangle")]
    Triangle = 2,
    [EnumValue("upArrow")]
    UpArrow = 45,
    [EnumValue("upArrowCallout")]
    UpArrowCallout = 57,
    [EnumValue("upDownArrow")]
    UpDownArrow = 51,
    [EnumValue("upDownArrowCallout")]
    UpDownArrowCallout = 60,
    [EnumValue("uturnArrow")]
    UturnArrow = 63,
    /// <summary>
    /// The ribbons take 121 to 125, and the scrolls and waves follow: VerticalScroll 126,
    /// HorizontalScroll 127, Wave 128 and DoubleWave 129.
    /// </summary>
    [EnumValue("verticalScroll")]
    VerticalScroll = 126,
    [EnumValue("wave")]
    Wave = 128,
    [EnumValue("wedgeEllipseCallout")]
    WedgeEllipseCallout = 118,
    [EnumValue("wedgeRectCallout")]
    WedgeRectCallout = 116,
    [EnumValue("wedgeRoundRectCallout")]
    WedgeRoundRectCallout = 117,
}
