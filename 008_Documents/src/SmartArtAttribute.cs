/// <summary>
/// Attribute codes tied to EnumValue texts and numbered 0 to 54, each number used exactly once.
/// Members are listed roughly by their texts, not by number, so HorzAlign (0) and VertAlign (1) sit
/// far apart in the list, and converting between a text and its number has to go through the
/// attribute, not member position. Related codes sit on neighboring numbers: BegSty and EndSty are
/// 10 and 11, TxAnchorHorz and TxAnchorVert 22 and 23 with their Ch forms at 24 and 25, the LTR and
/// RTL alignment pairs 26 to 29, and BegPts and EndPts 53 and 54.
/// </summary>
internal enum SmartArtAttribute
{
    [EnumValue("ar")]
    Ar = 41,

    [EnumValue("autoTxRot")]
    AutoTxRot = 30,

    [EnumValue("begSty")]
    BegSty = 10,

    [EnumValue("begPts")]
    BegPts = 53,

    [EnumValue("bendPt")]
    BendPt = 8,

    [EnumValue("bkpt")]
    Bkpt = 34,

    [EnumValue("bkPtFixedVal")]
    BkPtFixedVal = 37,

    [EnumValue("")]
    Slot14 = 14,

    [EnumValue("chAlign")]
    ChAlign = 3,

    [EnumValue("chDir")]
    ChDir = 2,

    [EnumValue("connRout")]
    ConnRout = 9,

    [EnumValue("dim")]
    Dim = 12,

    [EnumValue("contDir")]
    ContDir = 33,

    [EnumValue("dstNode")]
    DstNode = 52,

    [EnumValue("endPts")]
    EndPts = 54,

    [EnumValue("endSty")]
    EndSty = 11,

    [EnumValue("fallback")]
    Fallback = 17,

    [EnumValue("flowDir")]
    FlowDir = 32,

    [EnumValue("grDir")]
    GrDir = 31,

    [EnumValue("hierAlign")]
    HierAlign = 36,

    [EnumValue("horzAlign")]
    HorzAlign = 0,

    [EnumValue("linDir")]
    LinDir = 5,

    [EnumValue("")]
    Slot45 = 45,

    [EnumValue("lnSpAfParP")]
    LnSpAfParP = 43,

    [EnumValue("")]
    Slot44 = 44,

    [EnumValue("")]
    Slot42 = 42,

    [EnumValue("nodeHorzAlign")]
    NodeHorzAlign = 15,

    [EnumValue("nodeVertAlign")]
    NodeVertAlign = 16,

    [EnumValue("off")]
    Off = 35,

    [EnumValue("parTxLTRAlign")]
    ParTxLTRAlign = 26,

    [EnumValue("parTxRTLAlign")]
    ParTxRTLAlign = 27,

    [EnumValue("pyraAcctBkgdNode")]
    PyraAcctBkgdNode = 49,

    [EnumValue("pyraAcctPos")]
    PyraAcctPos = 19,

    [EnumValue("pyraAcctTxMar")]
    PyraAcctTxMar = 20,

    [EnumValue("pyraAcctTxNode")]
    PyraAcctTxNode = 50,

    [EnumValue("pyraLvlNode")]
    PyraLvlNode = 48,

    [EnumValue("rotPath")]
    RotPath = 13,

    [EnumValue("rtShortDist")]
    RtShortDist = 46,

    [EnumValue("secChAlign")]
    SecChAlign = 4,

    [EnumValue("secLinDir")]
    SecLinDir = 6,

    [EnumValue("shpTxLTRAlignCh")]
    ShpTxLTRAlignCh = 28,

    [EnumValue("shpTxRTLAlignCh")]
    ShpTxRTLAlignCh = 29,

    [EnumValue("srcNode")]
    SrcNode = 51,

    [EnumValue("spanAng")]
    SpanAng = 40,

    [EnumValue("stAng")]
    StAng = 39,

    [EnumValue("stBulletLvl")]
    StBulletLvl = 38,

    [EnumValue("stElem")]
    StElem = 7,

    [EnumValue("alignTx")]
    AlignTx = 47,

    [EnumValue("txAnchorHorz")]
    TxAnchorHorz = 22,

    [EnumValue("txAnchorHorzCh")]
    TxAnchorHorzCh = 24,

    [EnumValue("txAnchorVert")]
    TxAnchorVert = 23,

    [EnumValue("txAnchorVertCh")]
    TxAnchorVertCh = 25,

    [EnumValue("")]
    Slot21 = 21,

    [EnumValue("txDir")]
    TxDir = 18,

    [EnumValue("vertAlign")]
    VertAlign = 1,
}
