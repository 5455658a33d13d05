/*
 * A List of ShapeLayoutModel drawings that adds no members of its own.
 */
using Valrozo.Documents.Spreadsheets;

internal class VmlDrawingList : System.Collections.Generic.List<ShapeLayoutModel> {
    public VmlDrawingList() {
    }
}
