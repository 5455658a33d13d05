/*
 * Converts spreadsheet model objects such as autofilters, cell borders, page breaks, sheet
 * properties and format settings to and from their XML element wrappers, and merges formatting
 * from one model object into another. Write methods create a child element, attach it to its
 * parent and only then fill it through a helper. Read methods walk the element's children, pick
 * them by local name, cast each to the matching element type and fill a newly created model
 * object. Attributes are written only when the model value is set and read only when present with
 * a value, so unset settings stay unset in both directions. The Copy methods follow the same rule:
 * set values overwrite the target and everything else in the target is left alone.
 */
using Valrozo.Documents.Spreadsheets;

internal partial class SheetXmlConverter
{
    /// <summary>
    /// Each part goes out only when it is set on the model, so a filter with only a reference
    /// produces no child elements. Children are appended in a fixed order, filter column first and
    /// then sort state, and each is attached to element before its writer fills it in place.
    /// </summary>
    public static void WriteAutoFilter(AutoFilter filter, AutoFilterElement element)
    {
        if (filter.Reference != null)
        {
            element.a(StringValue.a(filter.Reference));
        }
        if (filter.FilterColumn != null)
        {
            FilterColumnElement columnElement = new FilterColumnElement();
            element.a(new XmlNode[] { columnElement });
            WriteFilterColumn(filter.FilterColumn, columnElement);
        }
        if (filter.SortState != null)
        {
            SortStateElement sortElement = new SortStateElement();
            element.a(new XmlNode[] { sortElement });
            WriteSortState(filter.SortState, sortElement);
        }
    }

    /// <summary>
    /// Reference is read only when the attribute exists and holds a value; otherwise the filter's
    /// current Reference is kept. Children are matched by local name and cast to their concrete
    /// element type, so a node named sortState that is not a SortStateElement makes the cast throw
    /// InvalidCastException. Names other than the two handled here are skipped.
    /// </summary>
    public static void ReadAutoFilter(AutoFilterElement element, AutoFilter filter)
    {
        if (element.a() != null && element.a().HasValueCore())
        {
            filter.Reference = element.a().a();
        }
        // If the same child name appears twice, each occurrence builds a new model object that
        // replaces the earlier one, so only the last occurrence survives.
        foreach (XmlNode child in element.ChildNodeArray())
        {
            switch (child.ElementLocalName())
            {
                case "sortState":
                    filter.SortState = new SortState();
                    ReadSortState((SortStateElement)child, filter.SortState);
                    break;
                case "filterColumn":
                    filter.FilterColumn = new FilterColumn();
                    ReadFilterColumn((FilterColumnElement)child, filter.FilterColumn);
                    break;
            }
        }
    }

    /// <summary>
    /// The color element is passed as its ColorBase so that WriteColorElement can write it; this
    /// method does no conversion of its own.
    /// </summary>
    public static void WriteColor(Color color, BackgroundColorXml element)
    {
        WriteColorElement(color, (ColorBase)element);
    }

    /// <summary>
    /// Mirrors WriteColor through ReadColorElement. Because color is an out parameter, it is
    /// assigned on every normal return.
    /// </summary>
    public static void ReadColor(BackgroundColorXml element, out Color color)
    {
        ReadColorElement((ColorBase)element, out color);
    }

    /// <summary>
    /// The other writers in this class skip the call when a value is absent. This one always calls
    /// element.a and passes null when value has no value.
    /// </summary>
    public static void WriteOptionalBool(bool? value, BoldElement element)
    {
        element.a(value.HasValue ? BoolValue.a(value.GetValueOrDefault()) : null);
    }

    /// <summary>
    /// Null entries in views are skipped and leave no gap, so two views with a null between them
    /// produce two workbookView elements. Each element is attached before WriteWorkbookView fills
    /// it.
    /// </summary>
    public static void WriteBookViews(BookViews views, BookViewsElement element)
    {
        foreach (WorkbookView view in views)
        {
            if (view != null)
            {
                WorkbookViewElement2 viewElement = new WorkbookViewElement2();
                element.a(new XmlNode[] { viewElement });
                WriteWorkbookView(view, viewElement);
            }
        }
    }

    /// <summary>
    /// Only workbookView children are read. Each becomes a new WorkbookView that is fully read
    /// before being appended, in document order. Entries already in views are kept, so reading into
    /// a non-empty collection appends to it.
    /// </summary>
    public static void ReadBookViews(BookViewsElement element, BookViews views)
    {
        foreach (XmlNode child in element.ChildNodeArray())
        {
            if (child.ElementLocalName() == "workbookView")
            {
                WorkbookView view = new WorkbookView();
                ReadWorkbookView((WorkbookViewElement2)child, view);
                views.Add(view);
            }
        }
    }

    /// <summary>
    /// Merges source into target. A property is copied only when it is set in source, so target
    /// keeps its own value wherever source is unset, and nothing in target is cleared. For each of
    /// the nine sides, a null or empty source border leaves the target side untouched. Otherwise
    /// the target side is replaced with a new Border that CopyBorder fills, so a copied side never
    /// shares the source's Border instance.
    /// </summary>
    public static void CopyCellBorder(CellBorder source, CellBorder target)
    {
        if (source.DiagonalDown.HasValue)
        {
            target.DiagonalDown = source.DiagonalDown;
        }
        if (source.DiagonalUp.HasValue)
        {
            target.DiagonalUp = source.DiagonalUp;
        }
        if (source.Outline.HasValue)
        {
            target.Outline = source.Outline;
        }
        // The same null-and-IsEmptyBorder test guards every side here and in WriteCellBorder, so a
        // side that holds no settings is treated exactly like a missing one.
        if (source.StartBorder != null && !source.StartBorder.IsEmptyBorder())
        {
            target.StartBorder = new Border();
            CopyBorder(source.StartBorder, target.StartBorder);
        }
        if (source.EndBorder != null && !source.EndBorder.IsEmptyBorder())
        {
            target.EndBorder = new Border();
            CopyBorder(source.EndBorder, target.EndBorder);
        }
        if (source.LeftBorder != null && !source.LeftBorder.IsEmptyBorder())
        {
            target.LeftBorder = new Border();
            CopyBorder(source.LeftBorder, target.LeftBorder);
        }
        if (source.RightBorder != null && !source.RightBorder.IsEmptyBorder())
        {
            target.RightBorder = new Border();
            CopyBorder(source.RightBorder, target.RightBorder);
        }
        if (source.TopBorder != null && !source.TopBorder.IsEmptyBorder())
        {
            target.TopBorder = new Border();
            CopyBorder(source.TopBorder, target.TopBorder);
        }
        if (source.BottomBorder != null && !source.BottomBorder.IsEmptyBorder())
        {
            target.BottomBorder = new Border();
            CopyBorder(source.BottomBorder, target.BottomBorder);
        }
        if (source.DiagonalBorder != null && !source.DiagonalBorder.IsEmptyBorder())
        {
            target.DiagonalBorder = new Border();
            CopyBorder(source.DiagonalBorder, target.DiagonalBorder);
        }
        if (source.VerticalBorder != null && !source.VerticalBorder.IsEmptyBorder())
        {
            target.VerticalBorder = new Border();
            CopyBorder(source.VerticalBorder, target.VerticalBorder);
        }
        if (source.HorizontalBorder != null && !source.HorizontalBorder.IsEmptyBorder())
        {
            target.HorizontalBorder = new Border();
            CopyBorder(source.HorizontalBorder, target.HorizontalBorder);
        }
    }

    /// <summary>
    /// The three boolean attributes are written only when set. Each non-empty side becomes its own
    /// edge element, attached to element first and then filled by a writer paired with that side.
    /// Some sides share WriteBorder through BorderBase; others have their own helpers. Children are
    /// appended in a fixed order: start, end, left, right, top, bottom, diagonal, vertical,
    /// horizontal. ReadCellBorder does not depend on this order.
    /// </summary>
    public static void WriteCellBorder(CellBorder border, BorderElement element)
    {
        if (border.DiagonalDown.HasValue)
        {
            element.b(BoolValue.a(border.DiagonalDown.Value));
        }
        if (border.DiagonalUp.HasValue)
        {
            element.c(BoolValue.a(border.DiagonalUp.Value));
        }
        if (border.Outline.HasValue)
        {
            element.a(BoolValue.a(border.Outline.Value));
        }
        // A side that IsEmptyBorder reports as empty is left out entirely, so reading the output
        // back leaves that side unassigned instead of holding an empty Border.
        if (border.StartBorder != null && !border.StartBorder.IsEmptyBorder())
        {
            StartEdge startElement = new StartEdge();
            element.a(new XmlNode[] { startElement });
            WriteBorderElement(border.StartBorder, startElement);
        }
        if (border.EndBorder != null && !border.EndBorder.IsEmptyBorder())
        {
            EndEdge endElement = new EndEdge();
            element.a(new XmlNode[] { endElement });
            WriteBorderAlternate(border.EndBorder, endElement);
        }
        if (border.LeftBorder != null && !border.LeftBorder.IsEmptyBorder())
        {
            LeftEdge leftElement = new LeftEdge();
            element.a(new XmlNode[] { leftElement });
            WriteBorderSide(border.LeftBorder, leftElement);
        }
        if (border.RightBorder != null && !border.RightBorder.IsEmptyBorder())
        {
            RightEdge rightElement = new RightEdge();
            element.a(new XmlNode[] { rightElement });
            WriteBorder(border.RightBorder, rightElement);
        }
        if (border.TopBorder != null && !border.TopBorder.IsEmptyBorder())
        {
            TopEdge topElement = new TopEdge();
            element.a(new XmlNode[] { topElement });
            WriteDiagonalBorder(border.TopBorder, topElement);
        }
        if (border.BottomBorder != null && !border.BottomBorder.IsEmptyBorder())
        {
            BottomBorder2 bottomElement = new BottomBorder2();
            element.a(new XmlNode[] { bottomElement });
            WriteBottomBorderElement(border.BottomBorder, bottomElement);
        }
        if (border.DiagonalBorder != null && !border.DiagonalBorder.IsEmptyBorder())
        {
            DiagonalBorder2 diagonalElement = new DiagonalBorder2();
            element.a(new XmlNode[] { diagonalElement });
            WriteBorder(border.DiagonalBorder, diagonalElement);
        }
        if (border.VerticalBorder != null && !border.VerticalBorder.IsEmptyBorder())
        {
            VerticalEdge verticalElement = new VerticalEdge();
            element.a(new XmlNode[] { verticalElement });
            WriteBorderEnd(border.VerticalBorder, verticalElement);
        }
        if (border.HorizontalBorder != null && !border.HorizontalBorder.IsEmptyBorder())
        {
            HorizontalEdge horizontalElement = new HorizontalEdge();
            element.a(new XmlNode[] { horizontalElement });
            ConvertBorderToSource(border.HorizontalBorder, horizontalElement);
        }
    }

    /// <summary>
    /// The boolean attributes are read only when present with a value; otherwise the border's
    /// current flags stay. Each recognised child name creates a fresh Border for its side, and the
    /// reader paired with that side's writer fills it. The child is cast to the matching edge type,
    /// so a node of another type throws. Unknown names are ignored, and if a side is repeated, the
    /// last occurrence wins.
    /// </summary>
    public static void ReadCellBorder(BorderElement element, CellBorder border)
    {
        if (element.c() != null && element.c().HasValueCore())
        {
            border.DiagonalDown = new bool?(element.c().a());
        }
        if (element.j() != null && element.j().HasValueCore())
        {
            border.DiagonalUp = new bool?(element.j().a());
        }
        if (element.b() != null && element.b().HasValueCore())
        {
            border.Outline = new bool?(element.b().a());
        }
        foreach (XmlNode child in element.ChildNodeArray())
        {
            switch (child.ElementLocalName())
            {
                case "bottom":
                    border.BottomBorder = new Border();
                    ReadBottomBorderElement((BottomBorder2)child, border.BottomBorder);
                    break;
                case "diagonal":
                    border.DiagonalBorder = new Border();
                    ReadBorder((DiagonalBorder2)child, border.DiagonalBorder);
                    break;
                case "end":
                    border.EndBorder = new Border();
                    ReadBorderAlternate((EndEdge)child, border.EndBorder);
                    break;
                case "horizontal":
                    border.HorizontalBorder = new Border();
                    ConvertBorderFromSource((HorizontalEdge)child, border.HorizontalBorder);
                    break;
                case "left":
                    border.LeftBorder = new Border();
                    ReadBorderSide((LeftEdge)child, border.LeftBorder);
                    break;
                case "right":
                    border.RightBorder = new Border();
                    ReadBorder((RightEdge)child, border.RightBorder);
                    break;
                case "start":
                    border.StartBorder = new Border();
                    ReadBorderElement((StartEdge)child, border.StartBorder);
                    break;
                case "top":
                    border.TopBorder = new Border();
                    ReadDiagonalBorder((TopEdge)child, border.TopBorder);
                    break;
                case "vertical":
                    border.VerticalBorder = new Border();
                    ReadBorderEnd((VerticalEdge)child, border.VerticalBorder);
                    break;
            }
        }
    }

    /// <summary>
    /// Style is copied only when set. Color is copied only when it is non-null and not IsEmpty;
    /// target then receives source.Color.Clone() cast back to Color, not the source reference. An
    /// empty source color leaves target.Color as it was.
    /// </summary>
    public static void CopyBorder(Border source, Border target)
    {
        if (source.Style.HasValue)
        {
            target.Style = source.Style;
        }
        if (source.Color != null && !source.Color.IsEmpty)
        {
            target.Color = (Color)source.Color.Clone();
        }
    }

    /// <summary>
    /// One writer serves every edge element that derives from BorderBase. The style is cast from
    /// the model value to BorderStyle3, and an enum cast goes by underlying number. The model enum
    /// and BorderStyle3 must therefore keep the same numeric values. A null or empty color writes
    /// no color child.
    /// </summary>
    public static void WriteBorder(Border border, BorderBase element)
    {
        if (border.Style.HasValue)
        {
            element.a(EnumConverter<BorderStyle3>.b((BorderStyle3)border.Style.Value));
        }
        if (border.Color != null && !border.Color.IsEmpty)
        {
            ColorElement colorElement = new ColorElement();
            element.a(new XmlNode[] { colorElement });
            WriteColor(border.Color, colorElement);
        }
    }

    /// <summary>
    /// Style is read only when present, and it is cast by number to BorderStyleType, the reverse of
    /// the cast in WriteBorder. Each child named color is read into a local and then assigned, so
    /// with several color children the last one wins. Other children are ignored.
    /// </summary>
    public static void ReadBorder(BorderBase element, Border border)
    {
        if (element.b() != null && element.b().HasValueCore())
        {
            border.Style = new BorderStyleType?((BorderStyleType)element.b().a());
        }
        foreach (XmlNode child in element.ChildNodeArray())
        {
            if (child.ElementLocalName() == "color")
            {
                Color color;
                ReadColor((ColorElement)child, out color);
                border.Color = color;
            }
        }
    }

    /// <summary>
    /// The count attribute is taken from borders.Count and cast to uint before any child is
    /// written. Each non-null border is then attached as a new element before WriteCellBorder fills
    /// it.
    /// </summary>
    public static void WriteBorders(Borders borders, BordersElement element)
    {
        element.a(UIntValue.a((uint)borders.Count));
        foreach (CellBorder border in borders)
        {
            if (border != null)
            {
                BorderElement borderElement = new BorderElement();
                element.a(new XmlNode[] { borderElement });
                WriteCellBorder(border, borderElement);
            }
        }
    }

    /// <summary>
    /// The count attribute is not read. The number of entries added equals the number of border
    /// children found, each fully read and then appended in document order. Existing entries in
    /// borders stay.
    /// </summary>
    public static void ReadBorders(BordersElement element, Borders borders)
    {
        foreach (XmlNode child in element.ChildNodeArray())
        {
            if (child.ElementLocalName() == "border")
            {
                CellBorder border = new CellBorder();
                ReadCellBorder((BorderElement)child, border);
                borders.Add(border);
            }
        }
    }

    /// <summary>
    /// The bottom edge is passed as its BorderBase so that WriteBorder can write it;
    /// ReadBottomBorderElement does the same through ReadBorder.
    /// </summary>
    public static void WriteBottomBorderElement(Border border, BottomBorder2 element)
    {
        WriteBorder(border, (BorderBase)element);
    }

    public static void ReadBottomBorderElement(BottomBorder2 element, Border border)
    {
        ReadBorder((BorderBase)element, border);
    }

    /// <summary>
    /// Each attribute is written only when set. Id, Max and Min are int values cast to uint; in an
    /// unchecked context a negative value wraps, so -1 becomes 4294967295. The setters are
    /// overloaded by value type, which is why element.a and element.b are each called twice with
    /// different argument types.
    /// </summary>
    public static void WriteBreak(Break pageBreak, BreakElement element)
    {
        if (pageBreak.Id.HasValue)
        {
            element.b(UIntValue.a((uint)pageBreak.Id.Value));
        }
        if (pageBreak.ManualPageBreak.HasValue)
        {
            element.a(BoolValue.a(pageBreak.ManualPageBreak.Value));
        }
        if (pageBreak.Max.HasValue)
        {
            element.c(UIntValue.a((uint)pageBreak.Max.Value));
        }
        if (pageBreak.Min.HasValue)
        {
            element.a(UIntValue.a((uint)pageBreak.Min.Value));
        }
        if (pageBreak.PivotTablePageBreak.HasValue)
        {
            element.b(BoolValue.a(pageBreak.PivotTablePageBreak.Value));
        }
    }

    /// <summary>
    /// Reverses WriteBreak: each attribute that is present with a value is copied, and absent ones
    /// leave the model's current values. Unsigned values are cast to int, and in an unchecked
    /// context anything above 2147483647 becomes negative.
    /// </summary>
    public static void ReadBreak(BreakElement element, Break pageBreak)
    {
        if (element.c() != null && element.c().HasValueCore())
        {
            pageBreak.Id = new int?((int)element.c().a());
        }
        if (element.j() != null && element.j().HasValueCore())
        {
            pageBreak.ManualPageBreak = new bool?(element.j().a());
        }
        if (element.g() != null && element.g().HasValueCore())
        {
            pageBreak.Max = new int?((int)element.g().a());
        }
        if (element.a() != null && element.a().HasValueCore())
        {
            pageBreak.Min = new int?((int)element.a().a());
        }
        if (element.b() != null && element.b().HasValueCore())
        {
            pageBreak.PivotTablePageBreak = new bool?(element.b().a());
        }
    }

    /// <summary>
    /// No conversion happens here: the settings and node go straight to WriteAlignmentBase, and
    /// ReadReference likewise uses ReadAlignmentBase.
    /// </summary>
    public static void WriteReference(DefaultViewSettings settings, ReferenceNode node)
    {
        WriteAlignmentBase(settings, node);
    }

    public static void ReadReference(ReferenceNode node, DefaultViewSettings settings)
    {
        ReadAlignmentBase(node, settings);
    }

    /// <summary>
    /// Each option is written only when set, and every getter is called twice, once to test the
    /// value and once to read it. Title is a reference, so it is tested against null rather than
    /// HasValue, and an empty string still counts as set. Zoom is the only option here that goes
    /// through IntConverter.a.
    /// </summary>
    public static void WriteSheetProps(ViewOptions2 options, SheetPrElement element)
    {
        if (options.GetShowGridlines().HasValue)
        {
            element.d(BoolValue.a(options.GetShowGridlines().Value));
        }
        if (options.GetTitle() != null)
        {
            element.a(StringValue.a(options.GetTitle()));
        }
        if (options.GetShowHeaders().HasValue)
        {
            element.b(BoolValue.a(options.GetShowHeaders().Value));
        }
        if (options.GetWrap().HasValue)
        {
            element.c(BoolValue.a(options.GetWrap().Value));
        }
        if (options.GetLocked().HasValue)
        {
            element.a(BoolValue.a(options.GetLocked().Value));
        }
        if (options.GetZoom().HasValue)
        {
            element.a(IntConverter.a(options.GetZoom().Value));
        }
    }

    /// <summary>
    /// Each option is set through its Set method only when its attribute is present with a value.
    /// Absent attributes leave the options' current values. Zoom is read as an int directly, with
    /// no cast.
    /// </summary>
    public static void ReadSheetProps(SheetPrElement element, ViewOptions2 options)
    {
        if (element.b() != null && element.b().HasValueCore())
        {
            options.SetShowGridlines(new bool?(element.b().a()));
        }
        if (element.g() != null && element.g().HasValueCore())
        {
            options.SetTitle(element.g().a());
        }
        if (element.j() != null && element.j().HasValueCore())
        {
            options.SetShowHeaders(new bool?(element.j().a()));
        }
        if (element.n() != null && element.n().HasValueCore())
        {
            options.SetWrap(new bool?(element.n().a()));
        }
        if (element.a() != null && element.a().HasValueCore())
        {
            options.SetLocked(new bool?(element.a().a()));
        }
        if (element.c() != null && element.c().HasValueCore())
        {
            options.SetZoom(new int?(element.c().a()));
        }
    }

    /// <summary>
    /// No child element is created when the holder has no options, so an unset options object
    /// leaves nothing in the output.
    /// </summary>
    public static void WriteSheetPr(ViewHolder holder, SheetPrParent parent)
    {
        if (holder.GetOptions() != null)
        {
            SheetPrElement element = new SheetPrElement();
            parent.a(new XmlNode[] { element });
            WriteSheetProps(holder.GetOptions(), element);
        }
    }

    /// <summary>
    /// Only children whose local name is "c" are read. Each match replaces the holder's options
    /// with a new ViewOptions2 before filling it, so values from an earlier match are discarded and
    /// only the last survives. If no child matches, the holder's options are not touched.
    /// </summary>
    public static void ReadSheetPr(SheetPrParent parent, ViewHolder holder)
    {
        foreach (XmlNode child in parent.ChildNodeArray())
        {
            if (child.ElementLocalName() == "c")
            {
                holder.SetOptions(new ViewOptions2());
                ReadSheetProps((SheetPrElement)child, holder.GetOptions());
            }
        }
    }

    /// <summary>
    /// Each setting is written only when set. Indent, rotation and precision are passed to
    /// UIntValue.a without a cast, and scale goes through DoubleValue2.a. The two enum settings are
    /// cast by number to PageMode and CellReferenceStyle, while ReadSheetFormat casts them back to
    /// Mode3 and BorderSet. Each pair must keep the same numeric values for a value to survive a
    /// round trip.
    /// </summary>
    public static void WriteSheetFormat(FormatOptions options, CalculationPropertiesElement element)
    {
        if (options.GetBold().HasValue)
        {
            element.c(BoolValue.a(options.GetBold().Value));
        }
        if (options.GetIndent().HasValue)
        {
            element.a(UIntValue.a(options.GetIndent().Value));
        }
        if (options.GetFillPattern().HasValue)
        {
            element.a(EnumConverter<PageMode>.b((PageMode)options.GetFillPattern().Value));
        }
        if (options.GetItalic().HasValue)
        {
            element.b(BoolValue.a(options.GetItalic().Value));
        }
        if (options.GetUnderline().HasValue)
        {
            element.f(BoolValue.a(options.GetUnderline().Value));
        }
        if (options.GetRotation().HasValue)
        {
            element.b(UIntValue.a(options.GetRotation().Value));
        }
        if (options.GetStrikethrough().HasValue)
        {
            element.a(BoolValue.a(options.GetStrikethrough().Value));
        }
        if (options.GetShrink().HasValue)
        {
            element.d(BoolValue.a(options.GetShrink().Value));
        }
        if (options.GetMerged().HasValue)
        {
            element.g(BoolValue.a(options.GetMerged().Value));
        }
        if (options.GetWrapped().HasValue)
        {
            element.e(BoolValue.a(options.GetWrapped().Value));
        }
        if (options.GetPrecision().HasValue)
        {
            element.c(UIntValue.a(options.GetPrecision().Value));
        }
        if (options.GetScale().HasValue)
        {
            element.a(DoubleValue2.a(options.GetScale().Value));
        }
        if (options.GetBorderSpec().HasValue)
        {
            element.a(EnumConverter<CellReferenceStyle>.b((CellReferenceStyle)options.GetBorderSpec().Value));
        }
    }

    /// <summary>
    /// Counterpart of WriteSheetFormat: each attribute present with a value goes to its setter, and
    /// absent attributes leave the options as they were. Unsigned and double values are passed
    /// through as read; only the two enums are cast.
    /// </summary>
    public static void ReadSheetFormat(CalculationPropertiesElement element, FormatOptions options)
    {
        if (element.a() != null && element.a().HasValueCore())
        {
            options.SetBold(new bool?(element.a().a()));
        }
        if (element.s() != null && element.s().HasValueCore())
        {
            options.SetIndent(new uint?(element.s().a()));
        }
        if (element.q() != null && element.q().HasValueCore())
        {
            options.SetFillPattern(new Mode3?((Mode3)element.q().a()));
        }
        if (element.n() != null && element.n().HasValueCore())
        {
            options.SetItalic(new bool?(element.n().a()));
        }
        if (element.u() != null && element.u().HasValueCore())
        {
            options.SetUnderline(new bool?(element.u().a()));
        }
        if (element.t() != null && element.t().HasValueCore())
        {
            options.SetRotation(new uint?(element.t().a()));
        }
        if (element.j() != null && element.j().HasValueCore())
        {
            options.SetStrikethrough(new bool?(element.j().a()));
        }
        if (element.g() != null && element.g().HasValueCore())
        {
            options.SetShrink(new bool?(element.g().a()));
        }
        if (element.r() != null && element.r().HasValueCore())
        {
            options.SetMerged(new bool?(element.r().a()));
        }
        if (element.p() != null && element.p().HasValueCore())
        {
            options.SetWrapped(new bool?(element.p().a()));
        }
        if (element.c() != null && element.c().HasValueCore())
        {
            options.SetPrecision(new uint?(element.c().a()));
        }
        if (element.b() != null && element.b().HasValueCore())
        {
            options.SetScale(new double?(element.b().a()));
        }
        if (element.o() != null && element.o().HasValueCore())
        {
            options.SetBorderSpec(new BorderSet?((BorderSet)element.o().a()));
        }
    }

    /// <summary>
    /// This overload and ReadCell below accept the context type and forward to the CellElement
    /// overloads after a cast, which throws if context is not a CellElement. ReadCell also passes
    /// exporter through unchanged.
    /// </summary>
    public static void WriteCell(Cell cell, CellContext context)
    {
        WriteCell(cell, (CellElement)context);
    }

    public static void ReadCell(CellContext context, Cell cell, SpreadsheetExporter exporter)
    {
        ReadCell((CellElement)context, cell, exporter);
    }

    /// <summary>
    /// Merges source into target: each flag and id is copied only when set, so target keeps
    /// whatever source leaves unset. Unlike CopyCellFormat, this also copies the border, fill and
    /// font parts and the format code, and it does not copy FormatId. Alignment is copied only when
    /// HasAnyValue is true, but Protection is copied whenever it is non-null, even when nothing in
    /// it is set.
    /// </summary>
    public static void CopyCellFormatOverrides(CellFormat source, CellFormat target)
    {
        if (source.ApplyAlignment.HasValue)
        {
            target.ApplyAlignment = source.ApplyAlignment;
        }
        if (source.ApplyBorder.HasValue)
        {
            target.ApplyBorder = source.ApplyBorder;
        }
        if (source.ApplyFill.HasValue)
        {
            target.ApplyFill = source.ApplyFill;
        }
        if (source.ApplyFont.HasValue)
        {
            target.ApplyFont = source.ApplyFont;
        }
        if (source.ApplyNumberFormat.HasValue)
        {
            target.ApplyNumberFormat = source.ApplyNumberFormat;
        }
        if (source.ApplyProtection.HasValue)
        {
            target.ApplyProtection = source.ApplyProtection;
        }
        if (source.PivotButton.HasValue)
        {
            target.PivotButton = source.PivotButton;
        }
        if (source.QuotePrefix.HasValue)
        {
            target.QuotePrefix = source.QuotePrefix;
        }
        // A new Alignment is assigned to target before CopyAlignment fills it, so target never
        // holds the source's Alignment instance and its previous Alignment is replaced outright.
        if (source.Alignment != null && source.Alignment.HasAnyValue())
        {
            Alignment alignment = new Alignment();
            target.Alignment = alignment;
            CopyAlignment(source.Alignment, alignment);
        }
        if (source.Protection != null)
        {
            BoolPair protection = new BoolPair();
            target.Protection = protection;
            CopyToggleFlags(source.Protection, protection);
        }
        if (source.BorderId.HasValue)
        {
            target.BorderId = source.BorderId;
        }
        // The parts are tested through their fields and copied into the object that target.Border
        // returns, not into a newly assigned one, so the merge adds to whatever that object
        // already holds. Fill and font below work the same way.
        if (source.borderPart != null)
        {
            CopyBorderPart(source.borderPart, target.Border);
        }
        if (source.FillId.HasValue)
        {
            target.FillId = source.FillId;
        }
        if (source.fillPart != null)
        {
            CopyFillPart(source.fillPart, target.Fill);
        }
        if (source.FontId.HasValue)
        {
            target.FontId = source.FontId;
        }
        if (source.fontPart != null)
        {
            CopyFontPart(source.fontPart, target.Font);
        }
        if (source.NumberFormatId.HasValue)
        {
            target.NumberFormatId = source.NumberFormatId;
        }
        // The presence of the numbering format part is the condition, but the value copied is
        // FormatCode, assigned as is without the HasValue guard used for the other members.
        if (source.numberingFormatPart != null)
        {
            target.FormatCode = source.FormatCode;
        }
    }

    /// <summary>
    /// This wrapper and the two below add nothing; they forward to CopyFont, CopyFill and
    /// CopyCellBorder unchanged.
    /// </summary>
    private static void CopyFontPart(Font source, Font target)
    {
        CopyFont(source, target);
    }

    private static void CopyFillPart(Fill source, Fill target)
    {
        CopyFill(source, target);
    }

    private static void CopyBorderPart(CellBorder source, CellBorder target)
    {
        CopyCellBorder(source, target);
    }

    /// <summary>
    /// Uses the same merge rule as CopyCellFormatOverrides for flags and ids, and also copies
    /// FormatId. It leaves the border, fill and font parts and the format code untouched, so of
    /// those only BorderId, FillId, FontId and NumberFormatId are carried over.
    /// </summary>
    public static void CopyCellFormat(CellFormat source, CellFormat target)
    {
        if (source.ApplyAlignment.HasValue)
        {
            target.ApplyAlignment = source.ApplyAlignment;
        }
        if (source.ApplyBorder.HasValue)
        {
            target.ApplyBorder = source.ApplyBorder;
        }
        if (source.ApplyFill.HasValue)
        {
            target.ApplyFill = source.ApplyFill;
        }
        if (source.ApplyFont.HasValue)
        {
            target.ApplyFont = source.ApplyFont;
        }
        if (source.ApplyNumberFormat.HasValue)
        {
            target.ApplyNumberFormat = source.ApplyNumberFormat;
        }
        if (source.ApplyProtection.HasValue)
        {
            target.ApplyProtection = source.ApplyProtection;
        }
        if (source.BorderId.HasValue)
        {
            target.BorderId = source.BorderId;
        }
        if (source.FillId.HasValue)
        {
            target.FillId = source.FillId;
        }
        if (source.FontId.HasValue)
        {
            target.FontId = source.FontId;
        }
        if (source.FormatId.HasValue)
        {
            target.FormatId = source.FormatId;
        }
        if (source.NumberFormatId.HasValue)
        {
            target.NumberFormatId = source.NumberFormatId;
        }
        if (source.PivotButton.HasValue)
        {
            target.PivotButton = source.PivotButton;
        }
        if (source.QuotePrefix.HasValue)
        {
            target.QuotePrefix = source.QuotePrefix;
        }
        // As in CopyCellFormatOverrides, a set Alignment and a non-null Protection each replace
        // the target's object with a new one that is filled from source.
        if (source.Alignment != null && source.Alignment.HasAnyValue())
        {
            Alignment alignment = new Alignment();
            target.Alignment = alignment;
            CopyAlignment(source.Alignment, alignment);
        }
        if (source.Protection != null)
        {
            BoolPair protection = new BoolPair();
            target.Protection = protection;
            CopyToggleFlags(source.Protection, protection);
        }
    }
}
