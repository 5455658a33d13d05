/*
 * Worksheet-style functions for the formula evaluator: an interest-rate solver, right-hand
 * substring extraction, several rounding modes, squaring, seconds from a date, sign, sine,
 * skewness, standard score and regression slope. Most methods split the raw argument text with
 * SplitNames, ParseNumericValues or ExpandReferences, run each piece through Evaluate or
 * Evaluate2, parse the results as doubles and return the answer as a string. Most bad input is
 * reported by returning an ErrorMessages entry rather than throwing. RoundHalfToZero hands its
 * work to RoundValue by formatting a new argument string.
 */
using System;

internal partial class FormulaEvaluator : IDisposable
{

    /// <summary>
    /// Finds the per-period rate at which a payment of the given size retires presentValue to
    /// futureValue over the given number of periods, using Newton's method on payment =
    /// rate*(fv+pv*g)/((1+rate*type)*(1-g)) with g = (1+rate)^periods.
    /// </summary>
    public string SolveYield(string paramList)
    {
        double periods = default, payment = default, presentValue = default, futureValue = default, type = default, rate = default;
        double delta = default;

        string[] param = SplitNames(paramList);
        int paramCount = param.GetLength(0);
        // Periods, payment and present value are required; future value, type and a starting guess
        // for the rate are optional, giving three to six arguments.
        if (paramCount != 6 && paramCount != 5 && paramCount != 4 && paramCount != 3)
        {
            return ErrorMessages[NumErrorIndex];
        }

        // Defaults for the optional arguments: future value 0, payments at period end, and a first
        // guess of 10 percent.
        futureValue = 0;
        type = 0;
        rate = 0.1;
        for (int iter = 0; iter < paramCount; iter++)
        {
            param[iter] = this.Evaluate(param[iter]);
        }

        if (!Double.TryParse(param[0], System.Globalization.NumberStyles.Any, null, out periods))
        {
            return ErrorMessages[ParseErrorIndex];
        }
        if (!Double.TryParse(param[1], System.Globalization.NumberStyles.Any, null, out payment))
        {
            return ErrorMessages[ParseErrorIndex];
        }
        if (!Double.TryParse(param[2], System.Globalization.NumberStyles.Any, null, out presentValue))
        {
            return ErrorMessages[ParseErrorIndex];
        }
        if (paramCount != 3)
        {
            if (!Double.TryParse(param[3], System.Globalization.NumberStyles.Any, null, out futureValue))
            {
                return ErrorMessages[ParseErrorIndex];
            }
        }
        if (paramCount > 4)
        {
            if (!Double.TryParse(param[4], System.Globalization.NumberStyles.Any, null, out type))
            {
                return ErrorMessages[ParseErrorIndex];
            }
        }
        if (paramCount > 5)
        {
            if (!Double.TryParse(param[5], System.Globalization.NumberStyles.Any, null, out rate))
            {
                return ErrorMessages[ParseErrorIndex];
            }
        }

        // Any type whose magnitude exceeds 0.5 counts as payment at the start of the period (1);
        // everything else counts as period end (0).
        if (Math.Abs(type) > 0.5)
        {
            type = 1;
        }
        else
        {
            type = 0;
        }

        // At most 20 Newton steps; if no step gets below 1e-7 the method returns the parse error
        // entry.
        for (int incr = 0; incr < 20; incr++)
        {
            double basis = Math.Abs(rate + 1);
            double growth = Math.Pow(basis, periods);
            double growthPrev = Math.Pow(basis, periods - 1);
            // f and annuity are the numerator and denominator of the payment formula; df and
            // dAnnuity are their derivatives with respect to rate.
            double f = rate * (futureValue + presentValue * growth);
            double annuity = (1 + rate * type) * (1 - growth);
            double df = futureValue + presentValue * (growth + rate * periods * growthPrev);
            double dAnnuity = (1 + rate * type) * -periods * growthPrev + (1 - growth) * type;
            // The quotient rule gives the derivative of f/annuity, and the step moves rate by
            // residual/slope so that the computed payment approaches the given payment.
            double slope = (df * annuity - f * dAnnuity) / (annuity * annuity);
            double residual = payment - f / annuity;
            delta = residual / slope;
            rate += delta;
            if (Math.Abs(delta) < 1e-07)
            {
                return rate.ToString();
            }
        }
        return ErrorMessages[ParseErrorIndex];
    }

    /// <summary>
    /// Returns the last N characters of the evaluated first argument, where N is the optional
    /// second argument.
    /// </summary>
    public string StripAffix(string paramList)
    {
        string[] vars = SplitNames(paramList);
        int count = vars.GetLength(0);
        if (count != 1 && count != 2)
        {
            return ErrorMessages[NumErrorIndex];
        }

        string result = vars[0];
        result = this.Evaluate(result);
        // A value wrapped in the delimiter at both ends is a quoted string; its closing delimiter
        // must not count toward N.
        bool prepSign = result.StartsWith(delimiter) && result.EndsWith(delimiter);

        string strNum;
        if (count == 2)
        {
            strNum = vars[1];
        }
        else
        {
            strNum = Module.Decode("", 19);
        }
        if (strNum.IndexOf(Module.Decode("", 19)) > -1)
        {
            return Module.Decode("", 19);
        }

        int del = 0;
        if (prepSign)
        {
            del = 1;
        }
        // The count is evaluated and parsed as an integer, so a non-integer count makes int.Parse
        // throw. For a quoted value one extra character is taken to keep the closing delimiter.
        int intDel = int.Parse(Evaluate2(strNum)) + del;

        int start = 0;
        // If the string is shorter than the count, the whole string is returned.
        if (result.Length >= intDel)
        {
            start = result.Length - intDel;
        }
        result = result.Substring(start);

        // Restores the opening delimiter cut off by the substring. For example, with delimiter D,
        // D+"hello"+D and N = 3: intDel = 4, start = 3, giving "llo"+D and then D+"llo"+D.
        if (prepSign && !result.StartsWith(delimiter))
        {
            result = delimiter + result;
        }
        return result;
    }

    /// <summary>
    /// Rounds half away from zero, either to an integer (one argument) or to a number of digits
    /// (two arguments), where zero or negative digits round to tens, hundreds and so on.
    /// </summary>
    public string RoundValue(string paramList)
    {
        string[] vars = SplitNames(paramList);
        int count = vars.GetLength(0);
        if (count == 1)
        {
            return this.Compute(paramList, new UnaryFunction(value => Math.Round(value, MidpointRounding.AwayFromZero))).ToString();
        }
        if (count != 2)
        {
            return ErrorMessages[ParseErrorIndex];
        }

        double val = 0, digits = 0, result = 0;
        string str1 = this.Evaluate(vars[0]);
        string str2 = this.Evaluate(vars[1]);
        // An argument that evaluates to an empty string stays 0.
        if (str1.Length != 0)
        {
            if (!Double.TryParse(str1, System.Globalization.NumberStyles.Any, null, out val))
            {
                return ErrorMessages[ParseErrorIndex];
            }
        }
        if (str2.Length != 0)
        {
            if (!Double.TryParse(str2, System.Globalization.NumberStyles.Any, null, out digits))
            {
                return ErrorMessages[ParseErrorIndex];
            }
        }

        if (digits > 0)
        {
            // Math.Round uses the digit count truncated to an integer.
            result = Math.Round(val, (int)digits, MidpointRounding.AwayFromZero);
        }
        else
        {
            // Zero or negative digits scale by a power of ten. For example, 1234 with digits -2
            // gives step 100: 12.34 rounds to 12, then times 100 gives 1200.
            double step = Math.Pow(10, -digits);
            result = Math.Round(val / step, MidpointRounding.AwayFromZero) * step;
        }
        return result.ToString();
    }

    /// <summary>
    /// Rounds toward zero by pulling the value almost half a unit toward zero before RoundValue
    /// rounds half away from zero. For example, 2.7 becomes 2.2000000001 and rounds to 2, and -2.7
    /// rounds to -2.
    /// </summary>
    public string RoundHalfToZero(string paramList)
    {
        double val = 0;
        string[] vars = SplitNames(paramList);
        int count = vars.GetLength(0);
        if (count == 1)
        {
            // The parse result is ignored, so an unparsable argument is treated as 0.
            Double.TryParse(this.Evaluate(paramList), System.Globalization.NumberStyles.Any, null, out val);
            val -= 0.4999999999 * Math.Sign(val);
            return RoundValue(String.Format(Module.Decode("", 14), val));
        }
        if (count == 2)
        {
            double digits = 0;
            Double.TryParse(this.Evaluate(vars[0]), System.Globalization.NumberStyles.Any, null, out val);
            Double.TryParse(this.Evaluate(vars[1]), System.Globalization.NumberStyles.Any, null, out digits);
            // The half-unit shift is scaled to the last kept digit. For example, 1.239 with 2
            // digits shifts by about 0.005 to 1.234 and rounds to 1.23.
            val -= 0.4999999999 * Math.Pow(10, -digits) * Math.Sign(val);
            // Builds a two-argument list string with the current list separator so that RoundValue
            // parses it back as value and digits.
            return RoundValue(String.Format(Module.Decode("", 14), val, GetListSeparator(), digits));
        }
        return ErrorMessages[ParseErrorIndex];
    }

    /// <summary>
    /// Rounds away from zero by adding almost half a unit in the value's direction before rounding
    /// half away from zero. For example, 2.1 becomes 2.5999999999 and rounds to 3, while an exact
    /// 2.0 stays 2.
    /// </summary>
    public string RoundByMode(string paramList)
    {
        double val = 0;
        double digits = 0;
        string[] vars = SplitNames(paramList);
        int count = vars.GetLength(0);
        if (count == 1)
        {
            Double.TryParse(this.Evaluate(paramList), System.Globalization.NumberStyles.Any, null, out val);
            if (val > 0)
            {
                val += 0.4999999999;
            }
            else if (val < 0)
            {
                val -= 0.4999999999;
            }
            val = Math.Round(val, 0, MidpointRounding.AwayFromZero);
            return String.Format(Module.Decode("", 11), val);
        }
        if (count != 2)
        {
            return ErrorMessages[ParseErrorIndex];
        }

        Double.TryParse(this.Evaluate(vars[0]), System.Globalization.NumberStyles.Any, null, out val);
        Double.TryParse(this.Evaluate(vars[1]), System.Globalization.NumberStyles.Any, null, out digits);
        // Fractional digit counts are raised to the next integer, so 1.2 digits acts as 2.
        digits = Math.Ceiling(digits);
        if (digits >= 0)
        {
            if (val > 0)
            {
                val += 0.4999999999 / Math.Pow(10, digits);
            }
            else if (val < 0)
            {
                val -= 0.4999999999 / Math.Pow(10, digits);
            }
            val = Math.Round(val, (int)digits, MidpointRounding.AwayFromZero);
        }
        else
        {
            if (val > 0)
            {
                // For negative digits the value is scaled down first and shifted by 0.49999. For
                // example, 1234 with digits -2 gives 12.34 + 0.49999, which rounds to 13 and then
                // scales to 1300.
                val = val / Math.Pow(10, -digits) + 0.49999;
            }
            else if (val < 0)
            {
                val = val / Math.Pow(10, -digits) - 0.49999;
            }
            val = Math.Round(val, 0, MidpointRounding.AwayFromZero) * Math.Pow(10, -digits);
        }
        return String.Format(Module.Decode("", 11), val);
    }

    /// <summary>
    /// Squares the number that EvaluateCorrelation returns; if that result does not parse, the
    /// method returns "0".
    /// </summary>
    public string SquareValue(string paramList)
    {
        string expStr = this.EvaluateCorrelation(paramList);
        double val = 0;
        if (Double.TryParse(expStr, System.Globalization.NumberStyles.Any, null, out val))
        {
            val *= val;
        }
        return val.ToString();
    }

    /// <summary>
    /// Returns the seconds field of a date. If no form of the argument parses, DateTime.Now is used
    /// and the current second is returned.
    /// </summary>
    public string ExtractSecond(string str)
    {
        DateTime dtm = System.DateTime.Now;
        str = this.Evaluate(str);
        if (str.IndexOf(delimiter) > -1)
        {
            // Text containing the delimiter is taken as a quoted date string; DateTime.Parse
            // throws if the unquoted text is not a date.
            str = str.Replace(delimiter, "");
            dtm = System.DateTime.Parse(str);
        }
        else
        {
            try
            {
                dtm = System.DateTime.Parse(str);
            }
            catch
            {
                double d;
                if (Double.TryParse(str, System.Globalization.NumberStyles.Any, null, out d))
                {
                    // A number that is not date text is read as an OLE Automation date, so 0.5
                    // (noon) gives 0.
                    dtm = System.DateTime.FromOADate(d);
                }
            }
        }
        int sec = dtm.Second;
        return sec.ToString();
    }

    /// <summary>
    /// Returns -1, 0 or 1 for the argument, taking one of three paths depending on what the
    /// argument text looks like.
    /// </summary>
    public string GetSign(string paramList)
    {
        // Signs, decimal point, thousands separators and exponents are accepted, but currency
        // symbols and parentheses are not.
        System.Globalization.NumberStyles styles = System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowTrailingSign | System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands | System.Globalization.NumberStyles.AllowExponent;
        double val = 0;
        int sign = 0;
        string str;

        // A literal with no leading letter, no list separator and no colon is parsed directly; a
        // failed parse returns the EmptyIndex entry.
        if (paramList.Length > 0 && !Char.IsLetter(paramList[0]) && paramList.IndexOfAny(new char[] { GetListSeparator(), ':' }) == -1)
        {
            if (Double.TryParse(paramList, styles, null, out val))
            {
                sign = Math.Sign(val);
                return sign.ToString();
            }
            return ErrorMessages[EmptyIndex];
        }

        if (paramList.Length > 0)
        {
            char first = paramList[0];
            // Text starting with one of these three characters, or containing any of the
            // delimiters, is evaluated as one expression after braces are turned into parentheses.
            if (first == '\u0092' || first == 'u' || first == 'n' || paramList.IndexOfAny(delimiters) > -1)
            {
                paramList = paramList.Replace('{', '(');
                paramList = paramList.Replace('}', ')');
                try
                {
                    str = Evaluate2(paramList);
                }
                catch (Exception ex)
                {
                    // When rethrowErrors is set and an error was recorded, that error is rethrown;
                    // otherwise the exception message becomes the result.
                    if (rethrowErrors && this.GetLastError() != null)
                    {
                        throw this.GetLastError();
                    }
                    return ex.Message;
                }
                if (Double.TryParse(str, styles, null, out val))
                {
                    sign = Math.Sign(val);
                    return sign.ToString();
                }
                return ErrorMessages[EmptyIndex];
            }
        }

        // Otherwise the references are expanded and the first item that evaluates to a non-empty
        // number decides the sign; if none does, the result is "0".
        string[] vars = ExpandReferences(paramList);
        for (int iter = 0; iter < vars.Length; iter++)
        {
            try
            {
                str = this.Evaluate(vars[iter]);
            }
            catch (Exception ex)
            {
                if (rethrowErrors && this.GetLastError() != null)
                {
                    throw this.GetLastError();
                }
                return ex.Message;
            }
            if (str.Length > 0 && Double.TryParse(str, styles, null, out val))
            {
                sign = Math.Sign(val);
                return sign.ToString();
            }
        }
        return sign.ToString();
    }

    public string ApplySine(string paramList)
    {
        // Math.Sin and Math.Sinh take the argument in radians.
        return this.Compute(paramList, new UnaryFunction(Math.Sin)).ToString();
    }

    public string ApplySinh(string paramList)
    {
        return this.Compute(paramList, new UnaryFunction(Math.Sinh)).ToString();
    }

    /// <summary>
    /// Sample skewness: n/((n-1)(n-2)) times the sum of cubed standardized deviations, using the
    /// mean and standard deviation from ComputeStdDev. Fewer than three values return the parse
    /// error entry.
    /// </summary>
    public string SampleSkewness(string paramList)
    {
        double[] set = ParseNumericValues(paramList);
        int cnt = set.GetLength(0);
        if (cnt < 3)
        {
            return ErrorMessages[ParseErrorIndex];
        }

        double mean = 0;
        double stdDev = this.ComputeStdDev(set, out mean);
        double sum = 0;
        for (int iter = 0; iter < cnt; iter++)
        {
            // If all values are equal, each term divides zero by zero and the result is NaN.
            sum += Math.Pow((set[iter] - mean) / stdDev, 3);
        }
        double result = cnt * sum / (cnt - 1) / (cnt - 2);
        return result.ToString();
    }

    /// <summary>
    /// Standard score (value - mean) / stdDev for exactly three arguments; any other count returns
    /// the EmptyInputIndex entry.
    /// </summary>
    public string ComputeRatio(string paramList)
    {
        double value = default, mean = default, stdDev = default;
        string[] param = SplitNames(paramList);
        int paramCount = param.GetLength(0);
        if (paramCount != 3)
        {
            return ErrorMessages[EmptyInputIndex];
        }

        for (int iter = 0; iter < paramCount; iter++)
        {
            param[iter] = this.Evaluate(param[iter]);
        }
        if (!Double.TryParse(param[0], System.Globalization.NumberStyles.Any, null, out value))
        {
            return ErrorMessages[ParseErrorIndex];
        }
        if (!Double.TryParse(param[1], System.Globalization.NumberStyles.Any, null, out mean))
        {
            return ErrorMessages[ParseErrorIndex];
        }
        if (!Double.TryParse(param[2], System.Globalization.NumberStyles.Any, null, out stdDev))
        {
            return ErrorMessages[ParseErrorIndex];
        }
        double result = (value - mean) / stdDev;
        return result.ToString();
    }

    /// <summary>
    /// Least-squares slope of Y (first argument) on X (second argument): the sum of dx*dy divided
    /// by the sum of dx squared, measured from the means.
    /// </summary>
    public string RegressionSlope(string paramList)
    {
        string[] vars = SplitNames(paramList);
        if (vars.GetLength(0) != 2)
        {
            return ErrorMessages[NumErrorIndex];
        }

        double[] valuesY = ParseNumericValues(vars[0]);
        double[] valuesX = ParseNumericValues(vars[1]);
        int cntElem = valuesX.GetLength(0);
        // At least three points are needed, and both lists must have the same length.
        if (cntElem <= 2 || cntElem != valuesY.GetLength(0))
        {
            return ErrorMessages[NumErrorIndex];
        }

        double meanX = 0;
        double meanY = 0;
        for (int iter = 0; iter < cntElem; iter++)
        {
            meanX += valuesX[iter];
            meanY += valuesY[iter];
        }
        meanX /= cntElem;
        meanY /= cntElem;

        double prod = 0;
        double deg = 0;
        for (int iter = 0; iter < cntElem; iter++)
        {
            double temp = valuesX[iter] - meanX;
            prod += temp * (valuesY[iter] - meanY);
            deg += temp * temp;
        }
        // For example, X = 1,2,3 and Y = 2,4,6 give means 2 and 4, prod = 4 and deg = 2, so the
        // slope is 2. Identical X values make deg zero.
        double result = prod / deg;
        return result.ToString();
    }
}
