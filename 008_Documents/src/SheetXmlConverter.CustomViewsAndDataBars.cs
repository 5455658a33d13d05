/*
 * Converts spreadsheet model objects to and from their XML element wrappers for custom sheet
 * views, custom workbook views, custom filters, custom properties, data bars, data consolidation
 * and conditional-format value objects. Each Write method copies every model member that is not
 * null onto an attribute of the target element. It then creates child elements and appends or
 * attaches each one to the target before a helper fills it. Each Read method copies an attribute
 * back only when its wrapper exists and reports a value, then walks the child elements and picks
 * them out by local name. The collection methods wrap the per-item ones: writers skip null items
 * and readers skip unrecognized element names. Enum values cross between the XML and model enums
 * by numeric cast, and the methods keep no state beyond the objects passed in.
 */
using Selection2 = Valrozo.Documents.Spreadsheets.SheetSelection;
using Valrozo.Documents.Spreadsheets;
internal partial class SheetXmlConverter {
  /// <summary>
  /// Copies the three attributes of a cfvo element onto a model value object. Each attribute is
  /// applied only when its wrapper is non-null and HasValue is true, so an absent attribute leaves
  /// the target's existing value untouched. The Type value crosses by numeric cast, so the XML enum
  /// and ConditionalFormatValueObjectType must share underlying numbers for the meaning to survive.
  /// </summary>
  public static void ReadConditionalFormatValue(ConditionalFormatValueElement source, Valrozo.Documents.Spreadsheets.ConditionalFormatValueObject target) {
    if (source.GreaterThanOrEqual() != null && source.GreaterThanOrEqual().HasValue()) {
      target.GreaterThanOrEqual = new System.Nullable<bool>(source.GreaterThanOrEqual().GetValue());
    }
    if (source.Type() != null && source.Type().HasValue()) {
      target.Type = new System.Nullable<Valrozo.Documents.Spreadsheets.ConditionalFormatValueObjectType>((Valrozo.Documents.Spreadsheets.ConditionalFormatValueObjectType) source.Type().GetValue());
    }
    if (source.Val() != null && source.Val().HasValue()) {
      target.Value = source.Val().GetValue();
    }
  }
  /// <summary>
  /// Writes one model filter as a customFilter element. The operator is cast numerically to
  /// ComparisonOperator3 and then turned into its XML form by EnumConverter, and the value text is
  /// written as given. A null operator or value simply leaves that attribute off the element.
  /// </summary>
  public static void WriteCustomFilter(FilterColumnModel source, CustomFilterElement target) {
    if (source.Operator() != null) {
      target.SetOperator(EnumConverter<ComparisonOperator3>.FromEnum((ComparisonOperator3) source.Operator().Value));
    }
    if (source.Value() != null) {
      target.SetVal(StringValue.FromString(source.Value()));
    }
  }
  /// <summary>
  /// Mirror of WriteCustomFilter. The operator comes back through a numeric cast to
  /// FilterOperatorType, and the val attribute becomes the filter value. Missing attributes leave
  /// the target as it was.
  /// </summary>
  public static void ReadCustomFilter(CustomFilterElement source, FilterColumnModel target) {
    if (source.Operator() != null && source.Operator().HasValue()) {
      target.SetOperator(new System.Nullable<Valrozo.Documents.Spreadsheets.FilterOperatorType>((Valrozo.Documents.Spreadsheets.FilterOperatorType) source.Operator().GetValue()));
    }
    if (source.Val() != null && source.Val().HasValue()) {
      target.SetValue(source.Val().GetValue());
    }
  }
  /// <summary>
  /// The list's active flag becomes the element's and attribute, followed by one customFilter child
  /// per non-null item in enumeration order. For example, a list holding [a, null, b] yields two
  /// children, for a then b.
  /// </summary>
  public static void WriteFilterList(QueryList source, CustomFiltersElement target) {
    if (source.GetActive() != null) {
      target.SetAnd(BoolValue.FromBool(source.GetActive().Value));
    }
    foreach (FilterColumnModel item in source) {
      if (item != null) {
        CustomFilterElement filterElement = new CustomFilterElement();
        // The child is attached before its attributes are written, so if WriteCustomFilter throws,
        // the target keeps a partly filled element.
        target.Append(new XmlNode[] { filterElement });
        WriteCustomFilter(item, filterElement);
      }
    }
  }
  /// <summary>
  /// Rebuilds a filter list from the element's children in document order, passing each new filter
  /// to target.Add after it is read. Children with any other local name are skipped. A node named
  /// customFilter that is not a CustomFilterElement makes the cast throw InvalidCastException.
  /// </summary>
  public static void ReadFilterList(CustomFiltersElement source, QueryList target) {
    if (source.And() != null && source.And().HasValue()) {
      target.SetActive(new System.Nullable<bool>(source.And().GetValue()));
    }
    foreach (XmlNode item in source.GetChildElements()) {
      string text = item.GetLocalName();
      if (text != null && text == "customFilter") {
        FilterColumnModel filter = new FilterColumnModel();
        ReadCustomFilter((CustomFilterElement) item, filter);
        target.Add(filter);
      }
    }
  }
  /// <summary>
  /// Writes each non-null entry as a customPr child, in enumeration order; null entries add
  /// nothing.
  /// </summary>
  public static void WriteCustomProperties(EntryList source, CustomPropertiesElement target) {
    foreach (NamedEntry item in source) {
      if (item != null) {
        CustomPropertyElement propertyElement = new CustomPropertyElement();
        target.Append(new XmlNode[] { propertyElement });
        WriteCustomProperty(item, propertyElement);
      }
    }
  }
  /// <summary>
  /// Only customPr children are read. Each one becomes a new entry passed to target.Add, and no
  /// check for repeated names is made here.
  /// </summary>
  public static void ReadCustomProperties(CustomPropertiesElement source, EntryList target) {
    foreach (XmlNode item in source.GetChildElements()) {
      string text = item.GetLocalName();
      if (text != null && text == "customPr") {
        NamedEntry entry = new NamedEntry();
        ReadCustomProperty((CustomPropertyElement) item, entry);
        target.Add(entry);
      }
    }
  }
  /// <summary>
  /// The entry key maps to the name attribute and the entry value to the id attribute, and
  /// ReadCustomProperty uses the same pairing. For example, key "Author" with value "rId3" is
  /// written as name="Author" id="rId3" and read back the same way.
  /// </summary>
  public static void WriteCustomProperty(NamedEntry source, CustomPropertyElement target) {
    if (source.GetKey() != null) {
      target.SetName(StringValue.FromString(source.GetKey()));
    }
    if (source.GetValue() != null) {
      target.SetId(StringValue.FromString(source.GetValue()));
    }
  }
  public static void ReadCustomProperty(CustomPropertyElement source, NamedEntry target) {
    if (source.Name() != null && source.Name().HasValue()) {
      target.SetKey(source.Name().GetValue());
    }
    if (source.Id() != null && source.Id().HasValue()) {
      target.SetValue(source.Id().GetValue());
    }
  }
  /// <summary>
  /// Writes a custom sheet view in two phases. First every option that is set becomes an attribute.
  /// Then child elements are created in a fixed sequence: pane, selection, rowBreaks, colBreaks,
  /// pageMargins, printOptions, pageSetup, headerFooter, autoFilter. ReadCustomSheetView matches
  /// children by name, so reading does not depend on this sequence.
  /// </summary>
  public static void WriteCustomSheetView(WorksheetOptions source, CustomSheetViewElement target) {
    if (source.ZoomScale() != null) {
      target.SetScale(UIntValue.FromUInt(source.ZoomScale().Value));
    }
    if (source.ShowGridLines() != null) {
      target.SetShowGridLines(BoolValue.FromBool(source.ShowGridLines().Value));
    }
    if (source.ShowRowColHeaders() != null) {
      target.SetShowRowColHeaders(BoolValue.FromBool(source.ShowRowColHeaders().Value));
    }
    if (source.ShowFormulas() != null) {
      target.SetShowFormulas(BoolValue.FromBool(source.ShowFormulas().Value));
    }
    if (source.ViewId() != null) {
      // Format "B" writes the GUID as 32 hex digits in hyphenated groups inside braces, shaped
      // like {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}, and ReadCustomSheetView parses that text back
      // with the Guid string constructor.
      target.SetViewGuid(StringValue.FromString(source.ViewId().Value.ToString("B")));
    }
    if (source.ShowRuler() != null) {
      target.SetShowRuler(BoolValue.FromBool(source.ShowRuler().Value));
    }
    if (source.ShowZeros() != null) {
      target.SetShowZeros(BoolValue.FromBool(source.ShowZeros().Value));
    }
    if (source.RightToLeft() != null) {
      target.SetRightToLeft(BoolValue.FromBool(source.RightToLeft().Value));
    }
    if (source.TabSelected() != null) {
      target.SetTabSelected(BoolValue.FromBool(source.TabSelected().Value));
    }
    if (source.ZoomScaleNormal() != null) {
      target.SetZoomScaleNormal(UIntValue.FromUInt(source.ZoomScaleNormal().Value));
    }
    if (source.ShowOutlineSymbols() != null) {
      target.SetShowOutlineSymbols(BoolValue.FromBool(source.ShowOutlineSymbols().Value));
    }
    if (source.ShowWhiteSpace() != null) {
      target.SetShowWhiteSpace(BoolValue.FromBool(source.ShowWhiteSpace().Value));
    }
    if (source.ShowPageBreaks() != null) {
      target.SetShowPageBreaks(BoolValue.FromBool(source.ShowPageBreaks().Value));
    }
    if (source.ShowGuides() != null) {
      target.SetShowGuides(BoolValue.FromBool(source.ShowGuides().Value));
    }
    if (source.Protected() != null) {
      target.SetProtected(BoolValue.FromBool(source.Protected().Value));
    }
    if (source.Published() != null) {
      target.SetPublished(BoolValue.FromBool(source.Published().Value));
    }
    if (source.SheetState() != null) {
      // The sheet state is cast numerically to Visibility2 before EnumConverter produces the XML
      // value; the reader casts back to SheetStateType the same way.
      target.SetState(EnumConverter<Visibility2>.FromEnum((Visibility2) source.SheetState().Value));
    }
    if (source.SheetName() != null) {
      target.SetSheetName(StringValue.FromString(source.SheetName()));
    }
    if (source.ViewMode() != null) {
      // The view mode crosses to ViewType by numeric cast, and ReadCustomSheetView casts it back
      // to SheetViewType.
      target.SetView(EnumConverter<ViewType>.FromEnum((ViewType) source.ViewMode().Value));
    }
    if (source.Visible() != null) {
      target.SetVisible(BoolValue.FromBool(source.Visible().Value));
    }
    // From here on, each non-null sub-object gets a fresh element that is attached with SetChild
    // and then filled by its own Write helper; null sub-objects produce no element.
    if (source.FrozenPane() != null) {
      PaneElement paneElement = new PaneElement();
      target.SetChild(paneElement);
      WritePane(source.FrozenPane(), paneElement);
    }
    if (source.Selection() != null) {
      SelectionElement selectionElement = new SelectionElement();
      target.SetChild(selectionElement);
      // The selection is written by WriteSheetView, and ReadCustomSheetView reads it back with
      // ReadSheetView.
      WriteSheetView(source.Selection(), selectionElement);
    }
    if (source.RowBreaks() != null) {
      RowBreaksElement rowBreaksElement = new RowBreaksElement();
      target.SetChild(rowBreaksElement);
      WritePageBreaks(source.RowBreaks(), rowBreaksElement);
    }
    if (source.ColumnBreaks() != null) {
      ColBreaksElement colBreaksElement = new ColBreaksElement();
      target.SetChild(colBreaksElement);
      WritePageBreaks(source.ColumnBreaks(), colBreaksElement);
    }
    // Margins and PageLayout are properties rather than accessor methods, but they follow the same
    // rule: skipped when null.
    if (source.Margins != null) {
      PageMarginsElement2 marginsElement = new PageMarginsElement2();
      target.SetChild(marginsElement);
      WritePageMargins(source.Margins, marginsElement);
    }
    if (source.PrintSettings() != null) {
      PrintOptionsElement printOptionsElement = new PrintOptionsElement();
      target.SetChild(printOptionsElement);
      WritePrintOptions(source.PrintSettings(), printOptionsElement);
    }
    if (source.PageLayout != null) {
      PageSetupElement pageSetupElement = new PageSetupElement();
      target.SetChild(pageSetupElement);
      WritePageSetup(source.PageLayout, pageSetupElement);
    }
    if (source.HeaderAndFooter() != null) {
      HeaderFooterElement headerFooterElement = new HeaderFooterElement();
      target.SetChild(headerFooterElement);
      WriteHeaderFooter(source.HeaderAndFooter(), headerFooterElement);
    }
    if (source.AutoFilter() != null) {
      AutoFilterElement autoFilterElement = new AutoFilterElement();
      target.SetChild(autoFilterElement);
      WriteAutoFilter(source.AutoFilter(), autoFilterElement);
    }
  }
  /// <summary>
  /// Reads a custom sheet view into worksheet options. Attributes are applied only when present, so
  /// absent ones keep whatever the target already holds. After the attributes, child elements are
  /// dispatched by local name, and any unrecognized name falls through the switch and is ignored.
  /// </summary>
  public static void ReadCustomSheetView(CustomSheetViewElement source, WorksheetOptions target) {
    if (source.Scale() != null && source.Scale().HasValue()) {
      target.SetZoomScale(new System.Nullable<uint>(source.Scale().GetValue()));
    }
    if (source.ShowGridLines() != null && source.ShowGridLines().HasValue()) {
      target.SetShowGridLines(new System.Nullable<bool>(source.ShowGridLines().GetValue()));
    }
    if (source.ShowRowColHeaders() != null && source.ShowRowColHeaders().HasValue()) {
      target.SetShowRowColHeaders(new System.Nullable<bool>(source.ShowRowColHeaders().GetValue()));
    }
    if (source.ShowFormulas() != null && source.ShowFormulas().HasValue()) {
      target.SetShowFormulas(new System.Nullable<bool>(source.ShowFormulas().GetValue()));
    }
    if (source.ViewGuid() != null && source.ViewGuid().HasValue()) {
      // The Guid string constructor accepts the braced form written by WriteCustomSheetView as
      // well as the other standard layouts. Text it cannot parse throws FormatException, which
      // leaves the attributes above already applied and the rest of the view unread.
      target.SetViewId(new System.Nullable<System.Guid>(new System.Guid(source.ViewGuid().GetValue())));
    }
    if (source.ShowRuler() != null && source.ShowRuler().HasValue()) {
      target.SetShowRuler(new System.Nullable<bool>(source.ShowRuler().GetValue()));
    }
    if (source.ShowZeros() != null && source.ShowZeros().HasValue()) {
      target.SetShowZeros(new System.Nullable<bool>(source.ShowZeros().GetValue()));
    }
    if (source.RightToLeft() != null && source.RightToLeft().HasValue()) {
      target.SetRightToLeft(new System.Nullable<bool>(source.RightToLeft().GetValue()));
    }
    if (source.TabSelected() != null && source.TabSelected().HasValue()) {
      target.SetTabSelected(new System.Nullable<bool>(source.TabSelected().GetValue()));
    }
    if (source.ZoomScaleNormal() != null && source.ZoomScaleNormal().HasValue()) {
      target.SetZoomScaleNormal(new System.Nullable<uint>(source.ZoomScaleNormal().GetValue()));
    }
    if (source.ShowOutlineSymbols() != null && source.ShowOutlineSymbols().HasValue()) {
      target.SetShowOutlineSymbols(new System.Nullable<bool>(source.ShowOutlineSymbols().GetValue()));
    }
    if (source.ShowWhiteSpace() != null && source.ShowWhiteSpace().HasValue()) {
      target.SetShowWhiteSpace(new System.Nullable<bool>(source.ShowWhiteSpace().GetValue()));
    }
    if (source.ShowPageBreaks() != null && source.ShowPageBreaks().HasValue()) {
      target.SetShowPageBreaks(new System.Nullable<bool>(source.ShowPageBreaks().GetValue()));
    }
    if (source.ShowGuides() != null && source.ShowGuides().HasValue()) {
      target.SetShowGuides(new System.Nullable<bool>(source.ShowGuides().GetValue()));
    }
    if (source.Protected() != null && source.Protected().HasValue()) {
      target.SetProtected(new System.Nullable<bool>(source.Protected().GetValue()));
    }
    if (source.Published() != null && source.Published().HasValue()) {
      target.SetPublished(new System.Nullable<bool>(source.Published().GetValue()));
    }
    if (source.State() != null && source.State().HasValue()) {
      // State and View cross into SheetStateType and SheetViewType by numeric cast, the inverse of
      // the casts on the write side.
      target.SetSheetState(new System.Nullable<Valrozo.Documents.Spreadsheets.SheetStateType>((Valrozo.Documents.Spreadsheets.SheetStateType) source.State().GetValue()));
    }
    if (source.SheetName() != null && source.SheetName().HasValue()) {
      target.SetSheetName(source.SheetName().GetValue());
    }
    if (source.View() != null && source.View().HasValue()) {
      target.SetViewMode(new System.Nullable<Valrozo.Documents.Spreadsheets.SheetViewType>((Valrozo.Documents.Spreadsheets.SheetViewType) source.View().GetValue()));
    }
    if (source.Visible() != null && source.Visible().HasValue()) {
      target.SetVisible(new System.Nullable<bool>(source.Visible().GetValue()));
    }
    // For each recognized child, a new empty model object is stored on the target first, and the
    // matching helper then receives it back through the target's getter. If the XML repeats a
    // child such as pane, each occurrence replaces the previous object, so the last one wins.
    foreach (XmlNode item in source.GetChildElements()) {
      string text = item.GetLocalName();
      // A node with a null local name skips the switch entirely.
      if (text != null)      switch (text) {

      case "autoFilter":
        target.SetAutoFilter(new Valrozo.Documents.Spreadsheets.AutoFilter());
        ReadAutoFilter((AutoFilterElement) item, target.AutoFilter());
        break;

      case "colBreaks":
        target.SetColumnBreaks(new Valrozo.Documents.Spreadsheets.PageBreaks());
        ReadPageBreaks((ColBreaksElement) item, target.ColumnBreaks());
        break;

      case "headerFooter":
        target.SetHeaderAndFooter(new Valrozo.Documents.Spreadsheets.HeaderFooter());
        ApplyHeaderFooter((HeaderFooterElement) item, target.HeaderAndFooter());
        break;

      case "pageMargins":
        target.Margins = new Valrozo.Documents.Spreadsheets.PageMargins();
        ReadPageMargins((PageMarginsElement2) item, target.Margins);
        break;

      case "pageSetup":
        target.PageLayout = new Valrozo.Documents.Spreadsheets.PageSetup();
        ReadPageSetup((PageSetupElement) item, target.PageLayout);
        break;

      case "pane":
        target.SetFrozenPane(new Valrozo.Documents.Spreadsheets.Pane());
        ReadPane((PaneElement) item, target.FrozenPane());
        break;

      case "printOptions":
        target.SetPrintSettings(new Valrozo.Documents.Spreadsheets.PrintOptions());
        ReadPrintOptions((PrintOptionsElement) item, target.PrintSettings());
        break;

      case "rowBreaks":
        target.SetRowBreaks(new Valrozo.Documents.Spreadsheets.PageBreaks());
        ReadPageBreaks((RowBreaksElement) item, target.RowBreaks());
        break;

      case "selection":
        // Selection2 is the alias for SheetSelection declared at the top of the file.
        target.SetSelection(new Selection2());
        ReadSheetView((SelectionElement) item, target.Selection());
        break;      }

    }
  }
  /// <summary>
  /// Writes each non-null options object as a customSheetView child, in enumeration order.
  /// </summary>
  public static void WriteCustomSheetViews(WorksheetOptionsList source, CustomSheetViewsElement target) {
    foreach (WorksheetOptions item in source) {
      if (item != null) {
        CustomSheetViewElement viewElement = new CustomSheetViewElement();
        target.Append(new XmlNode[] { viewElement });
        WriteCustomSheetView(item, viewElement);
      }
    }
  }
  /// <summary>
  /// Each customSheetView child is read fully into a new WorksheetOptions before target.Add is
  /// called. A view whose reading throws, for example on a malformed GUID, is therefore never
  /// added.
  /// </summary>
  public static void ReadCustomSheetViews(CustomSheetViewsElement source, WorksheetOptionsList target) {
    foreach (XmlNode item in source.GetChildElements()) {
      string text = item.GetLocalName();
      if (text != null && text == "customSheetView") {
        WorksheetOptions options = new WorksheetOptions();
        ReadCustomSheetView((CustomSheetViewElement) item, options);
        target.Add(options);
      }
    }
  }
  /// <summary>
  /// Writes a custom workbook view as attributes only, with no child elements. Index, RowIndex,
  /// ColumnIndex, FirstRow and LastRow are written as unsigned values, while Offset and Size are
  /// written as signed ones through IntConverter. As elsewhere, a null model value leaves its
  /// attribute off.
  /// </summary>
  public static void WriteWorkbookView(ObjectOptions source, WorkbookViewElement target) {
    if (source.Index() != null) {
      target.SetIndex(UIntValue.FromUInt(source.Index().Value));
    }
    if (source.Locked() != null) {
      target.SetLocked(BoolValue.FromBool(source.Locked().Value));
    }
    if (source.Hidden() != null) {
      target.SetHidden(BoolValue.FromBool(source.Hidden().Value));
    }
    if (source.Identifier() != null) {
      // The identifier uses the same braced "B" GUID format as the sheet view's GUID, so
      // ReadWorkbookView can parse it with the Guid string constructor.
      target.SetIdentifier(StringValue.FromString(source.Identifier().Value.ToString("B")));
    }
    if (source.Printable() != null) {
      target.SetPrintable(BoolValue.FromBool(source.Printable().Value));
    }
    if (source.Visible() != null) {
      target.SetVisible(BoolValue.FromBool(source.Visible().Value));
    }
    if (source.AutoFill() != null) {
      target.SetAutoFill(BoolValue.FromBool(source.AutoFill().Value));
    }
    if (source.RowIndex() != null) {
      target.SetRowIndex(UIntValue.FromUInt(source.RowIndex().Value));
    }
    if (source.Resizable() != null) {
      target.SetResizable(BoolValue.FromBool(source.Resizable().Value));
    }
    if (source.Caption() != null) {
      target.SetCaption(StringValue.FromString(source.Caption()));
    }
    if (source.Selectable() != null) {
      target.SetSelectable(BoolValue.FromBool(source.Selectable().Value));
    }
    if (source.Movable() != null) {
      target.SetMovable(BoolValue.FromBool(source.Movable().Value));
    }
    if (source.Anchor() != null) {
      // Anchor is cast numerically to CommentsDisplay and DisplayType to PlaceholderShow.
      // ReadWorkbookView casts them back to ObjectAnchor and ObjectDisplayType, so each pair must
      // agree on underlying numbers.
      target.SetAnchor(EnumConverter<CommentsDisplay>.FromEnum((CommentsDisplay) source.Anchor().Value));
    }
    if (source.Filled() != null) {
      target.SetFilled(BoolValue.FromBool(source.Filled().Value));
    }
    if (source.Editable() != null) {
      target.SetEditable(BoolValue.FromBool(source.Editable().Value));
    }
    if (source.DisplayType() != null) {
      target.SetDisplayType(EnumConverter<PlaceholderShow>.FromEnum((PlaceholderShow) source.DisplayType().Value));
    }
    if (source.Enabled() != null) {
      target.SetEnabled(BoolValue.FromBool(source.Enabled().Value));
    }
    if (source.Printed() != null) {
      target.SetPrinted(BoolValue.FromBool(source.Printed().Value));
    }
    if (source.Fixed() != null) {
      target.SetFixed(BoolValue.FromBool(source.Fixed().Value));
    }
    if (source.ColumnIndex() != null) {
      target.SetColumnIndex(UIntValue.FromUInt(source.ColumnIndex().Value));
    }
    if (source.FirstRow() != null) {
      target.SetFirstRow(UIntValue.FromUInt(source.FirstRow().Value));
    }
    if (source.LastRow() != null) {
      target.SetLastRow(UIntValue.FromUInt(source.LastRow().Value));
    }
    if (source.Offset() != null) {
      target.SetOffset(IntConverter.FromInt(source.Offset().Value));
    }
    if (source.Size() != null) {
      target.SetSize(IntConverter.FromInt(source.Size().Value));
    }
  }
  /// <summary>
  /// Mirror of WriteWorkbookView: each attribute that is present is wrapped in a nullable and
  /// passed to the matching setter, and absent attributes leave the target unchanged.
  /// </summary>
  public static void ReadWorkbookView(WorkbookViewElement source, ObjectOptions target) {
    if (source.Index() != null && source.Index().HasValue()) {
      target.SetIndex(new System.Nullable<uint>(source.Index().GetValue()));
    }
    if (source.Locked() != null && source.Locked().HasValue()) {
      target.SetLocked(new System.Nullable<bool>(source.Locked().GetValue()));
    }
    if (source.Hidden() != null && source.Hidden().HasValue()) {
      target.SetHidden(new System.Nullable<bool>(source.Hidden().GetValue()));
    }
    if (source.Identifier() != null && source.Identifier().HasValue()) {
      // Text that the Guid constructor cannot parse throws FormatException here, after the index,
      // locked and hidden values have already been set on the target.
      target.SetIdentifier(new System.Nullable<System.Guid>(new System.Guid(source.Identifier().GetValue())));
    }
    if (source.Printable() != null && source.Printable().HasValue()) {
      target.SetPrintable(new System.Nullable<bool>(source.Printable().GetValue()));
    }
    if (source.Visible() != null && source.Visible().HasValue()) {
      target.SetVisible(new System.Nullable<bool>(source.Visible().GetValue()));
    }
    if (source.AutoFill() != null && source.AutoFill().HasValue()) {
      target.SetAutoFill(new System.Nullable<bool>(source.AutoFill().GetValue()));
    }
    if (source.RowIndex() != null && source.RowIndex().HasValue()) {
      target.SetRowIndex(new System.Nullable<uint>(source.RowIndex().GetValue()));
    }
    if (source.Resizable() != null && source.Resizable().HasValue()) {
      target.SetResizable(new System.Nullable<bool>(source.Resizable().GetValue()));
    }
    if (source.Caption() != null && source.Caption().HasValue()) {
      target.SetCaption(source.Caption().GetValue());
    }
    if (source.Selectable() != null && source.Selectable().HasValue()) {
      target.SetSelectable(new System.Nullable<bool>(source.Selectable().GetValue()));
    }
    if (source.Movable() != null && source.Movable().HasValue()) {
      target.SetMovable(new System.Nullable<bool>(source.Movable().GetValue()));
    }
    if (source.Anchor() != null && source.Anchor().HasValue()) {
      // Anchor and DisplayType come back through numeric casts into the model enums, reversing the
      // casts in WriteWorkbookView.
      target.SetAnchor(new System.Nullable<ObjectAnchor>((ObjectAnchor) source.Anchor().GetValue()));
    }
    if (source.Filled() != null && source.Filled().HasValue()) {
      target.SetFilled(new System.Nullable<bool>(source.Filled().GetValue()));
    }
    if (source.Editable() != null && source.Editable().HasValue()) {
      target.SetEditable(new System.Nullable<bool>(source.Editable().GetValue()));
    }
    if (source.DisplayType() != null && source.DisplayType().HasValue()) {
      target.SetDisplayType(new System.Nullable<Valrozo.Documents.Spreadsheets.ObjectDisplayType>((Valrozo.Documents.Spreadsheets.ObjectDisplayType) source.DisplayType().GetValue()));
    }
    if (source.Enabled() != null && source.Enabled().HasValue()) {
      target.SetEnabled(new System.Nullable<bool>(source.Enabled().GetValue()));
    }
    if (source.Printed() != null && source.Printed().HasValue()) {
      target.SetPrinted(new System.Nullable<bool>(source.Printed().GetValue()));
    }
    if (source.Fixed() != null && source.Fixed().HasValue()) {
      target.SetFixed(new System.Nullable<bool>(source.Fixed().GetValue()));
    }
    if (source.ColumnIndex() != null && source.ColumnIndex().HasValue()) {
      target.SetColumnIndex(new System.Nullable<uint>(source.ColumnIndex().GetValue()));
    }
    if (source.FirstRow() != null && source.FirstRow().HasValue()) {
      target.SetFirstRow(new System.Nullable<uint>(source.FirstRow().GetValue()));
    }
    if (source.LastRow() != null && source.LastRow().HasValue()) {
      target.SetLastRow(new System.Nullable<uint>(source.LastRow().GetValue()));
    }
    if (source.Offset() != null && source.Offset().HasValue()) {
      target.SetOffset(new System.Nullable<int>(source.Offset().GetValue()));
    }
    if (source.Size() != null && source.Size().HasValue()) {
      target.SetSize(new System.Nullable<int>(source.Size().GetValue()));
    }
  }
  /// <summary>
  /// Writes each non-null options object as a workbook view child, in enumeration order.
  /// </summary>
  public static void WriteWorkbookViews(ObjectOptionsList source, CustomWorkbookViewsElement target) {
    foreach (ObjectOptions item in source) {
      if (item != null) {
        WorkbookViewElement viewElement = new WorkbookViewElement();
        target.Append(new XmlNode[] { viewElement });
        WriteWorkbookView(item, viewElement);
      }
    }
  }
  /// <summary>
  /// Only customWorkbookView children are read. Each is filled completely before it is passed to
  /// target.Add, and other names are skipped.
  /// </summary>
  public static void ReadWorkbookViews(CustomWorkbookViewsElement source, ObjectOptionsList target) {
    foreach (XmlNode item in source.GetChildElements()) {
      string text = item.GetLocalName();
      if (text != null && text == "customWorkbookView") {
        ObjectOptions options = new ObjectOptions();
        ReadWorkbookView((WorkbookViewElement) item, options);
        target.Add(options);
      }
    }
  }
  /// <summary>
  /// Writes a data bar's length and show-value attributes. Then comes one cfvo child per value
  /// object in list order, and the color element last, so the XML order is cfvo, cfvo, ..., color.
  /// </summary>
  public static void WriteDataBar(Valrozo.Documents.Spreadsheets.DataBar source, DataBarElement target) {
    if (source.MaxLength != null) {
      // The model lengths are ints cast to uint for the attribute; a value such as 90 keeps its
      // number both ways.
      target.SetMaxLength(UIntValue.FromUInt((uint) source.MaxLength.Value));
    }
    if (source.MinLength != null) {
      target.SetMinLength(UIntValue.FromUInt((uint) source.MinLength.Value));
    }
    if (source.ShowValue != null) {
      target.SetShowValue(BoolValue.FromBool(source.ShowValue.Value));
    }
    // A null or empty value-object list writes no cfvo children at all.
    if (source.ConditionalFormatValueObjects != null && source.ConditionalFormatValueObjects.Count > 0) {
      foreach (Valrozo.Documents.Spreadsheets.ConditionalFormatValueObject item in source.ConditionalFormatValueObjects) {
        ConditionalFormatValueElement valueElement = new ConditionalFormatValueElement();
        target.Append(new XmlNode[] { valueElement });
        WriteValueObject(item, valueElement);
      }
    }
    if (source.Color != null) {
      ColorElement colorElement = new ColorElement();
      target.Append(new XmlNode[] { colorElement });
      WriteColor(source.Color, colorElement);
    }
  }
  /// <summary>
  /// Reads a data bar. The length attributes are cast back to int, and the children are dispatched
  /// by local name: cfvo entries append value objects in document order, a color sets the bar
  /// color, and other names are ignored.
  /// </summary>
  public static void ReadDataBar(DataBarElement source, Valrozo.Documents.Spreadsheets.DataBar target) {
    if (source.MaxLength() != null && source.MaxLength().HasValue()) {
      target.MaxLength = new System.Nullable<int>((int) source.MaxLength().GetValue());
    }
    if (source.MinLength() != null && source.MinLength().HasValue()) {
      target.MinLength = new System.Nullable<int>((int) source.MinLength().GetValue());
    }
    if (source.ShowValue() != null && source.ShowValue().HasValue()) {
      target.ShowValue = new System.Nullable<bool>(source.ShowValue().GetValue());
    }
    foreach (XmlNode item in source.GetChildElements()) {
      string text;
      if ((text = item.GetLocalName()) != null)      switch (text) {

      case "cfvo":
        Valrozo.Documents.Spreadsheets.ConditionalFormatValueObject valueObject;
        valueObject = new Valrozo.Documents.Spreadsheets.ConditionalFormatValueObject();
        // The value object is added to the list before it is filled, so it stays in the list even
        // if ReadConditionalFormatValue throws partway. This step relies on the target's
        // ConditionalFormatValueObjects collection already existing.
        target.ConditionalFormatValueObjects.Add(valueObject);
        ReadConditionalFormatValue((ConditionalFormatValueElement) item, valueObject);
        break;

      case "color":
        Valrozo.Documents.Spreadsheets.Color color;
        // ReadColor hands the result back through an out parameter. If the XML holds several color
        // children, the last one read is the one left on the target.
        ReadColor((ColorElement) item, out color);
        target.Color = color;
        break;      }

    }
  }
  /// <summary>
  /// Writes the consolidation settings. The function is cast numerically to AggregateFunction2 and
  /// passed through EnumConverter, the four label and link flags are written when set, and the data
  /// references go into a single dataRefs child.
  /// </summary>
  public static void WriteDataConsolidate(Valrozo.Documents.Spreadsheets.DataConsolidate source, DataConsolidateElement target) {
    if (source.Function != null) {
      target.SetFunction(EnumConverter<AggregateFunction2>.FromEnum((AggregateFunction2) source.Function.Value));
    }
    if (source.LeftLabels != null) {
      target.SetLeftLabels(BoolValue.FromBool(source.LeftLabels.Value));
    }
    if (source.Link != null) {
      target.SetLink(BoolValue.FromBool(source.Link.Value));
    }
    if (source.StartLabels != null) {
      target.SetStartLabels(BoolValue.FromBool(source.StartLabels.Value));
    }
    if (source.TopLabels != null) {
      target.SetTopLabels(BoolValue.FromBool(source.TopLabels.Value));
    }
    if (source.DataReferences != null) {
      DataReferencesElement referencesElement = new DataReferencesElement();
      target.SetChild(referencesElement);
      WriteDataReferences(source.DataReferences, referencesElement);
    }
  }
  /// <summary>
  /// Mirror of WriteDataConsolidate. The function is cast back to DataConsolidateFunctionType, and
  /// present flags are copied.
  /// </summary>
  public static void ReadDataConsolidate(DataConsolidateElement source, Valrozo.Documents.Spreadsheets.DataConsolidate target) {
    if (source.Function() != null && source.Function().HasValue()) {
      target.Function = new System.Nullable<Valrozo.Documents.Spreadsheets.DataConsolidateFunctionType>((Valrozo.Documents.Spreadsheets.DataConsolidateFunctionType) source.Function().GetValue());
    }
    if (source.LeftLabels() != null && source.LeftLabels().HasValue()) {
      target.LeftLabels = new System.Nullable<bool>(source.LeftLabels().GetValue());
    }
    if (source.Link() != null && source.Link().HasValue()) {
      target.Link = new System.Nullable<bool>(source.Link().GetValue());
    }
    if (source.StartLabels() != null && source.StartLabels().HasValue()) {
      target.StartLabels = new System.Nullable<bool>(source.StartLabels().GetValue());
    }
    if (source.TopLabels() != null && source.TopLabels().HasValue()) {
      target.TopLabels = new System.Nullable<bool>(source.TopLabels().GetValue());
    }
    foreach (XmlNode item in source.GetChildElements()) {
      string text = item.GetLocalName();
      // Each dataRefs child creates a new DataReferences object on the target, so if the XML holds
      // more than one, only the last is kept.
      if (text != null && text == "dataRefs") {
        target.DataReferences = new Valrozo.Documents.Spreadsheets.DataReferences();
        ReadDataReferences((DataReferencesElement) item, target.DataReferences);
      }
    }
  }
  /// <summary>
  /// Copies the four string members of a data reference to same-named attributes; null members are
  /// left off.
  /// </summary>
  public static void WriteDataReference(Valrozo.Documents.Spreadsheets.DataReference source, DataReferenceElement target) {
    if (source.Id != null) {
      target.SetId(StringValue.FromString(source.Id));
    }
    if (source.Name != null) {
      target.SetName(StringValue.FromString(source.Name));
    }
    if (source.Reference != null) {
      target.SetReference(StringValue.FromString(source.Reference));
    }
    if (source.Sheet != null) {
      target.SetSheet(StringValue.FromString(source.Sheet));
    }
  }
  /// <summary>
  /// Reads the four attributes back. Any attribute that is absent leaves the target's current
  /// member as it was.
  /// </summary>
  public static void ReadDataReference(DataReferenceElement source, Valrozo.Documents.Spreadsheets.DataReference target) {
    if (source.Id() != null && source.Id().HasValue()) {
      target.Id = source.Id().GetValue();
    }
    if (source.Name() != null && source.Name().HasValue()) {
      target.Name = source.Name().GetValue();
    }
    if (source.Reference() != null && source.Reference().HasValue()) {
      target.Reference = source.Reference().GetValue();
    }
    if (source.Sheet() != null && source.Sheet().HasValue()) {
      target.Sheet = source.Sheet().GetValue();
    }
  }
  public static void WriteDataReferences(Valrozo.Documents.Spreadsheets.DataReferences source, DataReferencesElement target) {
    // The count attribute is taken from the collection's Count before the children are written.
    // ReadDataReferences never reads count; it rebuilds the collection from the dataRef children
    // alone.
    target.SetCount(UIntValue.FromUInt((uint) source.Count));
    foreach (Valrozo.Documents.Spreadsheets.DataReference item in source) {
      if (item != null) {
        DataReferenceElement referenceElement = new DataReferenceElement();
        target.Append(new XmlNode[] { referenceElement });
        WriteDataReference(item, referenceElement);
      }
    }
  }
  /// <summary>
  /// Only dataRef children are read. Each becomes a new DataReference that is filled and then
  /// passed to target.Add, in document order.
  /// </summary>
  public static void ReadDataReferences(DataReferencesElement source, Valrozo.Documents.Spreadsheets.DataReferences target) {
    foreach (XmlNode item in source.GetChildElements()) {
      string text = item.GetLocalName();
      if (text != null && text == "dataRef") {
        Valrozo.Documents.Spreadsheets.DataReference reference = new Valrozo.Documents.Spreadsheets.DataReference();
        ReadDataReference((DataReferenceElement) item, reference);
        target.Add(reference);
      }
    }
  }
}
