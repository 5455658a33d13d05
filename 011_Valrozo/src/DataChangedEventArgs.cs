/*
 * Event payload that carries a cell range and an array of formula tokens, set by the public
 * constructor and read through accessors; CreateEmpty leaves both null.
 */
using System;


internal class DataChangedEventArgs : EventArgs {
    private FormulaToken[] items;

    private CellRange source;

    private DataChangedEventArgs() {
    }

    public DataChangedEventArgs(CellRange ws, FormulaToken[] v9s) {
        this.source = ws;
        this.items = v9s;
    }

    internal static DataChangedEventArgs CreateEmpty() {
        return new DataChangedEventArgs();
    }

    public FormulaToken[] Items() {
        return this.items;
    }

    public CellRange Source() {
        return this.source;
    }
}
