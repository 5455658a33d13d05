/*
 * Turns cell values into numbers or text, expands variable markers and workbook names in formula
 * text, and pushes recalculated values back into cells. ResolvePath and SelectRange point
 * CurrentNode and CellKey at the target sheet, recalculate or resolve the cell, write the result,
 * then restore both. ExpandName walks the Dependents map recursively, using Depth and Visiting to
 * stop on cycles. ProcessRange drives ExpandName once per cell.
 */
using System;
using System.Collections;
using System.Globalization;

internal partial class FormulaEvaluator : IDisposable
{
    /// <summary>
    /// Pearson correlation over the first count pairs only: centered cross-products divided by the
    /// root of both centered sums of squares. For xs {1,2,3} and ys {2,4,6} the means are 2 and 4,
    /// sumXY is 4, sumXX is 2 and sumYY is 8, so 4 / sqrt(16) gives 1. With count 0 the means are
    /// 0/0, so the result is NaN.
    /// </summary>
    private double Correlation(double[] xs, double[] ys, int count)
    {
        double meanX = 0d;
        double meanY = 0d;

        for (int i = 0; i < count; i++)
        {
            meanX += xs[i];
            meanY += ys[i];
        }

        meanX /= count;
        meanY /= count;

        double sumXY = 0d;
        double sumXX = 0d;
        double sumYY = 0d;

        for (int i = 0; i < count; i++)
        {
            double dx = xs[i] - meanX;
            double dy = ys[i] - meanY;
            sumXY += dx * dy;
            sumXX += dx * dx;
            sumYY += dy * dy;
        }

        return sumXY / Math.Sqrt(sumXX * sumYY);
    }

    /// <summary>
    /// Replaces each span from the gap marker to the next CloseBracket with the stored value for
    /// the name between them. Either a missing CloseBracket or an unknown name makes the whole
    /// result empty, not partial.
    /// </summary>
    public string ExpandVariables(string text)
    {
        int start = text.IndexOf(gap);

        while (start > -1)
        {
            int end = text.IndexOf(CloseBracket, start);

            if (end <= -1)
            {
                return "";
            }

            // The name is lower-cased and trimmed before lookup, so the Variables keys must be
            // stored in lower case.
            string value = text.Substring(start + 1, end - start - 1).ToLower().Trim();
            object found = Variables[value];

            if (found == null)
            {
                return "";
            }

            value = found.ToString();

            string rest = "";
            if (end < text.Length - 1)
            {
                rest = text.Substring(end + 1);
            }

            if (start <= 0)
            {
                text = value + rest;
            }
            else
            {
                text = text.Substring(0, start) + value + rest;
            }

            // The search starts again from the beginning of the text, so a substituted value that
            // itself contains the marker is expanded too.
            start = text.IndexOf(gap);
        }

        return text;
    }

    /// <summary>
    /// Pops one operand and maps it to a double. Null, empty text and TrueText/FalseText give 0 or
    /// 1. After that, numeric text is parsed with NumberStyles.Any and the current culture.
    /// </summary>
    private double EvaluateNumber(Stack stack)
    {
        object item = stack.Pop();

        if (item != null)
        {
            string text = item.ToString().Replace(delimiter, "");

            if (text.StartsWith(Module.Decode("", 8)))
            {
                return 0;
            }

            if (text.Length == 0)
            {
                return 0;
            }

            if (text == TrueText)
            {
                return 1;
            }
            if (text == FalseText)
            {
                return 0;
            }

            double number;
            if (double.TryParse(text,
                                NumberStyles.Any,
                                null,
                                out number))
            {
                return number;
            }

            // When CheckEnabled is set, any text that failed to parse ends here: as a date serial
            // number, or as 0. It never reaches the NaN path below.
            if (CheckEnabled)
            {
                DateTime date;
                if (TryParseDate(item, out date))
                {
                    return ToSerialNumber(date);
                }

                return 0;
            }
        }

        // Reached when the item is null or when unparsable text arrives with CheckEnabled off.
        // Strict mode turns either case into 0. Otherwise only non-empty text becomes NaN.
        if (Strict)
        {
            return 0;
        }

        if (item == null)
        {
            return 0;
        }

        if (item.ToString().Length <= 0)
        {
            return 0;
        }

        return double.NaN;
    }

    /// <summary>
    /// A null operand is treated as empty text. A value that parses as a date comes back as its
    /// serial number in text form instead of the date string.
    /// </summary>
    private string PopText(Stack stack)
    {
        object item = stack.Pop();
        if (item == null)
        {
            item = "";
        }

        if (CheckEnabled)
        {
            DateTime date;
            if (TryParseDate(item, out date))
            {
                return ToSerialNumber(date).ToString();
            }
        }

        return UnwrapDelimiters(item.ToString());
    }

    /// <summary>
    /// Creates the cache on first use, then empties it and registers every alias key from Aliases()
    /// again.
    /// </summary>
    private void ResetCache()
    {
        if (Cache == null)
        {
            Cache = new Hashtable();
        }

        Cache.Clear();

        foreach (string key in Aliases().Keys)
        {
            RegisterAlias(key);
        }
    }

    /// <summary>
    /// Reads a cell reference of upper-case letters followed by digits. If AllowNested is set and a
    /// ':' follows, it also reads the second half of a range and passes the whole range through
    /// BuildReport. Any pending prefix is prepended once and then cleared through the ref argument.
    /// </summary>
    private string ReadToken(ref string text, ref int position, ref string prefix)
    {
        string token = "";

        while (position < text.Length && char.IsUpper(text[position]))
        {
            token += text[position];
            position++;
        }

        while (position < text.Length && char.IsDigit(text[position]))
        {
            token += text[position];
            position++;
        }

        if (!AllowNested || position >= text.Length || text[position] != ':')
        {
            token = prefix + token;
            prefix = "";
            return token;
        }

        token += text[position];
        position++;

        // A '!' after the colon starts a sheet segment, which runs up to the next '!'.
        if (position < text.Length && text[position] == '!')
        {
            token += text[position];
            position++;

            while (position < text.Length && text[position] != '!')
            {
                token += text[position];
                position++;
            }
        }

        while (position < text.Length && char.IsUpper(text[position]))
        {
            token += text[position];
            position++;
        }

        while (position < text.Length && char.IsDigit(text[position]))
        {
            token += text[position];
            position++;
        }

        token = prefix + token;
        prefix = "";
        return BuildReport(token);
    }

    /// <summary>
    /// Resolves one cell reference and writes its value into the target sheet. CurrentNode and
    /// CellKey are changed along the way and put back before returning.
    /// </summary>
    public string ResolvePath(string path)
    {
        int index;
        string result;

        InScope = true;

        IDocumentWriter savedNode = CurrentNode;
        string savedKey = CellKey;

        SymbolTables tables = GetContext(CurrentNode);
        string key = path.ToUpper();

        if ((index = key.IndexOf('!')) != -1)
        {
            // The name before '!' is mapped to a sheet key through ConstantNames, and that sheet's
            // writer becomes CurrentNode.
            if (index > 0 && tables.ConstantNames != null && tables.NestedNames != null)
            {
                string sheet = tables.ConstantNames[key.Substring(0, index)] as string;
                key = sheet + key.Substring(index + 1);
                CurrentNode = (IDocumentWriter)tables.NestedNames[sheet];
                CellKey = key;
            }
        }
        else if (CellKey != string.Empty)
        {
            // Sheet keys have the form '!n!', so the search begins at 1 to find the closing '!'.
            // The current cell's sheet prefix is then applied to the bare reference.
            index = CellKey.IndexOf('!', 1);

            if (index > -1 && tables.NestedNames != null)
            {
                key = CellKey.Substring(0, index + 1) + key;
                CurrentNode = (IDocumentWriter)tables.NestedNames[CellKey.Substring(0, index + 1)];
            }
        }

        IncrementVersion();

        if (QueuedCells().ContainsKey(key) || Formulas().ContainsKey(key))
        {
            // Pending is cleared both before and after Recalculate so that no entries from this
            // call carry over into later ones.
            Pending.Clear();
            Recalculate(key);
            Pending.Clear();
            result = Resolve(key);
        }
        else
        {
            result = Resolve(key);
            // Suppressed is raised only for this write and then returns to its earlier value,
            // whatever that was.
            bool suppressed = Suppressed;
            Suppressed = true;
            int row = ParseIndex(key);
            int column = ColumnNumber(key);
            CurrentNode.SetCellObject(result, row, column);
            Suppressed = suppressed;
        }

        CurrentNode = savedNode;
        CellKey = savedKey;
        InScope = false;

        if (result.Contains(Module.Decode("", 6)))
        {
            result = result.Replace(Module.Decode("", 6), string.Empty).Trim();
        }

        return result;
    }

    /// <summary>
    /// Builds the key as '!' + sheet + '!' + column name + row, so sheet 2, row 5 produces a key
    /// starting with "!2!" and ending in "5". The cell is then recalculated, or resolved and
    /// written, as in ResolvePath.
    /// </summary>
    public void SelectRange(int sheet, int row, int column)
    {
        IDocumentWriter savedNode = CurrentNode;
        SymbolTables tables = GetContext(CurrentNode);
        string sheetKey = '!' + sheet.ToString() + '!';
        CurrentNode = tables.NestedNames[sheetKey] as IDocumentWriter;

        InScope = true;

        string key = sheetKey + CellRange3.ToColumnName(column) + row.ToString();
        IncrementVersion();

        if (QueuedCells().ContainsKey(key) || Formulas().ContainsKey(key))
        {
            Pending.Clear();
            Recalculate(key);
            Pending.Clear();
        }
        else
        {
            string value = Resolve(key);
            bool suppressed = Suppressed;
            Suppressed = true;
            CurrentNode.SetCellObject(value, row, column);
            Suppressed = suppressed;
        }

        CurrentNode = savedNode;
        InScope = false;
    }

    /// <summary>
    /// Replaces each workbook name followed by '!' with its sheet key. The pattern with the decoded
    /// wrapper is tried first, and the bare name is used only when that wrapper form is absent.
    /// </summary>
    public void ReplaceTokens(ref string text)
    {
        SymbolTables tables = GetContext(CurrentNode);

        if (IsSorted())
        {
            ExpandPlaceholders(ref text, tables);
        }

        if (BuildSortedKeys() != null)
        {
            foreach (string name in BuildSortedKeys())
            {
                string sheet = (string)tables.ConstantNames[name];
                // The inserted sheet keys carry EscapeChar instead of '!', so later name patterns
                // cannot match inside them. The last line turns EscapeChar back into '!'.
                sheet = sheet.Replace('!', EscapeChar);
                string pattern = Module.Decode("", 8) + name.ToUpper() + Module.Decode("", 8) + '!';

                if (text.IndexOf(pattern) == -1)
                {
                    pattern = name.ToUpper() + '!';
                }

                text = text.Replace(pattern, sheet);
            }
        }

        text = text.Replace(EscapeChar, '!');
    }

    /// <summary>
    /// Writes each cell in the inclusive range back with its own current value while Iterating is
    /// set.
    /// </summary>
    public void ForEachCell(CellRange3 range, IDocumentWriter writer)
    {
        Iterating = true;

        for (int row = range.FirstRow(); row <= range.LastRow(); row++)
        {
            for (int column = range.FirstColumn(); column <= range.LastColumn(); column++)
            {
                writer.SetCellObject(writer.GetCell(row, column), row, column);
            }
        }

        Iterating = false;
    }

    /// <summary>
    /// Recomputes every formula cell that depends on name and writes the new value, then recurses
    /// into that cell's dependents. Visiting stops cycles. For A1 → [B1] and B1 → [A1], expanding
    /// A1 marks B1 and recurses. B1 then marks A1 and recurses, and that inner A1 call skips B1
    /// because it is already visited.
    /// </summary>
    public void ExpandName(string name)
    {
        if (IsCalculationSuspended())
        {
            return;
        }

        if (Depth == 0)
        {
            Visiting.Clear();
        }

        if (!Dependents().ContainsKey(name) || Dependents()[name] == null)
        {
            return;
        }

        Depth++;

        try
        {
            SymbolTables tables = GetContext(CurrentNode);
            ArrayList dependents = (ArrayList)Dependents()[name];
            bool inExpansion = InExpansion;
            InExpansion = true;

            foreach (object item in dependents)
            {
                string cell = item as string;
                if (cell == null)
                {
                    continue;
                }

                IDocumentWriter savedNode = CurrentNode;
                string sheet = ExtractToken(cell);

                if (sheet.Length > 0)
                {
                    CurrentNode = tables.NestedNames[sheet] as IDocumentWriter;
                }

                int row = ParseIndex(cell);
                int column = ColumnNumber(cell);
                DocumentInfo info = Formulas()[cell] as DocumentInfo;

                if (info != null)
                {
                    string savedKey = CellKey;
                    CellKey = cell;

                    // A formula is re-evaluated only when recalculation is forced, it was last
                    // computed in another Generation, or it has no cached value. Otherwise the
                    // cached Author() value is written again.
                    if (IsForcedRecalculation() || info.Priority != Generation || info.Author().Length == 0)
                    {
                        info.SetAuthor(LookupVariable(info.Keywords()));
                    }

                    info.Priority = Generation;
                    CellKey = savedKey;

                    bool suppressed = Suppressed;
                    Suppressed = true;
                    CurrentNode.SetCellObject(info.Author(), row, column);
                    Suppressed = suppressed;

                    if (!Visiting.ContainsKey(cell))
                    {
                        Visiting.Add(cell, 0);
                        ExpandName(cell);
                    }
                }

                CurrentNode = savedNode;
            }

            InExpansion = inExpansion;
        }
        finally
        {
            // The finally block records name as visited and lowers Depth even when an exception
            // occurs. Visiting is cleared once the outermost call exits.
            if (!Visiting.ContainsKey(name))
            {
                Visiting.Add(name, 0);
            }

            Depth--;

            if (Depth == 0)
            {
                Visiting.Clear();
            }
        }
    }

    /// <summary>
    /// Depth is reset to 0 before each cell, so every cell starts with an empty Visiting set. Keys
    /// carry no sheet prefix.
    /// </summary>
    public void ProcessRange(CellRange3 range)
    {
        for (int row = range.FirstRow(); row <= range.LastRow(); row++)
        {
            for (int column = range.FirstColumn(); column <= range.LastColumn(); column++)
            {
                string cell = CellRange3.ToColumnName(column) + row.ToString();
                Depth = 0;
                ExpandName(cell);
            }
        }
    }
}
