/*
 * Implements a group of spreadsheet-style functions on the formula evaluator, each taking the raw
 * argument text and returning its result as a string. Most of them split the text with SplitNames,
 * run each piece through Evaluate, and parse numbers with NumberStyles.Any and the current
 * culture. A wrong argument count returns an entry of ErrorMessages, and an unparsable number
 * usually returns "0". IgnoreErrors switches several error paths to Module.Decode results. The
 * statistical functions hand their parsed numbers to helpers such as IntegrateNormal,
 * InverseNormal, InverseNormalCdf, SolveInverse and Combinations.
 */
using System;
using System.Globalization;
using System.Text;
using System.Security.Cryptography;

internal partial class FormulaEvaluator : IDisposable
{
    public string RoundToStep(string A_0)
    {
        // Expects exactly two arguments, a number and a step, and rounds the number away from zero
        // to a multiple of the step.
        string[] parts = this.SplitNames(A_0);
        if (parts.GetLength(0) != 2)
        {
            return this.ErrorMessages[this.NumErrorIndex];
        }
        double result = 0.0;
        double number;
        double step;
        if (!double.TryParse(this.Evaluate(parts[0]), NumberStyles.Any, null, out number))
        {
            return result.ToString();
        }
        if (!double.TryParse(this.Evaluate(parts[1]), NumberStyles.Any, null, out step))
        {
            return result.ToString();
        }
        // A zero number returns "0" before the sign check, so (0, -3) is not an error.
        if (number == 0.0)
        {
            return result.ToString();
        }
        // Catches a zero step and a number and step of opposite signs, so the division below never
        // sees a zero step.
        if (number * step <= 0.0)
        {
            if (!this.IgnoreErrors)
            {
                return this.ErrorMessages[this.ParseErrorIndex];
            }
            return Module.Decode("", 17);
        }
        // Floor gives a starting multiple and the loop pushes it past the number. For example, 7
        // and 3: floor(2.33)*3 = 6, then 6 < 7 steps to 9. With -7 and -3: floor(2.33)*-3 = -6,
        // then -6 > -7 steps to -9.
        result = Math.Floor(number / step) * step;
        if (step <= 0.0)
        {
            while (result > number)
            {
                result += step;
            }
        }
        else
        {
            while (result < number)
            {
                result += step;
            }
        }
        return result.ToString();
    }

    public string CodeToChar(string A_0)
    {
        int code;
        // Only codes 1 to 255 are accepted. The cast makes the UTF-16 character with that code.
        if (!int.TryParse(this.Evaluate(A_0), out code) || code <= 0 || code >= 256)
        {
            return Module.Decode("", 12);
        }
        char character = (char)code;
        return character.ToString();
    }

    public string ComputeComplement(string A_0)
    {
        // Takes a value and a degrees count and returns one minus IntegrateNormal of them. Degrees
        // below 1 are rejected.
        string[] parts = this.SplitNames(A_0);
        int count = parts.GetLength(0);
        if (count != 2)
        {
            return this.ErrorMessages[this.NumErrorIndex];
        }
        double result = 0.0;
        for (int i = 0; i < count; i++)
        {
            parts[i] = this.Evaluate(parts[i]);
        }
        double value;
        double degrees;
        if (!double.TryParse(parts[0], NumberStyles.Any, null, out value))
        {
            return result.ToString();
        }
        if (!double.TryParse(parts[1], NumberStyles.Any, null, out degrees))
        {
            return result.ToString();
        }
        if (degrees < 1.0)
        {
            if (!this.IgnoreErrors)
            {
                return this.ErrorMessages[this.ParseErrorIndex];
            }
            return Module.Decode("", 18);
        }
        result = 1.0 - this.IntegrateNormal(value, degrees);
        return result.ToString();
    }

    public string ComputeBinaryMetric(string A_0)
    {
        // Evaluates two arguments and passes them in order to InverseNormal. If either is not a
        // number, it returns "0".
        string[] parts = this.SplitNames(A_0);
        int count = parts.GetLength(0);
        if (count != 2)
        {
            return this.ErrorMessages[this.NumErrorIndex];
        }
        double result = 0.0;
        for (int i = 0; i < count; i++)
        {
            parts[i] = this.Evaluate(parts[i]);
        }
        double first;
        double second;
        if (!double.TryParse(parts[0], NumberStyles.Any, null, out first))
        {
            return result.ToString();
        }
        if (!double.TryParse(parts[1], NumberStyles.Any, null, out second))
        {
            return result.ToString();
        }
        result = this.InverseNormal(first, second);
        return result.ToString();
    }

    /// <summary>
    /// 执行符合度检验（卡方检验）的结果。
    /// </summary>
    public string ComputeChiSquare(string A_0)
    {
        string[] parts = this.SplitNames(A_0);
        if (parts.GetLength(0) != 2)
        {
            return this.ErrorMessages[this.NumErrorIndex];
        }
        string range = parts[0];
        double difference = 0.0;
        double degrees = 0.0;
        // Degrees come from the range in the first argument: column span times row span, or their
        // sum when one span is zero. If ColumnNumber gives 1 and 3 and both rows are equal, the
        // product is 0 and the sum gives 2. Spans are differences, not cell counts. Without a
        // colon, degrees stay 0 unless IgnoreErrors returns early.
        if (range.IndexOf(':') > -1)
        {
            string cell = range.Substring(0, range.IndexOf(':'));
            int startColumn = this.ColumnNumber(cell);
            int startRow = this.ParseIndex(cell);
            cell = range.Substring(range.IndexOf(':') + 1);
            int endColumn = this.ColumnNumber(cell);
            int endRow = this.ParseIndex(cell);
            degrees = Math.Abs(startColumn - endColumn) * Math.Abs(startRow - endRow);
            if (degrees == 0.0)
            {
                degrees = Math.Abs(startColumn - endColumn) + Math.Abs(startRow - endRow);
            }
            if (degrees < 1.0)
            {
                return this.ErrorMessages[this.EmptyIndex];
            }
        }
        else if (this.IgnoreErrors)
        {
            return Module.Decode("", 15);
        }
        // Observed and expected values are paired by position, and both lists must be the same
        // non-zero length.
        double[] observed = this.ParseNumericValues(parts[0]);
        double[] expected = this.ParseNumericValues(parts[1]);
        int count = expected.GetLength(0);
        if (count <= 0 || count != observed.GetLength(0))
        {
            return this.ErrorMessages[this.NumErrorIndex];
        }
        double chiSquare = 0.0;
        for (int i = 0; i < count; i++)
        {
            difference = observed[i] - expected[i];
            // Adds (observed - expected)² / expected for each pair. For example, 12 against 10
            // adds 0.4.
            chiSquare += difference * difference / expected[i];
        }
        double result = 1.0 - this.IntegrateNormal(chiSquare, degrees);
        return result.ToString();
    }

    public string GetItemAt(string A_0)
    {
        // The first argument is a 1-based index into the arguments that follow it. Index 1 selects
        // parts[1], and only the selected argument is evaluated.
        string[] parts = this.SplitNames(A_0);
        if (parts.Length < 2)
        {
            return this.ErrorMessages[this.NumErrorIndex];
        }
        int index;
        if (!int.TryParse(this.Evaluate(parts[0]), out index))
        {
            return Module.Decode("", 9);
        }
        // Indexes below 1 or past the last argument return the same fallback as a non-integer
        // index.
        if (index > parts.Length - 1 || index < 1)
        {
            return Module.Decode("", 9);
        }
        return this.Evaluate(parts[index]);
    }

    public string ParseIntOrDefault(string A_0)
    {
        // With no argument, it reports the column number of the current cell (CellKey). Otherwise
        // it reports the column number of the given reference.
        if (A_0 == null || A_0.Length == 0)
        {
            int current = this.ColumnNumber(this.CellKey);
            return current.ToString();
        }
        int column = this.ColumnNumber(A_0);
        return column.ToString();
    }

    public string ComputeRoundedPair(string A_0)
    {
        string[] parts = this.SplitNames(A_0);
        if (parts.GetLength(0) != 2)
        {
            return this.ErrorMessages[this.RangeErrorIndex];
        }
        double number;
        double chosen;
        if (!double.TryParse(this.Evaluate(parts[0]), NumberStyles.Any, null, out number))
        {
            return this.ErrorMessages[this.ParseErrorIndex];
        }
        if (!double.TryParse(this.Evaluate(parts[1]), NumberStyles.Any, null, out chosen))
        {
            return this.ErrorMessages[this.ParseErrorIndex];
        }
        // Adding 0.1 before truncation makes a value like 4.9999 count as 5. Truncation is toward
        // zero, so 4.8 still gives 4.
        int chosenCount = (int)(chosen + 0.1);
        int total = (int)(number + 0.1);
        // A chosen count larger than the total only short-circuits when IgnoreErrors is set.
        // Otherwise both counts still go to Combinations.
        if (total < chosenCount && this.IgnoreErrors)
        {
            return Module.Decode("", 7);
        }
        double result = this.Combinations(chosenCount, total);
        return result.ToString();
    }

    public string UnwrapDelimited(string A_0)
    {
        string text = "";
        // The builder starts with one delimiter so that the result is always wrapped in
        // delimiters. Arguments are split with SplitArguments when HasBalancedSentinels holds, and
        // with SplitNames otherwise.
        StringBuilder builder = new StringBuilder(this.delimiter);
        string[] items;
        if (this.HasBalancedSentinels(A_0))
        {
            items = this.SplitArguments(A_0);
        }
        else
        {
            items = this.SplitNames(A_0);
        }
        for (int i = 0; i < items.Length; i++)
        {
            string item = items[i];
            string value = item;
            // Items that already start with the delimiter are literals and are not evaluated.
            if (item.Length == 0 || item[0] != this.delimiter[0])
            {
                value = this.Evaluate(item);
            }
            // Drops the builder's closing delimiter and the next value's opening one, so adjacent
            // pieces merge. Writing D for the delimiter, DabD then DcdD gives DabD, trimmed to
            // Dab, then DabcdD.
            if (builder.Length > 1 && builder[builder.Length - 1] == this.delimiter[0])
            {
                builder.Length -= 1;
            }
            if (value.Length > 0 && value[0] == this.delimiter[0])
            {
                builder.Append(value.Substring(1));
            }
            else
            {
                builder.Append(value);
            }
        }
        // Closes the text with a delimiter unless the last piece already supplied one. With no
        // items, the builder is just the opening delimiter, so nothing is added.
        if (builder[builder.Length - 1] != this.delimiter[0])
        {
            builder.Append(this.delimiter);
        }
        text = builder.ToString();
        // If the joined text contains this decoded marker anywhere, the marker alone replaces the
        // whole result.
        if (text.IndexOf(Module.Decode("", 5)) > -1)
        {
            text = Module.Decode("", 5);
        }
        if (!this.IgnoreErrors)
        {
            return text;
        }
        // Under IgnoreErrors the wrapping delimiters are removed. For DabcdD, IndexOf is 0, so the
        // start is 1, and LastIndexOf is 5, so the length is 4, giving abcd.
        return text.Substring(text.IndexOf(this.delimiter) + 1, text.LastIndexOf(this.delimiter) - 1);
    }

    public string ComputeScaledRatio(string A_0)
    {
        // Takes three arguments, alpha, deviation and size, and returns z·deviation/√size. Here z
        // is the standard normal quantile at 1 - alpha/2.
        string[] parts = this.SplitNames(A_0);
        int count = parts.GetLength(0);
        if (count != 3)
        {
            return this.ErrorMessages[this.NumErrorIndex];
        }
        double result = 0.0;
        for (int i = 0; i < count; i++)
        {
            parts[i] = this.Evaluate(parts[i]);
        }
        double alpha;
        double deviation;
        double size;
        if (!double.TryParse(parts[0], NumberStyles.Any, null, out alpha))
        {
            return result.ToString();
        }
        if (!double.TryParse(parts[1], NumberStyles.Any, null, out deviation))
        {
            return result.ToString();
        }
        if (!double.TryParse(parts[2], NumberStyles.Any, null, out size))
        {
            return result.ToString();
        }
        // 1 - alpha + alpha/2 equals 1 - alpha/2. With alpha 0.05 it is 0.975. UseApproximation
        // chooses InverseNormalCdf; otherwise SolveInverse searches with mean 0 and deviation 1.
        if (this.UseApproximation())
        {
            result = this.InverseNormalCdf(1.0 - alpha + alpha / 2.0);
        }
        else
        {
            result = this.SolveInverse(1.0 - alpha + alpha / 2.0, 0.0, 1.0);
        }
        result = result * deviation / Math.Sqrt(size);
        return result.ToString();
    }

    public string ComputeCorrelation(string A_0)
    {
        string[] parts = this.SplitNames(A_0);
        if (parts.GetLength(0) != 2)
        {
            return this.ErrorMessages[this.NumErrorIndex];
        }
        // Computes the Pearson correlation of two equally long, non-empty value lists.
        double[] first = this.ParseNumericValues(parts[0]);
        double[] second = this.ParseNumericValues(parts[1]);
        int count = second.GetLength(0);
        if (count <= 0 || count != first.GetLength(0))
        {
            return this.ErrorMessages[this.NumErrorIndex];
        }
        // The first pass takes both means. The second pass sums centred cross-products and
        // squares, and the result is their ratio to the root of the squared sums' product.
        double meanSecond = 0.0;
        double meanFirst = 0.0;
        for (int i = 0; i < count; i++)
        {
            meanSecond += second[i];
            meanFirst += first[i];
        }
        meanSecond /= count;
        meanFirst /= count;
        double products = 0.0;
        double squaresSecond = 0.0;
        double squaresFirst = 0.0;
        double deltaSecond = 0.0;
        double deltaFirst = 0.0;
        for (int i = 0; i < count; i++)
        {
            deltaSecond = second[i] - meanSecond;
            deltaFirst = first[i] - meanFirst;
            products += deltaSecond * deltaFirst;
            squaresSecond += deltaSecond * deltaSecond;
            squaresFirst += deltaFirst * deltaFirst;
        }
        double result = products / Math.Sqrt(squaresSecond * squaresFirst);
        return result.ToString();
    }

    public string ComputeCosine(string A_0)
    {
        // Compute evaluates the argument and applies the given unary function to it.
        return this.Compute(A_0, new FormulaEvaluator.UnaryFunction(Math.Cos)).ToString();
    }

    public string ComputeHyperbolicCosine(string A_0)
    {
        return this.Compute(A_0, new FormulaEvaluator.UnaryFunction(Math.Cosh)).ToString();
    }

    /// <summary>
    /// 执行 COUNT 的结果。
    /// </summary>
    public string CountItems(string A_0)
    {
        int count = 0;
        // The arguments are normalized before splitting. Each item that contains ':' is expanded
        // into its cells, and each cell is evaluated separately.
        this.Normalize(ref A_0);
        string[] items = this.SplitNames(A_0);
        for (int i = 0; i < items.Length; i++)
        {
            string item = items[i];
            string value;
            double number;
            if (item.IndexOf(':') > -1)
            {
                string[] cells = this.ExpandReferences(item);
                for (int j = 0; j < cells.Length; j++)
                {
                    string cell = cells[j];
                    try
                    {
                        value = this.Evaluate(cell);
                    }
                    catch (Exception e)
                    {
                        if (this.rethrowErrors && this.GetLastError() != null)
                        {
                            throw this.GetLastError();
                        }
                        return e.Message;
                    }
                    // Only non-empty values that parse as numbers are counted. Text and blank
                    // cells are skipped.
                    if (value.Length > 0 && double.TryParse(value, NumberStyles.Any, null, out number))
                    {
                        count++;
                    }
                }
            }
            else
            {
                try
                {
                    value = this.Evaluate(item);
                }
                catch (Exception e)
                {
                    if (this.rethrowErrors && this.GetLastError() != null)
                    {
                        throw this.GetLastError();
                    }
                    return e.Message;
                }
                if (value.Length > 0 && double.TryParse(value, NumberStyles.Any, null, out number))
                {
                    count++;
                }
            }
        }
        return count.ToString();
    }

    /// <summary>
    /// 执行 COUNTA 的结果。
    /// </summary>
    public string CountLetters(string A_0)
    {
        int count = 0;
        this.Normalize(ref A_0);
        string[] items = this.SplitNames(A_0);
        for (int i = 0; i < items.Length; i++)
        {
            string item = items[i];
            if (item.IndexOf(':') > -1)
            {
                // Range cells are evaluated and counted when their value is non-empty, whether
                // numeric or not. An evaluation failure is handled as in CountItems.
                string[] cells = this.ExpandReferences(item);
                for (int j = 0; j < cells.Length; j++)
                {
                    string cell = cells[j];
                    string value;
                    try
                    {
                        value = this.Evaluate(cell);
                    }
                    catch (Exception e)
                    {
                        if (this.rethrowErrors && this.GetLastError() != null)
                        {
                            throw this.GetLastError();
                        }
                        return e.Message;
                    }
                    if (value.Length > 0)
                    {
                        count++;
                    }
                }
            }
            else if (item.Equals(string.Empty) && this.IgnoreErrors)
            {
                // With IgnoreErrors set, an empty argument still counts as one value.
                count++;
            }
            else if (item.Length > 0 && char.IsLetter(item, 0) && this.IgnoreErrors)
            {
                // With IgnoreErrors set, an item starting with a letter is evaluated and counts
                // only if its value is non-empty.
                if (this.Evaluate(item).Length > 0)
                {
                    count++;
                }
            }
            else if (item.Length > 0)
            {
                // Any other non-empty item counts without being evaluated, including letter-led
                // items when IgnoreErrors is off.
                count++;
            }
        }
        return count.ToString();
    }
}
