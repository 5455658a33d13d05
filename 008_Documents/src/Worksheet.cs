/*
 * Holds one sheet's record (name, numeric id, state, hidden flag, margins, page setup and
 * header/footer) and provides a plain list type for collecting such records.
 */
using System;
using System.Collections.Generic;
using Valrozo.Documents.Spreadsheets;

/// <summary>
/// Each property is a bare get/set over its field with no validation. Null therefore marks an
/// absent value for the nullable members and the object references alike.
/// </summary>
internal class SheetInfo
{
    private string name;
    private System.Nullable<int> sheetId;
    private System.Nullable<SheetStateType> state;
    private System.Nullable<bool> hidden;
    private PageMargins margins;
    private PageSetup setup;
    private HeaderFooter headerAndFooter;
    public string Name
    {
        get { return name; }
        set { name = value; }
    }
    public System.Nullable<int> SheetId
    {
        get { return sheetId; }
        set { sheetId = value; }
    }
    public System.Nullable<SheetStateType> State
    {
        get { return state; }
        set { state = value; }
    }
    public System.Nullable<bool> Hidden
    {
        get { return hidden; }
        set { hidden = value; }
    }
    public PageMargins Margins
    {
        get { return margins; }
        set { margins = value; }
    }
    public PageSetup Setup
    {
        get { return setup; }
        set { setup = value; }
    }
    public HeaderFooter HeaderAndFooter
    {
        get { return headerAndFooter; }
        set { headerAndFooter = value; }
    }
}
/// <summary>
/// Adds no members to List&lt;SheetInfo&gt;, so it keeps insertion order and accepts null entries
/// and duplicates.
/// </summary>
internal class SheetList2 : System.Collections.Generic.List<SheetInfo>
{
}
