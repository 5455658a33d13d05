/*
 * Spreadsheet-style functions for the evaluator: conditional lookup, indexing into a cell range,
 * turning reference text into a usable reference, truncation, regression intercept, bracket
 * reduction and a per-period loan payment split. Each method takes raw argument text, splits it
 * with SplitNames or ExpandReferences, runs the pieces back through Evaluate, and returns a
 * string. Bad input is reported by returning an ErrorMessages entry, not by throwing. They share
 * the evaluator's delimiter, TrueText/FalseText, rethrowErrors and nestingDepth state.
 */
using System;
using System.Globalization;

internal partial class FormulaEvaluator : IDisposable
{
    #region Methods

    public string LookupValue(string arguments)
    {
        string[] parts;
        string errorText;
        string[] messages;
        int messageIndex;
        string condition;
        double number;
        int start, end;

        condition = "";
        // Empty arguments skip this check; non-empty text with neither the argument separator nor
        // a colon is rejected before any expansion.
        if (arguments.Length > 0)
        {
            if (arguments.IndexOfAny(new char[] { GetArgumentSeparator(), ':' }) == -1) return ErrorMessages[EmptyInputIndex];
        }

        parts = ExpandReferences(arguments);
        // At least a condition and a first branch are needed; a third part, if present, is the
        // else branch.
        if (parts.GetLength(0) < 2) return ErrorMessages[EmptyInputIndex];

        try
        {
            condition = Evaluate(parts[0]);
            number = 0d;
            // A condition counts as true if it is TrueText or any non-zero number, for example "2"
            // or "-0.5".
            if (condition == TrueText)
            {
                return LookupVariable(parts[1]);
            }
            if (double.TryParse(condition, NumberStyles.Any, null, out number) && number != 0d)
            {
                return LookupVariable(parts[1]);
            }
            if (condition == FalseText || condition.Length == 0 || (double.TryParse(condition, NumberStyles.Any, null, out number) && number == 0d))
            {
                // A false, empty or zero condition with no third part falls through to the error
                // search below, not to an empty result.
                if (parts.GetLength(0) == 3)
                {
                    return LookupVariable(parts[2]);
                }
            }

            // If the condition text has delimiters, the text between the first and last of them is
            // returned when it exactly matches a known error message, so an error in the condition
            // propagates unchanged.
            if (parts[0].Contains(delimiter))
            {
                start = parts[0].IndexOf(delimiter) + 1;
                end = parts[0].LastIndexOf(delimiter) - 1;
                errorText = parts[0].Substring(start, end - start + 1);
                messages = ErrorMessages;
                for (messageIndex = 0; messageIndex < messages.Length; messageIndex++)
                {
                    if (errorText.Equals(messages[messageIndex])) return messages[messageIndex];
                }
            }

            return ErrorMessages[EmptyInputIndex];
        }
        catch (Exception ex)
        {
            // With rethrowErrors set and a recorded last error, that error is thrown instead of
            // the exception message being returned.
            if (rethrowErrors) if (GetLastError() != null) throw GetLastError();
            return ex.Message;
        }
    }

    public string ResolveRange(string arguments)
    {
        double number;
        string[] parts;
        int count;
        string range, reference;
        int separatorIndex, row, column, firstRow, lastRow, firstColumn, lastColumn;

        parts = SplitNames(arguments);
        count = parts.GetLength(0);
        // Only one to three arguments are accepted: the range, an optional row and an optional
        // column.
        if (count > 3) return ErrorMessages[NumErrorIndex];
        if (count == 0) return ErrorMessages[NumErrorIndex];

        range = parts[0];
        range = range.Replace(delimiter, "");
        separatorIndex = range.IndexOf(":");
        if (separatorIndex == -1) return ErrorMessages[ParseErrorIndex];

        // Malformed input yields the literal ":" here and below, not an ErrorMessages entry.
        if (range.IndexOf(":", separatorIndex + 1) > -1) return ":";
        if (range.IndexOf(":", separatorIndex + 1) > -1) return ":";

        reference = UnescapeReference(range);

        // An omitted row or column defaults to 1. An argument that does not evaluate to an integer
        // becomes -1 and is rejected just after.
        if (count == 1)
        {
            row = 1;
        }
        else if (double.TryParse(Evaluate(parts[1]), NumberStyles.Integer, null, out number))
        {
            row = (int)number;
        }
        else
        {
            row = -1;
        }

        if (count <= 2)
        {
            column = 1;
        }
        else if (double.TryParse(Evaluate(parts[2]), NumberStyles.Integer, null, out number))
        {
            column = (int)number;
        }
        else
        {
            column = -1;
        }

        if (row == -1) return ":";
        if (column == -1) return ":";

        // Row and column bounds come from the two corners of the range. ParseIndex supplies rows
        // and ColumnNumber supplies columns.
        firstRow = ParseIndex(range.Substring(0, separatorIndex));
        lastRow = ParseIndex(range.Substring(separatorIndex + 1));
        firstColumn = ColumnNumber(range.Substring(0, separatorIndex));
        lastColumn = ColumnNumber(range.Substring(separatorIndex + 1));

        // Row and column are 1-based offsets inside the range. Example: with the first corner at
        // row 2, column 2 and the last at row 5, column 4, row 2 and column 3 pass (2 ≤ 4, 3 ≤ 3)
        // and map to row 3, column 4.
        if (row > lastRow - firstRow + 1) return ":";
        if (column > lastColumn - firstColumn + 1) return ":";

        row = ParseIndex(range.Substring(0, separatorIndex)) + row - 1;
        column = ColumnNumber(range.Substring(0, separatorIndex)) + column - 1;
        // The result is the evaluated cell text built as reference, column name and row, in that
        // order.
        return Evaluate(string.Format("{2}{0}{1}", CellRange3.ToColumnName(column), row, reference));
    }

    public string NormalizeReference(string reference)
    {
        string[] parts;
        string prefix, suffix;
        bool quoted;
        string[] cells, coordinates;
        string result;
        string definedValue, resolvedValue;

        if (reference[reference.Length - 1] == '\u0092') reference = Evaluate(reference);

        parts = SplitNames(reference);
        // Only one or two arguments are allowed: the reference text and an optional style flag.
        if (parts.Length == 0)
        {
            throw new ArgumentException("0 размер массива");
        }
        else if (parts.Length > 2)
        {
            throw new ArgumentException("0 размер массива");
        }

        parts[0] = parts[0].ToUpper();
        ReplaceTokens(ref parts[0]);
        // A prefix token found in the undelimited text is set aside and added back to the final
        // reference.
        prefix = ExtractToken(parts[0].Replace(delimiter, ""));
        if (!string.IsNullOrEmpty(prefix))
        {
            parts[0] = parts[0].Replace(prefix, "");
        }

        // A second argument equal to FalseText means the reference is in R1C1 form and is
        // rewritten to column-letter form. Example: "R3C2" splits on R and C into "3" and "2" and
        // becomes ToColumnName(2) followed by "3".
        if (parts.Length == 2 && parts[1] == FalseText)
        {
            if (parts[0].StartsWith(delimiter))
            {
                quoted = parts[0].EndsWith(delimiter);
            }
            else
            {
                quoted = false;
            }

            cells = parts[0].ToUpper().Replace(delimiter, "").Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            coordinates = cells[0].Split(new char[] { 'R', 'C' }, StringSplitOptions.RemoveEmptyEntries);

            // More than two colon-separated cells produce an empty result. The first cell has
            // already been split at this point.
            if (cells.Length > 2) return "";

            parts[0] = CellRange3.ToColumnName(Convert.ToInt32(coordinates[1])) + coordinates[0];

            if (cells.Length == 2)
            {
                suffix = ExtractToken(cells[1]);
                if (!string.IsNullOrEmpty(suffix))
                {
                    cells[1] = cells[1].Replace(suffix, "");
                }
                coordinates = cells[1].Split(new char[] { 'R', 'C' }, StringSplitOptions.RemoveEmptyEntries);
                // The second converted cell is joined to the first with "!", not with ":".
                parts[0] = parts[0] + @"!" + CellRange3.ToColumnName(Convert.ToInt32(coordinates[1])) + coordinates[0];
            }

            // Delimiters stripped for the conversion are restored so the quoted branch below still
            // applies.
            if (quoted == true)
            {
                parts[0] = delimiter + parts[0] + delimiter;
            }
        }

        result = string.Empty;
        // Delimited text is taken literally: only the prefix is added and the delimiters are
        // removed.
        if (parts[0].StartsWith(delimiter))
        {
            result = prefix + parts[0].Replace(delimiter, "");
        }
        else if (IsValidQualifiedName(parts[0]) == true)
        {
            // A valid qualified name is evaluated first. The result is then looked up as a defined
            // name, then through TryResolve. Either match is uppercased, stripped of '$' and
            // prefixed unless it starts with "!".
            result = Evaluate(prefix + parts[0]);
            if (GetDefinedNames().Contains(result.ToUpper()))
            {
                result = Convert.ToString(GetDefinedNames()[result.ToUpper()]).ToUpper().Replace("$", "");
                ReplaceTokens(ref result);
                if (!result.StartsWith("!")) result = prefix + result;
            }
            else if (TryResolve(result.ToUpper(), out definedValue))
            {
                result = Convert.ToString(definedValue).ToUpper().Replace("$", "");
                ReplaceTokens(ref result);
                if (!result.StartsWith("!")) result = prefix + result;
            }
            else if (IsValidQualifiedName(result) == false)
            {
                return result;
            }
            else
            {
                return Evaluate(result);
            }
        }
        else
        {
            result = parts[0];
        }

        // Text that still is not a valid qualified name must match a defined name or TryResolve,
        // used as is without uppercasing. Otherwise the result is empty.
        if (IsValidQualifiedName(result) == false)
        {
            if (GetDefinedNames().Contains(result.ToUpper()))
            {
                result = Convert.ToString(GetDefinedNames()[result.ToUpper()]);
                if (!result.StartsWith("!")) result = prefix + result;
            }
            else if (TryResolve(result.ToUpper(), out resolvedValue))
            {
                result = Convert.ToString(resolvedValue);
                if (!result.StartsWith("!")) result = prefix + result;
            }
            else
            {
                return "";
            }
        }

        // Text without "!" is evaluated once more before returning; text with "!" is returned
        // unchanged.
        if (!result.Contains(@"!")) return Evaluate(result);

        return result;
    }

    public string TruncateNumber(string value)
    {
        double number, sign, offset, truncated;
        double negative;
        value = Evaluate(value);

        if (double.TryParse(value, NumberStyles.Any, null, out number) == false) return "";

        // Non-negatives are floored. Negatives get an offset of 1 before flooring the magnitude,
        // so 2.7 gives 2 and -2.3 gives -floor(3.3) = -3.
        if (number >= 0) negative = 0; else negative = 1;
        sign = number < 0 ? -1 : 1;

        offset = negative;
        truncated = sign * Math.Floor(offset + Math.Abs(number));
        // The result always carries fourteen decimal places, for example "2.00000000000000".
        return truncated.ToString("0.00000000000000");
    }

    public string ComputeIntercept(string arguments)
    {
        string[] parts;
        double[] yValues, xValues;
        int count;
        double meanX, meanY, covariance, variance, deviation, intercept;
        int index;

        parts = SplitNames(arguments);
        // The first argument holds the y values and the second the x values. Both must parse to
        // the same non-zero count.
        if (parts.GetLength(0) != 2) return ErrorMessages[NumErrorIndex];

        yValues = ParseNumericValues(parts[0]);
        xValues = ParseNumericValues(parts[1]);
        count = xValues.GetLength(0);
        if (count <= 0) return ErrorMessages[NumErrorIndex];
        if (count != yValues.GetLength(0)) return ErrorMessages[NumErrorIndex];

        meanX = 0d;
        meanY = 0d;
        for (index = 0; index < count; index++)
        {
            meanX += xValues[index];
            meanY += yValues[index];
        }
        meanX /= count;
        meanY /= count;

        covariance = 0d;
        variance = 0d;
        for (index = 0; index < count; index++)
        {
            deviation = xValues[index] - meanX;
            covariance += deviation * (yValues[index] - meanY);
            variance += deviation * deviation;
        }

        // Least-squares intercept: mean of y minus slope (covariance over variance of x) times
        // mean of x. Example: x = 1,2,3 and y = 2,4,6 give means 2 and 4, covariance 4, variance
        // 2, slope 2 and intercept 0.
        intercept = meanY - covariance / variance * meanX;

        return intercept.ToString();
    }

    internal string ResolveParentheses(string expression)
    {
        int start, length;
        string part;
        try
        {
            // The depth is raised on entry and lowered in finally, so every return path, including
            // the exception path, restores it.
            nestingDepth += 1;
            if (IsNullOrEmpty(expression) == true)
            {
                return expression;
            }

            start = LastIndexOfStart(expression);
            // Each pass takes the last opening position and the first CloseBracket after it, so
            // the innermost group is evaluated and spliced back first. The loop stops once
            // LastIndexOfStart returns 0 or less.
            while (start > 0)
            {
                length = expression.Substring(start).IndexOf(CloseBracket);
                if (length == -1)
                {
                    // An opening with no matching close bracket returns the value error.
                    return ErrorMessages[ValueIndex];
                }
                part = expression.Substring(start, length + 1);
                part = Evaluate2(part);
                FormatValue(ref part);
                expression = expression.Substring(0, start) + part + expression.Substring(start + length + 1);
                start = LastIndexOfStart(expression);
            }
        }
        catch (Exception ex)
        {
            if (rethrowErrors) if (GetLastError() != null) throw GetLastError();
            return ex.Message;
        }
        finally
        {
            nestingDepth--;
        }
        return expression;
    }

    public string CalculateBondValue(string arguments)
    {
        string[] parts;
        int count;
        double rate, period, periodCount, presentValue, futureValue, type, result;
        double growth, periodGrowth, payment, balance, previousGrowth, previousBalance;
        int index;

        parts = SplitNames(arguments);
        count = parts.GetLength(0);
        // Arguments are rate, period, number of periods and present value, then optional future
        // value and type. Missing ones stay 0.
        if (count != 6 && count != 5 && count != 4) return ErrorMessages[NumErrorIndex];

        presentValue = 0d;
        futureValue = 0d;
        type = 0d;
        result = 0d;
        for (index = 0; index < count; index++)
        {
            parts[index] = Evaluate(parts[index]);
        }

        if (double.TryParse(parts[0], NumberStyles.Any, null, out rate) == false) return ErrorMessages[ParseErrorIndex];
        if (double.TryParse(parts[1], NumberStyles.Any, null, out period) == false) return ErrorMessages[ParseErrorIndex];
        if (double.TryParse(parts[2], NumberStyles.Any, null, out periodCount) == false) return ErrorMessages[ParseErrorIndex];
        if (double.TryParse(parts[3], NumberStyles.Any, null, out presentValue) == false) return ErrorMessages[ParseErrorIndex];
        if (count != 4)
        {
            if (double.TryParse(parts[4], NumberStyles.Any, null, out futureValue) == false) return ErrorMessages[ParseErrorIndex];
        }
        if (count > 5)
        {
            if (double.TryParse(parts[5], NumberStyles.Any, null, out type) == false) return ErrorMessages[ParseErrorIndex];
        }

        // Type is forced to 1 when its magnitude exceeds 0.5 and to 0 otherwise. A zero rate
        // returns "0" before any division by rate.
        if (Math.Abs(type) > 0.5) type = 1; else type = 0;
        if (rate == 0) return result.ToString();

        growth = Math.Pow(1 + rate, periodCount);
        periodGrowth = Math.Pow(1 + rate, period);

        // Payment is the level per-period payment that takes the present value to the future value
        // over periodCount periods, scaled by (1 + rate) when type is 1.
        payment = rate * (futureValue + presentValue * growth) / ((1 + rate * type) * (1 - growth));
        // Balance is the future value after the requested period, and previousBalance is the same
        // value one period earlier.
        balance = payment * (1 + rate * type) * (1 - periodGrowth) / rate - presentValue * periodGrowth;

        previousGrowth = Math.Pow(1 + rate, period - 1);
        previousBalance = payment * (1 + rate * type) * (1 - previousGrowth) / rate - presentValue * previousGrowth;

        // The result adds the payment to the change in that value between the two periods.
        result = payment - previousBalance + balance;
        return result.ToString();
    }
    #endregion
}
