/*
 * Holds a sheet's page layout settings: header and footer texts split into three sections,
 * margins, scale, zoom, two flags, an optional background image and a print configuration record.
 * It also moves these settings to and from a record stream. Loading goes through FindItemBefore,
 * which passes consecutive records to ApplyItem until one is rejected. Saving goes through
 * WriteFields, which writes binary fields directly and returns the byte count that SetContext sums
 * beforehand, or through WriteItems, which appends record objects in the same order. Most setters
 * change a field or a PrintOptions member and call NotifyChanged only when the value differs,
 * which marks the owning sheet resolved in the constructor as modified.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;

internal partial class PageSetup : ProxyWrapper, IChartOptions, IArchiveWriter
{
    /// <summary>
    /// Each default is both the initial field value and the value at which WriteDoubleField and
    /// AddNumericItem skip the field and SetContext leaves out its 12 bytes. Changing a default
    /// therefore changes what new objects hold and which values get written.
    /// </summary>
    internal const double DefaultScale = 1;
    internal const double DefaultMarginTop = 0.75;
    internal const double DefaultMarginBottom = 0.75;
    internal const double DefaultZoom = 1;

    internal enum Alignment2
    {
        Left = 0,
        Center = 1,
        Right = 2
    }

    /// <summary>
    /// A paper size converted once, at construction, into twips. Width and Height stay public
    /// fields that GetPaperWidth and GetPaperHeight read directly.
    /// </summary>
    internal sealed class PaperDimensions
    {
        private PaperDimensions() { }

        public PaperDimensions(double width, double height, MeasureUnit unit)
        {
            // Both sides use the same source unit. At 1440 twips per inch, 8.5 by 11 inches is
            // stored as 12240 by 15840.
            Width = UnitConversion.Instance.ConvertUnitsUnchecked(width, unit, MeasureUnit.Twips);
            Height = UnitConversion.Instance.ConvertUnitsUnchecked(height, unit, MeasureUnit.Twips);
        }

        public double Height;
        public double Width;
    }

    /// <summary>
    /// Three image store keys per band, indexed like the text sections (0 left, 1 center, 2 right).
    /// The image getters and setters look up the sheet's image store under these keys.
    /// </summary>
    private static readonly string[] HeaderImageKeys;
    private static readonly string[] FooterImageKeys;
    /// <summary>
    /// Maps an integer paper code, as held in PrintOptions.Word0, to its dimensions. A Hashtable
    /// compares boxed keys, so lookups must pass an int, which is why GetPaperWidth casts the enum
    /// to int.
    /// </summary>
    private static readonly IDictionary PaperSizes;

    static PageSetup()
    {
        HeaderImageKeys = new string[] { Module.Decode("", 7), Module.Decode("", 7), Module.Decode("", 7) };
        FooterImageKeys = new string[] { Module.Decode("", 7), Module.Decode("", 7), Module.Decode("", 7) };

        // Codes are not contiguous: 48, 49, 71 to 74 and 84 to 87 have no entry, and such codes
        // make the paper width and height fall back to entry 9. Some codes hold the same size with
        // the sides swapped, such as 8 and 76. Hashtable.Add throws on a repeated key, so a new
        // code must not already be present.
        PaperSizes = new Hashtable();
        PaperSizes.Add(1, new PaperDimensions(8.5, 11, MeasureUnit.Inches));
        PaperSizes.Add(2, new PaperDimensions(8.5, 11, MeasureUnit.Inches));
        PaperSizes.Add(3, new PaperDimensions(11, 17, MeasureUnit.Inches));
        PaperSizes.Add(4, new PaperDimensions(17, 11, MeasureUnit.Inches));
        PaperSizes.Add(5, new PaperDimensions(8.5, 14, MeasureUnit.Inches));
        PaperSizes.Add(6, new PaperDimensions(5.5, 8.5, MeasureUnit.Inches));
        PaperSizes.Add(7, new PaperDimensions(7.25, 10.5, MeasureUnit.Inches));

        PaperSizes.Add(8, new PaperDimensions(297, 420, MeasureUnit.Points));
        PaperSizes.Add(9, new PaperDimensions(210, 297, MeasureUnit.Points));
        PaperSizes.Add(10, new PaperDimensions(210, 297, MeasureUnit.Points));
        PaperSizes.Add(11, new PaperDimensions(148, 210, MeasureUnit.Points));
        PaperSizes.Add(12, new PaperDimensions(257, 368, MeasureUnit.Points));
        PaperSizes.Add(13, new PaperDimensions(182, 257, MeasureUnit.Points));

        PaperSizes.Add(14, new PaperDimensions(8.5, 13, MeasureUnit.Inches));
        PaperSizes.Add(15, new PaperDimensions(215, 275, MeasureUnit.Points));
        PaperSizes.Add(16, new PaperDimensions(10, 14, MeasureUnit.Inches));
        PaperSizes.Add(17, new PaperDimensions(11, 17, MeasureUnit.Inches));
        PaperSizes.Add(18, new PaperDimensions(8.5, 11, MeasureUnit.Inches));
        PaperSizes.Add(19, new PaperDimensions(3.875, 8.875, MeasureUnit.Inches));

        PaperSizes.Add(20, new PaperDimensions(4.125, 9.5, MeasureUnit.Inches));
        PaperSizes.Add(21, new PaperDimensions(4.5, 10.375, MeasureUnit.Inches));
        PaperSizes.Add(22, new PaperDimensions(4.75, 11, MeasureUnit.Inches));
        PaperSizes.Add(23, new PaperDimensions(5, 11.5, MeasureUnit.Inches));
        PaperSizes.Add(24, new PaperDimensions(17, 22, MeasureUnit.Inches));
        PaperSizes.Add(25, new PaperDimensions(22, 34, MeasureUnit.Inches));

        PaperSizes.Add(26, new PaperDimensions(34, 44, MeasureUnit.Inches));
        PaperSizes.Add(27, new PaperDimensions(110, 220, MeasureUnit.Points));
        PaperSizes.Add(28, new PaperDimensions(162, 229, MeasureUnit.Points));
        PaperSizes.Add(29, new PaperDimensions(324, 458, MeasureUnit.Points));
        PaperSizes.Add(30, new PaperDimensions(229, 324, MeasureUnit.Points));
        PaperSizes.Add(31, new PaperDimensions(114, 162, MeasureUnit.Points));

        PaperSizes.Add(32, new PaperDimensions(114, 229, MeasureUnit.Points));
        PaperSizes.Add(33, new PaperDimensions(250, 353, MeasureUnit.Points));
        PaperSizes.Add(34, new PaperDimensions(176, 250, MeasureUnit.Points));
        PaperSizes.Add(35, new PaperDimensions(125, 176, MeasureUnit.Points));
        PaperSizes.Add(36, new PaperDimensions(110, 230, MeasureUnit.Points));
        PaperSizes.Add(37, new PaperDimensions(3.875, 7.5, MeasureUnit.Inches));

        PaperSizes.Add(38, new PaperDimensions(3.625, 6.5, MeasureUnit.Inches));
        PaperSizes.Add(39, new PaperDimensions(14.875, 11, MeasureUnit.Inches));
        PaperSizes.Add(40, new PaperDimensions(8.5, 12, MeasureUnit.Inches));
        PaperSizes.Add(41, new PaperDimensions(8.5, 13, MeasureUnit.Inches));
        PaperSizes.Add(42, new PaperDimensions(250, 353, MeasureUnit.Points));
        PaperSizes.Add(43, new PaperDimensions(100, 148, MeasureUnit.Points));

        PaperSizes.Add(44, new PaperDimensions(9, 11, MeasureUnit.Inches));
        PaperSizes.Add(45, new PaperDimensions(10, 11, MeasureUnit.Inches));
        PaperSizes.Add(46, new PaperDimensions(15, 11, MeasureUnit.Inches));
        PaperSizes.Add(47, new PaperDimensions(220, 220, MeasureUnit.Points));
        PaperSizes.Add(50, new PaperDimensions(9.5, 12, MeasureUnit.Inches));
        PaperSizes.Add(51, new PaperDimensions(9.5, 15, MeasureUnit.Inches));

        PaperSizes.Add(52, new PaperDimensions(11.6875, 18, MeasureUnit.Inches));
        PaperSizes.Add(53, new PaperDimensions(235, 322, MeasureUnit.Points));
        PaperSizes.Add(54, new PaperDimensions(8.5, 11, MeasureUnit.Inches));
        PaperSizes.Add(55, new PaperDimensions(210, 297, MeasureUnit.Points));
        PaperSizes.Add(56, new PaperDimensions(9.5, 12, MeasureUnit.Inches));
        PaperSizes.Add(57, new PaperDimensions(227, 356, MeasureUnit.Points));

        PaperSizes.Add(58, new PaperDimensions(305, 487, MeasureUnit.Points));
        PaperSizes.Add(59, new PaperDimensions(8.5, 12.6875, MeasureUnit.Inches));
        PaperSizes.Add(60, new PaperDimensions(210, 330, MeasureUnit.Points));
        PaperSizes.Add(61, new PaperDimensions(148, 210, MeasureUnit.Points));
        PaperSizes.Add(62, new PaperDimensions(182, 257, MeasureUnit.Points));
        PaperSizes.Add(63, new PaperDimensions(322, 445, MeasureUnit.Points));
        PaperSizes.Add(64, new PaperDimensions(174, 235, MeasureUnit.Points));
        PaperSizes.Add(65, new PaperDimensions(201, 276, MeasureUnit.Points));

        PaperSizes.Add(66, new PaperDimensions(420, 594, MeasureUnit.Points));
        PaperSizes.Add(67, new PaperDimensions(297, 420, MeasureUnit.Points));
        PaperSizes.Add(68, new PaperDimensions(322, 445, MeasureUnit.Points));
        PaperSizes.Add(69, new PaperDimensions(200, 148, MeasureUnit.Points));
        PaperSizes.Add(70, new PaperDimensions(105, 148, MeasureUnit.Points));

        PaperSizes.Add(75, new PaperDimensions(11, 8.5, MeasureUnit.Inches));
        PaperSizes.Add(76, new PaperDimensions(420, 297, MeasureUnit.Points));
        PaperSizes.Add(77, new PaperDimensions(297, 210, MeasureUnit.Points));
        PaperSizes.Add(78, new PaperDimensions(210, 148, MeasureUnit.Points));
        PaperSizes.Add(79, new PaperDimensions(364, 257, MeasureUnit.Points));
        PaperSizes.Add(80, new PaperDimensions(257, 182, MeasureUnit.Points));
        PaperSizes.Add(81, new PaperDimensions(148, 100, MeasureUnit.Points));
        PaperSizes.Add(82, new PaperDimensions(148, 200, MeasureUnit.Points));
        PaperSizes.Add(83, new PaperDimensions(148, 105, MeasureUnit.Points));

        PaperSizes.Add(88, new PaperDimensions(128, 182, MeasureUnit.Points));
        PaperSizes.Add(89, new PaperDimensions(182, 128, MeasureUnit.Points));
        PaperSizes.Add(90, new PaperDimensions(12, 11, MeasureUnit.Inches));
    }

    /// <summary>
    /// Always three entries, left, center and right, because JoinSections accepts exactly three.
    /// ApplyItem and SetHeaderText replace the whole array with one from Comment(string), which
    /// also has three.
    /// </summary>
    internal string[] HeaderTexts = new string[] { string.Empty, string.Empty, string.Empty };
    internal string[] FooterTexts = new string[] { string.Empty, string.Empty, string.Empty };
    /// <summary>
    /// Written only when it also holds a Bitmap. The Background property setter creates it on
    /// demand.
    /// </summary>
    internal ImageHolder Background2;
    internal bool Landscape;
    internal bool Grayscale;

    internal double Zoom = DefaultZoom;
    internal double TopMargin = DefaultMarginTop;
    internal double BottomMargin = DefaultMarginBottom;
    internal double PageScale = DefaultScale;
    /// <summary>
    /// Created in the constructor and replaced by reference when ApplyItem sees a PrintSetup
    /// record. Most paper, orientation and flag accessors read and write its members directly.
    /// </summary>
    internal ConfigRecord PrintOptions;

    /// <summary>
    /// Owning sheet, set during construction. It is used for change notification and for the header
    /// and footer image store.
    /// </summary>
    private SheetBase Sheet;

    public PageSetup(OwnerContext owner, object target)
        : base(owner, target)
    {
        // A fresh PrintSetup record gives the print accessors values before anything is loaded.
        // GetTargetProxy then resolves the sheet and throws if there is none, so every constructed
        // instance has Sheet set.
        PrintOptions = (ConfigRecord)RecordFactory2.Create(RecordKind2.PrintSetup);
        this.GetTargetProxy();
    }

    /// <summary>
    /// Builds the stored form of a header or footer, giving each non-empty section its marker. For
    /// example, {"", "Title", "p"} becomes "&amp;CTitle&amp;Rp", and three empty or null sections
    /// give an empty string. Throws unless exactly three sections are passed.
    /// </summary>
    internal string JoinSections(string[] sections)
    {
        if (sections == null)
            throw new ArgumentNullException("");
        if (sections.Length != 3)
            throw new ArgumentException("", "");

        string result = string.Empty;
        if (sections[0] != null && sections[0].Length > 0)
            result += "&L" + sections[0];
        if (sections[1] != null && sections[1].Length > 0)
            result += "&C" + sections[1];
        if (sections[2] != null && sections[2].Length > 0)
            result += "&R" + sections[2];
        return result;
    }

    /// <summary>
    /// Writes fields in a fixed order: subclass prefix, footer, header, the two flags, the four
    /// doubles, optional Settings, PrintOptions, then children. Each writer receives position +
    /// result so that a cipher's keystream offset matches the field's absolute stream position. The
    /// return value is the total byte count.
    /// </summary>
    public int WriteFields(BinaryWriter writer, BinaryAccessor buffer, IStreamWriter cipher, int position)
    {
        // The base WriteTo writes nothing and returns 0. A subclass can prepend fields here, and
        // every later offset shifts by its count.
        int result = WriteTo(writer, buffer, cipher, position);
        result += WriteStringField(writer, buffer, cipher, RecordKind2.Footer, this.GetFooterText(), position + result);
        // Level() joins HeaderTexts, so this writes the header string.
        result += WriteStringField(writer, buffer, cipher, RecordKind2.Header, this.Level(), position + result);
        result += WriteUshortField(writer, buffer, cipher, RecordKind2.Landscape, Landscape ? (ushort)1 : (ushort)0, position + result);
        result += WriteUshortField(writer, buffer, cipher, RecordKind2.Grayscale, Grayscale ? (ushort)1 : (ushort)0, position + result);
        result += WriteDoubleField(writer, buffer, cipher, RecordKind2.TopMargin, TopMargin, DefaultMarginTop, position + result);
        result += WriteDoubleField(writer, buffer, cipher, RecordKind2.BottomMargin, BottomMargin, DefaultMarginBottom, position + result);
        result += WriteDoubleField(writer, buffer, cipher, RecordKind2.PageScale, PageScale, DefaultScale, position + result);
        result += WriteDoubleField(writer, buffer, cipher, RecordKind2.Zoom, Zoom, DefaultZoom, position + result);
        // Settings is written only when present. SetContext adds its size plus 4 under the same
        // condition.
        if (this.Settings != null)
            result += this.Settings.WriteTo(writer, buffer, cipher, position + result);
        result += PrintOptions.WriteTo(writer, buffer, cipher, position + result);
        return result + this.WriteChildren(writer, buffer, cipher, position + result);
    }

    int IArchiveWriter.WriteTo(BinaryWriter writer, BinaryAccessor buffer, IStreamWriter cipher, int position)
    {
        return this.WriteFields(writer, buffer, cipher, position);
    }

    /// <summary>
    /// Writes the background only when both the record and its Bitmap exist, and returns 0
    /// otherwise.
    /// </summary>
    internal virtual int WriteChildren(BinaryWriter writer, BinaryAccessor buffer, IStreamWriter cipher, int position)
    {
        int result = 0;
        if (Background2 != null && Background2.Bitmap != null)
            result = Background2.WriteTo(writer, buffer, cipher, position);
        return result;
    }

    internal virtual int WriteTo(BinaryWriter writer, BinaryAccessor buffer, IStreamWriter cipher, int position)
    {
        return 0;
    }

    /// <summary>
    /// Writes nothing and returns 0 when the value equals its default. Otherwise it builds a
    /// 12-byte field: a 2-byte kind, a 2-byte length of 8 and the 8-byte double. Only the 8 payload
    /// bytes pass through the cipher, at stream offset position + 4, so the 4-byte header stays
    /// unenciphered.
    /// </summary>
    private int WriteDoubleField(BinaryWriter writer, BinaryAccessor buffer, IStreamWriter cipher, RecordKind2 kind, double value, double defaultValue, int position)
    {
        if (value == defaultValue)
            return 0;
        buffer.WriteUInt16(0, (ushort)kind);
        buffer.WriteUInt16(2, (ushort)8);
        buffer.WriteDouble(4, value);
        if (cipher != null)
            cipher.ApplyKeystream(buffer, 4, 8, (long)(position + 4));
        buffer.WriteTo(writer, 0, 12, null);
        return 12;
    }

    /// <summary>
    /// Hides the base GetTargetProxy: it calls the base through a cast, resolves the result to a
    /// SheetBase and stores it in Sheet. A target that does not resolve to a sheet throws, so later
    /// image and change calls use Sheet without a null check.
    /// </summary>
    internal new virtual void GetTargetProxy()
    {
        this.Sheet = ProxyWrapper.ResolveTarget(((ProxyWrapper)this).GetTargetProxy(), typeof(SheetBase), true) as SheetBase;
        if (this.Sheet == null)
            throw new ArgumentNullException("");
    }

    /// <summary>
    /// Only a record of the expected kind advances index. Otherwise a freshly created record of
    /// that kind is returned and index is left unchanged, so the same list entry can be tried
    /// against the next expected kind. An index past the end throws from the list indexer.
    /// </summary>
    internal RecordBase2 ReadItemExpecting(IList list, ref int index, RecordKind2 kind)
    {
        RecordBase2 item = (RecordBase2)list[index];
        if (item.GetKind() != kind)
            return RecordFactory2.Create(kind);
        index++;
        return item;
    }

    /// <summary>
    /// Returns the record at index and advances index by one, with no kind check.
    /// </summary>
    internal RecordBase2 ReadItem(IList list, ref int index)
    {
        return (RecordBase2)list[index++];
    }

    /// <summary>
    /// Scans forward, advancing index past each inspected record. The end test runs after the
    /// advance and before the kind test, so the scan returns null as soon as index reaches
    /// list.Count. On a match, index points one past the returned record, and an empty list throws
    /// from the indexer.
    /// </summary>
    internal RecordBase2 FindItemOfKind(IList list, ref int index, RecordKind2 kind)
    {
        while (true)
        {
            RecordBase2 item = (RecordBase2)list[index];
            index++;
            if (index >= list.Count)
                return null;
            if (item.GetKind() == kind)
                return item;
        }
    }

    /// <summary>
    /// Sums the sizes of the fields WriteFields emits, using the same defaults to decide which
    /// doubles count. The leading 12 matches the two 6-byte flag fields, each record adds 4 header
    /// bytes on top of its SerializedSize, and each non-default double adds 12. A non-empty string
    /// adds two bytes per character plus 3, so a footer "&amp;CAB" adds 4 * 2 + 3 = 11.
    /// </summary>
    public virtual int SetContext(SerializationContext context)
    {
        int result = 12 + PrintOptions.SerializedSize(context) + 4
            + (this.Settings != null ? this.Settings.SerializedSize(context) + 4 : 0)
            + (this.Zoom != DefaultZoom ? 12 : 0)
            + (this.PageScale != DefaultScale ? 12 : 0)
            + (this.BottomMargin != DefaultMarginBottom ? 12 : 0)
            + (this.TopMargin != DefaultMarginTop ? 12 : 0);
        int footerLength = this.GetFooterText().Length;
        int headerLength = this.Level().Length;

        if (footerLength > 0)
            result += footerLength * 2 + 3;
        // This 4 sits between the footer and header terms and is added even when both strings are
        // empty.
        result += 4;
        if (headerLength > 0)
            result += headerLength * 2 + 3;

        if (Background2 != null)
            result += Background2.SerializedSize(context) + 4;

        return result;
    }

    /// <summary>
    /// Checks that index lies inside the list, then passes records from index onward to ApplyItem.
    /// At the first rejected record it returns the index just before it, which is the last record
    /// applied, or start - 1 when the first record is rejected. If every record is applied it
    /// returns list.Count. For example, kinds Footer, Header, Other starting at 0 return 1.
    /// </summary>
    public virtual int FindItemBefore(IList list, int index)
    {
        if (list == null)
            throw new ArgumentNullException("nameof(list)");
        if (index < 0)
            throw new ArgumentOutOfRangeException("aix", index, "");
        if (index > list.Count - 1)
            throw new ArgumentOutOfRangeException("aix", index, "");
        int count = list.Count;

        while (index < count)
        {
            RecordBase2 rec = (RecordBase2)list[index];
            if (!this.ApplyItem(rec))
            {
                index--;
                return index;
            }
            index++;
        }

        return index;
    }

    /// <summary>
    /// Splits a stored header or footer into left, center and right sections at the first &amp;L,
    /// &amp;C and &amp;R markers. Text with no marker goes entirely to the center. Each section
    /// runs to the next marker after it in L, C, R order, or to the end of the text.
    /// </summary>
    internal string[] Comment(string text)
    {
        if (text == null)
            throw new ArgumentNullException(Module.Decode("", 8));
        string[] result = new string[] { string.Empty, string.Empty, string.Empty };
        int length = text.Length;
        if (length == 0)
            return result;

        // IndexOf finds only the first occurrence of each marker, so a repeated marker stays
        // inside section text. For "&LA&CB&RC" (length 9), left = 0, center = 3 and right = 6,
        // giving "A", "B" and "C".
        int left = text.IndexOf("&L");
        int center = text.IndexOf("&C");
        int right = text.IndexOf("&R");

        if (left == center && center == right && right == -1)
        {
            result[1] = text;
            return result;
        }

        if (left >= 0)
        {
            int end = length;
            // A left section ends at the center marker if that follows it, else at the right
            // marker if that follows it, else at the end of the text.
            if (center > left)
                end = center;
            else if (right > left)
                end = right;
            result[0] = text.Substring(left + 2, end - left - 2);
        }

        if (center >= 0)
        {
            int end = length;
            if (right > center)
                end = right;
            result[1] = text.Substring(center + 2, end - center - 2);
            // Text before a leading &C with no &L present is kept as the left section rather than
            // dropped.
            if (center > 0 && left < 0)
                result[0] = text.Substring(0, center);
        }

        if (right >= 0)
        {
            result[2] = text.Substring(right + 2, length - right - 2);
            // Leading text before &R is kept only when neither &L nor &C appears, and then as the
            // center section. So "abc&Rx" gives center "abc" and right "x".
            if (right > 0 && center < 0 && left < 0)
                result[1] = text.Substring(0, right);
        }

        return result;
    }

    /// <summary>
    /// Copies one loaded record into this object according to its kind and returns true. Any other
    /// kind returns false, which is how FindItemBefore finds where these records end. PrintSetup,
    /// ChildSettings and Background records are kept by reference. A record whose class does not
    /// match its kind throws InvalidCastException at the cast.
    /// </summary>
    internal virtual bool ApplyItem(RecordBase2 item)
    {
        if (item == null)
            throw new ArgumentNullException(Module.Decode("", 10));

        switch (item.GetKind())
        {
        case RecordKind2.Footer:
            this.FooterTexts = this.Comment(((TextItem)item).Text);
            break;

        case RecordKind2.Header:
            this.HeaderTexts = this.Comment(((TextItem)item).Text);
            break;

        case RecordKind2.TopMargin:
            this.TopMargin = ((NumericItem)item).Value;
            break;

        case RecordKind2.BottomMargin:
            this.BottomMargin = ((NumericItem)item).Value;
            break;

        case RecordKind2.PageScale:
            this.PageScale = ((NumericItem)item).Value;
            break;

        case RecordKind2.Zoom:
            this.Zoom = ((NumericItem)item).Value;
            break;

        case RecordKind2.Landscape:
            this.Landscape = ((FlagItem)item).Value != 0;
            break;

        case RecordKind2.Grayscale:
            this.Grayscale = ((FlagItem)item).Value != 0;
            break;

        case RecordKind2.PrintSetup:
            this.PrintOptions = (ConfigRecord)item;
            break;

        case RecordKind2.ChildSettings:
            this.Settings = (ChildSettings)item;
            break;

        case RecordKind2.Background:
            this.Background2 = (ImageHolder)item;
            break;

        default:
            return false;
        }
        return true;
    }

    /// <summary>
    /// Appends records in the same order WriteFields writes fields: subclass extras, footer,
    /// header, the two flags, the non-default doubles, optional Settings, PrintOptions, then the
    /// background. The footer and header are added even when empty, while doubles equal to their
    /// defaults are left out.
    /// </summary>
    public virtual void WriteItems(ItemCollection2 items)
    {
        if (items == null)
            throw new ArgumentNullException("");
        // Checked up front because PrintOptions is always added below.
        if (this.PrintOptions == null)
            throw new ArgumentNullException("");

        this.WriteExtras(items);

        TextItem footer = (TextItem)RecordFactory2.Create(RecordKind2.Footer);
        footer.Text = this.JoinSections(FooterTexts);
        items.AddItem(footer);
        TextItem header = (TextItem)RecordFactory2.Create(RecordKind2.Header);
        header.Text = this.JoinSections(HeaderTexts);
        items.AddItem(header);

        FlagItem flag;
        flag = (FlagItem)RecordFactory2.Create(RecordKind2.Landscape);
        flag.Value = this.Landscape ? (ushort)1 : (ushort)0;
        items.AddItem(flag);

        flag = (FlagItem)RecordFactory2.Create(RecordKind2.Grayscale);
        flag.Value = this.Grayscale ? (ushort)1 : (ushort)0;
        items.AddItem(flag);

        this.AddNumericItem(items, RecordKind2.TopMargin, this.TopMargin, DefaultMarginTop);
        this.AddNumericItem(items, RecordKind2.BottomMargin, this.BottomMargin, DefaultMarginBottom);
        this.AddNumericItem(items, RecordKind2.PageScale, this.PageScale, DefaultScale);
        this.AddNumericItem(items, RecordKind2.Zoom, this.Zoom, DefaultZoom);

        if (this.Settings != null)
            items.AddItem(this.Settings);

        items.AddItem(this.PrintOptions);
        this.WriteBackground(items);
    }

    /// <summary>
    /// Adds the background only when it carries a Bitmap, under the same condition as
    /// WriteChildren.
    /// </summary>
    internal virtual void WriteBackground(ItemCollection2 items)
    {
        if (items == null)
            throw new ArgumentNullException(Module.Decode("", 2));
        if (Background2 != null && Background2.Bitmap != null)
        {
            items.AddItem(Background2);
        }
    }

    /// <summary>
    /// Writes a 2-byte kind, a 2-byte length, then the text through WriteUnicodeString. The length
    /// is 0 for null or empty text, otherwise two bytes per character plus 3, and the return adds
    /// the 4 header bytes. For example, "&amp;CAB" records 11 and returns 15. The cipher starts at
    /// stream offset position + 4, past the header.
    /// </summary>
    private int WriteStringField(BinaryWriter writer, BinaryAccessor buffer, IStreamWriter cipher, RecordKind2 kind, string text, int position)
    {
        int offset = 0;
        buffer.WriteUInt16(offset, (ushort)kind);
        offset += 2;
        int result = text != null ? text.Length * 2 : 0;
        if (result > 0)
            result += 3;
        // (short) wraps for text longer than 16382 characters, since 16382 * 2 + 3 = 32767.
        buffer.WriteInt16(offset, (short)result);
        offset += 2;
        buffer.WriteUnicodeString(ref offset, text);
        result += 4;
        // buffer must really be a ByteBuffer, or this cast throws InvalidCastException. Its
        // backing array is handed to WriteTo below.
        ByteBuffer raw = (ByteBuffer)(object)buffer;
        if (cipher != null)
            cipher.ApplyKeystream(buffer, 4, result, (long)(position + 4));
        buffer.WriteTo(writer, 0, result, raw.GetBuffer);
        return result;
    }

    /// <summary>
    /// Adds a record only when value differs from its default. A default margin, scale or zoom
    /// produces no record, and on load that field keeps its initializer value.
    /// </summary>
    private void AddNumericItem(ItemCollection2 items, RecordKind2 kind, double value, double defaultValue)
    {
        if (value != defaultValue)
        {
            NumericItem item;
            item = (NumericItem)RecordFactory2.Create(kind);
            item.Value = value;
            items.AddItem(item);
        }
    }

    /// <summary>
    /// Hook for subclasses to add records ahead of the footer. The base adds nothing.
    /// </summary>
    internal virtual void WriteExtras(ItemCollection2 items)
    {
    }

    /// <summary>
    /// Sheet is always set after construction, so every setter can call this without a check.
    /// </summary>
    internal void NotifyChanged()
    {
        this.Sheet.MarkModified();
    }

    /// <summary>
    /// Always writes 6 bytes, with no default check, so both flag fields appear in every write.
    /// Only the 2 value bytes are enciphered.
    /// </summary>
    internal int WriteUshortField(BinaryWriter writer, BinaryAccessor buffer, IStreamWriter cipher, RecordKind2 kind, ushort value, int position)
    {
        buffer.WriteUInt16(0, (ushort)kind);
        buffer.WriteUInt16(2, (ushort)2);
        buffer.WriteUInt16(4, value);
        if (cipher != null)
            cipher.ApplyKeystream(buffer, 4, 2, (long)(position + 4));
        buffer.WriteTo(writer, 0, 6, null);
        return 6;
    }

    /// <summary>
    /// Stored inverted: true means Flag7 is clear. This setter does not notify, so Depth sends its
    /// own notification after using it.
    /// </summary>
    public bool ShowLegend
    {
        get { return !PrintOptions.Flag7; }
        set { PrintOptions.Flag7 = !value; }
    }

    /// <summary>
    /// Setting null drops the record. Setting a bitmap reuses any existing record or creates one.
    /// Neither path calls NotifyChanged.
    /// </summary>
    public Bitmap Background
    {
        get { return this.Background2 == null ? null : this.Background2.Bitmap; }
        set
        {
            if (value == null)
            {
                this.Background2 = null;
                return;
            }
            if (this.Background2 == null)
                this.Background2 = (ImageHolder)RecordFactory2.Create(RecordKind2.Background);
            this.Background2.Bitmap = value;
        }
    }

    public bool ShowTitle
    {
        get { return PrintOptions.Flag3; }
        set { if (PrintOptions.Flag3 != value) { PrintOptions.Flag3 = value; this.NotifyChanged(); } }
    }

    /// <summary>
    /// Read-only here. Writes go through SetZoom or IChartOptions.Scale, which notify only on an
    /// actual change.
    /// </summary>
    public double Scale
    {
        get { return this.Zoom; }
    }

    public void SetZoom(double value)
    {
        if (this.Zoom != value)
        {
            this.Zoom = value;
            this.NotifyChanged();
        }
    }

    double IChartOptions.Scale
    {
        get { return this.Scale; }
        set { this.SetZoom(value); }
    }

    /// <summary>
    /// Center header section, written through SetHeaderCenter.
    /// </summary>
    public string Name
    {
        get { return HeaderTexts[1]; }
    }

    /// <summary>
    /// Assigns into the current HeaderTexts array, which a later SetHeaderText or a loaded Header
    /// record replaces wholesale.
    /// </summary>
    public void SetHeaderCenter(string value)
    {
        if (HeaderTexts[1] != value)
        {
            HeaderTexts[1] = value;
            this.NotifyChanged();
        }
    }

    string IChartOptions.Name
    {
        get { return this.Name; }
        set { this.SetHeaderCenter(value); }
    }

    /// <summary>
    /// Looks up the center header image. Returns null when the store has no entry, and the cast
    /// throws if the stored object is not a CaptureBuffer.
    /// </summary>
    public System.Drawing.Image Picture()
    {
        CaptureBuffer image = (CaptureBuffer)Sheet.GetImageStore().Find(HeaderImageKeys[1]);
        if (image == null)
            return null;
        return image.ToImage();
    }

    /// <summary>
    /// Stores under the center header key. Unlike the text setters, it does not call NotifyChanged.
    /// </summary>
    public void Icon(System.Drawing.Image value)
    {
        Sheet.GetImageStore().SetImage(HeaderImageKeys[1], value);
    }

    System.Drawing.Image IChartOptions.Picture
    {
        get { return this.Picture(); }
        set { this.Icon(value); }
    }

    /// <summary>
    /// Center footer section, written through SetFooterCenter.
    /// </summary>
    public string Label()
    {
        return FooterTexts[1];
    }

    public void SetFooterCenter(string value)
    {
        if (FooterTexts[1] != value)
        {
            FooterTexts[1] = value;
            this.NotifyChanged();
        }
    }

    string IChartOptions.Label
    {
        get { return this.Label(); }
        set { this.SetFooterCenter(value); }
    }

    /// <summary>
    /// Center footer image, null when the store has none.
    /// </summary>
    public System.Drawing.Image GetFooterCenterImage()
    {
        CaptureBuffer image = (CaptureBuffer)Sheet.GetImageStore().Find(FooterImageKeys[1]);
        if (image == null)
            return null;
        return image.ToImage();
    }

    public void Image(System.Drawing.Image value)
    {
        Sheet.GetImageStore().SetImage(FooterImageKeys[1], value);
    }

    System.Drawing.Image IChartOptions.Thumbnail
    {
        get { return this.GetFooterCenterImage(); }
        set { this.Image(value); }
    }

    /// <summary>
    /// Reads and writes the Landscape field, which WriteFields always emits as 1 or 0.
    /// </summary>
    public bool IsVisible
    {
        get { return this.Landscape; }
        set { if (this.Landscape != value) { this.Landscape = value; this.NotifyChanged(); } }
    }

    /// <summary>
    /// Reads and writes the Grayscale field, notifying only on change.
    /// </summary>
    public bool IsEnabled
    {
        get { return this.Grayscale; }
        set { if (this.Grayscale != value) { this.Grayscale = value; this.NotifyChanged(); } }
    }

    /// <summary>
    /// Returns PrintOptions.ExtraWord, the member SetPaperKind writes.
    /// </summary>
    public int Rotation
    {
        get { return PrintOptions.ExtraWord; }
    }

    /// <summary>
    /// Values below 1 throw unless the workbook ignores errors, in which case they become 1.
    /// Storage is ushort, so values above 65535 wrap, for example 65537 becomes 1. A change clears
    /// IsValid and notifies.
    /// </summary>
    public void SetPaperKind(int value)
    {
        if (value < 1)
        {
            if (!Sheet.Workbook().IgnoreErrors())
                throw new ArgumentOutOfRangeException(Module.Decode("", 18));
            value = 1;
        }
        if (PrintOptions.ExtraWord != (ushort)value)
        {
            PrintOptions.ExtraWord = (ushort)value;
            PrintOptions.IsValid = false;
            this.NotifyChanged();
        }
    }

    int IChartOptions.Rotation
    {
        get { return this.Rotation; }
        set { this.SetPaperKind(value); }
    }

    /// <summary>
    /// Exposes PrintOptions.Flag4, notifying only on change.
    /// </summary>
    public bool IsLinked
    {
        get { return PrintOptions.Flag4; }
        set { if (PrintOptions.Flag4 != value) { PrintOptions.Flag4 = value; this.NotifyChanged(); } }
    }

    /// <summary>
    /// Stored as a signed 16-bit Word4, so values outside -32768 to 32767 wrap. A change also sets
    /// ShowLegend to false, which sets Flag7, before notifying.
    /// </summary>
    public int Depth
    {
        get { return PrintOptions.Word4; }
        set
        {
            if (PrintOptions.Word4 != (short)value)
            {
                PrintOptions.Word4 = (short)value;
                this.ShowLegend = false;
                this.NotifyChanged();
            }
        }
    }

    /// <summary>
    /// PrimaryDouble, written through SetLeftMargin.
    /// </summary>
    public double Offset
    {
        get { return PrintOptions.PrimaryDouble; }
    }

    public void SetLeftMargin(double value)
    {
        if (PrintOptions.PrimaryDouble != value)
        {
            PrintOptions.PrimaryDouble = value;
            this.NotifyChanged();
        }
    }

    double IChartOptions.Offset
    {
        get { return this.Offset; }
        set { this.SetLeftMargin(value); }
    }

    /// <summary>
    /// Returns the header in stored form. For example, HeaderTexts {"", "T", ""} gives "&amp;CT".
    /// </summary>
    public string Level()
    {
        return this.JoinSections(HeaderTexts);
    }

    /// <summary>
    /// Replaces all three header sections by parsing value. Throws on null and does not notify.
    /// Plain text becomes the center section, so passing "T" and then calling Level() yields
    /// "&amp;CT".
    /// </summary>
    public void SetHeaderText(string value)
    {
        HeaderTexts = this.Comment(value);
    }

    public string GetFooterText()
    {
        return this.JoinSections(FooterTexts);
    }

    /// <summary>
    /// Replaces all three footer sections by parsing value, the same way as SetHeaderText, without
    /// notifying.
    /// </summary>
    public void Text(string value)
    {
        FooterTexts = this.Comment(value);
    }

    /// <summary>
    /// SecondaryDouble, written through SetRightMargin.
    /// </summary>
    public double Weight
    {
        get { return PrintOptions.SecondaryDouble; }
    }

    public void SetRightMargin(double value)
    {
        if (PrintOptions.SecondaryDouble != value)
        {
            PrintOptions.SecondaryDouble = value;
            this.NotifyChanged();
        }
    }

    double IChartOptions.Weight
    {
        get { return this.Weight; }
        set { this.SetRightMargin(value); }
    }

    /// <summary>
    /// Returns Word12, the same member GetPaperBinCode returns.
    /// </summary>
    public int Brush()
    {
        return PrintOptions.Word12;
    }

    /// <summary>
    /// Writes only Word12. It leaves Word14 and IsValid unchanged and does not notify, whereas
    /// Level(int) writes both words.
    /// </summary>
    public void SetPaperBin(int value)
    {
        PrintOptions.Word12 = (ushort)value;
    }

    /// <summary>
    /// Reports PrintOptions.IsValid. SetPaperKind, both Pen setters, Level(int) and Step clear it.
    /// </summary>
    public bool Thumbnail()
    {
        return PrintOptions.IsValid;
    }

    /// <summary>
    /// Left header section.
    /// </summary>
    public string Color()
    {
        return HeaderTexts[0];
    }

    /// <summary>
    /// Sets the left header section, notifying only on change.
    /// </summary>
    public void Label(string value)
    {
        if (HeaderTexts[0] != value)
        {
            HeaderTexts[0] = value;
            this.NotifyChanged();
        }
    }

    string IChartOptions.Color
    {
        get { return this.Color(); }
        set { this.Label(value); }
    }

    /// <summary>
    /// Left header image, null when the store has none.
    /// </summary>
    public System.Drawing.Image Image()
    {
        CaptureBuffer image = (CaptureBuffer)Sheet.GetImageStore().Find(HeaderImageKeys[0]);
        if (image == null)
            return null;
        return image.ToImage();
    }

    public void SetHeaderLeftImage(System.Drawing.Image value)
    {
        Sheet.GetImageStore().SetImage(HeaderImageKeys[0], value);
    }

    System.Drawing.Image IChartOptions.Image
    {
        get { return this.Image(); }
        set { this.SetHeaderLeftImage(value); }
    }

    /// <summary>
    /// Left footer section.
    /// </summary>
    public string Text()
    {
        return FooterTexts[0];
    }

    /// <summary>
    /// Sets the left footer section, notifying only on change.
    /// </summary>
    public void Color(string value)
    {
        if (FooterTexts[0] != value)
        {
            FooterTexts[0] = value;
            this.NotifyChanged();
        }
    }

    string IChartOptions.Text
    {
        get { return this.Text(); }
        set { this.Color(value); }
    }

    /// <summary>
    /// Left footer image, null when the store has none.
    /// </summary>
    public System.Drawing.Image Icon()
    {
        CaptureBuffer image = (CaptureBuffer)Sheet.GetImageStore().Find(FooterImageKeys[0]);
        return image == null ? null : image.ToImage();
    }

    /// <summary>
    /// Stores the left footer image without notifying.
    /// </summary>
    public void Picture(System.Drawing.Image value)
    {
        Sheet.GetImageStore().SetImage(FooterImageKeys[0], value);
    }

    System.Drawing.Image IChartOptions.Icon
    {
        get { return this.Icon(); }
        set { this.Picture(value); }
    }

    /// <summary>
    /// TopMargin, written through SetTopMargin.
    /// </summary>
    public double Opacity
    {
        get { return this.TopMargin; }
    }

    public void SetTopMargin(double value)
    {
        if (this.TopMargin != value)
        {
            this.TopMargin = value;
            this.NotifyChanged();
        }
    }

    double IChartOptions.Opacity
    {
        get { return this.Opacity; }
        set { this.SetTopMargin(value); }
    }

    /// <summary>
    /// Constant false, also returned through IArchiveWriter.a.
    /// </summary>
    public bool IsReadOnly
    {
        get { return false; }
    }

    bool IArchiveWriter.a()
    {
        return this.IsReadOnly;
    }

    /// <summary>
    /// Flag0 set means On and clear means Off.
    /// </summary>
    public ProtectionKind GetOrientation()
    {
        return !PrintOptions.Flag0 ? ProtectionKind.Off : ProtectionKind.On;
    }

    /// <summary>
    /// Any value other than On clears Flag0.
    /// </summary>
    public void Brush(ProtectionKind value)
    {
        bool flag = value == ProtectionKind.On;
        if (PrintOptions.Flag0 != flag)
        {
            PrintOptions.Flag0 = flag;
            this.NotifyChanged();
        }
    }

    ProtectionKind IChartOptions.Brush
    {
        get { return this.GetOrientation(); }
        set { this.Brush(value); }
    }

    /// <summary>
    /// Flag1 set means Normal and clear means Rotated. The paper width and height swap sides for
    /// Rotated.
    /// </summary>
    public Position2 Pen()
    {
        return PrintOptions.Flag1 ? Position2.Normal : Position2.Rotated;
    }

    /// <summary>
    /// Always clears IsValid and Flag6 and notifies, even when the value is unchanged. Every value
    /// other than Rotated sets Flag1.
    /// </summary>
    public void Pen(Position2 value)
    {
        PrintOptions.Flag1 = value != Position2.Rotated;
        PrintOptions.IsValid = false;
        PrintOptions.Flag6 = false;
        this.NotifyChanged();
    }

    Position2 IChartOptions.Pen
    {
        get { return this.Pen(); }
        set { this.Pen(value); }
    }

    /// <summary>
    /// Width in twips for the current paper code, using entry 9 when the code has no entry. When
    /// Pen() is Rotated the height is returned instead. For code 1 that is 12240 twips, or 15840
    /// when Rotated.
    /// </summary>
    public double GetPaperWidth()
    {
        PaperDimensions size;
        if (PaperSizes.Contains((int)this.GetPaperSize()))
            size = (PaperDimensions)PaperSizes[(int)this.GetPaperSize()];
        else
            size = (PaperDimensions)PaperSizes[9];

        if (this.Pen() == Position2.Rotated)
            return size.Height;
        return size.Width;
    }

    /// <summary>
    /// Height in twips, with the same fallback to entry 9 and the same swap when Rotated.
    /// </summary>
    public double GetPaperHeight()
    {
        PaperDimensions size;
        if (PaperSizes.Contains((int)this.GetPaperSize()))
            size = (PaperDimensions)PaperSizes[(int)this.GetPaperSize()];
        else
            size = (PaperDimensions)PaperSizes[9];

        if (this.Pen() == Position2.Rotated)
            return size.Width;
        return size.Height;
    }

    /// <summary>
    /// Word0 is cast without a range check, so any ushort may come out, including codes with no
    /// table entry.
    /// </summary>
    public PaperSizeKind GetPaperSize()
    {
        return (PaperSizeKind)PrintOptions.Word0;
    }

    /// <summary>
    /// Stores the code unchecked as ushort. Always clears IsValid and notifies.
    /// </summary>
    public void Pen(PaperSizeKind value)
    {
        PrintOptions.Word0 = (ushort)value;
        PrintOptions.IsValid = false;
        this.NotifyChanged();
    }

    /// <summary>
    /// Encoded in two flags. Flag5 clear reads as Linear whatever SecondFlag1 holds, Flag5 set with
    /// SecondFlag1 clear is Radial, and both set is Solid2. Setting Linear clears only Flag5, and
    /// any value, even one outside the three cases, still notifies.
    /// </summary>
    public FillMode2 Gradient
    {
        get
        {
            if (!PrintOptions.Flag5)
                return FillMode2.Linear;
            if (!PrintOptions.SecondFlag1)
                return FillMode2.Radial;
            return FillMode2.Solid2;
        }
        set
        {
            switch (value)
            {
            case FillMode2.Solid2:
                PrintOptions.Flag5 = true;
                PrintOptions.SecondFlag1 = true;
                break;
            case FillMode2.Linear:
                PrintOptions.Flag5 = false;
                break;
            case FillMode2.Radial:
                PrintOptions.Flag5 = true;
                PrintOptions.SecondFlag1 = false;
                break;
            }
            this.NotifyChanged();
        }
    }

    public ConfigMode Pattern
    {
        get { return PrintOptions.Mode; }
        set { if (PrintOptions.Mode != value) { PrintOptions.Mode = value; this.NotifyChanged(); } }
    }

    /// <summary>
    /// Exposes Flag5, the same flag Gradient uses, so setting this to false makes Gradient read
    /// Linear.
    /// </summary>
    public bool IsHidden
    {
        get { return PrintOptions.Flag5; }
        set { if (PrintOptions.Flag5 != value) { PrintOptions.Flag5 = value; this.NotifyChanged(); } }
    }

    /// <summary>
    /// Returns Word12, the member Level(int) and SetPaperBin write.
    /// </summary>
    public int GetPaperBinCode()
    {
        return PrintOptions.Word12;
    }

    /// <summary>
    /// Writes the same value into Word12 and Word14, clears IsValid and always notifies. SetColumns
    /// or SetPaperBin can later make the two words differ.
    /// </summary>
    public void Level(int value)
    {
        PrintOptions.Word12 = (ushort)value;
        PrintOptions.Word14 = (ushort)value;
        PrintOptions.IsValid = false;
        this.NotifyChanged();
    }

    int IChartOptions.Level
    {
        get { return this.GetPaperBinCode(); }
        set { this.Level(value); }
    }

    /// <summary>
    /// Constant 0, also returned through IArchiveWriter.b.
    /// </summary>
    public int GetReserved()
    {
        return 0;
    }

    int IArchiveWriter.b()
    {
        return this.GetReserved();
    }

    /// <summary>
    /// Right header section.
    /// </summary>
    public string Comment()
    {
        return HeaderTexts[2];
    }

    /// <summary>
    /// Sets the right header section, notifying only on change.
    /// </summary>
    public void SetHeaderRight(string value)
    {
        if (HeaderTexts[2] != value)
        {
            HeaderTexts[2] = value;
            this.NotifyChanged();
        }
    }

    string IChartOptions.Comment
    {
        get { return this.Comment(); }
        set { this.SetHeaderRight(value); }
    }

    /// <summary>
    /// Right header image, null when the store has none.
    /// </summary>
    public System.Drawing.Image Preview
    {
        get
        {
            CaptureBuffer image = (CaptureBuffer)Sheet.GetImageStore().Find(HeaderImageKeys[2]);
            if (image == null)
                return null;
            return image.ToImage();
        }
    }

    public void SetHeaderRightImage(System.Drawing.Image value)
    {
        Sheet.GetImageStore().SetImage(HeaderImageKeys[2], value);
    }

    System.Drawing.Image IChartOptions.Preview
    {
        get { return this.Preview; }
        set { this.SetHeaderRightImage(value); }
    }

    /// <summary>
    /// Right footer section, written through SetFooterRight.
    /// </summary>
    public string Format
    {
        get { return FooterTexts[2]; }
    }

    public void SetFooterRight(string value)
    {
        if (FooterTexts[2] != value)
        {
            FooterTexts[2] = value;
            this.NotifyChanged();
        }
    }

    string IChartOptions.Format
    {
        get { return this.Format; }
        set { this.SetFooterRight(value); }
    }

    /// <summary>
    /// Right footer image, null when the store has none.
    /// </summary>
    public System.Drawing.Image Template
    {
        get
        {
            CaptureBuffer image = (CaptureBuffer)Sheet.GetImageStore().Find(FooterImageKeys[2]);
            if (image == null)
                return null;
            return image.ToImage();
        }
    }

    public void Thumbnail(System.Drawing.Image value)
    {
        Sheet.GetImageStore().SetImage(FooterImageKeys[2], value);
    }

    System.Drawing.Image IChartOptions.Template
    {
        get { return this.Template; }
        set { this.Thumbnail(value); }
    }

    /// <summary>
    /// BottomMargin, written through SetBottomMargin.
    /// </summary>
    public double Minimum
    {
        get { return this.BottomMargin; }
    }

    public void SetBottomMargin(double value)
    {
        if (this.BottomMargin != value)
        {
            this.BottomMargin = value;
            this.NotifyChanged();
        }
    }

    double IChartOptions.Minimum
    {
        get { return this.Minimum; }
        set { this.SetBottomMargin(value); }
    }

    /// <summary>
    /// Constant -1, and SetOffset below ignores its argument.
    /// </summary>
    public long GetOffset()
    {
        return -1;
    }

    long IArchiveWriter.c()
    {
        return this.GetOffset();
    }

    public void SetOffset(long value)
    {
    }

    /// <summary>
    /// PageScale, written through SetPageScale.
    /// </summary>
    public double Maximum
    {
        get { return this.PageScale; }
    }

    /// <summary>
    /// Setting exactly 1, the default, means the PageScale field is omitted from the next write and
    /// from SetContext's count.
    /// </summary>
    public void SetPageScale(double value)
    {
        if (this.PageScale != value)
        {
            this.PageScale = value;
            this.NotifyChanged();
        }
    }

    double IChartOptions.Maximum
    {
        get { return this.Maximum; }
        set { this.SetPageScale(value); }
    }

    /// <summary>
    /// Returned through IArchiveWriter.d as this object's record kind.
    /// </summary>
    public RecordKind2 GetItemKind()
    {
        return RecordKind2.PageSetup;
    }

    RecordKind2 IArchiveWriter.d()
    {
        return this.GetItemKind();
    }

    /// <summary>
    /// Returns Word14, which Level(int) also writes.
    /// </summary>
    public int GetColumns()
    {
        return PrintOptions.Word14;
    }

    /// <summary>
    /// Writes only Word14, without clearing IsValid or notifying.
    /// </summary>
    public void SetColumns(int value)
    {
        PrintOptions.Word14 = (ushort)value;
    }

    /// <summary>
    /// Accepts 10 through 400 inclusive: 9 and 401 throw, while 10 and 400 are stored. Every
    /// accepted set clears IsValid and notifies, even when the value is unchanged.
    /// </summary>
    public int Step
    {
        get { return PrintOptions.Word2; }
        set
        {
            if (value < 10 || value > 400)
                throw new ArgumentOutOfRangeException("");
            PrintOptions.Word2 = (ushort)value;
            PrintOptions.IsValid = false;
            this.NotifyChanged();
        }
    }
}
