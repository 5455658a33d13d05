/*
 * Converts spreadsheet model objects to and from their XML element objects, using paired static
 * Write and Read methods for OLE items and objects, authors, the style sheet, tables and their
 * columns, shape layouts and the workbook. Each Write method copies every property that is set
 * (non-null) onto an attribute of the target element. For each nested model object it then creates
 * a fresh child element, passes it to the parent and fills it with the matching Write method, so
 * one top-level call writes a whole tree by recursion. Each Read method does the reverse: it
 * copies only attributes that exist and hold a value, then walks the element's child nodes by
 * local name, building a new model object for each recognised child and filling it with the
 * matching Read method. Children with unrecognised names are skipped without error; the Read side
 * accepts children in any order, while the Write side emits them in the fixed order of its calls.
 */
using Valrozo.Documents.Spreadsheets;

partial class SheetXmlConverter
{
    #region 要素とオブジェクトの変換

    /// <summary>
    /// Writes one oleItem child per entry, in list order; null entries produce no element, so a
    /// list of three entries with one null yields two children. Each new element is passed to the
    /// container's a before the WorkbookProtection overload that takes a FlagEntry fills its
    /// attributes.
    /// </summary>
    public static void WriteOleItems(FlagEntryList 要素列, ElementContainer オブジェクト)
    {
        foreach(FlagEntry init in 要素列)
            if(init != null)
            {
                var _要素0 = new OleItemElement();

                オブジェクト.a(_要素0);
                WriteWorkbookProtection(init, _要素0);
            }
    }

    /// <summary>
    /// Only children whose local name is oleItem become entries. Each is read into a new FlagEntry
    /// and appended, so document order is kept. The cast expects every node with that name to be an
    /// OleItemElement; a node of another type with that name throws InvalidCastException.
    /// </summary>
    public static void ReadOleItems(ElementContainer 要素, FlagEntryList オブジェクト)
    {
        foreach(XmlNode init in 要素.ChildNodeArray())
            switch(init.ElementLocalName())
            {
            case "oleItem":

                var _要素1 = new FlagEntry();

                ReadWorkbookProtection((OleItemElement)init, _要素1);
                オブジェクト.Add(_要素1);
                break;
            }
    }

    /// <summary>
    /// Each nullable property of the cell record is written only when it has a value, so an unset
    /// property leaves its attribute absent rather than writing a default.
    /// </summary>
    public static void WriteOleObject(CellRecord 要素, OleObjectElement オブジェクト)
    {
        if(要素.IsMerged != null)
            オブジェクト.a(BoolValue.a(要素.IsMerged.Value));

        if(要素.HorizontalAlign != null)
            オブジェクト.a(EnumConverter<DrawAspect>.b(要素.HorizontalAlign.Value));

        if(要素.Address != null)
            オブジェクト.c(StringValue.a(要素.Address));

        if(要素.Formula != null)
            オブジェクト.b(StringValue.a(要素.Formula));

        // An enum cast keeps the underlying number, so VerticalAlign maps to whichever
        // OleUpdateMode member has the same numeric value.
        if(要素.VerticalAlign != null)
            オブジェクト.a(EnumConverter<OleUpdateMode>.b((OleUpdateMode)要素.VerticalAlign.Value));

        if(要素.Format != null)
            オブジェクト.a(StringValue.a(要素.Format));

        if(要素.Index != null)
            オブジェクト.a(UIntValue.a(要素.Index.Value));

        // Options becomes an objectPr child only when set; ReadOleObject looks for that child name
        // to restore it.
        if(要素.Options != null)
        {
            var _要素 = new ObjectProperties();

            オブジェクト.a(_要素);
            WriteSheetProperties(要素.Options, _要素);
        }
    }

    /// <summary>
    /// Each attribute getter is checked for null and then for HasValueCore, so an attribute that is
    /// absent or holds no value leaves the record's property as it was.
    /// </summary>
    public static void ReadOleObject(OleObjectElement 要素, CellRecord オブジェクト)
    {
        if(要素.a() != null && 要素.a().HasValueCore())
            オブジェクト.IsMerged = new bool?(要素.a().a());

        if(要素.c() != null && 要素.c().HasValueCore())
            オブジェクト.HorizontalAlign = new DrawAspect?(要素.c().a());

        if(要素.p() != null && 要素.p().HasValueCore())
            オブジェクト.Address = 要素.p().a();

        if(要素.n() != null && 要素.n().HasValueCore())
            オブジェクト.Formula = 要素.n().a();

        // The stored value is cast to Toggle3 by its underlying number, reversing the cast to
        // OleUpdateMode in WriteOleObject.
        if(要素.o() != null && 要素.o().HasValueCore())
            オブジェクト.VerticalAlign = new Toggle3?((Toggle3)要素.o().a());

        if(要素.g() != null && 要素.g().HasValueCore())
            オブジェクト.Format = 要素.g().a();

        if(要素.j() != null && 要素.j().HasValueCore())
            オブジェクト.Index = new uint?(要素.j().a());

        // Every objectPr child replaces Options with a fresh SheetOptions, so if several appear
        // only the last one's values survive; children with other names are ignored.
        foreach(XmlNode init in 要素.ChildNodeArray())
            if(init.ElementLocalName() == "objectPr")
            {
                オブジェクト.Options = new SheetOptions();
                ReadSheetProperties((ObjectProperties)init, オブジェクト.Options);
            }
    }

    /// <summary>
    /// Writes one oleObject child per non-null record, in list order, passing each new element to
    /// the container before WriteOleObject fills it.
    /// </summary>
    public static void WriteOleObjects(CellRecordList 要素, OleObjectsElement オブジェクト)
    {
        foreach(CellRecord init in 要素)
            if(init != null)
            {
                var _要素0 = new OleObjectElement();

                オブジェクト.a(_要素0);
                WriteOleObject(init, _要素0);
            }
    }

    /// <summary>
    /// Only oleObject children are read, and each one is appended in document order. Existing
    /// entries are not cleared first, and an element with no such children leaves the list
    /// unchanged.
    /// </summary>
    public static void ReadOleObjects(OleObjectsElement 要素, CellRecordList オブジェクト)
    {
        foreach(XmlNode init in 要素.ChildNodeArray())
            if(init.ElementLocalName() == "oleObject")
            {
                var _要素1 = new CellRecord();

                ReadOleObject((OleObjectElement)init, _要素1);
                オブジェクト.Add(_要素1);
            }
    }

    /// <summary>
    /// Nothing is written when the model's a returns null, so the oleSize element is then left
    /// without that attribute.
    /// </summary>
    public static void WriteOleSize(OleSize2 要素, OleSizeElement オブジェクト)
    {
        if(要素.a() != null)
            オブジェクト.a(StringValue.a(要素.a()));
    }
    public static void ReadOleSize(OleSizeElement 要素, OleSize2 オブジェクト)
    {
        if(要素.a() != null && 要素.a().HasValueCore())
            オブジェクト.a(要素.a().a());
    }

    /// <summary>
    /// Each non-null string becomes one author child built from the string itself. Null strings are
    /// skipped, while empty strings and duplicates are written as separate authors in enumeration
    /// order.
    /// </summary>
    public static void WriteAuthors(System.Collections.Generic.IEnumerable<string> 要素, AuthorsElement オブジェクト)
    {
        foreach(string init in 要素)
            if(init != null)
            {
                var _要素 = new AuthorElement(init);

                オブジェクト.a(_要素);
            }
    }

    /// <summary>
    /// Collects the Text of each author child in document order, keeping duplicates and appending
    /// to whatever the list already holds.
    /// </summary>
    public static void ReadAuthors(AuthorsElement 要素, System.Collections.Generic.List<string> オブジェクト)
    {
        foreach(XmlNode init in 要素.ChildNodeArray())
            if(init.ElementLocalName() == "author")
            {
                var _要素0 = ((AuthorElement)init).Text;

                オブジェクト.Add(_要素0);
            }
    }

    /// <summary>
    /// Each collection-backed section is written only when its collection exists and has at least
    /// one item, so an empty fonts list produces no fonts element at all. The call order fixes the
    /// order in which children reach the style sheet: numFmts, fonts, fills, borders, cellStyleXfs,
    /// cellXfs, cellStyles, dxfs, tableStyles, colors. This is the sequence the SpreadsheetML
    /// schema gives for styleSheet.
    /// </summary>
    public static void WriteStyleSheet(Stylesheet2 要素, StyleSheetElement オブジェクト)
    {
        if(要素.d() != null)
        {
            if(要素.d().Count > 0)
            {
                var _要素 = new NumberingFormatsElement();

                オブジェクト.a(_要素);
                WriteNumberingFormats(要素.d(), _要素);
            }
        }

        if(要素.n() != null)
        {
            if(要素.n().Count > 0)
            {
                var _要素 = new FontsElement();

                オブジェクト.a(_要素);
                WriteFonts(要素.n(), _要素);
            }
        }

        if(要素.m() != null)
        {
            if(要素.m().Count > 0)
            {
                var _要素 = new FillsElement();

                オブジェクト.a(_要素);
                WriteFills(要素.m(), _要素);
            }
        }

        if(要素.h() != null)
        {
            if(要素.h().Count > 0)
            {
                var _要素 = new BordersElement();

                オブジェクト.a(_要素);
                WriteBorders(要素.h(), _要素);
            }
        }

        if(要素.b() != null)
        {
            if(要素.b().Count > 0)
            {
                var _要素 = new CellStyleFormatsElement();

                オブジェクト.a(_要素);
                WriteCellStyleFormats(要素.b(), _要素);
            }
        }

        if(要素.c() != null)
        {
            if(要素.c().Count > 0)
            {
                var _要素 = new CellFormatsCollectionElement();

                オブジェクト.a(_要素);
                WriteCellFormats(要素.c(), _要素);
            }
        }

        if(要素.g() != null)
        {
            if(要素.g().Count > 0)
            {
                var _要素 = new CellStylesCollectionElement();

                オブジェクト.a(_要素);
                WriteCellStyles(要素.g(), _要素);
            }
        }

        if(要素.l() != null)
        {
            if(要素.l().Count > 0)
            {
                var _要素 = new DifferentialFormats();

                オブジェクト.a(_要素);
                WriteDifferentialFormats(要素.l(), _要素);
            }
        }

        // Table styles and colors have no count check, unlike the sections above, so an empty but
        // non-null object still yields its element.
        if(要素.k() != null)
        {
            var _要素 = new ITableStylesReader();

            オブジェクト.a(_要素);
            WriteTableStyles(要素.k(), _要素);
        }

        if(要素.i() != null)
        {
            var _要素 = new ColorsContainer();

            オブジェクト.a(_要素);
            WriteColors(要素.i(), _要素);
        }
    }

    /// <summary>
    /// Sections are recognised by local name in any order. For each one a fresh collection is
    /// passed to the style sheet's a, and the collection then returned by the matching getter is
    /// filled. Names not listed in the switch are skipped.
    /// </summary>
    public static void ReadStyleSheet(StyleSheetElement 要素, Stylesheet2 オブジェクト)
    {
        foreach(XmlNode init in 要素.ChildNodeArray())
            switch(init.ElementLocalName())
            {
            case "borders":

                オブジェクト.a(new Borders());
                ReadBorders((BordersElement)init, オブジェクト.h());
                break;
            case "cellXfs":

                オブジェクト.a(new CellFormats());
                ReadCellFormats((CellFormatsCollectionElement)init, オブジェクト.c());
                break;
            case "cellStyleXfs":

                オブジェクト.a(new CellStyleFormats());
                ReadCellStyleFormats((CellStyleFormatsElement)init, オブジェクト.b());
                break;
            case "cellStyles":

                オブジェクト.a(new CellStyles());
                ReadCellStyles((CellStylesCollectionElement)init, オブジェクト.g());
                break;
            case "colors":

                オブジェクト.a(new Colors());
                ReadColors((ColorsContainer)init, オブジェクト.i());
                break;
            case "dxfs":

                オブジェクト.a(new CellFormatList());
                ReadDifferentialFormats((DifferentialFormats)init, オブジェクト.l());
                break;
            case "fills":

                オブジェクト.a(new Fills());
                ReadFills((FillsElement)init, オブジェクト.m());
                break;
            case "fonts":

                オブジェクト.a(new Fonts());
                ReadFonts((FontsElement)init, オブジェクト.n());
                break;
            case "numFmts":

                オブジェクト.a(new NumberingFormats());
                ReadNumberingFormats((NumberingFormatsElement)init, オブジェクト.d());
                break;
            case "tableStyles":

                オブジェクト.a(new TableStyles());
                ReadTableStyles((ITableStylesReader)init, オブジェクト.k());
                break;
            }
    }

    /// <summary>
    /// Integer IDs and counts are int? in the model and are cast to uint for the attributes. In
    /// C#'s default unchecked context a negative value wraps, so -1 becomes 4294967295, and
    /// ReadTable's cast back to int turns that into -1 again.
    /// </summary>
    public static void WriteTable(Table 要素, TableElement オブジェクト)
    {
        if(要素.BorderFormatId != null)
            オブジェクト.d(UIntValue.a((uint)要素.BorderFormatId.Value));

        if(要素.Comment != null)
            オブジェクト.c(StringValue.a(要素.Comment));

        if(要素.ConnectionId != null)
            オブジェクト.i(UIntValue.a((uint)要素.ConnectionId.Value));

        if(要素.DataCellStyle != null)
            オブジェクト.b(StringValue.a(要素.DataCellStyle));

        if(要素.DataFormatId != null)
            オブジェクト.j(UIntValue.a((uint)要素.DataFormatId.Value));

        if(要素.DisplayName != null)
            オブジェクト.e(StringValue.a(要素.DisplayName));

        if(要素.HeaderRowBorderFormatId != null)
            オブジェクト.h(UIntValue.a((uint)要素.HeaderRowBorderFormatId.Value));

        if(要素.HeaderRowCellStyle != null)
            オブジェクト.a(StringValue.a(要素.HeaderRowCellStyle));

        if(要素.HeaderRowCount != null)
            オブジェクト.e(UIntValue.a((uint)要素.HeaderRowCount.Value));

        if(要素.HeaderRowFormatId != null)
            オブジェクト.c(UIntValue.a((uint)要素.HeaderRowFormatId.Value));

        if(要素.Id != null)
            オブジェクト.a(UIntValue.a((uint)要素.Id.Value));

        if(要素.InsertRow != null)
            オブジェクト.b(BoolValue.a(要素.InsertRow.Value));

        if(要素.InsertRowShift != null)
            オブジェクト.d(BoolValue.a(要素.InsertRowShift.Value));

        if(要素.Name != null)
            オブジェクト.g(StringValue.a(要素.Name));

        if(要素.Published != null)
            オブジェクト.c(BoolValue.a(要素.Published.Value));

        if(要素.Reference != null)
            オブジェクト.d(StringValue.a(要素.Reference));

        // TableType is cast to SourceType by its underlying number, and ReadTable casts back to
        // TableType the same way, so the two enums pair up by value, not by name.
        if(要素.TableType != null)
            オブジェクト.a(EnumConverter<SourceType>.b((SourceType)要素.TableType.Value));

        if(要素.TotalsRowBorderFormatId != null)
            オブジェクト.b(UIntValue.a((uint)要素.TotalsRowBorderFormatId.Value));

        if(要素.TotalsRowCellStyle != null)
            オブジェクト.f(StringValue.a(要素.TotalsRowCellStyle));

        if(要素.TotalsRowCount != null)
            オブジェクト.g(UIntValue.a((uint)要素.TotalsRowCount.Value));

        if(要素.TotalsRowFormatId != null)
            オブジェクト.f(UIntValue.a((uint)要素.TotalsRowFormatId.Value));

        if(要素.TotalsRowShown != null)
            オブジェクト.a(BoolValue.a(要素.TotalsRowShown.Value));

        // Child elements follow the attributes in the order autoFilter, sortState, tableColumns,
        // tableStyleInfo, which matches the table element's schema sequence; each is created only
        // when its model object is set.
        if(要素.AutoFilter != null)
        {
            var _要素0 = new AutoFilterElement();

            オブジェクト.a(_要素0);
            WriteAutoFilter(要素.AutoFilter, _要素0);
        }

        if(要素.SortState != null)
        {
            var _要素1 = new SortStateElement();

            オブジェクト.a(_要素1);
            WriteSortState(要素.SortState, _要素1);
        }

        if(要素.TableColumns != null)
        {
            var _要素2 = new TableColumnsElement();

            オブジェクト.a(_要素2);
            WriteTableColumns(要素.TableColumns, _要素2);
        }

        if(要素.TableStyleInfo != null)
        {
            var _要素3 = new ITableStyleInfoWriter();

            オブジェクト.a(_要素3);
            WriteTableStyleInfo(要素.TableStyleInfo, _要素3);
        }
    }

    /// <summary>
    /// Attributes that are present with a value overwrite the table's properties, and absent ones
    /// leave them untouched. Unsigned values are cast to int, so a value above 2147483647 becomes
    /// negative: for example, 4294967295 reads as -1.
    /// </summary>
    public static void ReadTable(TableElement 要素, Table オブジェクト)
    {
        if(要素.v() != null && 要素.v().HasValueCore())
            オブジェクト.BorderFormatId = new int?((int)要素.v().a());

        if(要素.t() != null && 要素.t().HasValueCore())
            オブジェクト.Comment = 要素.t().a();

        if(要素.c() != null && 要素.c().HasValueCore())
            オブジェクト.ConnectionId = new int?((int)要素.c().a());

        if(要素.r() != null && 要素.r().HasValueCore())
            オブジェクト.DataCellStyle = 要素.r().a();

        if(要素.aa() != null && 要素.aa().HasValueCore())
            オブジェクト.DataFormatId = new int?((int)要素.aa().a());

        if(要素.y() != null && 要素.y().HasValueCore())
            オブジェクト.DisplayName = 要素.y().a();

        if(要素.p() != null && 要素.p().HasValueCore())
            オブジェクト.HeaderRowBorderFormatId = new int?((int)要素.p().a());

        if(要素.ab() != null && 要素.ab().HasValueCore())
            オブジェクト.HeaderRowCellStyle = 要素.ab().a();

        if(要素.z() != null && 要素.z().HasValueCore())
            オブジェクト.HeaderRowCount = new int?((int)要素.z().a());

        if(要素.ah() != null && 要素.ah().HasValueCore())
            オブジェクト.HeaderRowFormatId = new int?((int)要素.ah().a());

        if(要素.s() != null && 要素.s().HasValueCore())
            オブジェクト.Id = new int?((int)要素.s().a());

        if(要素.g() != null && 要素.g().HasValueCore())
            オブジェクト.InsertRow = new bool?(要素.g().a());

        if(要素.ad() != null && 要素.ad().HasValueCore())
            オブジェクト.InsertRowShift = new bool?(要素.ad().a());

        if(要素.ae() != null && 要素.ae().HasValueCore())
            オブジェクト.Name = 要素.ae().a();

        if(要素.x() != null && 要素.x().HasValueCore())
            オブジェクト.Published = new bool?(要素.x().a());

        if(要素.u() != null && 要素.u().HasValueCore())
            オブジェクト.Reference = 要素.u().a();

        if(要素.o() != null && 要素.o().HasValueCore())
            オブジェクト.TableType = new TableType?((TableType)要素.o().a());

        if(要素.q() != null && 要素.q().HasValueCore())
            オブジェクト.TotalsRowBorderFormatId = new int?((int)要素.q().a());

        if(要素.ac() != null && 要素.ac().HasValueCore())
            オブジェクト.TotalsRowCellStyle = 要素.ac().a();

        if(要素.n() != null && 要素.n().HasValueCore())
            オブジェクト.TotalsRowCount = new int?((int)要素.n().a());

        if(要素.w() != null && 要素.w().HasValueCore())
            オブジェクト.TotalsRowFormatId = new int?((int)要素.w().a());

        if(要素.af() != null && 要素.af().HasValueCore())
            オブジェクト.TotalsRowShown = new bool?(要素.af().a());

        // Child elements are matched by local name in any order. Each recognised child replaces
        // the corresponding property with a new object before it is read, so a repeated child
        // keeps only its last occurrence.
        foreach(XmlNode init in 要素.ChildNodeArray())
            switch(init.ElementLocalName())
            {
            case "autoFilter":

                オブジェクト.AutoFilter = new AutoFilter();
                ReadAutoFilter((AutoFilterElement)init, オブジェクト.AutoFilter);
                break;
            case "sortState":

                オブジェクト.SortState = new SortState();
                ReadSortState((SortStateElement)init, オブジェクト.SortState);
                break;
            case "tableColumns":

                オブジェクト.TableColumns = new TableColumns();
                ReadTableColumns((TableColumnsElement)init, オブジェクト.TableColumns);
                break;
            case "tableStyleInfo":

                オブジェクト.TableStyleInfo = new TableStyleInfo();
                ReadTableStyleInfo((ITableStyleInfoWriter)init, オブジェクト.TableStyleInfo);
                break;
            }
    }

    /// <summary>
    /// Mirrors WriteTable for a single column. Each set property becomes an attribute, numeric IDs
    /// are cast from int to uint with the same wrap-around for negatives, and TotalsRowFunction is
    /// cast to SubtotalFunction by underlying value.
    /// </summary>
    public static void WriteTableColumn(TableColumn 要素, TableColumnElement オブジェクト)
    {
        if(要素.DataCellStyle != null)
            オブジェクト.b(StringValue.a(要素.DataCellStyle));

        if(要素.DataFormatId != null)
            オブジェクト.b(UIntValue.a((uint)要素.DataFormatId.Value));

        if(要素.HeaderRowCellStyle != null)
            オブジェクト.a(StringValue.a(要素.HeaderRowCellStyle));

        if(要素.HeaderRowDifferentialFormattingId != null)
            オブジェクト.d(UIntValue.a((uint)要素.HeaderRowDifferentialFormattingId.Value));

        if(要素.Id != null)
            オブジェクト.c(UIntValue.a((uint)要素.Id.Value));

        if(要素.Name != null)
            オブジェクト.f(StringValue.a(要素.Name));

        if(要素.QueryTableFieldId != null)
            オブジェクト.e(UIntValue.a((uint)要素.QueryTableFieldId.Value));

        if(要素.TotalsRowCellStyle != null)
            オブジェクト.e(StringValue.a(要素.TotalsRowCellStyle));

        if(要素.TotalsRowDifferentialFormattingId != null)
            オブジェクト.a(UIntValue.a((uint)要素.TotalsRowDifferentialFormattingId.Value));

        if(要素.TotalsRowFunction != null)
            オブジェクト.a(EnumConverter<SubtotalFunction>.b((SubtotalFunction)要素.TotalsRowFunction.Value));

        if(要素.TotalsRowLabel != null)
            オブジェクト.d(StringValue.a(要素.TotalsRowLabel));

        if(要素.UniqueName != null)
            オブジェクト.c(StringValue.a(要素.UniqueName));
    }

    /// <summary>
    /// Reads only attributes that exist and hold a value. The unsigned IDs come back as int and
    /// TotalsRowFunction as TotalsRowFunctionType, both by numeric cast, reversing
    /// WriteTableColumn.
    /// </summary>
    public static void ReadTableColumn(TableColumnElement 要素, TableColumn オブジェクト)
    {
        if(要素.c() != null && 要素.c().HasValueCore())
            オブジェクト.DataCellStyle = 要素.c().a();

        if(要素.j() != null && 要素.j().HasValueCore())
            オブジェクト.DataFormatId = new int?((int)要素.j().a());

        if(要素.v() != null && 要素.v().HasValueCore())
            オブジェクト.HeaderRowCellStyle = 要素.v().a();

        if(要素.p() != null && 要素.p().HasValueCore())
            オブジェクト.HeaderRowDifferentialFormattingId = new int?((int)要素.p().a());

        if(要素.t() != null && 要素.t().HasValueCore())
            オブジェクト.Id = new int?((int)要素.t().a());

        if(要素.x() != null && 要素.x().HasValueCore())
            オブジェクト.Name = 要素.x().a();

        if(要素.s() != null && 要素.s().HasValueCore())
            オブジェクト.QueryTableFieldId = new int?((int)要素.s().a());

        if(要素.w() != null && 要素.w().HasValueCore())
            オブジェクト.TotalsRowCellStyle = 要素.w().a();

        if(要素.r() != null && 要素.r().HasValueCore())
            オブジェクト.TotalsRowDifferentialFormattingId = new int?((int)要素.r().a());

        if(要素.o() != null && 要素.o().HasValueCore())
            オブジェクト.TotalsRowFunction = new TotalsRowFunctionType?((TotalsRowFunctionType)要素.o().a());

        if(要素.u() != null && 要素.u().HasValueCore())
            オブジェクト.TotalsRowLabel = 要素.u().a();

        if(要素.q() != null && 要素.q().HasValueCore())
            オブジェクト.UniqueName = 要素.q().a();
    }

    /// <summary>
    /// The count attribute is set from the list's Count before any column is written; null entries
    /// are then skipped when the tableColumn children are created.
    /// </summary>
    public static void WriteTableColumns(TableColumns 要素, TableColumnsElement オブジェクト)
    {
        オブジェクト.a(UIntValue.a((uint)要素.Count));

        foreach(TableColumn init in 要素)
            if(init != null)
            {
                var _要素0 = new TableColumnElement();

                オブジェクト.a(_要素0);
                WriteTableColumn(init, _要素0);
            }
    }

    /// <summary>
    /// The count attribute is not consulted. The list grows by one per tableColumn child in
    /// document order, and other child names are ignored.
    /// </summary>
    public static void ReadTableColumns(TableColumnsElement 要素, TableColumns オブジェクト)
    {
        foreach(XmlNode init in 要素.ChildNodeArray())
            if(init.ElementLocalName() == "tableColumn")
            {
                var _要素0 = new TableColumn();

                ReadTableColumn((TableColumnElement)init, _要素0);
                オブジェクト.Add(_要素0);
            }
    }

    /// <summary>
    /// Children are passed to the root returned by GetRoot rather than to the element itself. They
    /// go in this order: the shape layout data, then one element per entry of f, then one per shape
    /// of d; each part is skipped when null.
    /// </summary>
    public static void WriteShapeLayouts(ShapeLayoutModel 要素, ShapeLayoutElement オブジェクト, ExcelWritingContext 操作文脈)
    {
        var _パート = オブジェクト.GetRoot();

        if(要素.c() != null)
        {
            var _要素 = new ShapeLayoutDataElement();

            _パート.a(_要素);
            BorderCopier.CopyRegroupRulesToWriter(要素.c(), _要素);
        }

        if(要素.f() != null)
            foreach(ServiceContext init in 要素.f())
            {
                var _要素 = new ControlWriter();

                _パート.a(_要素);
                ShapeConverter.WriteControlProperties(init, _要素);
            }

        if(要素.d() != null)
            foreach(Shape2 init in 要素.d())
            {
                var _要素 = new ExtendedTarget();

                _パート.a(_要素);
                ShapeConverter.WriteShapeProperties(init, _要素);
            }
    }

    /// <summary>
    /// Walks the children of the root from GetRoot, which is where WriteShapeLayouts places them.
    /// Shapelayout data goes into a new record passed to the model's a. Each shapetype and shape
    /// child is read into a new object and added to the list returned by f or d; those lists are
    /// used as returned and are not created here.
    /// </summary>
    public static void ReadShapeLayouts(ShapeLayoutElement 要素, ShapeLayoutModel オブジェクト, SpreadsheetExporter 操作文脈)
    {
        foreach(XmlNode init in 要素.GetRoot().ChildNodeArray())
            switch(init.ElementLocalName())
            {
            case "shapelayout":

                オブジェクト.a(new ContainerRecord());
                BorderCopier.ReadRegroupRulesFromWriter((ShapeLayoutDataElement)init, オブジェクト.c());
                break;
            case "shapetype":

                var _要素0 = new ServiceContext();

                ShapeConverter.ReadControlProperties((ControlWriter)init, _要素0);
                オブジェクト.f().Add(_要素0);
                break;
            case "shape":

                var _要素1 = new Shape2();

                ShapeConverter.ReadShapeProperties((ExtendedTarget)init, _要素1);
                オブジェクト.d().Add(_要素1);
                break;
            }
    }

    /// <summary>
    /// Children reach the workbook element in the order fileVersion, fileSharing, workbookPr,
    /// workbookProtection, bookViews, sheets, functionGroups, definedNames, calcPr, oleSize,
    /// customWorkbookViews, fileRecoveryPr, each only when its model part is set.
    /// </summary>
    public static void WriteWorkbook(Workbook 要素, WorkbookElement オブジェクト, ExcelWritingContext 操作文脈)
    {
        if(要素.FileVersion != null)
        {
            var _要素 = new FileVersionElement();

            オブジェクト.a(_要素);
            WriteFileVersion(要素.FileVersion, _要素);
        }

        if(要素.FileSharing != null)
        {
            var _要素 = new FileSharingElement();

            オブジェクト.a(_要素);
            WriteTop10(要素.FileSharing, _要素);
        }

        // workbookPr is filled from the whole workbook rather than from a single property. It is
        // attached only when its c3 returns true; otherwise it is dropped and no workbookPr
        // element appears.
        var _要素0 = new WorkbookPropertiesElement();

        WriteWorkbookProperties(要素, _要素0);

        if(_要素0.c3())
            オブジェクト.a(_要素0);

        if(要素.WorkbookProtection != null)
        {
            var _要素 = new WorkbookProtectionElement();

            オブジェクト.a(_要素);
            WriteWorkbookProtection(要素.WorkbookProtection, _要素);
        }

        if(要素.BookViews != null)
        {
            var _要素 = new BookViewsElement();

            オブジェクト.a(_要素);
            WriteBookViews(要素.BookViews, _要素);
        }

        if(要素.SheetList != null)
        {
            var _要素 = new ParentElement3();

            オブジェクト.a(_要素);
            WriteSheetElements(要素.SheetList, _要素);
        }

        if(要素.FunctionGroups != null)
        {
            var _要素 = new FunctionGroupsElement();

            オブジェクト.a(_要素);
            WriteFunctionGroups(要素.FunctionGroups, _要素);
        }

        // Defined names are the one section here that also needs at least one entry, so an empty
        // collection writes no definedNames element.
        if(要素.DefinedNames != null && 要素.DefinedNames.Count > 0)
        {
            var _要素 = new DefinedNamesElement();

            オブジェクト.a(_要素);
            WriteDefinedNames(要素.DefinedNames, _要素);
        }

        if(要素.CalculationProperties != null)
        {
            var _要素 = new CalculationPropertiesElement();

            オブジェクト.a(_要素);
            WriteSheetFormat(要素.CalculationProperties, _要素);
        }

        if(要素.OleSize != null)
        {
            var _要素 = new OleSizeElement();

            オブジェクト.a(_要素);
            WriteOleSize(要素.OleSize, _要素);
        }

        if(要素.CustomWorkbookViews != null)
        {
            var _要素 = new CustomWorkbookViewsElement();

            オブジェクト.a(_要素);
            WriteWorkbookViews(要素.CustomWorkbookViews, _要素);
        }

        if(要素.FileRecoveryProperties != null)
        {
            var _要素 = new FileRecoveryPropertiesElement();

            オブジェクト.a(_要素);
            WriteFilterFlags(要素.FileRecoveryProperties, _要素);
        }
    }

    /// <summary>
    /// Child names are matched in any order. Each recognised section replaces the workbook's
    /// property with a fresh object before reading into it, so a repeated section keeps only its
    /// last occurrence. The pairings of element and model type, such as fileSharing with
    /// FormatSettings through ReadTop10, mirror those in WriteWorkbook and must change together.
    /// </summary>
    public static void ReadWorkbook(WorkbookElement 要素, Workbook オブジェクト, SpreadsheetExporter 操作文脈)
    {
        foreach(XmlNode init in 要素.ChildNodeArray())
            switch(init.ElementLocalName())
            {
            case "fileRecoveryPr":

                オブジェクト.FileRecoveryProperties = new FontStyle2();
                ReadFilterFlags((FileRecoveryPropertiesElement)init, オブジェクト.FileRecoveryProperties);
                break;
            case "bookViews":

                オブジェクト.BookViews = new BookViews();
                ReadBookViews((BookViewsElement)init, オブジェクト.BookViews);
                break;
            case "calcPr":

                オブジェクト.CalculationProperties = new FormatOptions();
                ReadSheetFormat((CalculationPropertiesElement)init, オブジェクト.CalculationProperties);
                break;
            case "customWorkbookViews":

                オブジェクト.CustomWorkbookViews = new ObjectOptionsList();
                ReadWorkbookViews((CustomWorkbookViewsElement)init, オブジェクト.CustomWorkbookViews);
                break;
            case "definedNames":

                オブジェクト.DefinedNames = new DefinedNames();
                ReadDefinedNames((DefinedNamesElement)init, オブジェクト.DefinedNames);
                break;
            case "fileSharing":

                オブジェクト.FileSharing = new FormatSettings();
                ReadTop10((FileSharingElement)init, オブジェクト.FileSharing);
                break;
            case "fileVersion":

                オブジェクト.FileVersion = new FileVersion();
                ReadFileVersion((FileVersionElement)init, オブジェクト.FileVersion);
                break;
            case "functionGroups":

                オブジェクト.FunctionGroups = new NoteList();
                ReadFunctionGroups((FunctionGroupsElement)init, オブジェクト.FunctionGroups);
                break;
            case "oleSize":

                オブジェクト.OleSize = new OleSize2();
                ReadOleSize((OleSizeElement)init, オブジェクト.OleSize);
                break;
            case "sheets":

                オブジェクト.SheetList = new SheetElementList();
                ReadSheetElements((ParentElement3)init, オブジェクト.SheetList);
                break;
            // workbookPr has no object of its own; its attributes are read straight onto the
            // workbook, matching WriteWorkbookProperties, which also takes the whole workbook.
            case "workbookPr":

                ReadWorkbookProperties((WorkbookPropertiesElement)init, オブジェクト);
                break;
            case "workbookProtection":

                オブジェクト.WorkbookProtection = new WorkbookProtection();
                ReadWorkbookProtection((WorkbookProtectionElement)init, オブジェクト.WorkbookProtection);
                break;
            }
    }
    #endregion
}
