/*
 * Holds one fill description and converts it to and from attribute records: primary and secondary
 * ColorValue objects, a source mode (SourceMode), gradient shape, corner and colour mode, a
 * pattern kind, text and colour styles, and an image. LoadFromSource takes one record per call and
 * passes it to a Read helper. Several helpers check SourceMode or shape set by earlier records, so
 * the fill-type record must come before name, pattern and shape records, and the shape-code record
 * before the focus record. ApplyStyle writes records back in a fixed order, and CompositeBrushes
 * builds the stop list used for drawing. Setters end in NotifyChanged, and the static tables are
 * shared by all instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

/// <summary>
/// The explicit FillCore, IFillHost and IColorCollection members below only forward to the public
/// methods of the same meaning. Their names do not always match what they return, so go by the
/// body.
/// </summary>
internal class PatternFill : ProxyWrapper, IFillHost, IColorCollection
{
    private const int ShapeGradientType = 6;
    private const int PaletteColorFlag = 8;
    private const int SystemColorIndex = 80;
    private const int CenterGradientType = 5;
    private const int ShapeGradientCode = 6;
    private const int CenterGradientCode = 5;
    private const string GradientPrefix = "Grad";
    private const byte TransparencyFlag = 16;
    /// <summary>
    /// Number of leading bytes that LoadImage drops from stored picture data and that WriteHeader
    /// subtracts when sizing the header; both use the literal 25.
    /// </summary>
    private const int BitmapHeaderSkip = 25;
    /// <summary>
    /// Same value as the literal that ReadGradientFlags maps to GradientColorCode.a and that
    /// WriteGradientFlags writes when (int)mode is 0.
    /// </summary>
    private const int GradientFillFlag = 1073741835;
    private const string PatternPrefix = "Pat_";
    internal const string PatternTag = "Patt";
    /// <summary>
    /// The three shape codes match the literals in ReadShapeCode and WriteShapeCode: 121 is
    /// Terminated, 166 is Empty2 and 211 is Failed.
    /// </summary>
    private const int FailedShapeCode = 211;
    private const int TerminatedShapeCode = 121;
    private const int EmptyShapeCode = 166;
    internal const string TextTag = "Text";
    /// <summary>
    /// GetAngle returns these three radii for Failed, Terminated and Ended; Empty2 gets 0, and
    /// every other shape gets -1.
    /// </summary>
    internal const int RadiusLarge = 18900000;
    internal const int RadiusMedium = 2700000;
    internal const int RadiusWide = 5400000;
    /// <summary>
    /// Full extent of the stop range in CompositeBrushes and the side length of the quadrant
    /// rectangles.
    /// </summary>
    internal const int QuadrantSize = 100000;
    internal const int NoOffset = 0;
    /// <summary>
    /// WriteHeader compares these four bytes with the start of stored picture data and writes a
    /// bitmap header only when they match.
    /// </summary>
    private static readonly byte[] ImageSignature;
    /// <summary>
    /// Colour that ReadColorFromBytes returns when a palette-flagged record carries index 80.
    /// </summary>
    internal static readonly Color PaperColor;
    /// <summary>
    /// Four-byte payloads for the focus and stop records. The leading bytes of FocusFull, FocusHalf
    /// and FocusNegativeHalf are 100, 50 and 206, the three values ReadFocus tests for.
    /// </summary>
    private static readonly byte[] CenterStop;
    private static readonly byte[] EdgeStop;
    private static readonly byte[] FocusFull;
    private static readonly byte[] FocusHalf;
    private static readonly byte[] FocusNegativeHalf;
    /// <summary>
    /// Length-prefixed byte patterns for pattern kinds 1 to 24, laid out as [length][bytes] one
    /// after another. ReadPageKind scans it to turn a pattern record back into a PageType.
    /// </summary>
    private static byte[] PatternTable;
    private ColorValue primaryFill;
    internal bool IsVisible;
    private Document2 document;
    private bool locked;
    private bool useSmoothing;
    /// <summary>
    /// Shared memo for GetCachedBytes, keyed by the full key string. A lookup that returns null is
    /// not stored, so it is tried again on the next call.
    /// </summary>
    private static Hashtable ByteCache;
    /// <summary>
    /// Chooses the write branch in ApplyStyle, decides which Ensure guard lets a getter through,
    /// and controls which records LoadFromSource takes.
    /// </summary>
    internal Direction SourceMode;
    private ColorValue secondaryFill;
    private double opacity;
    /// <summary>
    /// Gradient colour mode. The value c means a pattern kind, the branch where (int)mode is 0 uses
    /// opacity, and b blends the two colours.
    /// </summary>
    private GradientColorCode mode;
    private BorderKind textStyle;
    /// <summary>
    /// Gradient shape. Phase.e and Phase.f are stored as fill types 5 and 6 instead of as a shape
    /// code.
    /// </summary>
    private Phase shape;
    private ColorStyleKind colorStyle;
    private Alignment3 direction;
    /// <summary>
    /// Index of the registered picture in the document's image encoder, or -1 when none has been
    /// registered; RegisterImage checks this before replacing a picture.
    /// </summary>
    private int imageIndex;
    /// <summary>
    /// Reader kept from the aa record in picture or colour-style mode. LoadImage reads it and then
    /// clears it, so that record must arrive before the name record.
    /// </summary>
    private AttributeList.RecordReader pendingSource;
    internal Image PreviewImage;
    /// <summary>
    /// Only stored and returned; nothing in this class fills it.
    /// </summary>
    private RecordCollection cachedBrushes;
    private PageType pageKind;
    private string imageName;
    /// <summary>
    /// Both stops are fractions in the range 0 to 1. The setters enforce the range, and loading
    /// converts the raw value with ShapeFormat.ToFraction.
    /// </summary>
    private double leftStop;
    private double rightStop;
    /// <summary>
    /// Zero-size rectangle at (50000, 50000), half of QuadrantSize each way; it is the bounds for
    /// shape f.
    /// </summary>
    internal static Rectangle SentinelRect;
    /// <summary>
    /// Indexed by (int)corner. FromLTRB computes width as right minus left, so entries 1 to 3 have
    /// negative width, height or both. For example, entry 1 has X 100000 and width -100000.
    /// </summary>
    internal static Rectangle[] QuadrantRects;
    /// <summary>
    /// Built on the first call to GetImageBytes, not in the static constructor.
    /// </summary>
    private static Dictionary<PageType, byte[]> PageImageCache;

    static PatternFill()
    {
        // Each focus array has one non-zero byte; FocusFull ends up as {100, 0, 0, 0}.
        byte[] bytes = new byte[4];
        bytes[0] = 100;
        FocusFull = bytes;
        FocusNegativeHalf = new byte[] { 206, 255, 255, 255 };
        // A fresh array is created before each reuse of bytes, so every static field owns a
        // separate array.
        bytes = new byte[4];
        bytes[0] = 50;
        FocusHalf = bytes;
        bytes = new byte[4];
        // CenterStop becomes {0, 128, 0, 0}, and EdgeStop below becomes {0, 0, 1, 0}.
        bytes[1] = 128;
        CenterStop = bytes;
        bytes = new byte[4];
        bytes[2] = 1;
        EdgeStop = bytes;
        ImageSignature = new byte[] { 128, 122, 31, 240 };
        PaperColor = Color.FromArgb(255, 255, 255, 222);
        SentinelRect = Rectangle.FromLTRB(50000, 50000, 50000, 50000);
        Rectangle[] rects = new Rectangle[4];
        rects[0] = Rectangle.FromLTRB(0, 0, QuadrantSize, QuadrantSize);
        rects[1] = Rectangle.FromLTRB(QuadrantSize, 0, 0, QuadrantSize);
        rects[2] = Rectangle.FromLTRB(0, QuadrantSize, QuadrantSize, 0);
        rects[3] = Rectangle.FromLTRB(QuadrantSize, QuadrantSize, 0, 0);
        QuadrantRects = rects;
        // Must be created before the loop below, because GetCachedBytes reads and fills it.
        ByteCache = new Hashtable();
        PatternTable = new byte[1320];
        // Each pass appends one length byte and then the entry's bytes. For example, if entry 1 is
        // 10 bytes long, entry 2's length byte sits at offset 11.
        int offset = 0;
        for (int index = 1; index <= 24; index++)
        {
            // Key is a fixed prefix plus the 1-based index, the same numbering ReadPageKind turns
            // back into a PageType.
            byte[] data = GetCachedBytes(Module.Decode("", 19) + index.ToString());
            int length = data.Length;
            PatternTable[offset] = (byte)length;
            offset++;
            data.CopyTo(PatternTable, offset);
            offset += length;
        }
    }

    public PatternFill(OwnerContext owner, object target) : base(owner, target)
    {
        // Defaults put the fill in gradient mode b with default corner, text style, colour style
        // and pattern kind, smoothing on, opacity 0.2 and no picture.
        direction = Alignment3.b;
        mode = GradientColorCode.b;
        textStyle = BorderKind.f;
        colorStyle = ColorStyleKind.n;
        primaryFill = new ColorValue(Color.Black);
        secondaryFill = new ColorValue(Color.Gray);
        pageKind = PageType.g;
        useSmoothing = true;
        imageIndex = -1;
        opacity = 0.2;
        IsVisible = true;
        // Must run before colours are resolved: every colour read or write passes this document.
        // The as cast leaves it null when the target is not a Document2.
        AttachDocument();
        // Replaces the Black and Gray values set above with palette-index values, so a new fill
        // starts from the palette.
        secondaryFill = new ColorValue(Alignment2.b);
        primaryFill = new ColorValue(Alignment2.b);
        // Both colours share one callback, so editing either ColorValue runs NotifyChanged on this
        // fill.
        primaryFill.changedCallback = secondaryFill.changedCallback = new ColorValue.ChangedCallback(this.NotifyChanged);
    }

    public PatternFill(OwnerContext owner, object target, Direction sourceMode) : this(owner, target)
    {
        // Runs after all defaults, and sets the mode without calling NotifyChanged.
        SourceMode = sourceMode;
    }

    /// <summary>
    /// Every setter ends here; in this class it only turns smoothing back on.
    /// </summary>
    internal virtual void NotifyChanged()
    {
        this.UseSmoothing(true);
    }

    /// <summary>
    /// MemberwiseClone is shallow, so the copy shares the same ColorValue objects, pendingSource
    /// and cachedBrushes with the source. Only PreviewImage is cloned, and the document is looked
    /// up again for the new target.
    /// </summary>
    public virtual PatternFill Duplicate(object target)
    {
        if (target == null)
        {
            throw new ArgumentNullException(Module.Decode("", 6));
        }

        PatternFill copy = (PatternFill)MemberwiseClone();
        ((ProxyWrapper)copy).SetTarget(target);
        copy.AttachDocument();
        copy.PreviewImage = (Image)DeepCopyHelper.CloneOrNull((ICloneable)PreviewImage);
        return copy;
    }

    /// <summary>
    /// Returns 0 only when shape, corner and both ColorValue objects compare equal with ==, and 1
    /// otherwise or when other is null. When other is a PatternFill, its Palette and Style throw
    /// NotSupportedException unless it is in Default2 mode.
    /// </summary>
    public int HasDifferent(IColorCollection other)
    {
        if (other == null)
        {
            return 1;
        }

        int result = shape == other.Palette() ? 0 : 1;
        if (result != 0)
        {
            return result;
        }

        result = direction == other.Style() ? 0 : 1;
        if (result != 0)
        {
            return result;
        }

        result = primaryFill == other.d() ? 0 : 1;
        if (result != 0)
        {
            return result;
        }

        result = secondaryFill == other.PaintSurface() ? 0 : 1;
        return result;
    }

    /// <summary>
    /// Writes two bytes per character (the low byte of the char, then 0) and ends with two zero
    /// bytes. Every upper-case letter after the first is lowered. For example, "Oak Wood" becomes
    /// "Oak wood" in 8 × 2 + 2 = 18 bytes. ReadName reverses this.
    /// </summary>
    private byte[] ToNameBytes(string name)
    {
        if (name == null || name.Length == 0)
        {
            throw new ArgumentException(Module.Decode("", 14));
        }

        int length = name.Length;
        byte[] result = new byte[length * 2 + 2];
        for (int index = 0; index < length; index++)
        {
            char ch = name[index];
            if (char.IsUpper(ch) && index > 0)
            {
                ch = char.ToLower(ch);
            }

            result[2 * index] = (byte)ch;
            result[2 * index + 1] = 0;
        }

        result[2 * length] = 0;
        result[2 * length + 1] = 0;
        return result;
    }

    /// <summary>
    /// Copies into this fill's own ColorValue objects instead of taking other's, so this fill's
    /// change callbacks stay attached. The image and pendingSource are cloned, while locked and
    /// cachedBrushes keep this fill's values.
    /// </summary>
    public void CopyFrom(PatternFill other)
    {
        SourceMode = other.SourceMode;
        shape = other.shape;
        direction = other.direction;
        rightStop = other.rightStop;
        leftStop = other.leftStop;
        mode = other.mode;
        textStyle = other.textStyle;
        colorStyle = other.colorStyle;
        document = other.document;
        primaryFill.CopyFrom(other.primaryFill, false);
        secondaryFill.CopyFrom(other.secondaryFill, false);
        pageKind = other.pageKind;
        PreviewImage = other.PreviewImage == null ? null : (Image)other.PreviewImage.Clone();
        imageName = other.imageName;
        useSmoothing = other.useSmoothing;
        imageIndex = other.imageIndex;
        opacity = other.opacity;
        pendingSource = other.pendingSource == null ? null : (AttributeList.RecordReader)other.pendingSource.Clone();
        IsVisible = other.IsVisible;
    }

    private static bool IsMainDiagonal(Alignment3 value)
    {
        return value == Alignment3.a || value == Alignment3.d;
    }

    /// <summary>
    /// Loads one resource entry per listed kind, looked up by the kind's integer value. All 24
    /// kinds are distinct, so Dictionary.Add does not throw here.
    /// </summary>
    private static void BuildPageCache()
    {
        PageImageCache = new Dictionary<PageType, byte[]>();
        PageType[] kinds = new PageType[]
        {
            PageType.g, PageType.m, PageType.p, PageType.e, PageType.l, PageType.f,
            PageType.q, PageType.b, PageType.h, PageType.i, PageType.o, PageType.s,
            PageType.x, PageType.r, PageType.n, PageType.t, PageType.u, PageType.j,
            PageType.k, PageType.a, PageType.c, PageType.d, PageType.w, PageType.v
        };
        foreach (PageType kind in kinds)
        {
            byte[] data = (byte[])ResourceStrings.GetInstance().Lookup((int)kind);
            PageImageCache.Add(kind, data);
        }
    }

    private void AttachDocument()
    {
        document = base.GetAs(typeof(Document2)) as Document2;
    }

    /// <summary>
    /// Shape e and shape f map to PaperSize.c, and the other four listed shapes to PaperSize.a. Any
    /// other value throws, which also makes CompositeBrushes throw.
    /// </summary>
    private static PaperSize GetPaperSize(Phase value)
    {
        switch (value)
        {
            case Phase.Ended:
            case Phase.Empty2:
            case Phase.Terminated:
            case Phase.Failed:
                return PaperSize.a;

            case Phase.e:
            case Phase.f:
                return PaperSize.c;
        }

        throw new ArgumentOutOfRangeException();
    }

    internal static RecordCollection CreateBrushFor(PageType kind)
    {
        return new RecordCollection(GetImageBytes(kind));
    }

    /// <summary>
    /// A kind that BuildPageCache did not list raises KeyNotFoundException from the dictionary
    /// indexer.
    /// </summary>
    internal static byte[] GetImageBytes(PageType kind)
    {
        if (PageImageCache == null)
        {
            BuildPageCache();
        }

        return PageImageCache[kind];
    }

    internal static byte[] GetCachedBytes(string key)
    {
        // Hashtable returns null for a missing key, which triggers the lookup; casting a null
        // result gives null.
        object data = ByteCache[key];
        if (data == null)
        {
            data = Registry.a().a(key);
            ByteCache[key] = data;
        }

        return (byte[])data;
    }

    private static int GetAngle(Phase value)
    {
        switch (value)
        {
            case Phase.Ended:
                return RadiusWide;

            case Phase.Empty2:
                return 0;

            case Phase.Terminated:
                return RadiusMedium;

            case Phase.Failed:
                return RadiusLarge;
        }

        return -1;
    }

    /// <summary>
    /// Shape e takes its quadrant by corner value, so the corner must be 0 to 3. Shape f uses the
    /// centre sentinel, and every other shape gets Rectangle.Empty.
    /// </summary>
    private static Rectangle GetShapeBounds(Phase value, Alignment3 corner)
    {
        Rectangle bounds = Rectangle.Empty;
        if (value == Phase.e)
        {
            return QuadrantRects[(int)corner];
        }

        if (value == Phase.f)
        {
            bounds = SentinelRect;
        }

        return bounds;
    }

    /// <summary>
    /// CompositeBrushes splits its last stop when this is true: a bottom-side corner (Standard or
    /// d) on any listed shape except e.
    /// </summary>
    internal static bool IsDirectionalShape(Phase value, Alignment3 corner)
    {
        switch (value)
        {
            case Phase.e:
                return false;

            case Phase.Ended:
            case Phase.Empty2:
            case Phase.Terminated:
            case Phase.Failed:
            case Phase.f:
                return IsBottomSide(corner);
        }

        return false;
    }

    /// <summary>
    /// Tells CompositeBrushes to invert and reverse the stops: for right-side corners (b or d) on
    /// Ended, Empty2, Terminated and f, and for corners a or d on Failed.
    /// </summary>
    internal static bool Draw(Phase value, Alignment3 corner)
    {
        switch (value)
        {
            case Phase.Ended:
            case Phase.Empty2:
            case Phase.Terminated:
            case Phase.f:
                return IsRightSide(corner);

            case Phase.Failed:
                return IsMainDiagonal(corner);

            case Phase.e:
                return false;
        }

        return false;
    }

    public void ResetShape()
    {
        SetShape(Phase.Ended);
    }

    void FillCore.c()
    {
        this.ResetShape();
    }

    public void SetShape(Phase value)
    {
        SetShapeAndDirection(value, Alignment3.a);
    }

    void FillCore.a(Phase value)
    {
        this.SetShape(value);
    }

    /// <summary>
    /// One of three setter families that differ only in the mode they set: this one sets a,
    /// SetShapeAndEdge sets b, and SetPageKindShapeAndDirection sets c. All three force Default2
    /// mode.
    /// </summary>
    public void SetShapeAndDirection(Phase value, Alignment3 corner)
    {
        // Shape f accepts only corners whose integer value is 0, 1 or 2.
        if (value == Phase.f && (int)corner > 2)
        {
            throw new ArgumentException(Module.Decode("", 16));
        }

        SourceMode = global::Direction.Default2;
        mode = GradientColorCode.a;
        shape = value;
        direction = corner;
        this.NotifyChanged();
    }

    void FillCore.a(Phase value, Alignment3 corner)
    {
        this.SetShapeAndDirection(value, corner);
    }

    /// <summary>
    /// When data[5] is not 8, bytes 2 to 4 are used directly as red, green and blue; for example,
    /// {…, 16, 32, 48, 0} gives ARGB(255, 16, 32, 48). When data[5] is 8, data[2] is a palette
    /// index: 80 returns PaperColor, and any other index goes to owner.a. Data needs at least 6
    /// bytes.
    /// </summary>
    internal static Color ReadColorFromBytes(Document2 owner, byte[] data)
    {
        if (data == null)
        {
            throw new ArgumentNullException(Module.Decode("", 9));
        }

        if (owner == null)
        {
            throw new ArgumentNullException(Module.Decode("", 9));
        }

        if (data[5] != 8)
        {
            return Color.FromArgb(255, (int)data[2], (int)data[3], (int)data[4]);
        }

        if (data[2] == 80)
        {
            return PaperColor;
        }

        return owner.a((Alignment2)(int)data[2]);
    }

    /// <summary>
    /// Acts only on shape e with a flag value of 1: corner a becomes corner value 3, and any other
    /// corner becomes 4.
    /// </summary>
    private void ReadShapeFocus(byte value)
    {
        if (shape != Phase.e)
        {
            return;
        }

        if (value != 1)
        {
            return;
        }

        direction = (Alignment3)(direction == Alignment3.a ? 3 : 4);
    }

    /// <summary>
    /// The raw value is first cast to Direction as it stands. Values 5 and 6 are then turned into
    /// Default2 with shape e or f; shape e also resets the corner to a, while shape f keeps it.
    /// WriteFillType reverses this.
    /// </summary>
    private void ReadFillType(uint value)
    {
        SourceMode = (Direction)(int)value;
        if (value == 5u)
        {
            SourceMode = global::Direction.Default2;
            shape = Phase.e;
            direction = Alignment3.a;
        }
        else if (value == 6u)
        {
            SourceMode = global::Direction.Default2;
            shape = Phase.f;
        }
    }

    /// <summary>
    /// 0 maps to c (WritePageKind writes 0), the GradientFillFlag value maps to a, and anything
    /// else maps to b.
    /// </summary>
    private void ReadGradientFlags(uint value)
    {
        if (value == 0u)
        {
            mode = GradientColorCode.c;
            return;
        }

        if (value == 1073741835u)
        {
            mode = GradientColorCode.a;
            return;
        }

        mode = GradientColorCode.b;
    }

    /// <summary>
    /// When data[5] is not 16, the current opacity is kept. Otherwise the value is data[4] × 0.5 /
    /// 255, mirrored as 1 minus that when data[3] is 2. For example, data[4] = 102 gives 0.2, and
    /// data[4] = 0 with data[3] = 2 gives 1.
    /// </summary>
    private double ReadOpacity(byte[] data)
    {
        if (data == null)
        {
            throw new ArgumentNullException(Module.Decode("", 0));
        }

        double result = opacity;
        if (data[5] != 16)
        {
            return result;
        }

        result = data[4] * 0.5 / 255d;
        if (data[3] == 2)
        {
            result = 1d - result;
        }

        return result;
    }

    /// <summary>
    /// Handles exactly one record per call and returns false for a key it does not know, so the
    /// caller can pass that record on. Several cases depend on SourceMode or shape set by earlier
    /// records.
    /// </summary>
    public bool LoadFromSource(AttributeList.RecordReader reader)
    {
        Color color;
        switch (reader.b())
        {
            case AttributeKeys.m:
                this.ReadGradientFlags(reader.f());
                return true;

            case AttributeKeys.y:
                this.ReadSmoothing(reader.i());
                return true;

            case AttributeKeys.j:
                this.ReadFillType(reader.f());
                return true;

            case AttributeKeys.k:
                // The k record feeds the secondary colour and the b record the primary, the same
                // pairing ApplyStyle writes.
                color = ReadColorFromBytes(document, reader.i());
                SecondaryFill().SetColor(color, document);
                return true;

            case AttributeKeys.ar:
                leftStop = ShapeFormat.ToFraction(reader.f());
                return true;

            case AttributeKeys.b:
                color = ReadColorFromBytes(document, reader.i());
                this.GetTargetProxy().SetColor(color, document);
                // The same b record is read twice: once as a colour and once for transparency.
                opacity = ReadOpacity(reader.i());
                return true;

            case AttributeKeys.n:
                rightStop = ShapeFormat.ToFraction(reader.f());
                return true;

            case AttributeKeys.aa:
                // Kept only in picture or colour-style mode, where a later name record passes it
                // to LoadImage; in other modes the record is accepted and ignored.
                if (SourceMode == global::Direction.c || SourceMode == global::Direction.e)
                {
                    pendingSource = reader;
                }

                return true;

            case AttributeKeys.ab:
                ReadName(reader.h());
                return true;

            case AttributeKeys.aj:
                this.ReadShapeCode(reader.i());
                return true;

            case AttributeKeys.ak:
                this.ReadFocus(reader.i()[2]);
                return true;

            case AttributeKeys.ae:
                // On shape e, a 1 in byte 4 of this record selects corner b.
                if (shape == Phase.e && reader.i()[4] == 1)
                {
                    direction = Alignment3.b;
                }

                return true;

            case AttributeKeys.af:
                this.ReadShapeFocus(reader.i()[4]);
                return true;

            case AttributeKeys.ad:
                this.ReadPageKind(reader.h());
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// Rebuilds the name from every second byte and stops before the two terminator bytes; for
    /// example, 'O',0,'a',0,'k',0,0,0 gives "Oak". A name of two bytes or fewer is empty, so the
    /// picture path throws ArgumentException and the colour-style digit test throws
    /// IndexOutOfRangeException.
    /// </summary>
    private void ReadName(byte[] data)
    {
        bool isText = SourceMode == global::Direction.b;
        bool isPicture = SourceMode == global::Direction.c;
        bool isColorStyle = SourceMode == global::Direction.e;
        if (!isText && !isColorStyle && !isPicture)
        {
            return;
        }

        if (data == null)
        {
            throw new ArgumentNullException(Module.Decode("", 19));
        }

        string name = "";
        int limit = data.Length - 2;
        for (int index = 0; index < limit; index += 2)
        {
            name = name + (char)data[index];
        }

        if (isPicture)
        {
            this.LoadImage(name, true);
            return;
        }

        // In colour-style mode, a name starting with a digit is taken as an image name without a
        // style lookup.
        if (isColorStyle && name[0] >= '0' && name[0] <= '9')
        {
            this.LoadImage(name, false);
            return;
        }

        // Spaces become underscores to form the lookup key, matching the '_' to ' ' replacement in
        // WriteTextStyle.
        string key = name.Replace(' ', '_');
        if (isText)
        {
            key = Module.Decode("", 19) + key;
            try
            {
                // Any exception from the lookup falls back to BorderKind.f, so an unknown text
                // style never aborts loading.
                textStyle = (BorderKind)TextStyleLoader.a.a(key);
            }
            catch
            {
                textStyle = BorderKind.f;
            }
        }
        else
        {
            try
            {
                colorStyle = (ColorStyleKind)ColorStyleLoader.a.a(key);
            }
            catch
            {
                // A colour-style name the lookup rejects is treated as an image name instead.
                this.LoadImage(name, false);
            }
        }
    }

    /// <summary>
    /// In picture mode, keepStyle is true and colorStyle is left as it is. From a colour style it
    /// is false, and colorStyle is set to u, which EnsureImage and WriteTextStyle treat as
    /// image-backed.
    /// </summary>
    private void LoadImage(string name, bool keepStyle)
    {
        if (name == null || name.Length == 0)
        {
            throw new ArgumentException(Module.Decode("", 19));
        }

        imageName = name;
        if (!keepStyle)
        {
            colorStyle = ColorStyleKind.u;
        }

        // Inline bytes are used when present; otherwise the reader's numeric value is taken as an
        // index into the document's image encoder.
        byte[] data = pendingSource.h();
        if (data != null && data.Length != 0)
        {
            // Drops the first 25 bytes. For example, 100 stored bytes leave a 75-byte body,
            // written after any header WriteHeader adds.
            byte[] body = new byte[data.Length - 25];
            Array.Copy(data, 25, body, 0, body.Length);
            MemoryStream stream = new MemoryStream();
            WriteHeader(stream, data);
            stream.Write(body, 0, body.Length);
            PreviewImage = OwnerContext.a((Stream)stream);
        }
        else
        {
            imageIndex = (int)pendingSource.f();
            PictureRecord record = document.GetImageEncoder().a(imageIndex);
            PreviewImage = record.GetChildObject().GetSignature();
        }

        // Cleared so that a later name record cannot use the same source again.
        pendingSource = null;
    }

    /// <summary>
    /// Acts only in Default2 mode and scans the 24 entries in order, comparing lengths first and
    /// then bytes. A match is set only when the last byte also matches. Matching entry k leaves
    /// index at k + 1, so pageKind gets value k. With no match, pageKind is unchanged.
    /// </summary>
    private void ReadPageKind(byte[] data)
    {
        if (data == null || SourceMode != global::Direction.Default2)
        {
            return;
        }

        int index = 1;
        int offset = 0;
        int length = data.Length;
        bool found = false;
        while (index < 25 && !found)
        {
            int entryLength = PatternTable[offset];
            offset++;
            if (entryLength == length)
            {
                for (int position = 0; position < entryLength; position++)
                {
                    if (data[position] != PatternTable[offset + position])
                    {
                        break;
                    }

                    if (entryLength - position == 1)
                    {
                        found = true;
                    }
                }
            }

            offset += entryLength;
            index++;
        }

        if (found)
        {
            pageKind = (PageType)(index - 1);
        }
    }

    /// <summary>
    /// Ignored for shapes e and f, whose shape came from the fill type. In byte 4, 121 gives
    /// Terminated, 166 gives Empty2, and 211 gives Failed with the corner reset to a. Any other
    /// code leaves the shape unchanged.
    /// </summary>
    private void ReadShapeCode(byte[] data)
    {
        if (data == null)
        {
            throw new ArgumentNullException(Module.Decode("", 6));
        }

        if (shape == Phase.f || shape == Phase.e)
        {
            return;
        }

        byte code = data[4];
        if (code == 121)
        {
            shape = Phase.Terminated;
            return;
        }

        if (code == 166)
        {
            shape = Phase.Empty2;
            return;
        }

        if (code == 211)
        {
            shape = Phase.Failed;
            direction = Alignment3.a;
        }
    }

    /// <summary>
    /// Ignored for shape e. For shape f, 100 gives corner value 1 and anything else 2. For other
    /// shapes, 50 and 206 give corner 3 or 4, depending on whether shape's integer value is 0. A
    /// value of 100 gives 2 for Failed and 1 otherwise, and any other value gives the reverse.
    /// </summary>
    private void ReadFocus(byte value)
    {
        if (shape == Phase.e)
        {
            return;
        }

        if (shape == Phase.f)
        {
            direction = (Alignment3)(value == 100 ? 1 : 2);
            return;
        }

        switch (value)
        {
            case 50:
                direction = (Alignment3)((int)shape == 0 ? 3 : 4);
                return;

            case 100:
                direction = (Alignment3)(shape == Phase.Failed ? 2 : 1);
                return;

            case 206:
                direction = (Alignment3)((int)shape == 0 ? 4 : 3);
                return;

            default:
                direction = (Alignment3)(shape == Phase.Failed ? 1 : 2);
                return;
        }
    }

    /// <summary>
    /// Smoothing is off only when data[2] lacks bit 16, data[3] and data[5] are 0, and data[4] has
    /// bit 16. WriteSmoothing's {0, 0, 16, 0} payload for "off" has that shape.
    /// </summary>
    private void ReadSmoothing(byte[] data)
    {
        if (data == null)
        {
            throw new ArgumentNullException(Module.Decode("", 5));
        }

        if ((byte)(data[2] & 16) > 0)
        {
            this.useSmoothing = true;
            return;
        }

        byte flag = (byte)(data[4] & 16);
        if (data[3] != 0 || data[5] != 0 || flag <= 0)
        {
            this.useSmoothing = true;
            return;
        }

        this.useSmoothing = false;
    }

    /// <summary>
    /// TextStyle already switches to text mode and calls NotifyChanged.
    /// </summary>
    public void SetTextStyle(BorderKind value)
    {
        this.TextStyle(value);
        this.NotifyChanged();
    }

    void FillCore.a(BorderKind value)
    {
        this.SetTextStyle(value);
    }

    public void SetPageKind(PageType kind)
    {
        this.SetPageKindAndShape(kind, Phase.Ended);
    }

    void FillCore.a(PageType kind)
    {
        this.SetPageKind(kind);
    }

    public void SetPageKindAndShape(PageType kind, Phase value)
    {
        this.SetPageKindShapeAndDirection(kind, value, Alignment3.a);
    }

    /// <summary>
    /// Same corner rule as SetShapeAndDirection, but sets mode c so the gradient is written and
    /// drawn as a pattern kind.
    /// </summary>
    public void SetPageKindShapeAndDirection(PageType kind, Phase value, Alignment3 corner)
    {
        if (value == Phase.f && (int)corner > 2)
        {
            throw new ArgumentException(Module.Decode("", 11));
        }

        SourceMode = global::Direction.Default2;
        mode = GradientColorCode.c;
        pageKind = kind;
        shape = value;
        direction = corner;
        this.NotifyChanged();
    }

    /// <summary>
    /// ColorStyle throws while the current colour style is the image-backed u.
    /// </summary>
    public void SetColorStyle(ColorStyleKind value)
    {
        this.ColorStyle(value);
        this.NotifyChanged();
    }

    /// <summary>
    /// Records are always written in this order: fill type, stops, smoothing, secondary colour (k),
    /// primary colour (b), then the branch for SourceMode. A SourceMode outside the handled values
    /// throws ChartStateException.
    /// </summary>
    public IBinaryWriter ApplyStyle(IBinaryWriter writer)
    {
        if (writer == null)
        {
            throw new ArgumentNullException(Module.Decode("", 3));
        }

        writer = WriteFillType(writer);
        writer = this.ApplyStops(writer);
        writer = this.WriteSmoothing(writer);
        ShapeFormat.WriteColorRecord(writer, SecondaryFill().ToColor(document), AttributeKeys.k);
        ShapeFormat.WriteColorRecord(writer, this.GetTargetProxy().ToColor(document), AttributeKeys.b);
        switch (SourceMode)
        {
            case global::Direction.d:
                return WriteLive(writer);

            case global::Direction.b:
            case global::Direction.e:
                return this.WriteTextStyle(writer);

            case global::Direction.c:
                return WriteImage(writer);

            case global::Direction.Default2:
                return WriteGradient(writer);

            default:
                throw new ChartStateException();
        }
    }

    /// <summary>
    /// Reverses ReadFillType: in Default2 mode, shapes e and f are written as fill types 5 and 6,
    /// and every other case writes SourceMode's integer value.
    /// </summary>
    private IBinaryWriter WriteFillType(IBinaryWriter writer)
    {
        if (writer == null)
        {
            throw new ArgumentNullException(Module.Decode("", 19));
        }

        int fillType = (int)SourceMode;
        if (SourceMode == global::Direction.Default2 && shape == Phase.e)
        {
            fillType = 5;
        }

        if (SourceMode == global::Direction.Default2 && shape == Phase.f)
        {
            fillType = 6;
        }

        ChartLayoutCore.a(writer, AttributeKeys.j, fillType);
        return writer;
    }

    /// <summary>
    /// Writes focus first, then gradient flags. The shape code is written only when shape's integer
    /// value is not 0, and the pattern record only in mode c.
    /// </summary>
    private IBinaryWriter WriteGradient(IBinaryWriter writer)
    {
        if (writer == null)
        {
            throw new ArgumentNullException(Module.Decode("", 17));
        }

        writer = WriteFocus(writer);
        writer = WriteGradientFlags(writer);
        if ((int)shape != 0)
        {
            writer = this.WriteShapeCode(writer);
        }

        if (mode == GradientColorCode.c)
        {
            writer = this.WritePageKind(writer);
        }

        return writer;
    }

    /// <summary>
    /// An opacity of 0.5 or more is stored mirrored, with bytes[1] = 2. For example, 0.2 writes 102
    /// in bytes[2], and 0.8 writes 2 in bytes[1] and 102 in bytes[2]. ReadOpacity reverses both.
    /// </summary>
    private IBinaryWriter WriteOpacity(IBinaryWriter writer)
    {
        if (writer == null)
        {
            throw new ArgumentNullException(Module.Decode("", 3));
        }

        byte[] bytes = new byte[] { 240, 1, 0, 16 };
        double value = opacity;
        if (value >= 0.5)
        {
            bytes[1] = 2;
            value = 1d - value;
        }

        bytes[2] = (byte)(value * 255d * 2d);
        ChartLayoutCore.a(writer, AttributeKeys.b, bytes);
        return writer;
    }

    /// <summary>
    /// The key is a prefix plus the PageType's integer value. The m record with 0 that follows is
    /// what ReadGradientFlags maps back to mode c.
    /// </summary>
    private IBinaryWriter WritePageKind(IBinaryWriter writer)
    {
        if (writer == null)
        {
            throw new ArgumentNullException(Module.Decode("", 13));
        }

        string prefix = Module.Decode("", 13);
        int kind = (int)pageKind;
        byte[] bytes = GetCachedBytes(prefix + kind.ToString());
        ChartLayoutCore.a(writer, AttributeKeys.ad, 0, bytes, true);
        ChartLayoutCore.a(writer, AttributeKeys.m, 0);
        return writer;
    }

    /// <summary>
    /// Mode b writes no m record; on load, the constructor default b stands when none arrives.
    /// </summary>
    private IBinaryWriter WriteGradientFlags(IBinaryWriter writer)
    {
        if (writer == null)
        {
            throw new ArgumentNullException(Module.Decode("", 1));
        }

        if ((int)mode == 0)
        {
            ChartLayoutCore.a(writer, AttributeKeys.m, 1073741835);
            WriteOpacity(writer);
        }

        return writer;
    }

    /// <summary>
    /// A colour style marked u is written as an image. Otherwise the style's integer value picks
    /// the cached bytes for the aa record, and the enum name, with underscores turned to spaces,
    /// becomes the ab name record.
    /// </summary>
    private IBinaryWriter WriteTextStyle(IBinaryWriter writer)
    {
        if (writer == null)
        {
            throw new ArgumentNullException(Module.Decode("", 4));
        }

        bool isText = SourceMode == global::Direction.b;
        if (!isText && colorStyle == ColorStyleKind.u)
        {
            return WriteImage(writer);
        }

        int value;
        string text;
        string prefix;
        if (!isText)
        {
            value = (int)colorStyle;
            text = ((object)colorStyle).ToString();
            prefix = Module.Decode("", 4);
        }
        else
        {
            value = (int)textStyle;
            text = ((object)textStyle).ToString();
            prefix = Module.Decode("", 4);
        }

        byte[] bytes = GetCachedBytes(prefix + value.ToString());
        ChartLayoutCore.a(writer, AttributeKeys.aa, 0, bytes, true);
        // For text styles, the first part of the enum name (as long as the decoded prefix) is cut
        // off before it is written as a name.
        if (isText)
        {
            text = text.Substring(Module.Decode("", 4).Length).Replace(Module.Decode("", 4), Module.Decode("", 4));
        }

        text = text.Replace('_', ' ');
        byte[] nameBytes = this.ToNameBytes(text);
        ChartLayoutCore.a(writer, AttributeKeys.ab, 0, nameBytes, true);
        return writer;
    }

    /// <summary>
    /// Writes the registered index and then the name. ToNameBytes throws when imageName is null or
    /// empty.
    /// </summary>
    private IBinaryWriter WriteImage(IBinaryWriter writer)
    {
        if (writer == null)
        {
            throw new ArgumentNullException(Module.Decode("", 13));
        }

        writer = this.ApplyImageIndex(writer);
        byte[] bytes = this.ToNameBytes(imageName);
        ChartLayoutCore.a(writer, AttributeKeys.ab, 0, bytes, true);
        return writer;
    }

    private IBinaryWriter WriteShapeCode(IBinaryWriter writer)
    {
        if (writer == null)
        {
            throw new ArgumentNullException(Module.Decode("", 2));
        }

        // The payload is {0, 0, code, 255}. Shapes other than Empty2, Terminated and Failed write
        // nothing.
        byte[] code = new byte[4];
        code[3] = 255;
        switch (shape)
        {
            case Phase.Empty2:
                code[2] = 166;
                break;

            case Phase.Terminated:
                code[2] = 121;
                break;

            case Phase.Failed:
                code[2] = 211;
                break;

            default:
                return writer;
        }

        ChartLayoutCore.a(writer, AttributeKeys.aj, code);
        return writer;
    }

    private IBinaryWriter WriteFocus(IBinaryWriter writer)
    {
        if (writer == null)
        {
            throw new ArgumentNullException(Module.Decode("", 11));
        }

        if (shape == Phase.e)
        {
            return WriteEdgeFocus(writer);
        }

        if (shape == Phase.f)
        {
            return this.WriteCenterFocus(writer);
        }

        // Corners with integer value 3 or higher write FocusNegativeHalf or FocusHalf. Which one
        // is chosen depends on whether shape's integer value is 0 and whether the corner is
        // Standard.
        if ((int)direction >= 3)
        {
            bool negative = (int)shape == 0 ? direction != Alignment3.Standard : direction == Alignment3.Standard;
            if (negative)
            {
                ChartLayoutCore.a(writer, AttributeKeys.ak, FocusNegativeHalf);
                return writer;
            }

            ChartLayoutCore.a(writer, AttributeKeys.ak, FocusHalf);
            return writer;
        }

        // For lower corners, FocusFull is written unless skip holds. Skip holds when the corner is
        // b, except on Failed, where it holds for any corner other than b.
        bool skip = shape == Phase.Failed ? direction != Alignment3.b : direction == Alignment3.b;
        if (!skip)
        {
            ChartLayoutCore.a(writer, AttributeKeys.ak, FocusFull);
        }

        return writer;
    }

    private IBinaryWriter WriteCenterFocus(IBinaryWriter writer)
    {
        if (writer == null)
        {
            throw new ArgumentNullException(Module.Decode("", 5));
        }

        // FocusFull only for corner a; the four CenterStop records are always written, in the
        // order ae, af, ag, ah.
        if (direction == Alignment3.a)
        {
            ChartLayoutCore.a(writer, AttributeKeys.ak, FocusFull);
        }

        ChartLayoutCore.a(writer, AttributeKeys.ae, CenterStop);
        ChartLayoutCore.a(writer, AttributeKeys.af, CenterStop);
        ChartLayoutCore.a(writer, AttributeKeys.ag, CenterStop);
        ChartLayoutCore.a(writer, AttributeKeys.ah, CenterStop);
        return writer;
    }

    private IBinaryWriter WriteEdgeFocus(IBinaryWriter writer)
    {
        if (writer == null)
        {
            throw new ArgumentNullException(Module.Decode("", 6));
        }

        // FocusFull is always written, and corner a adds nothing more. Corner b adds ae and ag,
        // Standard adds af and ah, and d adds all four in the order ae, af, ag, ah.
        ChartLayoutCore.a(writer, AttributeKeys.ak, FocusFull);
        if (direction == Alignment3.a)
        {
            return writer;
        }

        if (direction == Alignment3.b || direction == Alignment3.d)
        {
            ChartLayoutCore.a(writer, AttributeKeys.ae, EdgeStop);
        }

        if (direction == Alignment3.Standard || direction == Alignment3.d)
        {
            ChartLayoutCore.a(writer, AttributeKeys.af, EdgeStop);
        }

        if (direction == Alignment3.b || direction == Alignment3.d)
        {
            ChartLayoutCore.a(writer, AttributeKeys.ag, EdgeStop);
        }

        if (direction == Alignment3.Standard || direction == Alignment3.d)
        {
            ChartLayoutCore.a(writer, AttributeKeys.ah, EdgeStop);
        }

        return writer;
    }

    /// <summary>
    /// Live mode adds no records after the common ones ApplyStyle has already written.
    /// </summary>
    private IBinaryWriter WriteLive(IBinaryWriter writer)
    {
        return writer;
    }

    /// <summary>
    /// Written under the same keys LoadFromSource reads them from: n for rightStop and ar for
    /// leftStop.
    /// </summary>
    internal virtual IBinaryWriter ApplyStops(IBinaryWriter writer)
    {
        ShapeFormat.WriteTransparencyRecord(writer, AttributeKeys.n, rightStop);
        ShapeFormat.WriteTransparencyRecord(writer, AttributeKeys.ar, leftStop);
        return writer;
    }

    private IBinaryWriter WriteSmoothing(IBinaryWriter writer)
    {
        if (writer == null)
        {
            throw new ArgumentNullException(Module.Decode("", 13));
        }

        // The payload is {16, 0, 16, 0} when smoothing is on and {0, 0, 16, 0} when it is off.
        byte[] flags = new byte[4];
        flags[2] = 16;
        if (this.useSmoothing)
        {
            flags[0] = 16;
        }

        ChartLayoutCore.a(writer, AttributeKeys.y, flags);
        return writer;
    }

    internal virtual IBinaryWriter ApplyImageIndex(IBinaryWriter writer)
    {
        if (writer == null)
        {
            throw new ArgumentNullException(Module.Decode("", 19));
        }

        // Writes -1 when no picture has been registered.
        ChartLayoutCore.a(writer, AttributeKeys.aa, imageIndex, (byte[])null, true);
        return writer;
    }

    /// <summary>
    /// Needs a non-null document. When an earlier picture index exists and its record's GetTop() is
    /// 1 or less, encoder.a is called on that index before the new image is added. The returned
    /// index replaces imageIndex in the callers.
    /// </summary>
    internal virtual int RegisterImage(Image image, string name)
    {
        if (image == null)
        {
            throw new ArgumentNullException(Module.Decode("", 2));
        }

        ImageEncoder encoder = document.GetImageEncoder();
        if (imageIndex >= 0)
        {
            PictureRecord record = encoder.a(imageIndex);
            if (record != null && record.GetTop() <= 1u)
            {
                encoder.a((uint)imageIndex, true);
            }
        }

        return encoder.a(image, Flavor.b, name);
    }

    public void SetLiveMode()
    {
        SourceMode = global::Direction.d;
        this.NotifyChanged();
    }

    void FillCore.d()
    {
        this.SetLiveMode();
    }

    private static bool IsBottomSide(Alignment3 value)
    {
        return value == Alignment3.Standard || value == Alignment3.d;
    }

    private static bool IsRightSide(Alignment3 value)
    {
        return value == Alignment3.b || value == Alignment3.d;
    }

    public void ResetPattern()
    {
        SetShapeOnly(Phase.Ended);
    }

    void FillCore.e()
    {
        this.ResetPattern();
    }

    void IColorCollection.Recalculate()
    {
        this.ResetPattern();
    }

    public void SetShapeOnly(Phase value)
    {
        SetShapeAndEdge(value, Alignment3.a);
    }

    void FillCore.b(Phase value)
    {
        this.SetShapeOnly(value);
    }

    public void SetShapeAndEdge(Phase value, Alignment3 corner)
    {
        if (value == Phase.f && (int)corner > 2)
        {
            throw new ArgumentException(Module.Decode("", 8));
        }

        SourceMode = global::Direction.Default2;
        mode = GradientColorCode.b;
        shape = value;
        direction = corner;
        this.NotifyChanged();
    }

    void FillCore.b(Phase value, Alignment3 corner)
    {
        this.SetShapeAndEdge(value, corner);
    }

    void IColorCollection.Draw(Phase value, Alignment3 corner)
    {
        this.SetShapeAndEdge(value, corner);
    }

    /// <summary>
    /// Only data that starts with ImageSignature gets a header. The size is data.Length + 14 − 25;
    /// for example, 1000 bytes give 989. The header size and palette count are read from offsets 25
    /// and 57, so the data needs at least 61 bytes.
    /// </summary>
    internal static void WriteHeader(MemoryStream stream, byte[] data)
    {
        if (stream == null)
        {
            throw new ArgumentNullException(Module.Decode("", 2));
        }

        if (data == null)
        {
            throw new ArgumentNullException(Module.Decode("", 2));
        }

        if (!RecordBase2.b(data, 0, ImageSignature, 0, ImageSignature.Length))
        {
            return;
        }

        int size = data.Length + 14 - 25;
        uint headerSize = BitConverter.ToUInt32(data, 25);
        uint paletteCount = BitConverter.ToUInt32(data, 57);
        BmpRecord.WriteBitmapHeader(stream, size, headerSize, paletteCount);
    }

    /// <summary>
    /// Picture mode; the name is the file name without its extension. Image.FromFile keeps the file
    /// open until the image is disposed.
    /// </summary>
    public void LoadImageFile(string path)
    {
        if (path == null || path.Length == 0)
        {
            throw new ArgumentException(Module.Decode("", 2));
        }

        if (!File.Exists(path))
        {
            throw new FileNotFoundException(Module.Decode("", 2));
        }

        string name = Path.GetFileNameWithoutExtension(path);
        this.SetImage(Image.FromFile(path), name);
    }

    void FillCore.a(string path)
    {
        this.LoadImageFile(path);
    }

    /// <summary>
    /// SourceMode, image and name change before RegisterImage runs, so if registration throws,
    /// those changes remain and imageIndex keeps its old value.
    /// </summary>
    public void SetImage(Image image, string name)
    {
        if (name == null || name.Length == 0)
        {
            throw new ArgumentException(Module.Decode("", 15));
        }

        if (image == null)
        {
            throw new ArgumentNullException(Module.Decode("", 15));
        }

        SourceMode = global::Direction.c;
        PreviewImage = image;
        imageName = name;
        this.NotifyChanged();
        imageIndex = this.RegisterImage(image, name);
    }

    void FillCore.a(Image image, string name)
    {
        this.SetImage(image, name);
    }

    /// <summary>
    /// Like LoadImageFile, but goes through SetPreviewImage, which stores the image as an
    /// image-backed colour style instead of a picture.
    /// </summary>
    public void LoadImageFromPath(string path)
    {
        if (path == null || path.Length == 0)
        {
            throw new ArgumentException(Module.Decode("", 16));
        }

        if (!File.Exists(path))
        {
            throw new FileNotFoundException(Module.Decode("", 16));
        }

        string name = Path.GetFileNameWithoutExtension(path);
        this.SetPreviewImage(Image.FromFile(path), name);
    }

    void FillCore.b(string path)
    {
        this.LoadImageFromPath(path);
    }

    public void SetPreviewImage(Image image, string name)
    {
        if (name == null || name.Length == 0)
        {
            throw new ArgumentException(Module.Decode("", 18));
        }

        if (image == null)
        {
            throw new ArgumentNullException(Module.Decode("", 18));
        }

        // Colour-style mode with colorStyle u, so EnsureImage passes and ApplyStyle writes the
        // image through WriteTextStyle.
        SourceMode = global::Direction.e;
        colorStyle = ColorStyleKind.u;
        PreviewImage = image;
        imageName = name;
        this.NotifyChanged();
        imageIndex = this.RegisterImage(image, name);
    }

    private void EnsureGradient()
    {
        if (SourceMode != global::Direction.Default2)
        {
            throw new NotSupportedException(Module.Decode("", 14));
        }
    }

    private void EnsureText()
    {
        if (SourceMode != global::Direction.b)
        {
            throw new NotSupportedException(Module.Decode("", 17));
        }
    }

    /// <summary>
    /// Images are readable in picture mode and in colour-style mode when the style is the
    /// image-backed u.
    /// </summary>
    private void EnsureImage()
    {
        bool isStyleImage = SourceMode == global::Direction.e && colorStyle == ColorStyleKind.u;
        if (SourceMode != global::Direction.c && !isStyleImage)
        {
            throw new NotSupportedException(Module.Decode("", 17));
        }
    }

    private void EnsureColorStyle()
    {
        if (SourceMode != global::Direction.e)
        {
            throw new NotSupportedException(Module.Decode("", 3));
        }
    }

    public virtual Color PrimaryColor()
    {
        return this.GetTargetProxy().ToColor(document);
    }

    Color FillCore.f()
    {
        return this.PrimaryColor();
    }

    Color IColorCollection.BackColor()
    {
        return this.PrimaryColor();
    }

    /// <summary>
    /// The primary colour is the object GetTargetProxy returns, and it is written as record b.
    /// IColorCollection.BackColor also reads it.
    /// </summary>
    public virtual void BackColor(Color value)
    {
        this.GetTargetProxy().SetColor(value, document);
    }

    public Alignment2 PrimaryPalette()
    {
        return this.GetTargetProxy().ResolveIndex(document);
    }

    Alignment2 FillCore.g()
    {
        return this.PrimaryPalette();
    }

    Alignment2 IColorCollection.Alignment()
    {
        return this.PrimaryPalette();
    }

    public void Alignment(Alignment2 value)
    {
        this.GetTargetProxy().SetIndex(value);
    }

    public virtual ColorValue GetTargetProxy()
    {
        return primaryFill;
    }

    ColorValue IFillHost.a()
    {
        return this.GetTargetProxy();
    }

    ColorValue IColorCollection.d()
    {
        return this.GetTargetProxy();
    }

    public Direction SourceKind()
    {
        return SourceMode;
    }

    Direction FillCore.h()
    {
        return this.SourceKind();
    }

    /// <summary>
    /// Setting the current mode again does nothing. Picture mode is refused here because it needs
    /// an image, so use SetImage. Switching to e resets the colour style to n, and switching to
    /// Default2 resets the corner to a.
    /// </summary>
    public void SourceKind(Direction value)
    {
        if (SourceKind() == value)
        {
            return;
        }

        if (value == global::Direction.c)
        {
            throw new ArgumentException(Module.Decode("", 16));
        }

        if (value == global::Direction.e)
        {
            colorStyle = ColorStyleKind.n;
        }

        if (value == global::Direction.Default2)
        {
            direction = Alignment3.a;
        }

        SourceMode = value;
        this.NotifyChanged();
    }

    public virtual Color SecondaryColor()
    {
        return SecondaryFill().ToColor(document);
    }

    Color FillCore.i()
    {
        return this.SecondaryColor();
    }

    Color IColorCollection.ForeColor()
    {
        return this.SecondaryColor();
    }

    /// <summary>
    /// IFillHost.BackColor returns this secondary ColorValue, even though the public BackColor
    /// above writes the primary one.
    /// </summary>
    public virtual void ForeColor(Color value)
    {
        SecondaryFill().SetColor(value, document);
    }

    public Alignment2 SecondaryPalette()
    {
        return SecondaryFill().ResolveIndex(document);
    }

    Alignment2 FillCore.j()
    {
        return this.SecondaryPalette();
    }

    Alignment2 IColorCollection.Justification()
    {
        return this.SecondaryPalette();
    }

    public void Justification(Alignment2 value)
    {
        SecondaryFill().SetIndex(value);
    }

    public virtual ColorValue SecondaryFill()
    {
        return secondaryFill;
    }

    ColorValue IFillHost.BackColor()
    {
        return this.SecondaryFill();
    }

    ColorValue IColorCollection.PaintSurface()
    {
        return this.SecondaryFill();
    }

    public GradientColorCode Mode()
    {
        EnsureGradient();
        return mode;
    }

    GradientColorCode FillCore.k()
    {
        return this.Mode();
    }

    public void Mode(GradientColorCode value)
    {
        EnsureGradient();
        mode = value;
        this.NotifyChanged();
    }

    /// <summary>
    /// Readable and writable only in Default2 mode with (int)mode equal to 0, the same branch that
    /// writes opacity in WriteGradientFlags.
    /// </summary>
    public double Opacity()
    {
        EnsureGradient();
        if ((int)mode != 0)
        {
            throw new NotSupportedException(Module.Decode("", 16));
        }

        return opacity;
    }

    double FillCore.l()
    {
        return this.Opacity();
    }

    public void Opacity(double value)
    {
        EnsureGradient();
        if ((int)mode != 0)
        {
            throw new NotSupportedException(Module.Decode("", 7));
        }

        if (value < 0d || value > 1d)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 7));
        }

        opacity = value;
        this.NotifyChanged();
    }

    void FillCore.a(double value)
    {
        this.Opacity(value);
    }

    /// <summary>
    /// Returns null outside Default2 mode. Mode c uses the cached pattern brush, mode b places the
    /// secondary colour at 0 and the primary at QuadrantSize, and the opacity branch places the
    /// secondary colour at both ends.
    /// </summary>
    public RecordCollection CompositeBrushes()
    {
        RecordCollection result = null;
        if (SourceMode != global::Direction.Default2)
        {
            return result;
        }

        if (mode == GradientColorCode.c)
        {
            result = CreateBrushFor(pageKind);
        }
        else if ((int)mode == 0)
        {
            result = new RecordCollection();
            BlockEntry entry = new BlockEntry(SecondaryFill(), 0, QuadrantSize);
            result.Add(entry);
            // Opacity 0.2 gives level 51, which is 127 or less, so lowOffset is 51 × 100000 / 255
            // = 20000 and highOffset is -1. Opacity 0.8 gives level 204, so lowOffset is -1 and
            // highOffset is 51 × 100000 / 255 = 20000.
            byte level = (byte)(opacity * 255d);
            int threshold = 127;
            int lowOffset = level <= threshold ? level * QuadrantSize / 255 : -1;
            int highOffset = level > threshold ? (255 - level) * QuadrantSize / 255 : -1;
            entry = new BlockEntry(SecondaryFill(), QuadrantSize, QuadrantSize, highOffset, lowOffset);
            result.Add(entry);
        }
        else if (mode == GradientColorCode.b)
        {
            result = new RecordCollection();
            BlockEntry entry = new BlockEntry(SecondaryFill(), 0, QuadrantSize);
            result.Add(entry);
            entry = new BlockEntry(this.GetTargetProxy(), QuadrantSize, QuadrantSize);
            result.Add(entry);
        }

        // Invert, then split, then angle, bounds and kind, all taken from the static shape tables
        // above.
        if (Draw(shape, direction))
        {
            result.InvertAndReverse();
        }

        if (IsDirectionalShape(shape, direction))
        {
            result.SplitLastItem();
        }

        result.SetVersion(GetAngle(shape));
        result.SetBounds(GetShapeBounds(shape, direction));
        result.SetKind(GetPaperSize(shape));
        return result;
    }

    public Phase ShapeKind()
    {
        EnsureGradient();
        return shape;
    }

    Phase FillCore.m()
    {
        return this.ShapeKind();
    }

    Phase IColorCollection.Palette()
    {
        return this.ShapeKind();
    }

    /// <summary>
    /// Unlike the SetShape methods, this keeps the mode and corner, and it does not apply the
    /// corner check for shape f.
    /// </summary>
    public void ShapeKind(Phase value)
    {
        EnsureGradient();
        shape = value;
        this.NotifyChanged();
    }

    void IColorCollection.Palette(Phase value)
    {
        this.ShapeKind(value);
    }

    public Alignment3 Direction()
    {
        EnsureGradient();
        return direction;
    }

    Alignment3 FillCore.n()
    {
        return this.Direction();
    }

    Alignment3 IColorCollection.Style()
    {
        return this.Direction();
    }

    /// <summary>
    /// For shape f, the setter rejects Standard and d, while the SetShape methods reject any corner
    /// value above 2.
    /// </summary>
    public void Direction(Alignment3 value)
    {
        EnsureGradient();
        bool unsupported = value == Alignment3.Standard || value == Alignment3.d;
        if (shape == Phase.f && unsupported)
        {
            throw new NotSupportedException(Module.Decode("", 12));
        }

        direction = value;
        this.NotifyChanged();
    }

    void FillCore.a(Alignment3 value)
    {
        this.Direction(value);
    }

    void IColorCollection.Style(Alignment3 value)
    {
        this.Direction(value);
    }

    public BorderKind TextStyle()
    {
        EnsureText();
        return textStyle;
    }

    BorderKind FillCore.o()
    {
        return this.TextStyle();
    }

    /// <summary>
    /// Setting a text style always switches to text mode, so it needs no guard, while the getter
    /// requires text mode.
    /// </summary>
    public void TextStyle(BorderKind value)
    {
        SourceMode = global::Direction.b;
        textStyle = value;
        this.NotifyChanged();
    }

    void FillCore.b(BorderKind value)
    {
        this.TextStyle(value);
    }

    public Image CurrentImage()
    {
        EnsureImage();
        return PreviewImage;
    }

    Image FillCore.p()
    {
        return this.CurrentImage();
    }

    public string ImageName()
    {
        EnsureImage();
        return imageName;
    }

    string FillCore.q()
    {
        return this.ImageName();
    }

    public RecordCollection CachedBrushes()
    {
        return cachedBrushes;
    }

    public void CachedBrushes(RecordCollection value)
    {
        cachedBrushes = value;
    }

    /// <summary>
    /// The getter requires mode c; the setter forces mode c.
    /// </summary>
    public PageType PageKind()
    {
        EnsureGradient();
        if (mode != GradientColorCode.c)
        {
            throw new NotSupportedException(Module.Decode("", 18));
        }

        return pageKind;
    }

    PageType FillCore.r()
    {
        return this.PageKind();
    }

    public void PageKind(PageType value)
    {
        EnsureGradient();
        mode = GradientColorCode.c;
        pageKind = value;
        this.NotifyChanged();
    }

    void FillCore.b(PageType value)
    {
        this.PageKind(value);
    }

    public ColorStyleKind ColorStyle()
    {
        EnsureColorStyle();
        return colorStyle;
    }

    ColorStyleKind FillCore.s()
    {
        return this.ColorStyle();
    }

    /// <summary>
    /// Refuses while the style is the image-backed u. SourceKind resets the style to n only when
    /// switching into e from another mode.
    /// </summary>
    public void ColorStyle(ColorStyleKind value)
    {
        if (colorStyle == ColorStyleKind.u)
        {
            throw new ArgumentException(Module.Decode("", 19));
        }

        SourceMode = global::Direction.e;
        colorStyle = value;
        this.NotifyChanged();
    }

    /// <summary>
    /// A stored flag only; nothing in this class reads it.
    /// </summary>
    public bool IsLocked()
    {
        return locked;
    }

    public void IsLocked(bool value)
    {
        locked = value;
    }

    /// <summary>
    /// The left stop has no mode guard, while the right stop's getter (GetOwnerProxy) and setter
    /// both require Default2.
    /// </summary>
    public virtual double LeftStop()
    {
        return leftStop;
    }

    double FillCore.t()
    {
        return this.LeftStop();
    }

    public virtual void LeftStop(double value)
    {
        if (value < 0d || value > 1d)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 8));
        }

        leftStop = value;
        this.NotifyChanged();
    }

    public virtual double GetOwnerProxy()
    {
        EnsureGradient();
        return rightStop;
    }

    double FillCore.u()
    {
        return this.GetOwnerProxy();
    }

    public virtual void RightStop(double value)
    {
        EnsureGradient();
        if (value < 0d || value > 1d)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 8));
        }

        rightStop = value;
        this.NotifyChanged();
    }

    void FillCore.c(double value)
    {
        this.RightStop(value);
    }

    public virtual bool UseSmoothing()
    {
        return this.useSmoothing;
    }

    bool FillCore.v()
    {
        return this.UseSmoothing();
    }

    /// <summary>
    /// Does not call NotifyChanged, which itself calls this setter in this class, so adding such a
    /// call would recurse.
    /// </summary>
    public virtual void UseSmoothing(bool value)
    {
        if (this.UseSmoothing() != value)
        {
            this.useSmoothing = value;
        }
    }

    /// <summary>
    /// These explicit members only forward to the public setters above.
    /// </summary>
    void FillCore.a(Color value)
    {
        this.BackColor(value);
    }

    void FillCore.b(Color value)
    {
        this.ForeColor(value);
    }

    void FillCore.a(global::Direction value)
    {
        this.SourceKind(value);
    }

    void FillCore.a(GradientColorCode value)
    {
        this.Mode(value);
    }

    void FillCore.c(Phase value)
    {
        this.ShapeKind(value);
    }

    void FillCore.b(ColorStyleKind value)
    {
        this.ColorStyle(value);
    }

    void FillCore.b(double value)
    {
        this.LeftStop(value);
    }

    void FillCore.a(bool value)
    {
        this.UseSmoothing(value);
    }

    void FillCore.b(Image image, string name)
    {
        this.SetPreviewImage(image, name);
    }
}
