/*
 * Maps built-in number format ids to their format codes by list position. The private constructor
 * fills one list in which the index of each code is its id, and the shared Default instance is the
 * only way to reach a table from outside. TryGetFormatById reads that list by index,
 * TryGetFormatId searches it by code, and CreateGeneralFormat builds the entry for id 0 without a
 * lookup.
 */
using System.Collections.Generic;
using Valrozo.Documents.Spreadsheets;

internal class NumberFormatTable
{
    public const int MaxFormatCount = 167;

    private List<string> formatCodes;

    public List<string> GetFormatCodes() => this.formatCodes;

    private void SetFormatCodes(List<string> value) {
        this.formatCodes = value;
    }

    /// <summary>
    /// Positions are the ids, so the order of the Add calls below must not change. Ids with no code
    /// of their own are filled with "General" to keep later codes at their ids. That gives 50
    /// entries, ids 0 to 49, with "0%" at 9 and "@" at 49.
    /// </summary>
    private NumberFormatTable() {
        this.SetFormatCodes(new List<string>());
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("0");
        this.GetFormatCodes().Add("0.00");
        this.GetFormatCodes().Add("#,##0");
        this.GetFormatCodes().Add("#,##0.00");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("0%");
        this.GetFormatCodes().Add("0.00%");
        this.GetFormatCodes().Add("0.00E+00");
        this.GetFormatCodes().Add("# ?/?");
        this.GetFormatCodes().Add("# ??/??");
        this.GetFormatCodes().Add("mm-dd-yy");
        this.GetFormatCodes().Add("d-mmm-yy");
        this.GetFormatCodes().Add("d-mmm");
        this.GetFormatCodes().Add("mmm-yy");
        this.GetFormatCodes().Add("h:mm AM/PM");
        this.GetFormatCodes().Add("h:mm:ss AM/PM");
        this.GetFormatCodes().Add("h:mm");
        this.GetFormatCodes().Add("h:mm:ss");
        this.GetFormatCodes().Add("m/d/yy h:mm");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("#,##0 ;(#,##0)");
        this.GetFormatCodes().Add("#,##0 ;[Red](#,##0)");
        this.GetFormatCodes().Add("#,##0.00;(#,##0.00)");
        this.GetFormatCodes().Add("#,##0.00;[Red](#,##0.00)");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("General");
        this.GetFormatCodes().Add("mm:ss");
        this.GetFormatCodes().Add("[h]:mm:ss");
        this.GetFormatCodes().Add("mmss.0");
        this.GetFormatCodes().Add("##0.0E+0");
        this.GetFormatCodes().Add("@");
    }

    /// <summary>
    /// Any id from 0 up to one below the list's count succeeds, and each success builds a new
    /// NumberingFormat. For example, id 14 yields a predefined format with code "mm-dd-yy", while
    /// id 50 or higher returns false with format set to null.
    /// </summary>
    public bool TryGetFormatById(uint formatId, out NumberingFormat format) {
        if (formatId < this.GetFormatCodes().Count) {
            var numberingFormat = new NumberingFormat();
            numberingFormat.NumberFormatId = new System.Nullable<int>((int)formatId);
            numberingFormat.FormatCode = this.GetFormatCodes()[(int)formatId];
            numberingFormat.Predefined = true;
            format = numberingFormat;
            return true;
        }
        format = null;
        return false;
    }

    /// <summary>
    /// Compares ignoring case and returns the first match, so "general" finds id 0 even though
    /// "General" also fills many later ids. formatId is left at 0 when nothing matches, so callers
    /// must check the return value.
    /// </summary>
    internal bool TryGetFormatId(string formatCode, out uint formatId) {
        formatId = 0;
        for (int index = 0; index < this.GetFormatCodes().Count; index++) {
            if (string.Compare(formatCode, this.GetFormatCodes()[index], true) == 0) {
                formatId = (uint)index;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Gives the same values as TryGetFormatById(0) without going through the list.
    /// </summary>
    public NumberingFormat CreateGeneralFormat() {
        var format = new NumberingFormat();
        format.NumberFormatId = new System.Nullable<int>(0);
        format.FormatCode = "General";
        format.Predefined = true;
        return format;
    }

    public static NumberFormatTable Default = new NumberFormatTable();
}
