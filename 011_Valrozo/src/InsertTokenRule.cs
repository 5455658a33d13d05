/*
 * A format rule that changes a worksheet when it is applied. ReadMatch records whether the match's
 * first group captured text and returns a clone. ApplyInsertion then branches on the visitor's
 * visibility mode: in one mode it inserts at the index after the current row, otherwise it removes
 * at the index after the current column. In both cases it then updates the item list for that
 * index.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text.RegularExpressions;

internal class InsertTokenRule : RangeSettings
{
    private bool _hasModifier;
    private static readonly Regex Pattern = new Regex("", RegexOptions.Compiled);

    public override void ApplyInsertion(Worksheet sheet, Point location, ref int column, ref int row, IList items, IVisitor visitor)
    {
        // The flag set by ReadMatch, true when group 1 was non-empty, selects which tier the cell
        // shift uses.
        Tier tier = _hasModifier ? Tier.a : Tier.c;

        if (visitor.b() == VisibilityMode.b)
        {
            int rowIndex = row + 1;
            sheet.InsertCells(rowIndex, 1, tier);
            RangeSettings.b(items, visitor.a(), rowIndex);
            return;
        }

        // For any other visibility mode the rule removes one unit at the index after the current
        // column instead of inserting.
        int columnIndex = column + 1;
        sheet.RemoveCells(columnIndex, 1, tier);
        RangeSettings.a(items, visitor.a(), columnIndex);
    }

    internal override RangeSettings ReadMatch(Match match)
    {
        if (match == null)
        {
            throw new ArgumentNullException("");
        }
        // The flag is assigned before Clone is called, so the returned rule is created after this
        // match's flag is stored.
        _hasModifier = match.Groups[1].Value.Length > 0;
        return (RangeSettings)Clone();
    }

    internal override Regex GetPattern
    {
        get { return Pattern; }
    }

    public override bool IsPreserved
    {
        get { return true; }
    }

    public override int Priority
    {
        get { return 1; }
    }
}
