/*
 * Tracks a set of rectangular cell regions together with a record that holds two formula token
 * lists (primary and secondary), plus cached text for each. While the view is live, regions sit in
 * a RectangleRegion; StoreRegions copies them into the record's bounds list before writing or
 * listing addresses, and LoadRegions does the reverse when building from a source record. Formula
 * text is parsed into tokens and stored in the record, and Initialize rebuilds the cached text
 * from stored tokens. Most accessors forward to the record or the host collection, and Document()
 * and Source() come from the host, so a host must be attached before any parsing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;

class CellView2 : IWorksheetProperties, CellBase, IValueConverter
{
    private const int MaxListLength = 256;

    /// <summary>
    /// Target checks this list to decide whether a single primary token is a reference token;
    /// Array.IndexOf compares exact runtime types, so subclasses of these types do not match.
    /// </summary>
    private readonly Type[] referenceTypes = new Type[] { typeof(ExtendedRef), typeof(CellRef), typeof(GridSpan), typeof(ShortValue) };
    /// <summary>
    /// Live region set; it can differ from the record's bounds until StoreRegions copies it across.
    /// </summary>
    private RectangleRegion regions;
    private ItemCollection7 host;
    /// <summary>
    /// Owned copy of the underlying record: holds both token lists, the flags and the serialized
    /// bounds.
    /// </summary>
    private RecordTable3 record;
    /// <summary>
    /// Cached text of the primary tokens; Caption compares against it to skip re-parsing an
    /// unchanged value.
    /// </summary>
    private string primaryFormula;
    private string secondaryFormula = string.Empty;

    public CellView2(ItemCollection7 host)
    {
        // The cached text is set before the null check, but a null host still aborts construction
        // with ArgumentNullException.
        this.primaryFormula = string.Empty;
        if (host == null) throw new ArgumentNullException("host");
        // A fresh view starts with an empty record from the factory, which the copying constructor
        // then replaces with its clone.
        this.record = (RecordTable3)RecordFactory2.Create(RecordKind2.ch);
        this.host = host;
        this.regions = new RectangleRegion();
    }

    public CellView2(ItemCollection7 host, RecordTable3 source) : this(host)
    {
        Document2 document;

        // Cloning keeps the view from sharing the caller's record; regions are then rebuilt from
        // the cloned bounds before the cached text is derived.
        this.record = (RecordTable3)source.Clone();
        this.LoadRegions(this.record);
        try
        {
            this.Initialize();
        }
        catch (InvalidStateException)
        {
            // Document() needs the host that the chained constructor already set.
            document = this.Document();
            if (document == null) throw new ArgumentNullException("A_0");
            // When Initialize fails, the exception is rethrown unless the document's check passes;
            // in that case the view is handed to the document and construction completes.
            if (!document.@as()) throw;
            document.a((CellBase)this);
        }
    }

    public void ApplyItems(IWorkbookReader reader)
    {
        this.regions.AddRectangleList(reader.GetRegions());
    }

    public void CopyStoreFrom(CellView2 other)
    {
        ArrayList rectangles = other.regions.GetRectangles();
        // Adds to the existing rectangles rather than replacing them, so repeated calls accumulate
        // regions.
        this.regions.AddRectangles(rectangles);
    }

    public void AddBlock(CellRange2 range)
    {
        this.regions.AddRectanglesFrom((CellRange)range);
    }

    public void AddFromRectangle(Bounds bounds)
    {
        this.regions.MergeRectangle(bounds.ToRectangle());
    }

    public object Convert(object value)
    {
        // MemberwiseClone shares reference fields, so record and regions are replaced with copies
        // below; the cached formula strings can stay shared because strings are immutable.
        CellView2 clone = (CellView2)this.MemberwiseClone();
        // Passing anything that is not an ItemCollection7 makes the cast yield null, and
        // AttachHost then throws ArgumentNullException.
        clone.AttachHost(value as ItemCollection7);
        clone.record = (RecordTable3)DeepCopyHelper.CloneOrNull(this.record);
        clone.regions = this.regions.Clone();
        return clone;
    }

    internal CellView2 CreateBorderedCopy(ItemCollection7 owner, int top, int left, int offsetX, int offsetY, int rowCount, int columnCount)
    {
        CellView2 copy = (CellView2)this.Convert((object)this.host);
        Document2 document = copy.Document();
        // Builds four bands around the block: above, left, below and right, spanning the
        // document's full width and height. Example with top=3, left=2, rowCount=2, columnCount=3
        // on a 10x10 document: above is columns 0..9 rows 0..1, left is column 0 rows 2..4, below
        // is rows 4..9 across all columns, right is columns 4..9 rows 2..4.
        copy.SetRegions(new Rectangle[]
        {
            Rectangle.FromLTRB(0, 0, document.ColumnCount() - 1, top - 2),
            Rectangle.FromLTRB(0, top - 1, left - 2, top + rowCount - 1),
            Rectangle.FromLTRB(0, top + rowCount - 1, document.ColumnCount() - 1, document.RowCount() - 1),
            Rectangle.FromLTRB(left + columnCount - 1, top - 1, document.ColumnCount() - 1, top + rowCount - 1)
        });
        // The bands are computed in the source document's coordinates and then shifted by the
        // given offsets.
        copy.regions.Offset(offsetX, offsetY);
        return copy;
    }

    public bool IsHit(long cell)
    {
        // The packed cell value carries one-based row and column parts; subtracting one maps them
        // onto the region's zero-based grid.
        int row = CellRange2.GetRowPart(cell);
        int column = CellRange2.LowWord(cell);
        // A zero-size rectangle serves as a single point for the intersection test.
        Rectangle point = Rectangle.FromLTRB(column - 1, row - 1, column - 1, row - 1);
        return this.regions.Intersects(point);
    }

    private FormulaToken[] CreateDateTokens(DateTime value)
    {
        // Dates are stored as OLE Automation serial numbers, for example 1900-01-01 becomes 2.0.
        double serial = value.ToOADate();
        NumberItem item = (NumberItem)DocumentFactory.Instance.CreateNumber(TokenKind3.bu, serial);
        item.a(serial);
        return new FormulaToken[] { item };
    }

    private DateTime ToDate(FormulaToken[] tokens)
    {
        FormulaToken token;

        // DateTime.MinValue is the result for anything other than exactly one serial-date or
        // number token, including null or empty lists.
        if (tokens == null)
        {
            return DateTime.MinValue;
        }
        if (tokens.Length != 1)
        {
            return DateTime.MinValue;
        }
        token = tokens[0];
        if (token is SerialDateItem)
        {
            return DateTime.FromOADate((double)((SerialDateItem)token).Value);
        }
        if (token is NumberItem)
        {
            return DateTime.FromOADate(((NumberItem)token).b());
        }
        return DateTime.MinValue;
    }

    public void Resume()
    {
    }

    void IDisposableResource.AddRef()
    {
    }

    private void LoadRegions(RecordTable3 source)
    {
        Bounds[] items = source.Records();
        int i = 0;
        int length = items.Length;
        // Each stored bound is merged, so overlapping bounds combine rather than appear twice.
        while (i < length)
        {
            this.regions.MergeRectangle(items[i].ToRectangle());
            i++;
        }
    }

    private void StoreRegions()
    {
        // Clearing first makes the record mirror the live regions exactly, with one bound per
        // rectangle and nothing left over from earlier calls.
        this.record.Records(new Bounds[0]);
        ArrayList rectangles = this.regions.GetRectangles();
        int i = 0;
        int count = rectangles.Count;
        while (i < count)
        {
            Rectangle rectangle = (Rectangle)rectangles[i];
            this.record.Add(new Bounds(rectangle));
            i++;
        }
    }

    public string FormatValues(ExcelReferenceParser parser, bool primary)
    {
        FormulaToken[] tokens;
        FormulaToken[] selected;

        if (!primary)
        {
            selected = this.record.SecondaryBlocks();
        }
        else
        {
            selected = this.record.PrimaryBlocks();
        }
        tokens = selected;
        return parser.b(tokens);
    }

    private FormulaToken[] ParseFormula(ref string text, ExcelReferenceParser parser)
    {
        double number;
        FormulaToken[] tokens;
        string formula;
        NumberFormatInfo format;
        NumberItem item;
        Hashtable limits;
        Document2 document = this.Document();
        if (text == null) throw new ArgumentNullException("A_0");
        if (text.Length == 0) throw new ArgumentOutOfRangeException("A_0");
        formula = text;
        // A leading '=' is optional: "=12.5" and "12.5" both reach the number check as "12.5".
        if (formula[0] == '=')
        {
            formula = InteropHelpers.TrimFirstCharacter(formula);
        }
        // With no parser, the null provider makes double.TryParse use the current culture's number
        // format.
        if (parser == null)
        {
            format = null;
        }
        else
        {
            format = parser.ae();
        }
        // NumberStyles.Any also accepts thousands separators, currency symbols and exponents, so
        // any text that parses as a double is stored as a single number token without going
        // through the formula parser.
        if (double.TryParse(formula, NumberStyles.Any, format, out number))
        {
            item = (NumberItem)ExcelReferenceParser.CreateFromToken(TokenKind3.bu);
            item.a(number);
            FormulaToken[] single = new FormulaToken[] { item };
            tokens = single;
            return tokens;
        }
        // The same four reference types listed in referenceTypes are registered here, each with an
        // ArrayDescriptor(1).
        limits = new Hashtable();
        limits.Add(typeof(GridSpan), new ArrayDescriptor(1));
        limits.Add(typeof(CellRef), new ArrayDescriptor(1));
        limits.Add(typeof(ShortValue), new ArrayDescriptor(1));
        limits.Add(typeof(ExtendedRef), new ArrayDescriptor(1));
        if (parser != null)
        {
            // A supplied parser resolves names against the host's worksheet; otherwise the
            // document's parser runs with no worksheet.
            tokens = parser.b(formula, this.host.Serializer(), limits, 0, (Hashtable)null, FontFlags.c, 0, 0);
        }
        else
        {
            tokens = document.GetParser().b(formula, null, limits, 0, (Hashtable)null, FontFlags.c, 0, 0);
        }
        // If the parse yields a leading number in the accepted shape, only that token is kept and
        // any trailing tokens are dropped.
        if (this.StartsWithNumber(tokens))
        {
            FormulaToken[] first = new FormulaToken[] { tokens[0] };
            tokens = first;
        }
        return tokens;
    }

    /// <summary>
    /// Requires a non-empty array, because the first element is read without a length check. It
    /// returns true for any nonzero leading number, and for a zero leading number only when every
    /// later token has kind ch or ci.
    /// </summary>
    private bool StartsWithNumber(FormulaToken[] tokens)
    {
        int index;
        int count;
        NumberItem first = tokens[0] as NumberItem;
        if (first == null)
        {
            return false;
        }
        if (first.b() == 0.0)
        {
            TokenKind3 kind;
            index = 1;
            count = tokens.Length;
            while (index < count)
            {
                kind = tokens[index].w();
                if (kind != TokenKind3.ch && kind != TokenKind3.ci)
                {
                    return false;
                }
                index++;
            }
        }
        return true;
    }

    public void ApplyFlags(bool[] flags)
    {
        // The same flags are passed for both token lists; the lists are not reassigned to the
        // record afterwards.
        ExcelReferenceParser.a(this.record.PrimaryBlocks(), flags);
        ExcelReferenceParser.a(this.record.SecondaryBlocks(), flags);
    }

    public void SetRange(CellRange2 range)
    {
        this.SetRegions(range.GetRegions());
    }

    public void SetRegions(Rectangle[] rectangles)
    {
        // If the region set is still empty after adding, the view removes itself from its host, so
        // an empty array on a view with no regions detaches it.
        this.regions.AddRectangleArray(rectangles);
        if (this.regions.GetRectangles().Count == 0)
        {
            this.host.RemoveItem(this);
        }
    }

    public void Initialize()
    {
        ExcelReferenceParser parser = this.Document().GetParser();
        FormulaToken[] tokens = this.record.PrimaryBlocks();
        // An empty or null token list leaves the earlier cached text in place rather than clearing
        // it.
        if (tokens != null && tokens.Length > 0)
        {
            this.primaryFormula = parser.a(tokens, 0, 0, false);
        }
        tokens = this.record.SecondaryBlocks();
        if (tokens != null && tokens.Length > 0)
        {
            this.secondaryFormula = parser.a(tokens, 0, 0, false);
        }
    }

    void CellBase.Refresh()
    {
        this.Initialize();
    }

    public void WriteTo(ItemCollection2 writer)
    {
        // Regions are synced into the record first, so the written record carries the current
        // rectangles.
        this.StoreRegions();
        writer.AddItem(this.record);
    }

    public void SetText(string text, ExcelReferenceParser parser, bool primary)
    {
        // Parsing runs before anything is stored, so a parse exception leaves both the record and
        // the cached text unchanged.
        FormulaToken[] tokens = this.ParseFormula(ref text, parser);
        if (primary)
        {
            this.record.PrimaryBlocks(tokens);
            this.primaryFormula = text;
            return;
        }
        this.record.SecondaryBlocks(tokens);
        this.secondaryFormula = text;
    }

    private void AttachHost(ItemCollection7 owner)
    {
        if (owner == null) throw new ArgumentNullException("A_0");
        this.host = owner;
    }

    public void ApplyIndexes(int[] indexes)
    {
        ExcelReferenceParser parser;
        if (indexes == null)
        {
            throw new ArgumentNullException(Module.Decode("DigitsTemplateVisibleDigits\uE005_\uE006\uE007", 27270));
        }
        parser = this.Document().GetParser();
        // Both token lists receive the same index array.
        parser.b(this.record.PrimaryBlocks(), indexes);
        parser.b(this.record.SecondaryBlocks(), indexes);
    }

    public void ApplyProperties(IDictionary properties)
    {
        ExcelReferenceParser parser;
        if (properties == null)
        {
            throw new ArgumentNullException(Module.Decode("DigitsTemplateTransfer\uE005_\uE006\uE007", 28215));
        }
        parser = this.Document().GetParser();
        parser.a(this.record.PrimaryBlocks(), properties);
        parser.a(this.record.SecondaryBlocks(), properties);
    }

    public void ApplyMask(int[] mask)
    {
        FormulaToken[] tokens;

        tokens = this.record.PrimaryBlocks();
        // The list is written back only when the call reports a change.
        if (ExcelReferenceParser.a(tokens, mask))
        {
            this.record.PrimaryBlocks(tokens);
        }
        tokens = this.record.SecondaryBlocks();
        if (ExcelReferenceParser.a(tokens, mask))
        {
            this.record.SecondaryBlocks(tokens);
        }
    }

    public Alignment4 Mode()
    {
        return this.record.Role();
    }

    public void Mode(Alignment4 value)
    {
        this.record.Role(value);
    }

    public OwnerContext Context()
    {
        return this.host.GetOwner();
    }

    public FileKind Style()
    {
        return this.record.Kind();
    }

    public void Style(FileKind value)
    {
        this.record.Kind(value);
    }

    public CellRange Target()
    {
        FormulaToken[] tokens;
        Document2 document;
        bool option;
        string text;

        // A range is returned only in Left2 mode with exactly one primary token whose type is one
        // of referenceTypes; every other case yields null.
        if (this.Mode() != Alignment4.Left2)
        {
            return null;
        }
        tokens = this.record.PrimaryBlocks();
        if (tokens == null)
        {
            return null;
        }
        if (tokens.Length != 1)
        {
            return null;
        }
        if (Array.IndexOf<Type>(this.referenceTypes, tokens[0].GetType()) == -1)
        {
            return null;
        }
        document = this.Document();
        option = document.cj().IsHidden();
        // The token is rendered to text and then resolved by name through the range access of the
        // a(0) entry of the document's worksheets.
        text = tokens[0].a(this.Document().GetParser(), 0, 0, option);
        return this.Document().GetWorksheets().a(0).GetRangeAccess().GetCellByName(text);
    }

    public void Target(CellRange range)
    {
        CellRange2 block;
        if (range == null)
        {
            throw new ArgumentNullException(Module.Decode("DigitsTemplateMetadata\uE005_\uE006\uE007", 31218));
        }
        // A range on another worksheet is accepted only when the document's fe() check is true.
        if (!this.Document().fe() && (object)range.GetWorksheet() != (object)this.Source())
        {
            throw new ArgumentException(Module.Decode("DigitsTemplateMetadataEx\uE005_\uE006\uE007", 31371));
        }
        block = (CellRange2)range;
        // A range on this view's own sheet is stored as plain range text; a range on any other
        // sheet gets sheet-qualified text. Either form is parsed through Caption.
        if ((object)range.GetWorksheet() == (object)this.Source())
        {
            this.Caption(block.RangeText());
        }
        else
        {
            this.Caption(block.SheetQualifiedRange());
        }
        // Note("") returns early without parsing only when the cached secondary text is already
        // empty.
        this.Note("");
        this.Style(FileKind.Gray);
        this.Mode(Alignment4.Left2);
        this.IsHidden(true);
        this.IsLocked(true);
        this.IsEnabled(false);
        this.IsVisible(true);
        this.IsExpanded(false);
    }

    public string[] RangeAddresses()
    {
        // When the record has no bounds yet, the live regions are copied in first so the list
        // reflects them.
        if (this.record.Records().Length == 0)
        {
            this.StoreRegions();
        }
        List<string> addresses = new List<string>();
        Bounds[] items = this.record.Records();
        int count = this.record.RecordCount();
        int index = 0;
        while (index < count)
        {
            Bounds bounds = items[index];
            // Bounds are zero-based and the formatter takes one-based values in top, left, bottom,
            // right order; for example Top=0, Left=0, Bottom=2, Right=1 becomes
            // FormatRangeAddress(1, 1, 3, 2).
            string address = CellRange2.FormatRangeAddress(bounds.Top + 1, bounds.Left + 1, bounds.Bottom + 1, bounds.Right + 1);
            addresses.Add(address);
            index++;
        }
        return addresses.ToArray();
    }

    public RecordTable3 Content()
    {
        return (RecordTable3)this.record;
    }

    public string Title()
    {
        return this.record.Title();
    }

    public void Subtitle(string value)
    {
        // Setters of this kind write to the record only when the value differs.
        if (this.record.Title() != value)
        {
            this.record.Title(value);
        }
    }

    void IWorksheetProperties.Title(string value)
    {
        this.Subtitle(value);
    }

    public string Subtitle()
    {
        return this.record.Path();
    }

    public void Title(string value)
    {
        if (this.record.Path() != value)
        {
            this.record.Path(value);
        }
    }

    void IWorksheetProperties.Subtitle(string value)
    {
        this.Title(value);
    }

    public AlertStyleKind Alignment()
    {
        return this.record.Phase();
    }

    public void Alignment(AlertStyleKind value)
    {
        this.record.Phase(value);
    }

    public DateTime Timestamp()
    {
        // The primary token list is read as a date; the result is DateTime.MinValue unless that
        // list holds exactly one date or number token.
        return this.ToDate(this.record.PrimaryBlocks());
    }

    public void Date(DateTime value)
    {
        FormulaToken[] tokens = this.CreateDateTokens(value);
        this.record.PrimaryBlocks(tokens);
    }

    void IWorksheetProperties.Deadline(DateTime value)
    {
        this.Date(value);
    }

    public string Caption()
    {
        return this.primaryFormula;
    }

    public void Caption(string value)
    {
        // A changed value is parsed with no parser, so numbers follow the current culture and
        // formulas go through the document's parser. Because ParseFormula rejects empty text, an
        // empty value succeeds only when the cached text is already empty.
        if (this.primaryFormula != value)
        {
            this.record.PrimaryBlocks(this.ParseFormula(ref value, null));
            this.primaryFormula = value;
        }
    }

    public bool IsVisible()
    {
        return this.record.Visible();
    }

    public void IsVisible(bool value)
    {
        this.record.Visible(value);
    }

    public bool IsEnabled()
    {
        return this.record.Hidden();
    }

    public void IsEnabled(bool value)
    {
        this.record.Hidden(value);
    }

    public bool IsReadOnly()
    {
        return this.host.Enabled();
    }

    public void IsReadOnly(bool value)
    {
        this.host.Enabled(value);
    }

    public bool IsSelected()
    {
        return this.host.Pinned();
    }

    public void IsSelected(bool value)
    {
        this.host.Pinned(value);
    }

    public bool IsExpanded()
    {
        return this.record.ReadOnly();
    }

    public void IsExpanded(bool value)
    {
        this.record.ReadOnly(value);
    }

    public string[] Tags()
    {
        FormulaToken[] tokens;
        string[] parts;
        ElementNode node;
        // A list is returned only when the IsEnabled flag is set, the mode is Left2 and the
        // primary list is a single ElementNode.
        if (!this.IsEnabled())
        {
            return null;
        }
        if (this.Mode() != Alignment4.Left2)
        {
            return null;
        }
        tokens = this.record.PrimaryBlocks();
        if (tokens == null)
        {
            return null;
        }
        if (tokens.Length != 1)
        {
            return null;
        }
        node = tokens[0] as ElementNode;
        if (node == null)
        {
            return null;
        }
        // new char[1] holds one '\0' character, so the node's text is split on null characters.
        parts = node.Text().Split(new char[1]);
        if (parts == null)
        {
            return null;
        }
        if (parts.Length <= 0)
        {
            return null;
        }
        return parts;
    }

    public void Tags(string[] values)
    {
        StringBuilder builder;
        int index;
        int count;

        // A null array is rejected before any text is built.
        if (values == null)
        {
            throw new ArgumentNullException(Module.Decode("DigitsTemplateMasks\uE005_\uE006\uE007", 36766));
        }
        // The text is built as a prefix, then the values joined by a separator with none after the
        // last value, then a suffix.
        builder = new StringBuilder(Module.Decode("u\uE005", 36721));
        index = 0;
        count = values.Length;
        while (index < count)
        {
            string item;
            if (index == count - 1)
            {
                item = values[index];
            }
            else
            {
                item = values[index] + Module.Decode("\uE005\uE006\uE007", 36721);
            }
            builder.Append(item);
            index++;
        }
        // The length limit is checked before the suffix is added, so the suffix does not count
        // toward the 256 characters.
        if (builder.Length > 256)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("DigitsTemplateMasksArg\uE005_\uE006\uE007", 36942), Module.Decode("DigitsTemplateMasksArg\uE005_\uE006\uE007", 36942));
        }
        builder.Append(Module.Decode("u", 37358));
        // The built text goes through Caption and is parsed like any other primary formula; the
        // secondary list is cleared and the flags are set to fixed values.
        this.Caption(builder.ToString());
        this.record.SecondaryBlocks(new FormulaToken[0]);
        this.IsEnabled(true);
        this.IsExpanded(false);
        this.Mode(Alignment4.Left2);
        this.Style(FileKind.Gray);
        this.Alignment(AlertStyleKind.Named);
        this.IsLocked(true);
    }

    public object HostObject()
    {
        return this.host;
    }

    public ItemCollection7 Host()
    {
        return this.host;
    }

    public void Host(ItemCollection7 value)
    {
        // A null host is rejected, and assigning the current host again is a no-op.
        if (value == null) throw new ArgumentNullException("A_0");
        if ((object)this.host != (object)value)
        {
            this.host = value;
        }
    }

    public int Priority()
    {
        return this.host.Position();
    }

    public void Index(int value)
    {
        this.host.Position(value);
    }

    void IWorksheetProperties.Weight(int value)
    {
        this.Index(value);
    }

    public string Label()
    {
        return this.record.Description();
    }

    public void Label(string value)
    {
        if (this.record.Description() != value)
        {
            this.record.Description(value);
        }
    }

    public string Description()
    {
        return this.record.Name();
    }

    public void Description(string value)
    {
        if (this.record.Name() != value)
        {
            this.record.Name(value);
        }
    }

    public int Weight()
    {
        return this.host.Depth();
    }

    public void Weight(int value)
    {
        this.host.Depth(value);
    }

    void IWorksheetProperties.SetLevel(int value)
    {
        this.Weight(value);
    }

    public DateTime Deadline()
    {
        return this.ToDate(this.record.SecondaryBlocks());
    }

    public void Timestamp(DateTime value)
    {
        FormulaToken[] tokens = this.CreateDateTokens(value);
        this.record.SecondaryBlocks(tokens);
    }

    public string Note()
    {
        return this.secondaryFormula;
    }

    public void Note(string value)
    {
        if (this.secondaryFormula != value)
        {
            // A changed value is parsed the same way as Caption, but the tokens go into the
            // secondary list.
            this.record.SecondaryBlocks(this.ParseFormula(ref value, null));
            this.secondaryFormula = value;
        }
    }

    public bool IsLocked()
    {
        return this.record.Enabled();
    }

    public void IsLocked(bool value)
    {
        this.record.Enabled(value);
    }

    public bool IsHidden()
    {
        return this.record.Locked();
    }

    public void IsHidden(bool value)
    {
        this.record.Locked(value);
    }

    public Document2 Document()
    {
        // The document comes from the host each time it is requested, so changing the host also
        // changes which document and parser later calls use.
        return this.host.Factory();
    }

    public Worksheet Source()
    {
        return this.host.Serializer();
    }

    IContextProvider IContextProvider.GetOwnerProxy()
    {
        return this.Context();
    }

    IContextProvider IContextProvider.GetTargetProxy()
    {
        return (IContextProvider)this.HostObject();
    }

}
