/*
 * Spreadsheet-style statistical and text functions, each taking its raw argument text and
 * returning a result string. Each one splits or parses its arguments with SplitNames,
 * ParseNumericValues or ParseValues, and evaluates sub-expressions through Evaluate. Bad argument
 * counts or unparsable input come back as entries of ErrorMessages instead of exceptions. The
 * summing functions expand "a:b" references into cell lists with ExpandReferences and skip cells
 * whose evaluated text is not numeric.
 */
using System;
using System.Globalization;

internal partial class FormulaEvaluator : IDisposable
{
    /// <summary>
    /// Returns the k-th smallest value, with k counted from 1. For values 5,1,3 and k=2 the sorted
    /// array is 1,3,5, so the result is 3. k is parsed with NumberStyles.Integer, so "2.5" fails
    /// and gives the parse error, as does any k outside 1..count.
    /// </summary>
    public string ComputeQuantile(string paramA)
    {
        string[] args = SplitNames(paramA);
        if (args.GetLength(0) != 2)
        {
            return ErrorMessages[NumErrorIndex];
        }
        double num2;
        if (!double.TryParse(Evaluate(args[1]), NumberStyles.Integer, null, out num2))
        {
            return ErrorMessages[ParseErrorIndex];
        }
        int position = (int)num2;
        double[] sd = ParseNumericValues(args[0]);
        if (position < 1 || position > sd.GetLength(0))
        {
            return ErrorMessages[ParseErrorIndex];
        }
        // Sorts the parsed array in place, which is why position - 1 can index the answer
        // directly.
        Array.Sort<double>(sd);
        return sd[position - 1].ToString();
    }

    public string ComputeSquareRootResult(string paramA)
    {
        return Compute(paramA, new UnaryFunction(Math.Sqrt)).ToString();
    }

    /// <summary>
    /// Computes (first - second) / divisor from three evaluated arguments. For 10,4,2 that gives 3.
    /// If any argument fails to parse, result stays 0.0 and "0" is returned. A zero divisor follows
    /// IEEE division and yields Infinity or NaN.
    /// </summary>
    public string ComputeRangeRatio(string paramA)
    {
        string[] args = SplitNames(paramA);
        int count = args.GetLength(0);
        if (count != 3)
        {
            return ErrorMessages[NumErrorIndex];
        }
        double divisor = 0.0;
        double result = 0.0;
        for (int i = 0; i < count; i++)
        {
            args[i] = Evaluate(args[i]);
        }
        double first;
        double second;
        if (double.TryParse(args[0], NumberStyles.Any, null, out first)
            && double.TryParse(args[1], NumberStyles.Any, null, out second)
            && double.TryParse(args[2], NumberStyles.Any, null, out divisor))
        {
            result = (first - second) / divisor;
        }
        return result.ToString();
    }

    /// <summary>
    /// Needs at least two parsed values and returns ComputeStdDev unscaled; the mean it outputs is
    /// not used.
    /// </summary>
    public string ComputePopulationValue(string paramA)
    {
        double[] values = ParseNumericValues(paramA);
        if (values.GetLength(0) < 2)
        {
            return ErrorMessages[ParseErrorIndex];
        }
        double mean = 0.0;
        return ComputeStdDev(values, out mean).ToString();
    }

    public string ComputeSampleValue(string paramA)
    {
        double[] values = ParseValues(paramA);
        if (values.GetLength(0) < 2)
        {
            return ErrorMessages[ParseErrorIndex];
        }
        double mean = 0.0;
        return ComputeStdDev(values, out mean).ToString();
    }

    /// <summary>
    /// Scales ComputeStdDev by sqrt((n-1)/n). For n=4 the factor is sqrt(3)/2, about 0.866.
    /// ComputeStandardDeviationN does the same but gathers its values with ParseValues.
    /// </summary>
    public string ComputeStandardDeviation(string paramA)
    {
        double[] values = ParseNumericValues(paramA);
        int count = values.GetLength(0);
        if (count < 2)
        {
            return ErrorMessages[ParseErrorIndex];
        }
        double mean = 0.0;
        return (ComputeStdDev(values, out mean) * Math.Sqrt((double)(count - 1)) / Math.Sqrt((double)count)).ToString();
    }

    public string ComputeStandardDeviationN(string paramA)
    {
        double[] values = ParseValues(paramA);
        int count = values.GetLength(0);
        if (count < 2)
        {
            return ErrorMessages[ParseErrorIndex];
        }
        double mean = 0.0;
        return (ComputeStdDev(values, out mean) * Math.Sqrt((double)(count - 1)) / Math.Sqrt((double)count)).ToString();
    }

    /// <summary>
    /// Returns sqrt((Syy - Sxy²/Sxx)/(n-2)) over deviations from the means, with known Y first and
    /// known X second. It needs equal lengths and at least three points. For x=1,2,3 and y=2,4,7,
    /// Sxy=5, Sxx=2 and Syy≈12.667, giving sqrt(0.1667)≈0.408. If all X are equal, Sxx is 0 and the
    /// division gives NaN or Infinity.
    /// </summary>
    public string ComputeRegressionStandardError(string paramA)
    {
        string[] args = SplitNames(paramA);
        if (args.GetLength(0) != 2)
        {
            return ErrorMessages[NumErrorIndex];
        }
        double[] knownY = ParseNumericValues(args[0]);
        double[] knownX = ParseNumericValues(args[1]);
        int count = knownX.GetLength(0);
        if (count <= 2 || count != knownY.GetLength(0))
        {
            return ErrorMessages[NumErrorIndex];
        }
        double meanX = 0.0;
        double meanY = 0.0;
        for (int i = 0; i < count; i++)
        {
            meanX += knownX[i];
            meanY += knownY[i];
        }
        meanX /= count;
        meanY /= count;
        double sumXY = 0.0;
        double sumXX = 0.0;
        double sumYY = 0.0;
        for (int i = 0; i < count; i++)
        {
            double dx = knownX[i] - meanX;
            double dy = knownY[i] - meanY;
            sumXY += dx * dy;
            sumXX += dx * dx;
            sumYY += dy * dy;
        }
        double result = Math.Sqrt((sumYY - sumXY * sumXY / sumXX) / (count - 2));
        return result.ToString();
    }

    /// <summary>
    /// With three arguments every occurrence is replaced. With a fourth, only the n-th occurrence
    /// is replaced. The result is wrapped in delimiter either way.
    /// </summary>
    public string ReplaceSubstrings(string paramA)
    {
        string[] args = SplitNames(paramA);
        if (args.Length != 3 && args.Length != 4)
        {
            return ErrorMessages[NumErrorIndex];
        }
        // TrimWrapper is applied to each evaluated argument before matching.
        string text = TrimWrapper(Evaluate(args[0]));
        string oldText = TrimWrapper(Evaluate(args[1]));
        string newText = TrimWrapper(Evaluate(args[2]));
        if (args.Length == 3)
        {
            text = text.Replace(oldText, newText);
        }
        else
        {
            string instanceText = Evaluate(args[3]);
            double instanceValue = 0.0;
            // If the instance text is not an integer, the text is returned unchanged.
            if (double.TryParse(instanceText, NumberStyles.Integer, null, out instanceValue))
            {
                int instance = (int)instanceValue;
                int index = -1;
                while (instance > 0)
                {
                    // The search restarts one character after the previous hit, so overlapping
                    // matches count. In "aaa" with old text "aa", the hits are at 0 and then at 1.
                    index = text.IndexOf(oldText, index + 1);
                    if (index <= -1)
                    {
                        // If there are fewer occurrences than requested, the loop leaves instance
                        // above zero, and the replacement below is skipped.
                        break;
                    }
                    instance--;
                }
                if (instance == 0)
                {
                    text = text.Substring(0, index) + newText + text.Substring(index + oldText.Length);
                }
            }
        }
        return delimiter + text + delimiter;
    }

    /// <summary>
    /// Adds every numeric value among the arguments and returns the total. Empty or non-numeric
    /// results are silently skipped. The allowed NumberStyles exclude currency symbols, parentheses
    /// and hex.
    /// </summary>
    public string SumParsedValues(string paramA)
    {
        NumberStyles numberStyles = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent;
        double sum = 0.0;
        // Normalize rewrites paramA by reference, so the split sees the normalized text.
        Normalize(ref paramA);
        string[] items = SplitNames(paramA);
        for (int i = 0; i < items.Length; i++)
        {
            string item = items[i];
            string text;
            double value;
            // An item without ':' is evaluated as one expression. An item with ':' is expanded
            // into its cells, and each cell is evaluated.
            if (item.IndexOf(':') <= -1)
            {
                try
                {
                    text = Evaluate(item);
                }
                catch (Exception ex)
                {
                    // On an evaluation failure, LastError is rethrown when rethrowErrors is set
                    // and LastError is non-null. Otherwise the exception message becomes the whole
                    // result and summing stops.
                    if (rethrowErrors && LastError() != null)
                    {
                        throw LastError();
                    }
                    return ex.Message;
                }
                if (text.Length > 0 && double.TryParse(text, numberStyles, null, out value))
                {
                    sum += value;
                }
            }
            else
            {
                string[] cells = ExpandReferences(item);
                for (int j = 0; j < cells.Length; j++)
                {
                    string cell = cells[j];
                    try
                    {
                        text = Evaluate(cell);
                    }
                    catch (Exception ex)
                    {
                        if (rethrowErrors && LastError() != null)
                        {
                            throw LastError();
                        }
                        return ex.Message;
                    }
                    if (text.Length > 0 && double.TryParse(text, numberStyles, null, out value))
                    {
                        sum += value;
                    }
                }
            }
        }
        return sum.ToString();
    }

    /// <summary>
    /// Sums the cells of the sum range (the third argument, or the criteria range when only two are
    /// given) whose matching criteria cell meets the criterion. The comparison mode starts as 'e'
    /// (text equality). A recognised prefix switches it to one of the numeric comparisons in the
    /// switch below.
    /// </summary>
    public string ParseRangeExpression(string paramA)
    {
        int stringKey = 9;
        string[] args = SplitNames(paramA);
        int argCount = args.GetLength(0);
        if (argCount != 2 && argCount != 3)
        {
            return ErrorMessages[NumErrorIndex];
        }
        string criteriaRange = args[0];
        string criterion = args[1];
        if (criterion.Length < 1)
        {
            return Module.Decode("", stringKey);
        }
        char comparison = 'e';
        // A criterion that does not start with delimiter and whose first character is not in the
        // decoded set is evaluated first as an expression.
        if (criterion[0] != delimiter[0] && Module.Decode("", stringKey).IndexOf(criterion[0]) == -1)
        {
            criterion = Evaluate(criterion);
        }
        // offset is 1 when the criterion is quoted. The 2 * offset in each Substring length then
        // drops both the opening and the closing delimiter along with the prefix.
        int offset = (criterion.Length > 0 && criterion[0] == delimiter[0]) ? 1 : 0;
        if (criterion.Substring(offset).StartsWith(Module.Decode("", stringKey)))
        {
            criterion = criterion.Substring(offset + 2, criterion.Length - 2 - 2 * offset);
            comparison = 'j';
        }
        else if (criterion.Substring(offset).StartsWith(Module.Decode("", stringKey)))
        {
            criterion = criterion.Substring(offset + 2, criterion.Length - 2 - 2 * offset);
            comparison = 'k';
        }
        else if (criterion.Substring(offset).StartsWith(Module.Decode("", stringKey)))
        {
            criterion = criterion.Substring(offset + 1, criterion.Length - 1 - 2 * offset);
            comparison = 'l';
        }
        else if (criterion.Substring(offset).StartsWith(Module.Decode("", stringKey)))
        {
            criterion = criterion.Substring(offset + 1, criterion.Length - 1 - 2 * offset);
            comparison = 'g';
        }
        else if (criterion.Substring(offset).StartsWith(Module.Decode("", stringKey)))
        {
            // This prefix is stripped but keeps the equality mode 'e'.
            criterion = criterion.Substring(offset + 1, criterion.Length - 1 - 2 * offset);
        }
        criterion = criterion.Replace(delimiter, "");
        double criterionValue;
        // If parsing fails, criterionValue stays 0, which the numeric comparisons then use.
        double.TryParse(criterion, out criterionValue);
        string sumRangeText = (argCount == 2) ? criteriaRange : args[2];
        string[] criteriaCells = ExpandReferences(criteriaRange);
        string[] sumCells = ExpandReferences(sumRangeText);
        int count = criteriaCells.GetLength(0);
        // When the sum range has fewer cells than the criteria range, its end is extended by the
        // difference. Rows grow if the range already spans rows, or if it is one column and the
        // criteria span rows. Otherwise columns grow. For criteria A1:A3 and sum B1, "B1:B1" has
        // equal rows and columns, the criteria rows differ, and lastRow grows by 2, giving
        // "B1:B3".
        if (count > sumCells.GetLength(0))
        {
            if (sumRangeText.IndexOf(':') == -1)
            {
                // A single reference is turned into a one-cell range so the colon split below
                // always finds both ends.
                sumRangeText = sumRangeText + ":" + sumRangeText;
            }
            int colonIndex = sumRangeText.IndexOf(':');
            if (colonIndex > -1)
            {
                int firstRow = ParseIndex(sumRangeText.Substring(0, colonIndex));
                int firstColumn = ColumnNumber(sumRangeText.Substring(0, colonIndex));
                int lastRow = ParseIndex(sumRangeText.Substring(colonIndex + 1));
                int lastColumn = ColumnNumber(sumRangeText.Substring(colonIndex + 1));
                if (firstRow != lastRow || firstColumn == lastColumn && ParseIndex(criteriaCells[0]) != ParseIndex(criteriaCells[count - 1]))
                {
                    lastRow += count - sumCells.GetLength(0);
                }
                else
                {
                    lastColumn += count - sumCells.GetLength(0);
                }
                sumRangeText = sumRangeText.Substring(0, colonIndex + 1) + CellRange3.ToColumnName(lastColumn) + lastRow.ToString();
                sumCells = ExpandReferences(sumRangeText);
            }
        }
        double total = 0.0;
        double value;
        switch (comparison)
        {
            case 'e':
                for (int i = 0; i < count; i++)
                {
                    // Equality compares the evaluated cell text, with delimiters removed, to the
                    // criterion using ordinal string ==, so case matters.
                    if (Evaluate(criteriaCells[i]).Replace(delimiter, "") == criterion
                        && double.TryParse(Evaluate(sumCells[i]), NumberStyles.Any, null, out value))
                    {
                        total += value;
                    }
                }
                break;
            case 'g':
                for (int i = 0; i < count; i++)
                {
                    // The numeric modes skip criteria cells that do not parse. value is reused: it
                    // holds the criteria number for the comparison, then the parsed sum cell,
                    // which is what gets added.
                    if (double.TryParse(Evaluate(criteriaCells[i]), out value) && value > criterionValue
                        && double.TryParse(Evaluate(sumCells[i]), NumberStyles.Any, null, out value))
                    {
                        total += value;
                    }
                }
                break;
            case 'j':
                for (int i = 0; i < count; i++)
                {
                    if (double.TryParse(Evaluate(criteriaCells[i]), out value) && value >= criterionValue
                        && double.TryParse(Evaluate(sumCells[i]), out value))
                    {
                        total += value;
                    }
                }
                break;
            case 'k':
                for (int i = 0; i < count; i++)
                {
                    if (double.TryParse(Evaluate(criteriaCells[i]), out value) && value <= criterionValue
                        && double.TryParse(Evaluate(sumCells[i]), NumberStyles.Any, null, out value))
                    {
                        total += value;
                    }
                }
                break;
            case 'l':
                for (int i = 0; i < count; i++)
                {
                    if (double.TryParse(Evaluate(criteriaCells[i]), out value) && value < criterionValue
                        && double.TryParse(Evaluate(sumCells[i]), NumberStyles.Any, null, out value))
                    {
                        total += value;
                    }
                }
                break;
        }
        return total.ToString();
    }
}
