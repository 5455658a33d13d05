/*
 * Declares a range of cells on a Worksheet: values as text, numbers, dates, times, formulas and
 * plain objects; clearing, borders and outlines; lookups that return one cell or an array; merges
 * and unions with other ranges; and navigation to rows, columns, the entire row or column, the
 * current region and the active cell. Reading and writing are separate methods, paired either by
 * one name told apart by argument count or by Get and Set prefixes. Members that yield a range
 * return CellRange again, so calls chain.
 */
using System;
using System.Reflection;

namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// DefaultMember names Item for reflection and late-bound callers, but C# builds no indexer
    /// from it, so C# code addresses cells through GetCell, GetCellByBounds and GetCellByName.
    /// </summary>
    [DefaultMember("Item")]
    internal interface CellRange : IContextProvider
    {
        CellRange Copy();

        /// <summary>
        /// AddComment and the Comment getter further down both yield CommentCore, one from an add
        /// call and one from a read.
        /// </summary>
        CommentCore AddComment();

        void ClearContents();

        void ClearFormats();

        void ClearComments();

        /// <summary>
        /// The three ApplyBorder overloads share a BorderStyle and differ in how colour is given:
        /// not at all, as an Alignment2, or as a System.Drawing.Color. These are the same types
        /// that BorderSetCore's ColorIndex and LineColor pairs hold. ApplyOutline repeats the same
        /// three shapes, and ClearBorders and ClearOutline are the argument-free members of the two
        /// families.
        /// </summary>
        void ApplyBorder(BorderStyle style);

        void ApplyBorder(BorderStyle style, Alignment2 alignment);

        void ApplyBorder(BorderStyle style, System.Drawing.Color color);

        void ClearBorders();

        void ApplyOutline(BorderStyle style);

        void ApplyOutline(BorderStyle style, Alignment2 alignment);

        void ApplyOutline(BorderStyle style, System.Drawing.Color color);

        void ClearOutline();

        void Clear();

        /// <summary>
        /// ApplyMode and ApplyStyle both take a DisplayMode; ApplyStyle adds PrintFlags.
        /// </summary>
        void ApplyMode(DisplayMode mode);

        void ResetItems(bool value);

        void ApplyStyle(DisplayMode mode, PrintFlags flags);

        /// <summary>
        /// ApplyDefault, ApplyPlain and ApplyWithFlags all take a ValueKind; only ApplyWithFlags
        /// adds Options.
        /// </summary>
        void ApplyDefault(ValueKind kind);

        /// <summary>
        /// Merge and both MergeWith overloads take another CellRange and return a CellRange, so a
        /// result can feed the next call; one MergeWith overload also takes PrintFlags.
        /// </summary>
        CellRange Merge(CellRange range);

        CellRange MergeWith(CellRange range, PrintFlags flags);

        void ApplyPlain(ValueKind kind);

        void ApplyWithFlags(ValueKind kind, Options options);

        /// <summary>
        /// The lookups come in matching pairs with identical parameter lists: CollectSelf and
        /// GetSingleCellOrNull, ByDate and GetCellByDate, ByDuration and GetCellByTimeSpan,
        /// FindByOaDate and GetCellByOADate, FindByText and GetCellByName. The first of each pair
        /// returns an array of ranges and the second returns one CellRange.
        /// </summary>
        CellRange[] CollectSelf(bool value);

        CellRange[] ByDate(DateTime value);

        CellRange[] ByDuration(TimeSpan value);

        /// <summary>
        /// Unlike ByDate, this search gets its date as a double; DateTime.ToOADate gives such a
        /// value, whole days plus the time of day as a fraction, so a fraction of .25 is 6 a.m.
        /// </summary>
        CellRange[] FindByOaDate(double value, EntryFlags flags);

        CellRange[] FindByText(string text, EntryFlags flags);

        CellRange GetSingleCellOrNull(bool value);

        CellRange GetCellByDate(DateTime value);

        CellRange GetCellByTimeSpan(TimeSpan value);

        CellRange GetCellByOADate(double value, EntryFlags flags);

        CellRange GetCellByName(string name, EntryFlags flags);

        void Detach();

        /// <summary>
        /// GetCell, GetCellIn and GetCellAt all start from a ValueKind; GetCellIn adds a bool. This
        /// GetCell is an overload of the positional GetCell(row, column) further down.
        /// </summary>
        CellRange GetCell(ValueKind kind);

        CellRange GetCellIn(ValueKind kind, bool value);

        CellRange MergeWith(CellRange range);

        void Refresh();

        void RefreshCore(bool value);

        CellRange UnionWith(CellRange range);

        void SaveDefault(CellRange range);

        CellRange GetCellAt(ValueKind kind);

        void InvalidateRegion();

        /// <summary>
        /// The SpecialName members from here on take at most one argument: the argument-free form
        /// reads, and the one-argument form of the same name, or a Set-prefixed partner, writes.
        /// SpecialName only sets a metadata flag, so C# callers still invoke them as ordinary
        /// methods. The address strings here and GetAddress further down have no setters.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        string SheetQualifiedAddress();

        [System.Runtime.CompilerServices.SpecialName]
        string SheetQualifiedRange();

        [System.Runtime.CompilerServices.SpecialName]
        string FormatAddress();

        [System.Runtime.CompilerServices.SpecialName]
        string SheetQualifiedCorner();

        [System.Runtime.CompilerServices.SpecialName]
        string CornerAddress();

        [System.Runtime.CompilerServices.SpecialName]
        bool AllCellsSatisfy();

        /// <summary>
        /// SetVisible has no reader here; the hidden state is read through IsHidden and written
        /// through SetHidden at the end.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        void SetVisible(bool value);

        /// <summary>
        /// Format yields a BorderSetCore, which describes a border with the same three types as
        /// ApplyBorder: BorderStyle, an Alignment2 index and a Color.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        BorderSetCore Format();

        /// <summary>
        /// ChartElement? lets the getter return, and the setter take, null as well as each enum
        /// member, so callers must handle the null case.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        ChartElement? AlignmentIndex();

        [System.Runtime.CompilerServices.SpecialName]
        void AlignmentIndex(ChartElement? value);

        /// <summary>
        /// GetCells, GetColumnRanges and GetRows return arrays of CellRange; each element is again
        /// a full range that supports every member here.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        CellRange[] GetCells();

        [System.Runtime.CompilerServices.SpecialName]
        CellView LayoutView();

        [System.Runtime.CompilerServices.SpecialName]
        void ApplyLayout(CellView value);

        [System.Runtime.CompilerServices.SpecialName]
        string GetItemName();

        [System.Runtime.CompilerServices.SpecialName]
        void SetItemName(string value);

        [System.Runtime.CompilerServices.SpecialName]
        int FirstColumn();

        [System.Runtime.CompilerServices.SpecialName]
        int FindFirstMatchIndex();

        [System.Runtime.CompilerServices.SpecialName]
        CellRange[] GetColumnRanges();

        /// <summary>
        /// The double values move through three pairs: GetMinimumValue with SetMinimumValue,
        /// ReadNumber with ApplyNumber, and GetAverageValue with FillValue.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        double GetMinimumValue();

        [System.Runtime.CompilerServices.SpecialName]
        void SetMinimumValue(double value);

        [System.Runtime.CompilerServices.SpecialName]
        CommentCore Comment();

        /// <summary>
        /// Elements returns an ElementList whose items, read by GetItem or returned by AddChild,
        /// are ICellProperties.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        ElementList Elements();

        int Count
        {
            get;
        }

        [System.Runtime.CompilerServices.SpecialName]
        IWorksheetProperties Properties();

        /// <summary>
        /// DateTime has two pairs, DateValue and Get/SetDateTimeValue, and TimeSpan has its own
        /// pair in Get/SetTimeValue.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        DateTime DateValue();

        [System.Runtime.CompilerServices.SpecialName]
        void DateValue(DateTime value);

        [System.Runtime.CompilerServices.SpecialName]
        string GetAddress();

        [System.Runtime.CompilerServices.SpecialName]
        CellRange GetEntireRow();

        [System.Runtime.CompilerServices.SpecialName]
        CellRange GetEntireColumn();

        [System.Runtime.CompilerServices.SpecialName]
        CellRange GetCurrentRegion();

        /// <summary>
        /// Formula text has three read/write pairs: plain, R1C1 and array. In R1C1 style relative
        /// references are offsets, so R[1]C[-1] is one row down and one column left.
        /// ToFormulaString returns a string and has no setter.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        string GetFormula();

        [System.Runtime.CompilerServices.SpecialName]
        void SetFormula(string value);

        [System.Runtime.CompilerServices.SpecialName]
        string GetFormulaR1C1();

        [System.Runtime.CompilerServices.SpecialName]
        void SetFormulaR1C1(string value);

        string ToFormulaString();

        [System.Runtime.CompilerServices.SpecialName]
        string GetFormulaArray();

        [System.Runtime.CompilerServices.SpecialName]
        void SetFormulaArray(string value);

        [System.Runtime.CompilerServices.SpecialName]
        string GetHtmlText();

        [System.Runtime.CompilerServices.SpecialName]
        void SetHtmlText(string value);

        [System.Runtime.CompilerServices.SpecialName]
        bool IsFormulaHidden();

        [System.Runtime.CompilerServices.SpecialName]
        void SetFormulaHidden(bool value);

        [System.Runtime.CompilerServices.SpecialName]
        DateTime GetDateTimeValue();

        [System.Runtime.CompilerServices.SpecialName]
        void SetDateTimeValue(DateTime value);

        /// <summary>
        /// The read and write members from here to SetNameRecursive carry different names and are
        /// paired only by being declared side by side with matching types: ReadText with ApplyText,
        /// ReadNumber with ApplyNumber, ReadFormatted with ParseInput, ReadLabel with
        /// SetNameRecursive.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        string ReadText();

        [System.Runtime.CompilerServices.SpecialName]
        void ApplyText(string value);

        [System.Runtime.CompilerServices.SpecialName]
        bool ValidateAll();

        [System.Runtime.CompilerServices.SpecialName]
        void SetFlagRecursive(bool value);

        [System.Runtime.CompilerServices.SpecialName]
        double ReadNumber();

        [System.Runtime.CompilerServices.SpecialName]
        void ApplyNumber(double value);

        [System.Runtime.CompilerServices.SpecialName]
        string ReadFormatted();

        [System.Runtime.CompilerServices.SpecialName]
        void ParseInput(string value);

        [System.Runtime.CompilerServices.SpecialName]
        string ReadLabel();

        [System.Runtime.CompilerServices.SpecialName]
        void SetNameRecursive(string value);

        /// <summary>
        /// The bool readers from CheckFlagB to IsLocked have no setters, so these states can only
        /// be queried through this interface.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        bool CheckFlagB();

        [System.Runtime.CompilerServices.SpecialName]
        bool IsUnassigned();

        [System.Runtime.CompilerServices.SpecialName]
        bool HasNumericValue();

        [System.Runtime.CompilerServices.SpecialName]
        bool HasContent();

        [System.Runtime.CompilerServices.SpecialName]
        bool CheckFlagD();

        [System.Runtime.CompilerServices.SpecialName]
        bool HasMark();

        [System.Runtime.CompilerServices.SpecialName]
        bool HasFlags();

        [System.Runtime.CompilerServices.SpecialName]
        bool HasNumber();

        [System.Runtime.CompilerServices.SpecialName]
        bool HasFlagsCD();

        [System.Runtime.CompilerServices.SpecialName]
        bool HasValidValues();

        [System.Runtime.CompilerServices.SpecialName]
        bool IsUniform();

        [System.Runtime.CompilerServices.SpecialName]
        bool HasFlaggedCells();

        [System.Runtime.CompilerServices.SpecialName]
        bool IsLocked();

        /// <summary>
        /// Stage is read by GetAlignment and written by SetAlignment.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        Stage GetAlignment();

        [System.Runtime.CompilerServices.SpecialName]
        void SetAlignment(Stage value);

        [System.Runtime.CompilerServices.SpecialName]
        HyperlinkCollection GetStyle();

        /// <summary>
        /// GetFormat returns CellFormat3 flags, so several parts combine in one value; Number|Font
        /// is 1|4 = 5. GetRectangles is the only member here that takes a CellFormat3.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        CellFormat3 GetFormat();

        [System.Runtime.CompilerServices.SpecialName]
        void GetRectangles(CellFormat3 value);

        [System.Runtime.CompilerServices.SpecialName]
        int GetLineWidth();

        [System.Runtime.CompilerServices.SpecialName]
        void SetLineWidth(int value);

        /// <summary>
        /// HasUnsetCells through IsSameRange are read-only bool queries with no setters.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        bool HasUnsetCells();

        [System.Runtime.CompilerServices.SpecialName]
        bool AllBordered();

        [System.Runtime.CompilerServices.SpecialName]
        bool HasMergedCells();

        [System.Runtime.CompilerServices.SpecialName]
        bool HasUsedStyles();

        [System.Runtime.CompilerServices.SpecialName]
        bool HasShadedItems();

        [System.Runtime.CompilerServices.SpecialName]
        bool IsEditable();

        [System.Runtime.CompilerServices.SpecialName]
        bool IsSameRange();

        /// <summary>
        /// bool? gives three states, true, false and null, for both reading and writing.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        bool? GetFlag();

        [System.Runtime.CompilerServices.SpecialName]
        void SetFlag(bool? value);

        /// <summary>
        /// The four bounds taken here are the same four ints that GetRowStart, GetRowEnd,
        /// GetColumnStart and GetColumnEnd read, so a range's own bounds can be passed back in.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        CellRange GetCellByBounds(int firstRow, int firstColumn, int lastRow, int lastColumn);

        /// <summary>
        /// This is an overload of GetCellByName(string, EntryFlags) with the EntryFlags left out.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        CellRange GetCellByName(string name);

        /// <summary>
        /// GetCell and SetCell form the positional read and write pair; SetCell stores a whole
        /// CellRange at the row and column rather than a plain value.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        CellRange GetCell(int row, int column);

        [System.Runtime.CompilerServices.SpecialName]
        void SetCell(int row, int column, CellRange value);

        /// <summary>
        /// ResolveRange takes a name like GetCellByName but adds a bool.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        CellRange ResolveRange(string name, bool value);

        [System.Runtime.CompilerServices.SpecialName]
        int GetColumnEnd();

        [System.Runtime.CompilerServices.SpecialName]
        int GetColumnStart();

        [System.Runtime.CompilerServices.SpecialName]
        int GetRowStart();

        [System.Runtime.CompilerServices.SpecialName]
        int GetRowEnd();

        [System.Runtime.CompilerServices.SpecialName]
        CellRange GetActiveCell();

        [System.Runtime.CompilerServices.SpecialName]
        double GetAverageValue();

        [System.Runtime.CompilerServices.SpecialName]
        void FillValue(double value);

        [System.Runtime.CompilerServices.SpecialName]
        string GetDisplayText();

        [System.Runtime.CompilerServices.SpecialName]
        void ApplyName(string value);

        /// <summary>
        /// GetWorksheetPart returns the same IWorksheetPart type that IStyledNode.GetPart returns;
        /// GetWorksheet at the end returns the Worksheet itself.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        IWorksheetPart GetWorksheetPart();

        [System.Runtime.CompilerServices.SpecialName]
        int FirstRow();

        [System.Runtime.CompilerServices.SpecialName]
        int GetColumnCount();

        /// <summary>
        /// Row height is a double pair, while GetLineWidth and SetLineWidth use int.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        double GetRowHeight();

        [System.Runtime.CompilerServices.SpecialName]
        void SetRowHeight(double value);

        [System.Runtime.CompilerServices.SpecialName]
        CellRange[] GetRows();

        [System.Runtime.CompilerServices.SpecialName]
        string GetNumberFormat();

        [System.Runtime.CompilerServices.SpecialName]
        void SetNumberFormat(string value);

        [System.Runtime.CompilerServices.SpecialName]
        TimeSpan GetTimeValue();

        [System.Runtime.CompilerServices.SpecialName]
        void SetTimeValue(TimeSpan value);

        [System.Runtime.CompilerServices.SpecialName]
        string GetValueText();

        [System.Runtime.CompilerServices.SpecialName]
        void SetValueText(string value);

        /// <summary>
        /// GetValue and SetValue carry object, the untyped route beside the typed pairs for text,
        /// numbers, dates and times.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        object GetValue();

        [System.Runtime.CompilerServices.SpecialName]
        void SetValue(object value);

        [System.Runtime.CompilerServices.SpecialName]
        Step GetStep();

        [System.Runtime.CompilerServices.SpecialName]
        void SetStep(Step value);

        [System.Runtime.CompilerServices.SpecialName]
        Worksheet GetWorksheet();

        [System.Runtime.CompilerServices.SpecialName]
        bool IsHidden();

        [System.Runtime.CompilerServices.SpecialName]
        void SetHidden(bool value);
    }
}
