/*
 * Answers whole-range questions about a CellRange2 and writes values across it. The readers take
 * the first cell's value and, for a multi-cell range, scan every row from GetFirstRow to
 * GetRowStart and every column from FirstColumn to GetColumnEnd. They return the shared value, or
 * null or NaN as soon as any cell differs. The writers recurse into the per-cell ranges from
 * GetCellList and, at a single cell, change its CellBuffer record and hand it back through
 * a(RecordBase2). The boolean predicates hold only if every cell in the rectangle passes, and most
 * members call l() before touching engine.
 */
using System;
using System.Collections;

internal partial class CellRange2 : CellBase, IWorkbookReader, CellAddress, IColumnProvider, IDisposable
{
    public string ReadText() {
        this.l();
        // The first cell's formula is the candidate. When it is null the scan is skipped and null
        // comes back at once.
        string text = engine.GetFormula(GetFirstRow(), FirstColumn());
        if (!IsSingleCell() && text != null) {
            for (int row = GetFirstRow(), lastRow = GetRowStart(); row <= lastRow; row++) {
                for (int col = FirstColumn(), lastCol = GetColumnEnd(); col <= lastCol; col++) {
                    // String != compares by value in C#, so equal formula text held in separate
                    // string objects still matches. The first cell is visited again here and
                    // always matches.
                    if (text != engine.GetFormula(row, col)) {
                        // Null also means a mixed range, the same result as a first cell without a
                        // formula, so callers cannot tell the two apart.
                        return null;
                    }
                }
            }
        }
        return text;
    }

    public void ApplyText(string value) {
        this.l();
        // For a multi-cell range, every element of GetCellList gets the same value, so each cell's
        // own record is written. The cast assumes every element is a CellRange.
        if (!IsSingleCell()) {
            ArrayList arrayList = this.GetCellList();
            for (int i = 0, count = arrayList.Count; i < count; i++) {
                (arrayList[i] as CellRange).ApplyText(value);
            }
            return;
        }
        // Only a cell whose record is a CellBuffer can take this value; any other record kind
        // raises NotSupportedException.
        CellBuffer buffer = this.ff() as CellBuffer;
        if (buffer == null) {
            throw new NotSupportedException(Module.Decode("搀嬂妄崆嬈帊崌嬎崐嬌崆帎嬜嬆帄", 5));
        }
        // The value is looked up as an error name by ResolveNameIndex, which throws on null or
        // empty. An unknown name falls back to index 0 instead of failing.
        int index = this.ResolveNameIndex(value);
        if (index == -1) {
            index = 0;
        }
        // The index is narrowed to a byte, so the stored code depends on error-table values
        // fitting in 0..255.
        buffer.a((byte) index);
        // The buffer is changed first and then passed back to the range; keep that order so the
        // record handed over already holds the new value.
        this.a((RecordBase2) buffer);
    }

    public bool ValidateAll() {
        this.l();
        if (IsSingleCell()) {
            // A single cell defers to e6() on its layout view.
            return this.LayoutView().e6();
        }
        ArrayList arrayList = this.GetCellList();
        // Element 0 is checked here and the loop starts at 1, so each element is checked exactly
        // once. An empty list would throw at index 0.
        if (!((CellRange) arrayList[0]).ValidateAll()) {
            return false;
        }
        // Stops at the first cell that fails, so true means every cell validated.
        for (int i = 1, count = arrayList.Count; i < count; i++) {
            if (!((CellRange) arrayList[i]).ValidateAll()) {
                return false;
            }
        }
        return true;
    }

    public void SetFlagRecursive(bool value) {
        this.l();
        // A single cell sets e7(value) on its layout view. Larger ranges recurse so each cell is
        // set on its own.
        if (IsSingleCell()) {
            this.LayoutView().e7(value);
            return;
        }
        ArrayList arrayList = this.GetCellList();
        for (int i = 0; i < arrayList.Count; i++) {
            (arrayList[i] as CellRange).SetFlagRecursive(value);
        }
    }

    public double ReadNumber() {
        this.l();
        // NaN from the first cell means it holds no number, and NaN is returned without a scan.
        double number = engine.GetNumber(GetFirstRow(), FirstColumn());
        if (!IsSingleCell() && !double.IsNaN(number)) {
            for (int row = GetFirstRow(), lastRow = GetRowStart(); row <= lastRow; row++) {
                for (int col = FirstColumn(), lastCol = GetColumnEnd(); col <= lastCol; col++) {
                    // A NaN in a later cell never equals the first value, so it also gives NaN.
                    // Cells 2.0, 2.0, 3.0 return NaN, and 2.0 in every cell returns 2.0.
                    if (number != engine.GetNumber(row, col)) {
                        return double.NaN;
                    }
                }
            }
        }
        return number;
    }

    public void ApplyNumber(double value) {
        this.l();
        if (!IsSingleCell()) {
            ArrayList arrayList = this.GetCellList();
            for (int i = 0, count = arrayList.Count; i < count; i++) {
                (arrayList[i] as CellRange).ApplyNumber(value);
            }
            return;
        }
        // Same CellBuffer requirement as ApplyText; only the argument to Module.Decode differs.
        CellBuffer buffer = this.ff() as CellBuffer;
        if (buffer == null) {
            throw new NotSupportedException(Module.Decode("搀嬂妄崆嬈帊崌嬎崐嬌崆帎嬜嬆帄", 6));
        }
        // Stores the double through the a(double) overload, unlike the byte index stored by
        // ApplyText.
        buffer.a(value);
        this.a((RecordBase2) buffer);
    }

    public string ReadFormatted() {
        this.l();
        string result = null;
        if (!IsSingleCell()) {
            // One BoundStub serves as a one-cell probe. AssignBounds moves it to each position so
            // ReadFormatted runs cell by cell rather than on the whole range.
            BoundStub stub = new BoundStub(this.RowStore(), engine);
            stub.AssignBounds(GetFirstRow(), FirstColumn());
            result = stub.ReadFormatted();
            // A first cell that formats to null ends the read with null.
            if (result == null) {
                return result;
            }
            for (int row = GetFirstRow(), lastRow = GetRowStart(); row <= lastRow; row++) {
                for (int col = FirstColumn(), lastCol = GetColumnEnd(); col <= lastCol; col++) {
                    stub.AssignBounds(row, col);
                    string text = stub.ReadFormatted();
                    if (result != text) {
                        result = null;
                        // Break leaves only the column loop, so later rows still run. Result stays
                        // null there, because a later cell is compared against null and setting
                        // null again changes nothing.
                        break;
                    }
                }
            }
            return result;
        }
        // When every cell passes HasMark, the text comes from a format string filled with ca()
        // instead of the engine's cell formatting.
        if (HasMark()) {
            return string.Format(Module.Decode("顦頦類賢郞厐郌卒圐器傐厄壌郔償角賨頰", 13), this.ca());
        }
        // Otherwise the engine formats the top-left cell, with true as its third argument.
        return engine.FormatCell(GetFirstRow(), FirstColumn(), true);
    }

    public void ParseInput(string value) {
        if (value == null) {
            // Null is rejected. An empty string passes the checks and is written to every cell.
            throw new ArgumentNullException(Module.Decode("本木焼奶去务樣榵藤藒外莸藶榄枳槷枷榽槹", 16));
        }
        // Only one leading '=' is stripped, so "=A1+1" stores "A1+1" and "==x" stores "=x".
        if (value.Length > 0 && value[0] == '=') {
            value = value.Substring(1);
        }
        // The bounds here are the fields RowEnd..RowStart and ColumnStart..ColumnEnd rather than
        // the accessors used elsewhere. If RowEnd is greater than RowStart, no cell is written.
        for (int row = RowEnd; row <= RowStart; row++) {
            for (int col = ColumnStart; col <= ColumnEnd; col++) {
                engine.SetCellText(row, col, value, true);
            }
        }
    }

    public string ReadLabel() {
        this.l();
        // Same shared-value scan as ReadText, but over GetDisplayText.
        string text = engine.GetDisplayText(GetFirstRow(), FirstColumn());
        if (!IsSingleCell() && text != null) {
            for (int row = GetFirstRow(), lastRow = GetRowStart(); row <= lastRow; row++) {
                for (int col = FirstColumn(), lastCol = GetColumnEnd(); col <= lastCol; col++) {
                    if (text != engine.GetDisplayText(row, col)) {
                        return null;
                    }
                }
            }
        }
        return text;
    }

    public void SetNameRecursive(string value) {
        this.l();
        if (IsSingleCell()) {
            // A single cell passes its CellKey and the value to the grid core. Larger ranges
            // recurse per cell.
            engine.GridCoreAccess().a(this.CellKey(), value);
            return;
        }
        ArrayList arrayList = this.GetCellList();
        for (int i = 0, count = arrayList.Count; i < count; i++) {
            (arrayList[i] as CellRange).SetNameRecursive(value);
        }
    }

    public bool CheckFlagB() {
        this.l();
        for (int i = GetFirstRow(), last = GetRowStart(); i <= last; i++) {
            for (int j = FirstColumn(), lastCol = GetColumnEnd(); j <= lastCol; j++) {
                // Exact equality: a cell whose ComputeSpan state is b combined with other flags
                // fails here, unlike the masked tests in HasFlags.
                if (engine.ComputeSpan(i, j, false) != Worksheet.ExportState.b) {
                    return false;
                }
            }
        }
        return true;
    }

    public bool HasUnbound() {
        if (IsSingleCell()) {
            // A single cell asks the sort state about its own GetRegions rectangle, and any
            // non-null answer counts as true.
            return engine.GetSortState().a(this.GetRegions()) != null;
        }
        bool result = true;
        BoundStub stub = new BoundStub(this.RowStore(), engine);
        for (int row = RowEnd; row <= RowStart; row++) {
            for (int col = ColumnStart; col <= ColumnEnd; col++) {
                stub.AssignBounds(row, col);
                if (!stub.HasUnbound()) {
                    // The scan does not stop at a failing cell. Result only turns false, and the
                    // loop still visits every cell of RowEnd..RowStart by ColumnStart..ColumnEnd.
                    result = false;
                }
            }
        }
        return result;
    }

    public bool IsUnassigned() {
        if (IsSingleCell()) {
            // For a single cell, the result is true whenever BuildKey returns an object.
            return BuildKey() != null;
        }
        bool result = true;
        IPairHandler handler = new BoundStub(this.RowStore(), engine);
        for (int row = RowEnd; row <= RowStart; row++) {
            for (int col = ColumnStart; col <= ColumnEnd; col++) {
                // Handle(row, col) positions the probe through IPairHandler before IsUnassigned is
                // asked. Like HasUnbound, the scan runs to the end.
                handler.Handle(row, col);
                if (!handler.IsUnassigned()) {
                    result = false;
                }
            }
        }
        return result;
    }

    public bool HasNumericValue() {
        this.l();
        for (int i = GetFirstRow(), last = GetRowStart(); i <= last; i++) {
            for (int j = FirstColumn(), lastCol = GetColumnEnd(); j <= lastCol; j++) {
                // A cell passes only if GetMeasure yields a real number and the named style's
                // a(num) gives Level.Empty2. A NaN cell fails at once.
                double num = engine.GetMeasure(i, j);
                if (double.IsNaN(num)) {
                    return false;
                }
                if (this.GetNamedStyle().a(num) != Level.Empty2) {
                    return false;
                }
            }
        }
        return true;
    }

    public bool HasContent() {
        for (int i = GetFirstRow(), last = GetRowStart(); i <= last; i++) {
            for (int j = FirstColumn(), lastCol = GetColumnEnd(); j <= lastCol; j++) {
                // This predicate skips l() and is true only if engine.d holds for every cell,
                // stopping at the first that does not.
                if (!engine.d(i, j)) {
                    return false;
                }
            }
        }
        return true;
    }

    public bool CheckFlagD() {
        this.l();
        for (int i = GetFirstRow(), last = GetRowStart(); i <= last; i++) {
            for (int j = FirstColumn(), lastCol = GetColumnEnd(); j <= lastCol; j++) {
                // Exact equality with ExportState.d; any extra flag makes the cell fail.
                if (engine.ComputeSpan(i, j, false) != Worksheet.ExportState.d) {
                    return false;
                }
            }
        }
        return true;
    }

    public bool HasMark() {
        this.l();
        for (int i = GetFirstRow(), last = GetRowStart(); i <= last; i++) {
            for (int j = FirstColumn(), lastCol = GetColumnEnd(); j <= lastCol; j++) {
                // ReadFormatted relies on this all-cells test to choose its formatting path.
                if (!engine.IsReferenceRange(i, j)) {
                    return false;
                }
            }
        }
        return true;
    }

    public bool HasFlags() {
        this.l();
        for (int i = GetFirstRow(), last = GetRowStart(); i <= last; i++) {
            for (int j = FirstColumn(), lastCol = GetColumnEnd(); j <= lastCol; j++) {
                // ComputeSpan is called with true here, and each bit is tested by mask so extra
                // flags are allowed. A state of d|b|c passes, and d alone fails the b test.
                Worksheet.ExportState state = engine.ComputeSpan(i, j, true);
                if ((state & Worksheet.ExportState.d) != Worksheet.ExportState.d) {
                    return false;
                }
                if ((state & Worksheet.ExportState.b) != Worksheet.ExportState.b) {
                    return false;
                }
            }
        }
        return true;
    }

    public bool HasNumber() {
        this.l();
        for (int i = GetFirstRow(), last = GetRowStart(); i <= last; i++) {
            for (int j = FirstColumn(), lastCol = GetColumnEnd(); j <= lastCol; j++) {
                // Same rule as HasNumericValue, but the value comes from GetNumber instead of
                // GetMeasure.
                double num = engine.GetNumber(i, j);
                if (double.IsNaN(num)) {
                    return false;
                }
                if (this.GetNamedStyle().a(num) != Level.Empty2) {
                    return false;
                }
            }
        }
        return true;
    }

    public bool HasFlagsCD() {
        this.l();
        for (int i = GetFirstRow(), last = GetRowStart(); i <= last; i++) {
            for (int j = FirstColumn(), lastCol = GetColumnEnd(); j <= lastCol; j++) {
                Worksheet.ExportState state = engine.ComputeSpan(i, j, true);
                if ((state & Worksheet.ExportState.d) != Worksheet.ExportState.d) {
                    return false;
                }
                // The second mask requires c where HasFlags requires b.
                if ((state & Worksheet.ExportState.c) != Worksheet.ExportState.c) {
                    return false;
                }
            }
        }
        return true;
    }
}
