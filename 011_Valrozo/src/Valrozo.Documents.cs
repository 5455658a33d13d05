/*
 * Spreadsheet-style worksheet functions for the partial FormulaEvaluator class. Each public
 * function takes its raw argument text, evaluates the pieces through Evaluate, and returns the
 * result as a string. Failures come back as entries from ErrorMessages or as exception messages
 * instead of being thrown. The aggregate functions share one pattern: Normalize the text, split it
 * with SplitNames, and expand any argument containing ':' into individual cells with
 * ExpandReferences. RemoveFromIndex keeps the dependency map and the dependent map in step, and
 * ColumnNumber turns the letters of a cell reference into a column index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

internal partial class FormulaEvaluator : IDisposable {

    /// <summary>
    /// Unregisters a formula name from both indexes. The dependency map holds, for each name, a
    /// Hashtable whose keys are the names it references. The dependent map holds, for each
    /// referenced key, an ArrayList of names that use it.
    /// </summary>
    internal void RemoveFromIndex(string name) {
        string key;
        ArrayList dependents;
        Hashtable references = (Hashtable)GetDependencyMap()[(object)name];
        // A name that was never registered has nothing to unlink, so the method returns without
        // touching either map.
        if (references == null) {
            return;
        }
        foreach (object entry in references.Keys) {
            key = entry as string;
            dependents = GetDependentMap()[(object)key] as ArrayList;
            dependents.Remove((object)name);
            // Empty dependent lists are dropped so the dependent map only holds keys that
            // something still references.
            if (dependents.Count == 0) {
                GetDependentMap().Remove((object)key);
            }
        }
        // The name's own entry is removed last, because the loop above reads its referenced keys
        // from it.
        GetDependencyMap().Remove((object)name);
    }

    public void ClearLastException() {
        LastException = null;
    }

    /// <summary>
    /// Converts the letter part of a reference to a one-based column number in base 26. Example:
    /// "!Sheet!AB12" skips the sheet prefix, then A gives 0*26+1=1 and B gives 1*26+2=28, so the
    /// result is 28.
    /// </summary>
    public int ColumnNumber(string reference) {
        int position = 0;
        int column = 0;
        reference = reference.ToUpper(CultureInfo.InvariantCulture);
        // A leading '!' marks a sheet prefix. Everything up to and including the second '!' is
        // skipped before the column letters are read.
        if (position < reference.Length && reference[position] == '!') {
            position++;
            while (position < reference.Length && reference[position] != '!') {
                position++;
            }
            position++;
        }
        while (position < reference.Length && char.IsLetter(reference[position])) {
            column = column * 26 + reference[position] - 'A' + 1;
            position++;
        }
        // A reference with no letters after the prefix, such as "12", leaves column at 0 and is
        // rejected with an ArgumentException.
        if (column == 0) {
            throw new ArgumentException(this.ErrorMessages[ErrorIndex]);
        }
        return column;
    }

    /// <summary>
    /// Returns total! / (chosen! * (total-chosen)!). The first loop multiplies chosen+1 through
    /// total, and the second builds (total-chosen)!. Example: chosen 2, total 4 gives 3*4=12 over
    /// 2!=2, so 6. Both products are doubles.
    /// </summary>
    private double Combinations(int chosen, int total) {
        double divisor;
        int factor;
        double product = 1d;
        for (int value = chosen + 1; value <= total; value++) {
            product *= value;
        }
        divisor = 1d;
        for (factor = 2; factor <= total - chosen; factor++) {
            divisor *= factor;
        }
        return product / divisor;
    }

    /// <summary>
    /// The single-argument functions hand a Math method to Compute as a UnaryFunction delegate and
    /// return the string form of its result.
    /// </summary>
    public string Abs(string expression) {
        return this.Compute(expression, new UnaryFunction(Math.Abs)).ToString();
    }

    public string Acos(string expression) {
        return this.Compute(expression, new UnaryFunction(Math.Acos)).ToString();
    }

    public string Acosh(string expression) {
        double value;
        // acosh(x) = ln(x + sqrt(x^2 - 1)), defined only for x >= 1. For example, x = 1 gives
        // ln(1) = 0. Text that does not parse and values below 1 both return the parse error
        // message.
        if (double.TryParse(this.Evaluate(expression), NumberStyles.Any, null, out value) && value >= 1d) {
            double result = Math.Log(value + Math.Sqrt(value * value - 1d));
            return result.ToString();
        }
        return this.ErrorMessages[this.ParseErrorIndex];
    }

    /// <summary>
    /// Logical AND over all arguments and range cells. A value is true when it equals TrueText or
    /// parses as a nonzero number. The loop accumulates with &amp;= rather than stopping early, so
    /// every cell is still evaluated.
    /// </summary>
    public string LogicalAnd(string arguments) {
        string argument;
        string text;
        double number;
        bool result = true;
        this.Normalize(ref arguments);
        string[] parts = this.SplitNames(arguments);
        int index = 0;
        while (index < parts.Length) {
            argument = parts[index];
            if (argument.IndexOf(':') > -1) {
                string[] cells = ExpandReferences(argument);
                foreach (string cell in cells) {
                    try {
                        text = this.Evaluate(cell);
                    }
                    catch (Exception ex) {
                        // If rethrowErrors is set and a last exception is recorded, that exception
                        // is rethrown. Otherwise the caught exception's message becomes the
                        // function's return value.
                        if (this.rethrowErrors && this.GetLastException() != null) {
                            throw this.GetLastException();
                        }
                        string message = ex.Message;
                        return message;
                    }
                    // Blank cells inside a range count as bool.Parse(TrueText), so they do not
                    // make the result false on their own.
                    result &= text.Equals(string.Empty) ? bool.Parse(this.TrueText) : text == this.TrueText || double.TryParse(text, NumberStyles.Any, null, out number) && number != 0d;
                }
            }
            else {
                try {
                    text = this.Evaluate(argument);
                }
                catch (Exception ex) {
                    if (this.rethrowErrors && this.GetLastException() != null) {
                        throw this.GetLastException();
                    }
                    string message = ex.Message;
                    return message;
                }
                // Outside a range, an empty result neither equals TrueText nor parses, so it
                // counts as false.
                result &= text == this.TrueText || double.TryParse(text, NumberStyles.Any, null, out number) && number != 0d;
            }
            index++;
        }
        return result ? this.TrueText : this.FalseText;
    }

    public string Asin(string expression) {
        return this.Compute(expression, new UnaryFunction(Math.Asin)).ToString();
    }

    public string Asinh(string expression) {
        double value;
        if (double.TryParse(this.Evaluate(expression), NumberStyles.Any, null, out value)) {
            // asinh(x) = sign(x) * ln(|x| + sqrt(x^2 + 1)). Using |x| and restoring the sign
            // afterwards keeps the function odd, and x = 0 gives 0.
            value = Math.Sign(value) * Math.Log(Math.Abs(value) + Math.Sqrt(value * value + 1d));
            return value.ToString();
        }
        return this.ErrorMessages[this.ParseErrorIndex];
    }

    public string Atan(string expression) {
        return this.Compute(expression, new UnaryFunction(Math.Atan)).ToString();
    }

    /// <summary>
    /// Expects exactly two arguments, in the order x then y, and passes them to Math.Atan2 as (y,
    /// x). "1,1" yields pi/4. A wrong argument count returns the range error message, and
    /// unparsable values return the parse error message.
    /// </summary>
    public string Atan2(string arguments) {
        string[] parts = this.SplitNames(arguments);
        if (parts.GetLength(0) == 2) {
            double x;
            if (double.TryParse(this.Evaluate(parts[0]), NumberStyles.Any, null, out x)) {
                double y;
                if (double.TryParse(this.Evaluate(parts[1]), NumberStyles.Any, null, out y)) {
                    double angle = Math.Atan2(y, x);
                    return angle.ToString();
                }
            }
            return this.ErrorMessages[this.ParseErrorIndex];
        }
        return this.ErrorMessages[this.RangeErrorIndex];
    }

    public string Atanh(string expression) {
        double value;
        double magnitude;
        // magnitude is assigned only when the parse succeeds, because && short-circuits. The
        // domain is |x| < 1 and the endpoints are excluded.
        if (double.TryParse(this.Evaluate(expression), NumberStyles.Any, null, out value) && (magnitude = Math.Abs(value)) < 1d) {
            // atanh(x) = 0.5 * sign(x) * ln((1+|x|)/(1-|x|)). For example, x = 0 gives 0.
            value = 0.5 * Math.Sign(value) * Math.Log((1d + magnitude) / (1d - magnitude));
            return value.ToString();
        }
        return this.ErrorMessages[this.ParseErrorIndex];
    }

    /// <summary>
    /// Mean absolute deviation over the numeric values. First pass: collect values and their sum.
    /// Second pass: average |value - mean|. Example: 1, 2 and 6 have mean 3, deviations 2, 1 and 3,
    /// so the result is 2.
    /// </summary>
    public string AverageDeviation(string arguments) {
        double sum = 0d;
        ArrayList values = new ArrayList();
        string argument;
        string text;
        double number;
        this.Normalize(ref arguments);
        string[] parts = this.SplitNames(arguments);
        int index = 0;
        while (index < parts.Length) {
            argument = parts[index];
            if (argument.IndexOf(':') > -1) {
                string[] cells = ExpandReferences(argument);
                foreach (string cell in cells) {
                    try {
                        text = this.Evaluate(cell);
                    }
                    catch (Exception ex) {
                        if (this.rethrowErrors && this.GetLastException() != null) {
                            throw this.GetLastException();
                        }
                        string message = ex.Message;
                        return message;
                    }
                    // Empty and non-numeric results are skipped entirely, so they affect neither
                    // the sum nor the count.
                    if (text.Length <= 0) continue;
                    if (!double.TryParse(text, NumberStyles.Any, null, out number)) continue;
                    sum += number;
                    values.Add((object)number);
                }
            }
            else {
                try {
                    text = this.Evaluate(argument);
                }
                catch (Exception ex) {
                    if (this.rethrowErrors && this.GetLastException() != null) {
                        throw this.GetLastException();
                    }
                    string message = ex.Message;
                    return message;
                }
                if (text.Length <= 0) {
                    index++;
                    continue;
                }
                if (!double.TryParse(text, NumberStyles.Any, null, out number)) {
                    index++;
                    continue;
                }
                sum += number;
                values.Add((object)number);
            }
            index++;
        }
        // With no numeric values, sum is still 0, so "0" is returned and the division by zero is
        // never reached.
        if (values.Count <= 0) {
            return sum.ToString();
        }
        double mean = sum / values.Count;
        sum = 0d;
        for (int i = 0; i < values.Count; i++) {
            sum += Math.Abs((double)((double)values[i] - mean));
        }
        sum /= values.Count;
        return sum.ToString();
    }

    /// <summary>
    /// Averages over every non-empty value, including text. Numbers add their value, and other text
    /// adds 0 to the sum but still adds 1 to the count. Example: 4, "abc", 2 gives 6 / 3 = 2.
    /// </summary>
    public string AverageIgnoringText(string arguments) {
        double sum = 0d;
        double count = 0d;
        double number;
        this.Normalize(ref arguments);
        string[] parts = this.SplitNames(arguments);
        int index = 0;
        while (index < parts.Length) {
            string argument = parts[index];
            string text;
            if (argument.IndexOf(':') > -1) {
                string[] cells = ExpandReferences(argument);
                foreach (string cell in cells) {
                    try {
                        text = this.Evaluate(cell);
                    }
                    catch (Exception ex) {
                        if (this.rethrowErrors && this.GetLastException() != null) {
                            throw this.GetLastException();
                        }
                        string message = ex.Message;
                        return message;
                    }
                    if (text.Length <= 0) continue;
                    count++;
                    if (double.TryParse(text, NumberStyles.Any, null, out number)) {
                        sum += number;
                    }
                    else if (this.IgnoreErrors && text.ToLower().Equals(Module.Decode("", 19))) {
                        sum++;
                    }
                }
                index++;
                continue;
            }
            try {
                text = this.Evaluate(argument);
            }
            catch (Exception ex) {
                if (this.rethrowErrors && this.GetLastException() != null) {
                    throw this.GetLastException();
                }
                string message = ex.Message;
                return message;
            }
            if (text.Length <= 0) {
                index++;
                continue;
            }
            count++;
            if (double.TryParse(text, NumberStyles.Any, null, out number)) {
                sum += number;
            }
            else if (this.IgnoreErrors && text.ToLower().Equals(Module.Decode("", 19))) {
                sum++;
            }
            index++;
        }
        // The count guard leaves an all-empty input at "0" instead of dividing by zero.
        if (count > 0d) {
            sum /= count;
        }
        return sum.ToString();
    }

    /// <summary>
    /// Arithmetic mean of the numeric values only. Unlike AverageIgnoringText, text is left out of
    /// the count, so 4, "abc", 2 gives 3.
    /// </summary>
    public string Average(string arguments) {
        // These styles allow signs, a decimal point, thousands separators and an exponent.
        // Currency symbols, parentheses and hex are not accepted, so such text is not counted.
        NumberStyles styles = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent;
        double sum = 0d;
        int count = 0;
        this.Normalize(ref arguments);
        string[] parts = this.SplitNames(arguments);
        int index = 0;
        while (index < parts.Length) {
            string argument = parts[index];
            string text;
            if (argument.IndexOf(':') > -1) {
                string[] cells = ExpandReferences(argument);
                foreach (string cell in cells) {
                    try {
                        text = this.Evaluate(cell);
                    }
                    catch (Exception ex) {
                        if (this.rethrowErrors && this.GetLastException() != null) {
                            throw this.GetLastException();
                        }
                        string message = ex.Message;
                        return message;
                    }
                    if (text.Length <= 0) continue;
                    double cellValue;
                    if (!double.TryParse(text, styles, null, out cellValue)) continue;
                    sum += cellValue;
                    count++;
                }
                index++;
                continue;
            }
            try {
                text = this.Evaluate(argument);
            }
            catch (Exception ex) {
                if (this.rethrowErrors && this.GetLastException() != null) {
                    throw this.GetLastException();
                }
                string message = ex.Message;
                return message;
            }
            if (text.Length <= 0) {
                index++;
                continue;
            }
            double value;
            if (double.TryParse(text, styles, null, out value)) {
                sum += value;
                count++;
            }
            index++;
        }
        // With no numeric values the sum stays 0 and "0" is returned.
        if (count > 0) {
            sum /= count;
        }
        return sum.ToString();
    }

    /// <summary>
    /// Takes four arguments: successes, trials, probability, and a cumulative flag. All four are
    /// evaluated before parsing. A wrong argument count returns the number error message. If any of
    /// the first three fails to parse, result stays 0.
    /// </summary>
    public string BinomialDistribution(string arguments) {
        string[] parts = this.SplitNames(arguments);
        int count = parts.GetLength(0);
        if (count == 4) {
            double cumulative = 0d;
            double result = 0d;
            for (int i = 0; i < count; i++) {
                parts[i] = this.Evaluate(parts[i]);
            }
            double successes;
            if (double.TryParse(parts[0], NumberStyles.Any, null, out successes)) {
                double trials;
                if (double.TryParse(parts[1], NumberStyles.Any, null, out trials)) {
                    double probability;
                    if (double.TryParse(parts[2], NumberStyles.Any, null, out probability)) {
                        // The cumulative branch is taken only when the fourth argument equals
                        // TrueText exactly. Any other text selects the point probability.
                        cumulative = parts[3] == this.TrueText ? 1d : 0d;
                        if (cumulative != 0d) {
                            result = this.BinomialProbability2((int)trials, (int)successes, probability);
                        }
                        else {
                            // Point probability C(n,k) * p^k * (1-p)^(n-k), with successes and
                            // trials truncated to int for the coefficient. Example: k=1, n=2,
                            // p=0.5 gives 2 * 0.5 * 0.5 = 0.5.
                            result = this.Combinations((int)successes, (int)trials) * Math.Pow(probability, successes) * Math.Pow(1d - probability, trials - successes);
                        }
                    }
                }
            }
            return result.ToString();
        }
        return this.ErrorMessages[this.NumErrorIndex];
    }
}
