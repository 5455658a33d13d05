/*
 * Declares the shared vocabulary used across the transform code: numeric code enums, bit-field and
 * status enums, callback delegates, small sink and listener interfaces, and the COM interop
 * interface and structs through which text chunks and properties are read. Almost all of these
 * types are internal and live in the global namespace; they reach types in
 * Valrozo.Documents.Transform through the using directive above. Only the transform interface and
 * the picture-data handler at the end are public inside that namespace. Many enums give several
 * names to one value, so code must compare values, not names. The interop interface's method order
 * and the interop structs' field order and offsets fix the native vtable and memory layout, so
 * reordering them changes what native code reads.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Valrozo.Documents.Transform;

internal interface IAutoFlushable
{
    bool IsOpen();

    void Release();

    void HasMore();
}

internal enum BinaryMode
{
    First,
    Second
}

/// <summary>
/// Kind1 through Kind97 take consecutive values from the implicit +1 rule, so Kind14 is 14. Kind0 =
/// 0 written after them does not shift anything, because Kind98 restarts explicitly at 98. The
/// result is 0 through 105 with no gap or duplicate, all within the byte backing type.
/// </summary>
internal enum Record : byte
{
    Kind1 = 1, Kind2, Kind3, Kind4, Kind5, Kind6, Kind7, Kind8, Kind9, Kind10, Kind11, Kind12, Kind13, Kind14,
    Kind15, Kind16, Kind17, Kind18, Kind19, Kind20, Kind21, Kind22, Kind23, Kind24, Kind25, Kind26, Kind27, Kind28,
    Kind29, Kind30, Kind31, Kind32, Kind33, Kind34, Kind35, Kind36, Kind37, Kind38, Kind39, Kind40, Kind41, Kind42,
    Kind43, Kind44, Kind45, Kind46, Kind47, Kind48, Kind49, Kind50, Kind51, Kind52, Kind53, Kind54, Kind55, Kind56,
    Kind57, Kind58, Kind59, Kind60, Kind61, Kind62, Kind63, Kind64, Kind65, Kind66, Kind67, Kind68, Kind69, Kind70,
    Kind71, Kind72, Kind73, Kind74, Kind75, Kind76, Kind77, Kind78, Kind79, Kind80, Kind81, Kind82, Kind83, Kind84,
    Kind85, Kind86, Kind87, Kind88, Kind89, Kind90, Kind91, Kind92, Kind93, Kind94, Kind95, Kind96, Kind97,
    Kind0 = 0, Kind98 = 98, Kind99, Kind100, Kind101, Kind102, Kind103, Kind104, Kind105
}

internal enum TernaryMode
{
    First,
    Second,
    Third
}

/// <summary>
/// Several members share a value: Op1B equals Op1, Op16B equals Op16, and None equals Op0. The
/// descriptive names resolve through chains of aliases, for example Bold → c → Op2 → 2 and Hidden →
/// Op10 → 10. Members may refer to members declared later in the enum as long as no cycle forms.
/// Enum.ToString on a shared value may return any of its names, so compare numeric values rather
/// than names.
/// </summary>
internal enum Opcode : ushort
{
    Op19 = 19, Op25 = 25, Op2 = 2, Op40 = 40, Op38 = 38, Op39 = 39, Op31 = 31, Op35 = 35, Op9 = 9, Op1 = 1, Op24 = 24,
    Op1B = 1, Op10 = 10, Op14 = 14, Op15 = 15, Op18 = 18, Op20 = 20, Op22 = 22, Op21 = 21, Op37 = 37, Op48 = 48,
    Op47 = 47, Op46 = 46, Op49 = 49, Op3 = 3, Op17 = 17, Op16 = 16, Op28 = 28, Op32 = 32, Op41 = 41, Op43 = 43,
    Op42 = 42, Op50 = 50, Op16B = 16, Op13 = 13, Op0 = 0, Op44 = 44, Op45 = 45, Op12 = 12, Op27 = 27, Op29 = 29,
    Op33 = 33, Op11 = 11, Op8 = 8, Op7 = 7, Op5 = 5, Op6 = 6, Op23 = 23, Op30 = 30, Op34 = 34, Op4 = 4, Op26 = 26,
    Op36 = 36, Hidden = Op10, Bold = c, Italic = y, Underline = ay, Strikeout = @as, Subscript = at, Superscript = au,
    SmallCaps = ar, VerticalMerge = aa, BackColor = p, ColumnSpan = ak, ForeColor = q, FontSize = s, FontName = r,
    /// <summary>
    /// FontName and FontFamily both resolve to r, which is Op22, so code cannot tell them apart
    /// once stored.
    /// </summary>
    FontFamily = r, Shading = b, RowSpan = al, Indent = ab, Width = a0, Height = t, LinkHref = u, LinkTarget = w,
    ImageSource = x, a = Op19, b = Op25, c = Op2, d = Op40, e = Op38, f = Op39, g = Op31, h = Op35, i = Op9, j = Op1,
    k = Op24, l = Op1B, m = Op10, n = Op14, o = Op15, p = Op18, q = Op20, r = Op22, s = Op21, t = Op37, u = Op48,
    v = Op47, w = Op46, x = Op49, y = Op3, z = Op17, aa = Op16, ab = Op28, ac = Op32, ad = Op41, ae = Op43, af = Op42,
    ag = Op50, ah = Op16B, ai = Op13, aj = Op0, ak = Op44, al = Op45, am = Op12, an = Op27, ao = Op29, ap = Op33,
    aq = Op11, ar = Op8, @as = Op7, at = Op5, au = Op6, av = Op23, aw = Op30, ax = Op34, ay = Op4, az = Op26,
    a0 = Op36, None = Op0
}

internal enum NodeBase : byte
{
    Mode3 = 3, Mode1 = 1, Mode0 = 0, Mode2 = 2, a = Mode3, b = Mode1, c = Mode0, d = Mode2
}

internal enum TernaryState
{
    First,
    Second,
    Third
}

/// <summary>
/// The uint backing type lets HRESULT-style values above int.MaxValue be written directly without
/// unchecked casts.
/// </summary>
internal enum FilterResult : uint
{
    Ok = 0U, AccessDenied = 0x80070005, InvalidHandle = 0x80070006, InvalidArgument = 0x80070057, OutOfMemory = 0x8007000E,
    NotImplemented = 0x80004001, Fail = 0x80000008, Password = 0x8004170B, UnknownFormat = 0x8004170C, NoText = 0x80041705,
    EndOfChunks = 0x80041700, NoMoreText = 0x80041701, NoMoreValues = 0x80041702, AccessFailed = 0x80041703,
    /// <summary>
    /// MonikerClipped, LastText and LastValues have the high bit clear, so under HRESULT rules they
    /// are success codes distinct from Ok. Every other nonzero member has the high bit set and
    /// signals failure.
    /// </summary>
    MonikerClipped = 0x00041704, EmbeddingUnavailable = 0x80041707, LinkUnavailable = 0x80041708, LastText = 0x00041709, LastValues = 0x0004170A
}

/// <summary>
/// Kind10B duplicates Kind10 and Kind17B duplicates Kind17. The unit names alias numbered members,
/// for example Percentage → Kind13 → 13 and Points → Kind2 → 2.
/// </summary>
internal enum ValueKind : byte
{
    Kind10 = 10, Kind2 = 2, Kind1 = 1, Kind6 = 6, Kind20 = 20, Kind13 = 13, Kind5 = 5, Kind14 = 14, Kind10B = 10, Kind8 = 8, Kind15 = 15, Kind7 = 7,
    Kind19 = 19, Kind17 = 17, Kind18 = 18, Kind17B = 17, Kind4 = 4, Kind0 = 0, Kind9 = 9, Kind12 = 12, Kind16 = 16, Kind11 = 11, Kind3 = 3,
    Null = Kind0, Twips = Kind1, Mono = Kind19, Gray = Kind20, Enum = Kind4, Color = Kind5, Bool = Kind6, Integer = Kind7, Emf = Kind8,
    Pixels = Kind9, Points = Kind2, HtmlFontUnits = Kind11, RelativeHtmlFontUnits = Kind12, Percentage = Kind13
}

internal interface IEncodingChangeListener
{
    void ApplyOption(ChangeKind kind, object value);
}

/// <summary>
/// Each GroupN equals N shifted left 24 bits, so only the top byte is nonzero. For example, Group14
/// = 14 × 16,777,216 = 234,881,024 = 0x0E000000, and Group1 = 0x01000000.
/// </summary>
internal enum TokenGroup : uint
{
    Group18 = 301989888U,
    Group14 = 234881024U,
    Group13 = 218103808U,
    Group15 = 251658240U,
    Group16 = 268435456U,
    Group17 = 285212672U,
    Group0 = 0U,
    Group11 = 184549376U,
    Group10 = 167772160U,
    Group20 = 335544320U,
    Group21 = 352321536U,
    Group19 = 318767104U,
    Group12 = 201326592U,
    Group1 = 16777216U
}

internal enum ChunkBreakType
{
    NoBreak,
    EndOfWord,
    EndOfSentence,
    EndOfParagraph,
    EndOfChapter
}

/// <summary>
/// Full is an alias of Second, so both have the value 1.
/// </summary>
internal enum LicenseType
{
    First,
    Second,
    Full = Second
}

/// <summary>
/// Twips, Integer and Number all alias Type1, so a stored value of 1 cannot show which of the three
/// was meant.
/// </summary>
internal enum RtfValueType : byte
{
    Type0 = 0, Type5 = 5, Type9 = 9, Type10 = 10, Type7 = 7, Type4 = 4, Type6 = 6, Type13 = 13, Type12 = 12, Type3 = 3, Type8 = 8, Type2 = 2, Type11 = 11, Type1 = 1,
    Twips = Type1, Integer = Type1, Number = Type1
}

internal enum FrameExtra : byte
{
    Extra2 = 2, Extra3 = 3, Extra1 = 1, Extra0 = 0, a = Extra2, b = Extra3, c = Extra1, d = Extra0
}

/// <summary>
/// Mask and Both are both 0xC0000000, the top two bits of the value. High is bit 31 and Low is bit
/// 30, so High | Low == Both. Masking any uint with Mask yields one of None, Low, High or Both.
/// Text, Measured, r and d alias High; Escaped and Unmeasured alias Both; End and e alias Low.
/// </summary>
internal enum Origin : uint
{
    None = 0U,
    Mask = 3221225472U,
    Both = 3221225472U,
    High = 2147483648U,
    Low = 1073741824U,
    a = None, e = Low, b = Both, r = High, d = High,
    Null = None, End = Low, Text = High, Escaped = Both, Measured = High, Unmeasured = Both
}

internal enum DocumentFormat
{
    First,
    Second,
    /// <summary>
    /// Legacy and Modern alias First (0) and Second (1).
    /// </summary>
    Legacy = First,
    Modern = Second
}

/// <summary>
/// These are declared as const strings because attribute arguments such as Guid must be
/// compile-time constants.
/// </summary>
internal static class InterfaceIds
{
    public const string ClassFactory = "00000001-0000-0000-C000-000000000046";

    public const string Unknown = "00000000-0000-0000-C000-000000000046";
}

internal enum ProcessStage
{
    First,
    Second,
    Third,
    Fourth,
    Fifth
}

internal enum BinaryState
{
    First,
    Second
}

internal enum RtfEnumKind
{
    First,
    Second,
    Third,
    Fourth,
    Fifth,
    Sixth,
    Seventh
}

/// <summary>
/// Style255 is byte.MaxValue (255) and d aliases it. None, c and Style0 are all 0.
/// </summary>
internal enum StyleKind : byte
{
    Style2 = 2, Style1 = 1, Style0 = 0, Style255 = byte.MaxValue, a = Style2, b = Style1, c = Style0, d = Style255, None = Style0
}

internal delegate bool ItemPredicate(FilterContext context, ItemInfo item);

internal enum Annotation : byte
{
    Level3 = 3, Level2 = 2, Level1 = 1, Level0 = 0, a = Level3, b = Level2, c = Level1, d = Level0
}

internal delegate bool TextPredicate(string text, int position);

internal delegate void ChangeEventHandler(object sender, ChangeArgs e);

/// <summary>
/// ComImport with InterfaceIsIUnknown makes the runtime call through a native vtable whose first
/// slots are the IUnknown methods, followed by these methods in declaration order. Adding, removing
/// or reordering methods shifts every later slot.
/// </summary>
[ComImport]
[Guid("89BCB740-6119-101A-BCB7-00DD010655AF")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IFilter
{
    /// <summary>
    /// PreserveSig returns the native HRESULT as the return value instead of converting failures
    /// into exceptions, so callers must check the FilterResult themselves.
    /// </summary>
    [PreserveSig]
    FilterResult Init(FilterInitFlags flags, int attributeCount, nint attributes, out ComResult filterFlags);

    [PreserveSig]
    FilterResult GetChunk(out StatChunk chunk);

    /// <summary>
    /// bufferLength is passed by reference, so the callee can change it. The [Out] array is copied
    /// back after the call, so the characters the callee writes become visible in the managed
    /// buffer.
    /// </summary>
    [PreserveSig]
    FilterResult GetText(ref uint bufferLength, [Out][MarshalAs(UnmanagedType.LPArray)] char[] buffer);

    /// <summary>
    /// GetValue and BindRegion return a raw int rather than FilterResult. Comparing them against
    /// FilterResult members needs a cast.
    /// </summary>
    [PreserveSig]
    int GetValue(ref nint propertyValue);

    [PreserveSig]
    int BindRegion(ref FilterRegion region, ref Guid interfaceId, ref object result);
}

internal enum SubscriptionType
{
    First,
    Second,
    Third,
    Fourth,
    DeveloperEnterprise = First,
    Evaluation = Second,
    SiteEnterprise = Third,
    SiteOEM = Fourth
}

internal enum ParserEvent : byte
{
    Event3 = 3, Event1 = 1, Event8 = 8, Event9 = 9, Event0 = 0, Event6 = 6, Event7 = 7, Event5 = 5, Event4 = 4,
    Event2 = 2, a = Event3, b = Event1, c = Event8, d = Event9, e = Event0, f = Event6, g = Event7, h = Event5,
    i = Event4, j = Event2
}

/// <summary>
/// A C# struct defaults to sequential layout, so this field order is the order used when the struct
/// is marshalled.
/// </summary>
internal struct StatChunk
{
    public int ChunkId;

    /// <summary>
    /// MarshalAs U4 marshals these enum fields as 4-byte unsigned integers, whatever the enum's
    /// managed backing type.
    /// </summary>
    [MarshalAs(UnmanagedType.U4)]
    public ChunkBreakType BreakType;

    [MarshalAs(UnmanagedType.U4)]
    public ItemFlags Flags;

    public int Locale;

    /// <summary>
    /// FullPropSpec is embedded by value, so its Guid and PropSpec sit inline between Locale and
    /// ChunkSource in the marshalled layout.
    /// </summary>
    public FullPropSpec Attribute;

    public int ChunkSource;

    public int StartSource;

    public int LengthSource;
}

/// <summary>
/// This delegate has the same signature as RtfPictureDataEventHandler but is a separate type. A
/// method group converts to either, but an instance of one cannot be assigned to the other without
/// wrapping it.
/// </summary>
internal delegate void PictureDataCallback(object sender, RtfPictureDataEvent e);

/// <summary>
/// The RefN members are declared with their own numbers, so Ref29 is 29. The later letter-named
/// members only alias them and add no new values; for example, a is Ref29 and dc is Ref36.
/// </summary>
internal enum NameRef : byte
{
    Ref29 = 29, Ref100 = 100, Ref54 = 54, Ref7 = 7, Ref46 = 46, Ref31 = 31, Ref58 = 58, Ref107 = 107, Ref43 = 43,
    Ref38 = 38, Ref82 = 82, Ref93 = 93, Ref41 = 41, Ref113 = 113, Ref69 = 69, Ref39 = 39, Ref124 = 124, Ref73 = 73,
    Ref5 = 5, Ref79 = 79, Ref22 = 22, Ref88 = 88, Ref84 = 84, Ref8 = 8, Ref115 = 115, Ref15 = 15, Ref112 = 112,
    Ref21 = 21, Ref62 = 62, Ref56 = 56, Ref61 = 61, Ref98 = 98, Ref55 = 55, Ref106 = 106, Ref26 = 26, Ref64 = 64,
    Ref13 = 13, Ref118 = 118, Ref2 = 2, Ref65 = 65, Ref128 = 128, Ref47 = 47, Ref30 = 30, Ref34 = 34, Ref45 = 45,
    Ref51 = 51, Ref120 = 120, Ref68 = 68, Ref125 = 125, Ref77 = 77, Ref90 = 90, Ref131 = 131, Ref11 = 11, Ref127 = 127,
    Ref85 = 85, Ref66 = 66, Ref9 = 9, Ref135 = 135, Ref101 = 101, Ref89 = 89, Ref122 = 122, Ref33 = 33, Ref10 = 10,
    Ref116 = 116, Ref71 = 71, Ref67 = 67, Ref60 = 60, Ref136 = 136, Ref86 = 86, Ref130 = 130, Ref74 = 74, Ref114 = 114,
    Ref49 = 49, Ref91 = 91, Ref75 = 75, Ref3 = 3, Ref99 = 99, Ref111 = 111, Ref72 = 72, Ref70 = 70, Ref81 = 81,
    Ref59 = 59, Ref110 = 110, Ref44 = 44, Ref108 = 108, Ref132 = 132, Ref57 = 57, Ref133 = 133, Ref78 = 78, Ref25 = 25,
    Ref16 = 16, Ref50 = 50, Ref63 = 63, Ref80 = 80, Ref24 = 24, Ref126 = 126, Ref27 = 27, Ref134 = 134, Ref12 = 12,
    Ref32 = 32, Ref117 = 117, Ref6 = 6, Ref123 = 123, Ref104 = 104, Ref103 = 103, Ref53 = 53, Ref1 = 1, Ref97 = 97,
    Ref19 = 19, Ref18 = 18, Ref92 = 92, Ref42 = 42, Ref37 = 37, Ref102 = 102, Ref94 = 94, Ref14 = 14, Ref119 = 119,
    Ref95 = 95, Ref121 = 121, Ref4 = 4, Ref105 = 105, Ref20 = 20, Ref87 = 87, Ref0 = 0, Ref52 = 52, Ref96 = 96,
    Ref28 = 28, Ref35 = 35, Ref48 = 48, Ref40 = 40, Ref23 = 23, Ref83 = 83, Ref76 = 76, Ref129 = 129, Ref17 = 17,
    Ref109 = 109, Ref36 = 36, a = Ref29, b = Ref100, c = Ref54, d = Ref7, e = Ref46, f = Ref31, g = Ref58, h = Ref107,
    i = Ref43, j = Ref38, k = Ref82, l = Ref93, m = Ref41, n = Ref113, o = Ref69, p = Ref39, q = Ref124, r = Ref73,
    s = Ref5, t = Ref79, u = Ref22, v = Ref88, w = Ref84, x = Ref8, y = Ref115, z = Ref15, aa = Ref112, ab = Ref21,
    ac = Ref62, ad = Ref56, ae = Ref61, af = Ref98, ag = Ref55, ah = Ref106, ai = Ref26, aj = Ref64, ak = Ref13,
    al = Ref118, am = Ref2, an = Ref65, ao = Ref128, ap = Ref47, aq = Ref30, ar = Ref34, @as = Ref45, at = Ref51,
    au = Ref120, av = Ref68, aw = Ref125, ax = Ref77, ay = Ref90, az = Ref131, a0 = Ref11, a1 = Ref127, a2 = Ref85,
    a3 = Ref66, a4 = Ref9, a5 = Ref135, a6 = Ref101, a7 = Ref89, a8 = Ref122, a9 = Ref33, ba = Ref10, bb = Ref116,
    bc = Ref71, bd = Ref67, be = Ref60, bf = Ref136, bg = Ref86, bh = Ref130, bi = Ref74, bj = Ref114, bk = Ref49,
    bl = Ref91, bm = Ref75, bn = Ref3, bo = Ref99, bp = Ref111, bq = Ref72, br = Ref70, bs = Ref81, bt = Ref59,
    bu = Ref110, bv = Ref44, bw = Ref108, bx = Ref132, by = Ref57, bz = Ref133, b0 = Ref78, b1 = Ref25, b2 = Ref16,
    b3 = Ref50, b4 = Ref63, b5 = Ref80, b6 = Ref24, b7 = Ref126, b8 = Ref27, b9 = Ref134, ca = Ref12, cb = Ref32,
    cc = Ref117, cd = Ref6, ce = Ref123, cf = Ref104, cg = Ref103, ch = Ref53, ci = Ref1, cj = Ref97, ck = Ref19,
    cl = Ref18, cm = Ref92, cn = Ref42, co = Ref37, cp = Ref102, cq = Ref94, cr = Ref14, cs = Ref119, ct = Ref95,
    cu = Ref121, cv = Ref4, cw = Ref105, cx = Ref20, cy = Ref87, cz = Ref0, c0 = Ref52, c1 = Ref96, c2 = Ref28,
    c3 = Ref35, c4 = Ref48, c5 = Ref40, c6 = Ref23, c7 = Ref83, c8 = Ref76, c9 = Ref129, da = Ref17, db = Ref109,
    dc = Ref36
}

/// <summary>
/// Every member is a distinct single bit, so members combine with | and are tested with &amp;. For
/// example, CanonParagraphs | CanonSpaces is 9. ApplyCrawlAttributes (0x100) is listed out of
/// numeric order but still occupies its own bit.
/// </summary>
[Flags]
internal enum FilterInitFlags
{
    None = 0,
    CanonParagraphs = 1,
    HardLineBreaks = 2,
    CanonHyphens = 4,
    CanonSpaces = 8,
    ApplyIndexAttributes = 0x10,
    ApplyCrawlAttributes = 0x100,
    ApplyOtherAttributes = 0x20,
    IndexingOnly = 0x40,
    SearchLinks = 0x80,
    FilterOwnedValueOk = 0x200
}

/// <summary>
/// Marker and Descriptor have identical signatures but are distinct delegate types. The same method
/// converts to either one, but an instance of one cannot be passed where the other is expected.
/// </summary>
internal delegate Operand Marker(CharSegment segment, FormatTreeBuilder writer);

internal enum TernaryKind
{
    First,
    Second,
    Third
}

/// <summary>
/// With explicit layout, every field's position is fixed by its FieldOffset rather than by
/// declaration order.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
internal struct PropSpec
{
    [FieldOffset(0)]
    public int Kind;

    [FieldOffset(4)]
    public int PropertyId;

    /// <summary>
    /// NamePointer shares offset 4 with PropertyId, so the two overlap in memory. Writing one
    /// overwrites the bytes the other reads, and only one of them holds a usable value at a time.
    /// </summary>
    [FieldOffset(4)]
    public nint NamePointer;
}

internal enum BinaryKind
{
    First,
    Second
}

internal enum ByteMode : byte
{
    Mode1 = 1, Mode0 = 0, Mode2 = 2
}

/// <summary>
/// The ushort backing type is needed because the values go up to 271, beyond the byte range. Each
/// IdN member here is declared with its own number N.
/// </summary>
internal enum KeywordId : ushort
{
    Id108 = 108, Id185 = 185, Id115 = 115, Id100 = 100, Id262 = 262, Id125 = 125, Id204 = 204, Id5 = 5, Id42 = 42, Id51 = 51, Id255 = 255, Id30 = 30,
    Id263 = 263, Id239 = 239, Id105 = 105, Id169 = 169, Id175 = 175, Id15 = 15, Id171 = 171, Id270 = 270, Id3 = 3, Id211 = 211, Id138 = 138, Id96 = 96,
    Id191 = 191, Id103 = 103, Id148 = 148, Id178 = 178, Id37 = 37, Id155 = 155, Id12 = 12, Id271 = 271, Id94 = 94, Id119 = 119, Id95 = 95,
    Id122 = 122, Id161 = 161, Id50 = 50, Id261 = 261, Id225 = 225, Id142 = 142, Id117 = 117, Id111 = 111, Id139 = 139, Id68 = 68, Id248 = 248,
    Id43 = 43, Id124 = 124, Id269 = 269, Id19 = 19, Id238 = 238, Id153 = 153, Id16 = 16, Id216 = 216, Id104 = 104, Id134 = 134, Id86 = 86,
    Id163 = 163, Id241 = 241, Id265 = 265, Id27 = 27, Id254 = 254, Id177 = 177, Id66 = 66, Id23 = 23, Id240 = 240, Id57 = 57, Id83 = 83,
    Id46 = 46, Id67 = 67, Id252 = 252, Id55 = 55, Id152 = 152, Id149 = 149, Id20 = 20, Id260 = 260, Id45 = 45, Id39 = 39, Id59 = 59, Id183 = 183,
    Id99 = 99, Id110 = 110, Id245 = 245, Id226 = 226, Id28 = 28, Id228 = 228, Id75 = 75, Id21 = 21, Id144 = 144, Id41 = 41, Id93 = 93,
    Id84 = 84, Id80 = 80, Id257 = 257, Id221 = 221, Id232 = 232, Id78 = 78, Id33 = 33, Id25 = 25, Id268 = 268, Id13 = 13, Id89 = 89,
    Id249 = 249, Id242 = 242, Id73 = 73, Id62 = 62, Id264 = 264, Id44 = 44, Id81 = 81, Id202 = 202, Id156 = 156, Id64 = 64, Id250 = 250,
    Id76 = 76, Id229 = 229, Id97 = 97, Id165 = 165, Id158 = 158, Id220 = 220, Id101 = 101, Id251 = 251, Id210 = 210, Id203 = 203, Id198 = 198,
    Id8 = 8, Id209 = 209, Id176 = 176, Id246 = 246, Id147 = 147, Id143 = 143, Id231 = 231, Id126 = 126, Id233 = 233, Id181 = 181, Id219 = 219,
    Id168 = 168, Id266 = 266, Id31 = 31, Id82 = 82, Id172 = 172, Id179 = 179, Id145 = 145, Id90 = 90, Id187 = 187, Id213 = 213, Id253 = 253,
    Id201 = 201, Id157 = 157, Id200 = 200, Id4 = 4, Id87 = 87, Id205 = 205, Id215 = 215, Id123 = 123, Id121 = 121, Id137 = 137, Id256 = 256,
    Id150 = 150, Id120 = 120, Id56 = 56, Id141 = 141, Id224 = 224, Id140 = 140, Id166 = 166, Id32 = 32, Id40 = 40, Id6 = 6, Id114 = 114,
    Id65 = 65, Id24 = 24, Id154 = 154, Id53 = 53, Id227 = 227, Id146 = 146, Id160 = 160, Id218 = 218, Id135 = 135, Id159 = 159, Id192 = 192,
    Id70 = 70, Id98 = 98, Id131 = 131, Id230 = 230, Id22 = 22, Id196 = 196, Id151 = 151, Id199 = 199, Id11 = 11, Id29 = 29, Id88 = 88, Id247 = 247,
    Id162 = 162, Id167 = 167, Id63 = 63, Id136 = 136, Id217 = 217, Id1 = 1, Id106 = 106, Id214 = 214, Id92 = 92, Id79 = 79, Id113 = 113, Id61 = 61,
    Id189 = 189, Id54 = 54, Id184 = 184, Id2 = 2, Id10 = 10, Id14 = 14, Id7 = 7, Id47 = 47, Id118 = 118, Id49 = 49, Id132 = 132, Id34 = 34,
    Id130 = 130, Id109 = 109, Id116 = 116, Id36 = 36, Id222 = 222, Id173 = 173, Id244 = 244, Id212 = 212, Id72 = 72, Id206 = 206, Id194 = 194,
    Id195 = 195, Id193 = 193, Id190 = 190, Id267 = 267, Id223 = 223, Id91 = 91, Id188 = 188, Id107 = 107, Id208 = 208, Id236 = 236, Id127 = 127,
    Id58 = 58, Id18 = 18, Id102 = 102, Id71 = 71, Id128 = 128, Id60 = 60, Id85 = 85, Id207 = 207, Id243 = 243, Id35 = 35, Id197 = 197,
    Id235 = 235, Id17 = 17, Id112 = 112, Id174 = 174, Id38 = 38, Id186 = 186, Id234 = 234, Id237 = 237, Id69 = 69, Id182 = 182, Id258 = 258,
    Id48 = 48, Id74 = 74, Id129 = 129, Id77 = 77, Id9 = 9, Id170 = 170, Id52 = 52, Id133 = 133, Id259 = 259, Id26 = 26, Id164 = 164, Id180 = 180
}

internal enum RtfCommandKind : byte
{
    Command0 = 0, Command9 = 9, Command1 = 1, Command10 = 10, None = Command0, Set = Command0, a = Command0,
    b = Command9, c = Command1, d = Command10
}

internal delegate Operand Descriptor(CharSegment segment, FormatTreeBuilder writer);

internal delegate void FontTableSpec(TagCallbackContext cache, HtmlWriter tracker);

/// <summary>
/// Implementers must supply both these members and the three inherited from ITextSink.
/// </summary>
internal interface ICompletableTextSink : ITextSink
{
    void WriteText(string text);

    void Complete();
}

internal struct FilterRegion
{
    public int ChunkId;

    public int Start;

    public int Extent;
}

internal interface ITextSink
{
    void Advance(int count);

    void AppendChars(char[] buffer, int offset, int count);

    /// <summary>
    /// SpecialName only flags the member to tools; calls to Release compile and dispatch like any
    /// other interface method.
    /// </summary>
    [SpecialName]
    bool Release();
}

internal enum RawTag : uint
{
    None = 0U,
    /// <summary>
    /// Flagged is 1 &lt;&lt; 24, the same bit as TokenGroup.Group1.
    /// </summary>
    Flagged = 16777216U
}

internal struct FullPropSpec
{
    public Guid PropertySet;

    public PropSpec Property;
}

internal enum Node : byte
{
    Kind4 = 4, Kind5 = 5, Kind1 = 1, Kind0 = 0, Kind6 = 6, a = Kind4, b = Kind5, c = Kind1, d = Kind0, e = Kind6
}

internal enum ByteState : byte
{
    State1 = 1, State2 = 2, State0 = 0
}

internal enum DispatchKind : byte
{
    Kind3 = 3, Kind1 = 1, Kind0 = 0, Kind2 = 2
}

/// <summary>
/// Kind1 is 0x08000000 (1 &lt;&lt; 27), and each KindN equals N &lt;&lt; 27, so every value fits in
/// bits 27–29. For example, Kind7 = 7 × 0x08000000 = 0x38000000. Kind6B and Kind6C duplicate Kind6,
/// and Kind4B duplicates Kind4.
/// </summary>
internal enum EncodingKind : uint
{
    Kind6 = 0x30000000, Kind6B = 0x30000000, Kind4 = 0x20000000, Kind7 = 0x38000000, Kind5 = 0x28000000, Kind2 = 0x10000000,
    Kind6C = 0x30000000, Kind1 = 0x8000000, Kind3 = 0x18000000, Kind0 = 0U, Kind4B = 0x20000000,
    j = Kind0, h = Kind1, f = Kind2, i = Kind3, c = Kind4, e = Kind5, a = Kind6,
    /// <summary>
    /// None is not the zero member: it shares Kind4's value with Keyword, c and Kind4B. Kind0 (j)
    /// is the zero value.
    /// </summary>
    Text = a, Symbol = h, Keyword = c, Group = e, None = Kind4
}

internal enum Charset : int
{
    Set2 = 2, Set4 = 4, Set3 = 3, Set1 = 1, Set5 = 5, Set0 = 0, Set4B = 4, Set7 = 7, a = Set2, b = Set4, c = Set3,
    d = Set1, e = Set5, f = Set0, g = Set4B, h = Set7
}

/// <summary>
/// The bare Kind members carry the numbers. The letter and descriptive names that follow only alias
/// them, so several meanings share one byte value.
/// </summary>
internal enum ByteKind : byte
{
    Kind3 = 3, Kind32 = 32, Kind4 = 4, Kind13 = 13, Kind14 = 14, Kind16 = 16, Kind15 = 15, Kind20 = 20, Kind1 = 1, Kind33 = 33, Kind21 = 21, Kind8 = 8,
    Kind11 = 11, Kind9 = 9, Kind10 = 10, Kind6 = 6, Kind7 = 7, Kind12 = 12, Kind19 = 19, Kind22 = 22, Kind26 = 26, Kind23 = 23, Kind25 = 25, Kind24 = 24, Kind17 = 17, Kind18 = 18,
    Kind27 = 27, Kind2 = 2, Kind0 = 0, Kind30 = 30, Kind28 = 28, Kind31 = 31, Kind29 = 29, Kind5 = 5,
    i = Kind1, ab = Kind2, a = Kind3, c = Kind4, p = Kind6, q = Kind7, l = Kind8, n = Kind9, o = Kind10, e = Kind14,
    g = Kind15, f = Kind16, y = Kind17, s = Kind19, aa = Kind27, b = Kind32,
    /// <summary>
    /// Skip and None are both Kind5, Text is Kind0, and Bookmark and Buffered both resolve through
    /// b to Kind32 (32). Code cannot distinguish names that share a value.
    /// </summary>
    Text = Kind0, None = Kind5, Skip = Kind5, FontTable = i, Name = i, Info = ab, Stylesheet = a, TableEntry = c,
    CharacterGroup = l, Field = e, FieldResult = g, ObjectText = g, FieldInstruction = f, Instruction = f,
    ParagraphGroup = y, Shape = s, Picture = aa, Bookmark = b, Buffered = b
}

namespace Valrozo.Documents.Transform
{
    /// <summary>
    /// Only this interface and the delegate below are public, so they are the only types here
    /// visible outside the assembly.
    /// </summary>
    public interface IDocumentTransform
    {
        void Transform(Stream destinationStream);
    }

    /// <summary>
    /// Because this delegate is public, C#'s accessibility rules require RtfPictureDataEvent to be
    /// public as well; otherwise the declaration does not compile.
    /// </summary>
    public delegate void RtfPictureDataEventHandler(object sender, RtfPictureDataEvent e);
}
