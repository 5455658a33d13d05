/*
 * Represents one defined name: a MetadataRecord holds its key, its flags, its scope in Extra (0
 * for the workbook, sheet index plus one for a sheet) and its formula as a token array. Every
 * constructor resolves the owning Worksheet or Document2 from the parent through ResolveOwners,
 * then sets the name, the scope and the formula or record. Most CellRange members call
 * GetReferencedRange, which re-parses the stored formula on each call, and forward to the range it
 * returns, so they always act on the current formula. Changing the formula, the tokens or the
 * index raises RangeChanged with the old and new index.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;

[DefaultMember("Item")]
internal partial class CellFormula : ProxyWrapper, INamedItem, IRangeEvents, IActivatable, CellRange, IColumnProvider, IValueConverter {
    /// <summary>
    /// Событие срабатывает при изменении индекса.
    /// </summary>
    /// <param name="sender">Экземпляр текущего объекта.</param>
    /// <param name="e">Параметры события.</param>
    internal delegate void ChangeHandler(object sender, TileEventArgs e);

    /// <summary>
    /// Characters accepted in a name besides letters and digits; IsValidName tests each character
    /// of a candidate name against this array with Array.IndexOf.
    /// </summary>
    private readonly char[] allowedNameChars = new char[6] { '_', '?', '\\', '¹', '.', '#' };

    /// <summary>
    /// Возникает при изменении индекса текущего имени.
    /// </summary>
    public event ChangeHandler RangeChanged;

    /// <summary>
    /// Lets code that holds the name only as IRangeEvents subscribe to RangeChanged.
    /// </summary>
    void IRangeEvents.AddChanged(ChangeHandler value) {
        RangeChanged += value;
    }
    /// <summary>
    /// Lets code that holds the name only as IRangeEvents unsubscribe from RangeChanged.
    /// </summary>
    void IRangeEvents.RemoveChanged(ChangeHandler value) {
        RangeChanged -= value;
    }

    /// <summary>
    /// Never null once a constructor finishes: ResolveOwners either sets it, taking it from the
    /// worksheet when there is one, or throws.
    /// </summary>
    private Document2 document;
    /// <summary>
    /// Position in the definitions block; -1 until a constructor or SetIndex supplies one.
    /// GetTokens, Delete and the change events use it.
    /// </summary>
    private int index = -1;
    /// <summary>
    /// Holds the name key, the built-in, function and hidden flags, the scope in Extra, and the
    /// formula tokens in Items.
    /// </summary>
    private MetadataRecord record;
    /// <summary>
    /// Set only when the parent resolves to a Worksheet. Formulas are then parsed against this
    /// sheet, and the name is treated as sheet-local in Delete, SetName and GetScopeName.
    /// </summary>
    private Worksheet worksheet;

    public CellFormula(OwnerContext eventWrapper, object parent)
        : base(eventWrapper, parent) {
        // Starts with an empty DefinedName record, so GetFormula has a token array to read before
        // any formula is set.
        record = (MetadataRecord)RecordFactory2.Create(RecordKind2.DefinedName);
        ResolveOwners();
    }

    /// <summary>
    /// Инициализирует новый экземпляр <see cref="CellFormula"/> класса.
    /// </summary>
    /// <param name="eventWrapper">Родительский контейнер.</param>
    /// <param name="parent">Родительский элемент.</param>
    /// <param name="record">Запись определения имени.</param>
    public CellFormula(OwnerContext eventWrapper, object parent, MetadataRecord record)
        : this(eventWrapper, parent, record, -1) {
    }

    /// <summary>
    /// Инициализирует новый экземпляр <see cref="CellFormula"/> класса.
    /// </summary>
    /// <param name="eventWrapper">Родительский контейнер.</param>
    /// <param name="parent">Родительский элемент.</param>
    /// <param name="record">Запись определения имени.</param>
    /// <param name="index">Индекс имени в блоке определений.</param>
    public CellFormula(OwnerContext eventWrapper, object parent, MetadataRecord record, int index)
        : base(eventWrapper, parent) {
        // Index is stored before the record so that the whole state is in place once construction
        // returns.
        this.index = index;
        ResolveOwners();
        // SetRecord stores the result of data.Clone() and not the caller's object.
        SetRecord(record);
    }

    /// <summary>
    /// Инициализирует новый экземпляр <see cref="CellFormula"/> класса.
    /// </summary>
    /// <param name="eventWrapper">Родительский контейнер.</param>
    /// <param name="parent">Родительский элемент.</param>
    /// <param name="value">Имя.</param>
    /// <param name="index">Индекс имени в блоке определений.</param>
    public CellFormula(OwnerContext eventWrapper, object parent, string value, int index)
        : this(eventWrapper, parent, value, index, false) {
    }

    /// <summary>
    /// Инициализирует новый экземпляр <see cref="CellFormula"/> класса.
    /// </summary>
    /// <param name="eventWrapper">Родительский контейнер.</param>
    /// <param name="parent">Родительский элемент.</param>
    /// <param name="value">Имя.</param>
    /// <param name="range">Диапазон, на который ссылается имя.</param>
    /// <param name="index">Индекс имени в блоке определений.</param>
    public CellFormula(OwnerContext eventWrapper, object parent, string value, CellRange range, int index)
        : this(eventWrapper, parent, value, range, index, false) {
    }

    /// <summary>
    /// Инициализирует новый экземпляр <see cref="CellFormula"/> класса.
    /// </summary>
    /// <param name="eventWrapper">Родительский контейнер.</param>
    /// <param name="parent">Родительский элемент.</param>
    /// <param name="value">Имя.</param>
    /// <param name="index">Индекс имени в блоке определений.</param>
    /// <param name="isLocal">Признак того, что имя принадлежит листу.</param>
    public CellFormula(OwnerContext eventWrapper, object parent, string value, int index, bool isLocal)
        : this(eventWrapper, parent) {
        // The chained two-argument constructor has already created the record and resolved the
        // owners, so SetName can reach the document's name table and SetLocalScope can read the
        // worksheet's sheet index.
        this.index = index;
        SetName(value);
        SetLocalScope(isLocal);
    }

    /// <summary>
    /// Инициализирует новый экземпляр <see cref="CellFormula"/> класса.
    /// </summary>
    /// <param name="eventWrapper">Родительский контейнер.</param>
    /// <param name="parent">Родительский элемент.</param>
    /// <param name="value">Имя.</param>
    /// <param name="range">Диапазон, на который ссылается имя.</param>
    /// <param name="index">Индекс имени в блоке определений.</param>
    /// <param name="isLocal">Признак того, что имя принадлежит листу.</param>
    public CellFormula(OwnerContext eventWrapper, object parent, string value, CellRange range, int index, bool isLocal)
        : this(eventWrapper, parent) {
        this.index = index;
        // Replaces the record built by the chained constructor with a fresh one before scope, name
        // and range are written to it.
        record = (MetadataRecord)RecordFactory2.Create(RecordKind2.DefinedName);
        // SetLocalScope with true reads worksheet.GetSheetIndex(), so a sheet-local name needs a
        // worksheet parent.
        SetLocalScope(isLocal);
        ResolveOwners();
        SetName(value);
        SetRange(range);
    }

    /// <summary>
    /// Инициализирует новый экземпляр <see cref="CellFormula"/> класса.
    /// </summary>
    /// <param name="eventWrapper">Родительский контейнер.</param>
    /// <param name="parent">Родительский элемент.</param>
    /// <param name="value">Имя.</param>
    /// <param name="range">Адрес диапазона, на который ссылается имя.</param>
    /// <param name="index">Индекс имени в блоке определений.</param>
    /// <param name="isLocal">Признак того, что имя принадлежит листу.</param>
    public CellFormula(OwnerContext eventWrapper, object parent, string value, string range, int index, bool isLocal)
        : this(eventWrapper, parent) {
        this.index = index;
        record = (MetadataRecord)RecordFactory2.Create(RecordKind2.DefinedName);
        SetLocalScope(isLocal);
        ResolveOwners();
        SetName(value);
        // A worksheet-owned name parses the address text against its own sheet. A workbook-level
        // name must carry a sheet prefix in the text so the target sheet can be found by name.
        if (worksheet != null) {
            SetRange(worksheet.ParseExpression(range));
            return;
        }
        // SplitSheetReference takes the text by ref, so a copy is passed and the range argument
        // itself stays as given.
        string reference = range;
        string sheetName = CellRange2.SplitSheetReference(ref reference);
        // When there is no prefix, or the named sheet does not exist, no range is set and the
        // formula stays empty.
        Worksheet sheet = sheetName != null ? document.GetWorksheets().FindByName(sheetName) : null;
        if (sheet != null)
            SetRange(sheet.ParseExpression(reference));
    }

    /// <summary>
    /// This member and the forwarding members below re-parse the name's formula through
    /// GetReferencedRange on each call and hand the call to the resulting range.
    /// </summary>
    public CellRange Copy() {
        return GetReferencedRange().Copy();
    }

    public CommentCore AddComment() {
        return GetReferencedRange().AddComment();
    }

    public void ClearContents() {
        GetReferencedRange().ClearContents();
    }

    public void ClearFormats() {
        GetReferencedRange().ClearFormats();
    }

    /// <summary>
    /// Рисует рамку вокруг диапазона.
    /// </summary>
    public void ClearComments() {
        // Applies a border of BorderStyle.Style1 through ApplyBorder(border), which fills in
        // Alignment2.Index64 as the line style.
        ApplyBorder(BorderStyle.Style1);
    }

    /// <summary>
    /// Устанавливает рамку для диапазона.
    /// </summary>
    /// <param name="border">Положение линии рамки.</param>
    public void ApplyBorder(BorderStyle border) {
        // Alignment2.Index64 is the line style used whenever the caller passes none.
        ApplyBorder(border, Alignment2.Index64);
    }

    /// <summary>
    /// Устанавливает стиль рамки для диапазона.
    /// </summary>
    /// <param name="border">Положение линии рамки.</param>
    /// <param name="lineStyle">Стиль линии рамки.</param>
    public void ApplyBorder(BorderStyle border, Alignment2 lineStyle) {
        // The border is applied to the range the formula currently resolves to, not stored on the
        // name.
        GetReferencedRange().ApplyBorder(border, lineStyle);
    }

    /// <summary>
    /// Устанавливает рамку для диапазона по цвету.
    /// </summary>
    /// <param name="border">Положение линии рамки.</param>
    /// <param name="color">Цвет рамки.</param>
    public void ApplyBorder(BorderStyle border, Color color) {
        // The document maps the colour to an Alignment2 line style, and the overload that takes a
        // line style then applies it.
        Alignment2 size = document.GetLineStyle(color);
        ApplyBorder(border, size);
    }

    public void ClearBorders() {
        // Applies outline BorderStyle.Style1 through the one-argument ApplyOutline, which fills in
        // Alignment2.Index64.
        ApplyOutline(BorderStyle.Style1);
    }

    public void ApplyOutline(BorderStyle border) {
        // Same default line style as ApplyBorder.
        ApplyOutline(border, Alignment2.Index64);
    }

    public void ApplyOutline(BorderStyle border, Alignment2 lineStyle) {
        GetReferencedRange().ApplyOutline(border, lineStyle);
    }

    public void ApplyOutline(BorderStyle border, Color color) {
        // Colour is mapped to a line style by the document, as in ApplyBorder(BorderStyle, Color).
        Alignment2 size = document.GetLineStyle(color);
        ApplyOutline(border, size);
    }

    public void ClearOutline() {
        GetReferencedRange().ClearOutline();
    }

    public void Clear() {
        GetReferencedRange().Clear();
    }

    public void ApplyMode(DisplayMode item) {
        GetReferencedRange().ApplyMode(item);
    }

    public void ResetItems(bool value) {
        GetReferencedRange().ResetItems(value);
    }

    public void ApplyStyle(DisplayMode item, PrintFlags vitem) {
        GetReferencedRange().ApplyStyle(item, vitem);
    }

    /// <summary>
    /// Cоздает дубликат текущего имени.
    /// </summary>
    /// <param name="eventWrapper">Родительский контейнер для создаваемого дубликата.</param>
    public object Clone(object eventWrapper) {
        // MemberwiseClone copies every field, including the RangeChanged delegate and the record
        // reference. The steps below rebind the clone to the new container and give it its own
        // record.
        CellFormula r = (CellFormula)MemberwiseClone();
        // Points the clone at the new container before ResolveOwners, so its worksheet and
        // document come from there and not from the source.
        r.SetTarget(eventWrapper);
        r.ResolveOwners();
        // Replaces the shared record reference with a copy made by DeepCopyHelper.CloneOrNull.
        r.record = (MetadataRecord)DeepCopyHelper.CloneOrNull((ICloneable)record);
        // Extra is read from the source record. Nonzero means sheet-local: for example Extra 3
        // selects GetSheets().GetAt(2) in the clone's document.
        int size = record.Extra();
        if (size != 0) {
            size--;
            Worksheet sheet = (Worksheet)r.document.GetSheets().GetAt(size);
            // Registers the clone in that sheet's palette and binds it to the sheet, so the clone
            // behaves as a sheet-local name there.
            sheet.GetThemePalette().AddEntry(r);
            r.worksheet = sheet;
        }
        return r;
    }

    object IValueConverter.Convert(object eventWrapper)
        => Clone(eventWrapper);

    public void ApplyDefault(ValueKind cell) {
        GetReferencedRange().ApplyDefault(cell);
    }

    public void PrepareTokens(SerializationContext context) {
        // The second argument is true for every context except SerializationContext.Long.
        CellBuffer.Prepare(record.Items(), !(context == SerializationContext.Long));
    }

    public CellRange Merge(CellRange excludeFormatTo) {
        return GetReferencedRange().Merge(excludeFormatTo);
    }

    public CellRange MergeWith(CellRange excludeFormatTo, PrintFlags what) {
        return GetReferencedRange().MergeWith(excludeFormatTo, what);
    }

    /// <summary>
    /// Удаляет текущее имя из родительского объекта.
    /// </summary>
    public void Delete() {
        // A sheet-local name is removed from its worksheet by key, and a workbook-level name is
        // removed from the document's names by Index.
        if (worksheet != null)
            worksheet.GetThemeColors().Remove(GetName());
        else {
            document.GetNames().RemoveAt(Index);
        }
    }

    public void ApplyPlain(ValueKind excludeFormatTo) {
        GetReferencedRange().ApplyPlain(excludeFormatTo);
    }

    public void ApplyWithFlags(ValueKind cell, Options what) {
        GetReferencedRange().ApplyWithFlags(cell, what);
    }

    public CellRange[] CollectSelf(bool includeEmpty) {
        return GetReferencedRange().CollectSelf(includeEmpty);
    }

    public CellRange[] ByDate(DateTime up_to_date) {
        return GetReferencedRange().ByDate(up_to_date);
    }

    public CellRange[] ByDuration(TimeSpan to_time) {
        return GetReferencedRange().ByDuration(to_time);
    }

    public CellRange[] FindByOaDate(double from, EntryFlags context) {
        return GetReferencedRange().FindByOaDate(from, context);
    }

    public CellRange[] FindByText(string text, EntryFlags context) {
        return GetReferencedRange().FindByText(text, context);
    }

    public CellRange GetSingleCellOrNull(bool item) {
        return GetReferencedRange().GetSingleCellOrNull(item);
    }

    public CellRange GetCellByDate(DateTime up_to_date) {
        return GetReferencedRange().GetCellByDate(up_to_date);
    }

    public CellRange GetCellByTimeSpan(TimeSpan to_time) {
        return GetReferencedRange().GetCellByTimeSpan(to_time);
    }

    public CellRange GetCellByOADate(double from, EntryFlags context) {
        return GetReferencedRange().GetCellByOADate(from, context);
    }

    public CellRange GetCellByName(string text, EntryFlags context) {
        return GetReferencedRange().GetCellByName(text, context);
    }

    public void Detach() {
        GetReferencedRange().Detach();
    }

    /// <summary>
    /// Возвращает лексемы формулы, ссылающейся на текущее имя.
    /// </summary>
    public FormulaToken[] GetTokens() {
        // Builds a one-token formula that refers to this name: a NameX token made from an
        // extern-sheet entry and this name's Index.
        FormulaToken[] Vs = new FormulaToken[1];
        // Gets, or adds, the supporting-book entry for this document; its index identifies the
        // book in the extern-sheet entry.
        int xf = document.GetSupBooks().GetOrAddSelf();
        // Adds an extern-sheet entry for that book, passing 65534 for both sheet arguments; the
        // result becomes the NameX token's first operand.
        int ex = document.AddExternSheet(xf, 65534, 65534);
        Vs[0] = MemberFactory.Instance.CreateWithKind(TokenKind3.NameX, ex, Index);
        return Vs;
    }

    FormulaToken[] IColumnProvider.GetColumns()
        => GetTokens();

    /// <summary>
    /// Renders the stored tokens with the given parser, not with the document's formula engine used
    /// by GetFormula.
    /// </summary>
    public string FormatWith(ExcelReferenceParser ab)
        => ab.ToFormulaText(record.Items());

    public CellRange GetCell(ValueKind excludeFormatTo) {
        return GetReferencedRange().GetCell(excludeFormatTo);
    }

    public CellRange GetCellIn(ValueKind excludeFormatTo, bool formula) {
        return GetReferencedRange().GetCellIn(excludeFormatTo, formula);
    }

    public CellRange MergeWith(CellRange column) {
        return GetReferencedRange().MergeWith(column);
    }

    // Проверка допустимости символов имени
    private bool IsValidName(string value) {
        // Null or empty is rejected. Each character then passes if it is a letter or digit,
        // appears in allowedNameChars, or has a code no greater than
        // MetadataRecord.KeyNames.Length. For example, "A_1" passes on letter, '_' and digit,
        // while a space (code 32) passes only when KeyNames.Length is at least 32.
        if (value == null || value.Length == 0)
            return false;
        for (int i = 0, length = value.Length; i < length; i++) {
            char c = value[i];
            if (char.IsLetterOrDigit(c) || Array.IndexOf(allowedNameChars, c) != -1 || c <= MetadataRecord.KeyNames.Length)
                continue;
            return false;
        }
        return true;
    }

    public void Refresh() {
        GetReferencedRange().Refresh();
    }

    public void RefreshCore(bool set) {
        GetReferencedRange().RefreshCore(set);
    }

    public CellRange UnionWith(CellRange hold) {
        return GetReferencedRange().UnionWith(hold);
    }

    public void SaveDefault(CellRange cell) {
        GetReferencedRange().SaveDefault(cell);
    }

    // Разбор и запись новой формулы
    private void ApplyFormula(string value0, string value2, bool extended) {
        // Does nothing when the old and new text are equal, so repeating the same formula neither
        // re-parses nor raises RangeChanged.
        if (value0 != value2) {
            // The table passed to the parser maps ShortValue and ExtendedRef to an ArrayDescriptor
            // of 1.
            Hashtable types = new Hashtable();
            types.Add(typeof(ShortValue), new ArrayDescriptor(1));
            types.Add(typeof(ExtendedRef), new ArrayDescriptor(1));
            // Names and references are always allowed. SetFormulaExtended additionally allows
            // array syntax through FontFlags.Array.
            FontFlags flags = FontFlags.Names | FontFlags.References;
            if (extended)
                flags |= FontFlags.Array;
            // Parses against the worksheet field, which is null for a workbook-level name, and
            // replaces the whole token array with the result.
            record.Items(document.GetFormulaEngine().Parse(value2, worksheet, types, 0, null, flags, 0, 0));
            // Old and new index are both Index, so subscribers can tell a content change from a
            // move made by SetIndex.
            OnRangeChanged(new TileEventArgs(Index, Index));
        }
    }

    /// <summary>
    /// Задает запись определения имени.
    /// </summary>
    /// <param name="data">Запись, копия которой будет использоваться.</param>
    public void SetRecord(MetadataRecord data) {
        // A null record is rejected before anything changes, so the current record stays as it
        // was.
        if (data == null) {
            throw new ArgumentNullException();
        }
        record = (MetadataRecord)data.Clone();
    }

    private void OnRangeChanged(TileEventArgs e) {
        // Returns early when nobody is subscribed.
        if (RangeChanged == null)
            return;
        RangeChanged(this, e);
    }

    public void ApplyOptions(ItemCollection2 items) {
        if (items == null)
            throw new ArgumentNullException();
        // The record is added to the collection cast to IArchiveWriter, so the stored record must
        // implement that interface.
        items.AddItem((IArchiveWriter)record);
    }

    /// <summary>
    /// Задает индекс имени в блоке определений.
    /// </summary>
    /// <param name="index">Новый индекс.</param>
    public void SetIndex(int index)
        => SetIndex(index, true);

    /// <summary>
    /// Задает индекс имени в блоке определений.
    /// </summary>
    /// <param name="index">Новый индекс.</param>
    /// <param name="notify">Признак того, что необходимо оповестить об изменении.</param>
    public void SetIndex(int index, bool notify) {
        // Only a real change is recorded. Moving from 3 to 5 raises TileEventArgs(3, 5); with
        // notify false the index changes silently.
        if (index != this.index) {
            int oldIndex = this.index;
            this.index = index;
            if (notify)
                OnRangeChanged(new TileEventArgs(oldIndex, index));
        }
    }

    private void SetLocalScope(bool set) {
        // Sheet scope is stored one-based so that 0 can mean workbook scope. Sheet index 0 is
        // stored as 1, and IsLocal tests for a nonzero value.
        record.Extra(set ? (ushort)(worksheet.GetSheetIndex() + 1) : (ushort)0);
    }

    private void ResolveOwners() {
        // A worksheet ancestor wins. Its document is then used, so document and worksheet always
        // belong together.
        worksheet = base.GetAs(typeof(Worksheet)) as Worksheet;
        if (worksheet != null) {
            document = worksheet.GetDocument();
            return;
        }
        document = base.GetAs(typeof(Document2)) as Document2;
        // With neither a Worksheet nor a Document2 ancestor the name cannot work, and an
        // ArgumentNullException is thrown.
        if (document == null)
            throw new ArgumentNullException();
    }

    /// <summary>
    /// Задает лист, которому принадлежит имя.
    /// </summary>
    /// <param name="sheetIndex">Индекс листа.</param>
    public void SetSheetIndex(int sheetIndex) {
        // Uses the same one-based encoding as SetLocalScope; sheet 2 is written as 3. The
        // worksheet field is not changed here.
        record.Extra((ushort)(sheetIndex + 1));
    }

    /// <summary>
    /// Задает лексемы формулы.
    /// </summary>
    /// <param name="formats">Лексемы, которые необходимо применить.</param>
    public void SetTokens(FormulaToken[] formats) {
        // Unlike SetFormula, the tokens are stored without comparison, so RangeChanged fires even
        // when nothing differs.
        record.Items(formats);
        OnRangeChanged(new TileEventArgs(Index, Index));
    }

    // Запись строкового значения формулы
    private void SetFormulaCore(string value, bool extended) {
        // Strips a single leading '=', so "=Sheet1!A1" and "Sheet1!A1" count as the same formula.
        if (value != null && value.Length > 0 && value[0] == '=')
            value = value.Substring(1);
        // Compares against the current rendered text. GetFormula returns null when rendering
        // fails, which never equals a string, so any non-null value then goes on to ApplyFormula.
        string current = GetFormula();
        if (current != value)
            ApplyFormula(current, value, extended);
    }

    void IActivatable.GetColumns() { }

    public CellRange GetCellAt(ValueKind range) {
        return GetReferencedRange().GetCellAt(range);
    }

    public void InvalidateRegion() {
        GetReferencedRange().InvalidateRegion();
    }

    public string SheetQualifiedAddress() {
        return GetReferencedRange().SheetQualifiedAddress();
    }

    public string SheetQualifiedRange() {
        return GetReferencedRange().SheetQualifiedRange();
    }

    public string GetRangeText() {
        // The referenced range is cast to CellRange2 to reach RangeText.
        return ((CellRange2)GetReferencedRange()).RangeText();
    }

    public string FormatAddress() {
        CellRange cell = GetReferencedRange();
        // Returns null when the formula resolves to no range; GetArea relies on that.
        return cell?.FormatAddress();
    }

    public string SheetQualifiedCorner() {
        return GetReferencedRange().SheetQualifiedCorner();
    }

    public string CornerAddress() {
        return GetReferencedRange().CornerAddress();
    }

    public bool AllCellsSatisfy() {
        return GetReferencedRange().AllCellsSatisfy();
    }

    public void SetVisible(bool value) {
        GetReferencedRange().SetVisible(value);
    }

    public BorderSetCore Format() {
        return GetReferencedRange().Format();
    }

    public ChartElement? AlignmentIndex() {
        return GetReferencedRange().AlignmentIndex();
    }

    public void AlignmentIndex(ChartElement? value) {
        GetReferencedRange().AlignmentIndex(value);
    }

    public CellRange[] GetCells() {
        return GetReferencedRange().GetCells();
    }

    public CellView LayoutView() {
        return GetReferencedRange().LayoutView();
    }

    public void ApplyLayout(CellView value) {
        GetReferencedRange().ApplyLayout(value);
    }

    public string GetItemName() {
        return GetReferencedRange().GetItemName();
    }

    public void SetItemName(string value) {
        GetReferencedRange().SetItemName(value);
    }

    public int FirstColumn() {
        CellRange cell = GetReferencedRange();
        // Returns -1 when the formula resolves to no range.
        return cell?.GetColumnEnd() ?? -1;
    }

    public int FindFirstMatchIndex() {
        return GetReferencedRange().FindFirstMatchIndex();
    }

    public CellRange[] GetColumnRanges() {
        return GetReferencedRange().GetColumnRanges();
    }

    public double GetMinimumValue() {
        return GetReferencedRange().GetMinimumValue();
    }

    public void SetMinimumValue(double value) {
        GetReferencedRange().SetMinimumValue(value);
    }

    public CommentCore Comment() {
        return GetReferencedRange().Comment();
    }

    public ElementList Elements() {
        return GetReferencedRange().Elements();
    }

    int CellRange.Count {
        get {
            CellRange cell = GetReferencedRange();
            // A name whose formula resolves to no range reports a count of 1.
            return cell?.Count ?? 1;
        }
    }

    public IWorksheetProperties Properties() {
        return GetReferencedRange().Properties();
    }

    public DateTime DateValue() {
        return GetReferencedRange().DateValue();
    }

    public void DateValue(DateTime value) {
        GetReferencedRange().DateValue(value);
    }

    public string GetAddress() {
        return GetReferencedRange().GetAddress();
    }

    public CellRange GetEntireRow() {
        return GetReferencedRange().GetEntireRow();
    }

    public CellRange GetEntireColumn() {
        return GetReferencedRange().GetEntireColumn();
    }

    public CellRange GetCurrentRegion() {
        return GetReferencedRange().GetCurrentRegion();
    }

    public string GetFormulaR1C1() {
        return GetReferencedRange().GetFormulaR1C1();
    }

    public void SetFormulaR1C1(string value) {
        GetReferencedRange().SetFormulaR1C1(value);
    }

    public string GetNumberFormat() {
        return GetReferencedRange().GetNumberFormat();
    }

    public void SetNumberFormat(string value) {
        GetReferencedRange().SetNumberFormat(value);
    }

    public string GetFormulaArray() {
        return GetReferencedRange().GetFormulaArray();
    }

    public void SetFormulaArray(string value) {
        GetReferencedRange().SetFormulaArray(value);
    }

    public string GetHtmlText() {
        return GetReferencedRange().GetHtmlText();
    }

    public void SetHtmlText(string value) {
        GetReferencedRange().SetHtmlText(value);
    }

    public bool IsFormulaHidden() {
        return GetReferencedRange().IsFormulaHidden();
    }

    public void SetFormulaHidden(bool value) {
        GetReferencedRange().SetFormulaHidden(value);
    }

    public DateTime GetDateTimeValue() {
        return GetReferencedRange().GetDateTimeValue();
    }

    public void SetDateTimeValue(DateTime value) {
        GetReferencedRange().SetDateTimeValue(value);
    }

    public string ReadText() {
        return GetReferencedRange().ReadText();
    }

    public void ApplyText(string value) {
        GetReferencedRange().ApplyText(value);
    }

    public bool ValidateAll() {
        return GetReferencedRange().ValidateAll();
    }

    public void SetFlagRecursive(bool value) {
        GetReferencedRange().SetFlagRecursive(value);
    }

    public double ReadNumber() {
        return GetReferencedRange().ReadNumber();
    }

    public void ApplyNumber(double value) {
        GetReferencedRange().ApplyNumber(value);
    }

    public string ReadFormatted() {
        return GetReferencedRange().ReadFormatted();
    }

    public void ParseInput(string value) {
        GetReferencedRange().ParseInput(value);
    }

    public string ReadLabel() {
        return GetReferencedRange().ReadLabel();
    }

    public void SetNameRecursive(string value) {
        GetReferencedRange().SetNameRecursive(value);
    }

    public bool CheckFlagB() {
        return GetReferencedRange().CheckFlagB();
    }

    public bool IsUnassigned() {
        return GetReferencedRange().IsUnassigned();
    }

    public bool HasNumericValue() {
        return GetReferencedRange().HasNumericValue();
    }

    public bool HasContent() {
        return GetReferencedRange().HasContent();
    }

    public bool CheckFlagD() {
        return GetReferencedRange().CheckFlagD();
    }

    public bool HasMark() {
        return GetReferencedRange().HasMark();
    }

    public bool HasFlags() {
        return GetReferencedRange().HasFlags();
    }

    public bool HasNumber() {
        return GetReferencedRange().HasNumber();
    }

    public bool HasFlagsCD() {
        return GetReferencedRange().HasFlagsCD();
    }

    public bool HasValidValues() {
        return GetReferencedRange().HasValidValues();
    }

    public bool IsUniform() {
        return GetReferencedRange().IsUniform();
    }

    public bool HasFlaggedCells() {
        return GetReferencedRange().HasFlaggedCells();
    }

    public bool IsLocked() {
        return GetReferencedRange().IsLocked();
    }

    public Stage GetAlignment() {
        return GetReferencedRange().GetAlignment();
    }

    public void SetAlignment(Stage value) {
        GetReferencedRange().SetAlignment(value);
    }

    public HyperlinkCollection GetStyle() {
        return GetReferencedRange().GetStyle();
    }

    public CellFormat3 GetFormat() {
        return GetReferencedRange().GetFormat();
    }

    public void GetRectangles(CellFormat3 value) {
        GetReferencedRange().GetRectangles(value);
    }

    public int GetLineWidth() {
        return GetReferencedRange().GetLineWidth();
    }

    public void SetLineWidth(int value) {
        GetReferencedRange().SetLineWidth(value);
    }

    /// <summary>
    /// Индекс имени в блоке определений.
    /// </summary>
    public int Index
        => index;

    public bool HasUnsetCells() {
        return GetReferencedRange().HasUnsetCells();
    }

    public bool AllBordered() {
        return GetReferencedRange().AllBordered();
    }

    public bool IsBuiltIn() {
        // SetName sets this flag from MetadataRecord.IsKnownKey, and SetBuiltIn can change it
        // afterwards.
        return record.FlagZeroFive2();
    }

    public void SetBuiltIn(bool value) {
        record.FlagZeroFive2(value);
    }

    public bool HasMergedCells() {
        return GetReferencedRange().HasMergedCells();
    }

    public bool IsVolatile() {
        // A name without a record or without tokens is never volatile.
        if (record == null || record.Items() == null)
            return false;
        for (int eu = 0, dp = record.Items().Length; eu < dp; eu++) {
            // Only tokens that implement IWidthSetting are checked; the document decides from each
            // one's Value() whether it is a volatile function, and the first match returns true.
            IWidthSetting function = record.Items()[eu] as IWidthSetting;
            if (function != null && document.IsVolatileFunction(function.Value()))
                return true;
        }
        return false;
    }

    public bool IsFunction()
        => record.FlagZeroOne2();

    public bool HasUsedStyles() {
        return GetReferencedRange().HasUsedStyles();
    }

    public bool HasShadedItems() {
        return GetReferencedRange().HasShadedItems();
    }

    public bool IsEditable() {
        return GetReferencedRange().IsEditable();
    }

    public bool IsLocal() {
        // Zero in Extra means workbook scope; any other value is a sheet index plus one.
        return record.Extra() != 0;
    }

    public bool IsSameRange() {
        return GetReferencedRange().IsSameRange();
    }

    public bool? GetFlag() {
        // Only ranges that implement IWorkbookReader carry this state. The query goes through the
        // name's own worksheet field, so other ranges yield null.
        if (GetReferencedRange() is IWorkbookReader sheet)
            return worksheet.GetFilterState(sheet);
        return null;
    }

    public void SetFlag(bool? value) {
        // Ranges that do not implement IWorkbookReader are left unchanged.
        if (GetReferencedRange() is IWorkbookReader sheet)
            worksheet.ApplyOptions(sheet, value);
    }

    public CellRange GetCell(int row, int column) {
        return GetReferencedRange().GetCell(row, column);
    }

    public void SetCell(int row, int column, CellRange value) {
        GetReferencedRange().SetCell(row, column, value);
    }

    public CellRange GetCellByBounds(int top, int left, int bottom, int right) {
        return GetReferencedRange().GetCellByBounds(top, left, bottom, right);
    }

    public CellRange GetCellByName(string name) {
        // Resolves through ResolveRange with cellOnly false.
        return ResolveRange(name, false);
    }

    public CellRange ResolveRange(string name, bool cellOnly) {
        return GetReferencedRange().ResolveRange(name, cellOnly);
    }

    public int GetColumnEnd() {
        CellRange cell = GetReferencedRange();
        // This and the next three bound getters return -1 when there is no referenced range.
        return cell?.GetColumnEnd() ?? -1;
    }

    public int GetColumnStart() {
        CellRange cell = GetReferencedRange();
        return cell?.GetColumnStart() ?? -1;
    }

    public int GetRowStart() {
        CellRange cell = GetReferencedRange();
        return cell?.GetRowStart() ?? -1;
    }

    public int GetRowEnd() {
        CellRange cell = GetReferencedRange();
        return cell?.GetRowEnd() ?? -1;
    }

    public CellRange GetActiveCell() {
        return GetReferencedRange().GetActiveCell();
    }

    /// <summary>
    /// Имя
    /// </summary>
    public string GetName()
        => record.Key();

    /// <summary>
    /// Имя
    /// </summary>
    public void SetName(string value) {
        // Null is rejected. An unchanged key returns early, so no flag, table or palette update
        // happens.
        if (value == null)
            throw new ArgumentNullException();
        if (value != record.Key()) {
            // The old key is kept for the palette rename, because the record is overwritten two
            // lines later.
            string text = record.Key();
            // The built-in flag follows the new key: a key that IsKnownKey recognises marks the
            // name built-in.
            record.FlagZeroFive2(MetadataRecord.IsKnownKey(value));
            record.Key(value);
            // Suspends the document's name table after the key changes. For sheet-local names the
            // sheet's palette entry is then re-keyed from the old name.
            document.GetNameTable().SetSuspended(true);
            if (worksheet != null)
                GetWorksheet().GetThemePalette().RenameEntry(this, text);
        }
    }

    public int GetHandlerCount() {
        // Counts the delegates subscribed to RangeChanged; 0 when there are none.
        if (RangeChanged != null)
            return RangeChanged.GetInvocationList().Length;
        return 0;
    }

    public string GetKey()
        => record.Key();

    /// <summary>
    /// Writes the key directly, skipping the built-in flag, the name-table and the palette updates
    /// that SetName performs.
    /// </summary>
    public void SetKey(string value)
        => record.Key(value);

    public double GetAverageValue() {
        return GetReferencedRange().GetAverageValue();
    }

    public void FillValue(double value) {
        GetReferencedRange().FillValue(value);
    }

    public string GetDisplayText() {
        return GetReferencedRange().GetDisplayText();
    }

    public void ApplyName(string value) {
        GetReferencedRange().ApplyName(value);
    }

    /// <summary>
    /// Returns the record object itself, not a copy, so changes made through it reach this name
    /// without raising RangeChanged.
    /// </summary>
    public MetadataRecord GetRecord()
        => record;

    /// <summary>
    /// Возвращает диапазон, на который ссылается формула имени.
    /// </summary>
    public CellRange GetReferencedRange() {
        // Text that cannot be rendered (null) or an empty formula gives no range, and the
        // forwarding members then get null.
        string value = GetFormula();
        if (value == null || value.Length == 0)
            return null;
        // A sheet-local name parses its formula against its own worksheet, whatever sheet prefix
        // the text carries.
        if (worksheet != null)
            return worksheet.ParseExpression(value);
        string str = value;
        // The sheet part is split off by SplitSheetReference, which also rewrites str to the
        // remaining address that is parsed below.
        string sheetName = CellRange2.SplitSheetReference(ref str);
        Worksheet sheet = sheetName != null ? document.GetWorksheets().FindByName(sheetName) : null;
        // No prefix, or a sheet name not found in the document, gives null.
        if (sheet == null)
            return null;
        return sheet.ParseExpression(str);
    }

    public void SetRange(CellRange cell) {
        if (cell == null) {
            throw new ArgumentNullException();
        }
        // Stores the range as sheet-qualified text, so a workbook-level name can later find its
        // sheet in GetReferencedRange.
        SetFormula(cell.SheetQualifiedRange());
    }

    /// <summary>
    /// Получает диапазон ячеек.
    /// </summary>
    public RectangleTable.RectangleEntry GetArea() {
        // Works from the address text: one part is a single cell, two parts separated by ':' are
        // opposite corners, and anything else gives null.
        string file = FormatAddress();
        if (file == null)
            return null;
        string[] contents = file.Split(':');
        long x = 0L;
        long y = 0L;
        // More than one ':' is not a plain area.
        if (contents.Length > 2)
            return null;
        if (contents.Length >= 1) {
            try {
                x = CellRange2.ParseCellAddress(contents[0]);
                // A single cell uses the same corner twice, so a one-cell area has matching start
                // and end.
                y = x;
            } catch (ArgumentException) {
                // An address part that does not parse gives null rather than an exception.
                return null;
            }
        }
        if (contents.Length == 2) {
            try {
                y = CellRange2.ParseCellAddress(contents[1]);
            } catch (ArgumentException) {
                return null;
            }
        }
        // Converts the parsed one-based parts to zero-based values; a part of 1 becomes 0.
        // GetRowPart supplies left and right, and LowWord supplies top and bottom.
        ushort left = (ushort)(CellRange2.GetRowPart(x) - 1);
        ushort top = (ushort)(CellRange2.LowWord(x) - 1);
        ushort right = (ushort)(CellRange2.GetRowPart(y) - 1);
        return new RectangleTable.RectangleEntry(left, right, top, (ushort)(CellRange2.LowWord(y) - 1));
    }

    /// <summary>
    /// Задает диапазон ячеек.
    /// </summary>
    public void SetArea(RectangleTable.RectangleEntry value) {
        // A null area is rejected before the formula is read.
        if (value == null) {
            throw new ArgumentNullException();
        }
        // Compares object references, not coordinates.
        if ((object)GetArea() == (object)value) {
            return;
        }
        // Converts back to one-based values; for example Top 0 and Left 0 give row 1 and column 1.
        int row = value.Top + 1;
        int column = value.Left + 1;
        int index = value.Bottom + 1;
        int num = value.Right + 1;
        string str2 = CellRange2.FormatAddressFull(column, row, false, true);
        string str3 = CellRange2.FormatAddressFull(num, index, false, true);
        string content = GetFormula();
        // Keeps the text before the first '!' as the sheet prefix. A formula with no '!', or one
        // that starts with '!', throws NotSupportedException.
        int num5 = content.IndexOf('!');
        if (num5 < 1)
            throw new NotSupportedException();
        string idDest = content.Substring(0, num5);
        // When both corners format to the same address the formula is "prefix!address", with no
        // ':'. Otherwise it is "prefix!first:second".
        if (str2 == str3) {
            SetFormula(idDest + '!' + str2);
            return;
        }
        SetFormula(string.Format("{2}!{0}:{1}", str2, str3, idDest));
    }

    public IWorksheetPart GetWorksheetPart()
        => GetReferencedRange().GetWorksheetPart();

    public int FirstRow() {
        CellRange cell = GetReferencedRange();
        return cell?.GetRowStart() ?? -1;
    }

    public int GetColumnCount() {
        return GetReferencedRange().GetColumnCount();
    }

    public double GetRowHeight() {
        return GetReferencedRange().GetRowHeight();
    }

    public void SetRowHeight(double value) {
        GetReferencedRange().SetRowHeight(value);
    }

    public CellRange[] GetRows() {
        return GetReferencedRange().GetRows();
    }

    /// <summary>
    /// Возвращает имя листа, которому принадлежит имя.
    /// </summary>
    public string GetScopeName() {
        // Workbook-level names return an empty string. Local names read the sheet name from the
        // worksheet field.
        if (!IsLocal())
            return string.Empty;
        return worksheet.GetSheetName();
    }

    string CellRange.GetNumberFormat() {
        return GetReferencedRange().GetNumberFormat();
    }

    void CellRange.SetNumberFormat(string value) {
        GetReferencedRange().SetNumberFormat(value);
    }

    /// <summary>
    /// Returns null when the formula resolves to no range.
    /// </summary>
    Worksheet CellRange.GetWorksheet() {
        CellRange cell = GetReferencedRange();
        return cell?.GetWorksheet();
    }

    string CellRange.GetValueText() {
        return GetReferencedRange().GetValueText();
    }

    void CellRange.SetValueText(string value) {
        GetReferencedRange().SetValueText(value);
    }

    public TimeSpan GetTimeValue() {
        return GetReferencedRange().GetTimeValue();
    }

    public void SetTimeValue(TimeSpan value) {
        GetReferencedRange().SetTimeValue(value);
    }

    /// <summary>
    /// Получает формулу имени.
    /// <returns>Возвращается значение формулы.</returns>
    /// </summary>
    public string GetFormula() {
        // A token array the engine cannot render makes the result null instead of throwing; only
        // InvalidStateException is caught, and other exceptions propagate.
        string formula = null;
        try {
            formula = document.GetFormulaEngine().ToText(record.Items());
        } catch (InvalidStateException) {
        }
        return formula;
    }

    /// <summary>
    /// Устанавливает формулу имени.
    /// <param name="formula">Значение формулы.</param>
    /// </summary>
    public void SetFormula(string formula) {
        SetFormulaCore(formula, false);
    }

    public object GetValue() {
        return GetReferencedRange().GetValue();
    }

    public void SetValue(object value) {
        GetReferencedRange().SetValue(value);
    }

    /// <summary>
    /// Получает текст формулы для отображения.
    /// </summary>
    public string GetValueText() {
        // Unlike GetFormula, every exception is caught here and turned into null.
        string value;
        try {
            // Renders with 0, 0 and true as the remaining arguments of ToDisplayText.
            value = document.GetFormulaEngine().ToDisplayText(record.Items(), 0, 0, true);
        } catch {
            value = null;
        }
        return value;
    }

    public void SetFormulaExtended(string value) {
        // Like SetFormula, but lets ApplyFormula parse array syntax.
        SetFormulaCore(value, true);
    }

    public Step GetStep() {
        return GetReferencedRange().GetStep();
    }

    public void SetStep(Step value) {
        GetReferencedRange().SetStep(value);
    }

    public bool IsShown() {
        // The record flag is stored inverted: a set flag means the name is not shown.
        return !record.FlagZeroZero2();
    }

    public void SetShown(bool value) {
        record.FlagZeroZero2(!value);
    }

    public Document2 GetDocument()
        => document;

    public Worksheet GetWorksheet()
        => worksheet;

    public bool IsHidden() {
        return GetReferencedRange().IsHidden();
    }

    public void SetHidden(bool value) {
        GetReferencedRange().SetHidden(value);
    }

    /// <summary>
    /// Returns the number format of the referenced range, not the formula text.
    /// </summary>
    public string ToFormulaString()
        => GetNumberFormat();
}
