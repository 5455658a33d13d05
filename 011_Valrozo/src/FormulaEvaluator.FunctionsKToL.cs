/*
 * Implements a set of formula functions for the evaluator. Each method takes the raw argument
 * text, splits it with SplitNames where it needs several arguments, resolves each piece through
 * Evaluate and parses numbers with double.TryParse using the current culture, since the format
 * provider is null. Results come back as strings: a number's ToString, TrueText or FalseText, or
 * an entry of ErrorMessages. A wrong argument count mostly maps to NumErrorIndex and a bad parse
 * to ParseErrorIndex, though a few methods fall back to 0 instead.
 */
using System;
using System.Globalization;

internal partial class FormulaEvaluator : IDisposable
{
    public string EstimateIntegral(string A_0)
    {
        string[] parts = SplitNames(A_0);
        int count = parts.Length;
        if (count != 1 && count != 2)
        {
            return ErrorMessages[NumErrorIndex];
        }

        // The starting guess is 0.1 unless a second argument is given. TryParse writes 0 into rate
        // when that argument does not parse.
        double rate = 0.1;
        string range = parts[0];
        if (count == 2)
        {
            double.TryParse(Evaluate(parts[1]), NumberStyles.Any, null, out rate);
        }

        // Unparseable cells stay at 0 in values, because the array starts zeroed.
        parts = ExpandReferences(range);
        count = parts.Length;
        double[] values = new double[count];
        int index = 0;
        foreach (string item in parts)
        {
            double value;
            if (double.TryParse(Evaluate(item), NumberStyles.Any, null, out value))
            {
                values[index] = value;
            }
            index++;
        }

        // Newton iteration, at most 20 steps. npv sums values[i]/f^(i+1) with f = |rate+1|, and
        // derivative sums (i+1)*values[i]/f^(i+2), so rate += npv/derivative is the Newton step.
        // Example: values -100,110 with rate 0.1 give npv -90.909+90.909 = 0, so the step is 0 and
        // 0.1 is returned.
        for (int iteration = 0; iteration < 20; iteration++)
        {
            double npv = 0;
            double derivative = 0;
            double factor = Math.Abs(rate + 1);
            double discount = factor;
            for (int i = 0; i < count; i++)
            {
                npv += values[i] / discount;
                discount *= factor;
                derivative += (i + 1) * values[i] / discount;
            }
            npv /= derivative;
            // Convergence is judged on the step relative to the current rate, before the step is
            // applied. The returned value still includes that last step.
            bool converged = Math.Abs(npv / rate) < 0.00001;
            rate += npv;
            if (converged)
            {
                return rate.ToString();
            }
        }
        return ErrorMessages[ParseErrorIndex];
    }

    public string IsEmpty(string A_0)
    {
        if (Evaluate(A_0).Equals(string.Empty))
        {
            return TrueText;
        }
        else
            return FalseText;
    }

    public string IsPrefixMatch(string A_0)
    {
        // The delimiter is stripped before the prefix tests, so a delimited value is compared by
        // its contents.
        A_0 = Evaluate(A_0).ToUpper().Replace(delimiter, "");
        if (A_0.StartsWith(Module.Decode("", 4))
            || A_0.StartsWith(Module.Decode("", 4))
            || A_0.StartsWith(Module.Decode("", 4))
            || A_0.StartsWith(Module.Decode("", 4))
            || A_0.StartsWith(Module.Decode("", 4))
            || A_0.StartsWith(Module.Decode("", 4)))
        {
            // Even after one of the six prefixes matches, this one prefix still yields FalseText.
            if (A_0.StartsWith(Module.Decode("", 4)))
            {
                return FalseText;
            }
            return TrueText;
        }
        return FalseText;
    }

    public string HasLeadingToken(string A_0)
    {
        // Text that starts with this prefix is tested as written and not evaluated. Empty text is
        // also left unevaluated.
        if (A_0.Length > 0 && !A_0.StartsWith(Module.Decode("", 19)))
        {
            A_0 = Evaluate(A_0);
        }
        A_0 = A_0.ToUpper().Replace(delimiter, "");
        if (A_0.StartsWith(Module.Decode("", 19))
            || A_0.StartsWith(Module.Decode("", 19))
            || A_0.StartsWith(Module.Decode("", 19))
            || A_0.StartsWith(Module.Decode("", 19))
            || A_0.StartsWith(Module.Decode("", 19))
            || A_0.StartsWith(Module.Decode("", 19)))
        {
            return TrueText;
        }
        return FalseText;
    }

    /// <summary>
    /// Returns TrueText when the uppercased result equals either TrueText or FalseText. It tests
    /// whether the value is boolean text and does not return the value itself.
    /// </summary>
    public string NormalizeBoolean(string A_0)
    {
        A_0 = Evaluate(A_0).ToUpper();
        if (A_0 == FalseText || A_0 == TrueText)
        {
            return TrueText;
        }
        return FalseText;
    }

    public string IsPrefixOne(string A_0)
    {
        A_0 = Evaluate(A_0).ToUpper();
        if (A_0.StartsWith(Module.Decode("", 1)))
        {
            return TrueText;
        }
        return FalseText;
    }

    /// <summary>
    /// IsNonNumeric gives FalseText for empty or numeric text, so this returns TrueText in both of
    /// those cases.
    /// </summary>
    public string Negate(string A_0)
    {
        if (IsNonNumeric(A_0) == TrueText)
        {
            return FalseText;
        }
        return TrueText;
    }

    public string IsNumeric(string A_0)
    {
        A_0 = Evaluate(A_0);
        double value;
        // Empty text fails TryParse, so an empty result counts as not numeric here.
        if (double.TryParse(A_0, NumberStyles.Any, null, out value))
        {
            return TrueText;
        }
        return FalseText;
    }

    public string EvaluateExpression(string A_0)
    {
        string[] items = SplitNames(A_0);
        int count = items.Length;
        if (count != 4)
        {
            return ErrorMessages[NumErrorIndex];
        }
        for (int i = 0; i < count; i++)
        {
            items[i] = Evaluate(items[i]);
        }
        double first, second, third, fourth;
        if (!double.TryParse(items[0], NumberStyles.Any, null, out first)
            || !double.TryParse(items[1], NumberStyles.Any, null, out second)
            || !double.TryParse(items[2], NumberStyles.Any, null, out third)
            || !double.TryParse(items[3], NumberStyles.Any, null, out fourth))
        {
            return ErrorMessages[ParseErrorIndex];
        }
        // With arguments 2,3,5,4 this gives -2*4*(5-3)/5 = -3.2. A third argument of 0 gives
        // infinity or NaN rather than an error message.
        double result = -first * fourth * (third - second) / third;
        return result.ToString();
    }

    public string IsNonNumeric(string A_0)
    {
        string text = Evaluate(A_0);
        double value;
        if (text.Length <= 0 || double.TryParse(text, NumberStyles.Any, null, out value))
        {
            return FalseText;
        }
        return TrueText;
    }

    public string Kurtosis(string A_0)
    {
        double[] values = ParseNumericValues(A_0);
        int count = values.Length;
        // The formula divides by (n-1)(n-2)(n-3), so at least four values are required.
        if (count <= 3)
        {
            return ErrorMessages[NumErrorIndex];
        }
        double varianceSquared = Math.Pow(Variance(values), 2);
        double mean = 0;
        for (int i = 0; i < count; i++)
        {
            mean += values[i];
        }
        mean /= count;
        double sum = 0;
        for (int i = 0; i < count; i++)
        {
            sum += Math.Pow(values[i] - mean, 4);
        }
        // Computes n(n+1)/((n-1)(n-2)(n-3)·v²)·Σ(x−mean)⁴ − 3(n−1)²/((n−2)(n−3)), where v is what
        // Variance returns.
        sum = (double)count * (count + 1) / ((double)(count - 1) * (count - 2) * (count - 3) * varianceSquared) * sum - 3.0 * (count - 1) * (count - 1) / ((double)(count - 2) * (count - 3));
        return sum.ToString();
    }

    // LARGE
    public string Percentile(string A_0)
    {
        string[] items = SplitNames(A_0);
        if (items.Length != 2)
        {
            return ErrorMessages[NumErrorIndex];
        }
        double position;
        // NumberStyles.Integer rejects text such as 2.5 outright instead of truncating it.
        if (!double.TryParse(Evaluate(items[1]), NumberStyles.Integer, null, out position))
        {
            return ErrorMessages[ParseErrorIndex];
        }
        int k = (int)position;
        double[] values = ParseNumericValues(items[0]);
        int count = values.Length;
        if (k < 1 || k > count)
        {
            return ErrorMessages[ParseErrorIndex];
        }
        Array.Sort<double>(values);
        // The ascending sort makes index count-k the k-th largest value. Example: values 3,1,2
        // with k=1 sort to 1,2,3 and return 3.
        return values[count - k].ToString();
    }

    public string Truncate(string A_0)
    {
        string[] items = SplitNames(A_0);
        int count = items.Length;
        if (count != 1 && count != 2)
        {
            return ErrorMessages[NumErrorIndex];
        }
        string text = Evaluate(items[0]);
        // For delimited text, one extra character is kept so that the opening delimiter does not
        // consume the requested length.
        bool quoted = text.StartsWith(delimiter) && text.EndsWith(delimiter);
        string lengthText = count == 2 ? items[1] : Module.Decode("", 16);
        // Without a second argument a fixed default length is used. int.Parse throws on
        // non-integer text instead of returning an error message.
        int length = int.Parse(Evaluate2(lengthText)) + (quoted ? 1 : 0);
        length = text.Length >= length ? length : text.Length;
        text = text.Substring(0, length);
        // If the cut removed the closing delimiter, it is put back. Example: a six-character
        // delimited abcd cut to length 2 keeps 3 characters and then gains the closing delimiter.
        if (quoted && !text.EndsWith(delimiter))
        {
            text += delimiter;
        }
        return text;
    }

    public string GetBodyLength(string A_0)
    {
        string[] items = SplitNames(A_0);
        if (items.Length != 1)
        {
            return ErrorMessages[NumErrorIndex];
        }
        string text = Evaluate(items[0]);
        int length;
        // The two enclosing delimiters are not counted.
        if (text.StartsWith(delimiter) && text.EndsWith(delimiter))
        {
            length = text.Length - 2;
        }
        else
        {
            length = text.Length;
        }
        return length.ToString();
    }

    public string ComputeLog(string A_0)
    {
        return Compute(A_0, new UnaryFunction(Math.Log)).ToString();
    }

    public string LogBase(string A_0)
    {
        string[] items = SplitNames(A_0);
        int count = items.Length;
        if (count > 2)
        {
            return ErrorMessages[ParseErrorIndex];
        }
        double number, logBase;
        // Two numeric arguments give the change-of-base ratio log10(n)/log10(b). One argument, or
        // two that do not parse, falls through to Compute with Log10 on the whole argument text.
        if (count == 2
            && double.TryParse(Evaluate(items[0]), NumberStyles.Any, null, out number)
            && double.TryParse(Evaluate(items[1]), NumberStyles.Any, null, out logBase))
        {
            double result = Math.Log10(number) / Math.Log10(logBase);
            return result.ToString();
        }
        return Compute(A_0, new UnaryFunction(Math.Log10)).ToString();
    }

    //LOG10
    public string Log10Value(string A_0)
    {
        return Compute(A_0, new UnaryFunction(Math.Log10)).ToString();
    }

    public string ExponentialOfSum(string A_0)
    {
        string[] items = SplitNames(A_0);
        int count = items.Length;
        if (count != 3)
        {
            return ErrorMessages[NumErrorIndex];
        }
        double result = 0;
        for (int i = 0; i < count; i++)
        {
            items[i] = Evaluate(items[i]);
        }
        double first, second, third;
        // If any argument fails to parse, the result stays 0 and no error message is returned.
        if (double.TryParse(items[0], NumberStyles.Any, null, out first)
            && double.TryParse(items[1], NumberStyles.Any, null, out second)
            && double.TryParse(items[2], NumberStyles.Any, null, out third))
        {
            result = Math.Exp(SolveInverse(first, second, third));
        }
        return result.ToString();
    }

    public string LogTransformed(string A_0)
    {
        string[] items = SplitNames(A_0);
        int count = items.Length;
        if (count != 3)
        {
            return ErrorMessages[NumErrorIndex];
        }
        double result = 0;
        for (int i = 0; i < count; i++)
        {
            items[i] = Evaluate(items[i]);
        }
        double first, second, third;
        if (double.TryParse(items[0], NumberStyles.Any, null, out first)
            && double.TryParse(items[1], NumberStyles.Any, null, out second)
            && double.TryParse(items[2], NumberStyles.Any, null, out third))
        {
            // The first argument is passed as its natural log. As above, a parse failure returns
            // 0.
            result = IntegrateRomberg(Math.Log(first), second, third);
        }
        return result.ToString();
    }

    //lower
    public string ToLowerCase(string A_0)
    {
        return Evaluate(A_0).ToLower();
    }
}
