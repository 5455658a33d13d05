/*
 * Rewrites formula text in place and supplies numeric helpers for the evaluator. NormalizeInput
 * keeps a lowercase copy aligned with the real text so that header tokens found case-insensitively
 * can be cut out of both strings at the same index. ExpandFunctionCalls and ResolveReferences call
 * each other: each parenthesised group is rewritten innermost first, known function calls become a
 * 'q' marker plus the name with their brackets swapped, and names in between are replaced by their
 * defined values, which are themselves expanded recursively. FindClosingBracket reads that 'q'
 * marker back, while FormatValue, CompareValues and the three probability helpers work on single
 * values.
 */
using System;
using System.Collections;
using System.Globalization;

internal partial class FormulaEvaluator : IDisposable
{
    /// <summary>
    /// Replaces every occurrence of token with one character, finding matches in lowerText and
    /// cutting the same span out of text, so both strings must start with equal length and stay
    /// aligned. For example, token "ab" in "xABy"/"xaby" at index 1 leaves "x" + replacement + "y"
    /// in both.
    /// </summary>
    private void ReplaceToken(ref string lowerText, ref string text, string token, char replacement, bool unescapedOnly)
    {
        int index = 0;
        int length;
        // With unescapedOnly the search goes through IndexOfUnescaped; otherwise it is a plain
        // IndexOf on the lowercase copy.
        if (unescapedOnly)
        {
            index = this.IndexOfUnescaped(ref lowerText, token, index);
        }
        else
        {
            index = lowerText.IndexOf(token);
        }
        length = token.Length;
        while (index > -1)
        {
            lowerText = string.Concat((object)lowerText.Substring(0, index), (object)replacement, (object)lowerText.Substring(index + length));
            text = string.Concat((object)text.Substring(0, index), (object)replacement, (object)text.Substring(index + length));
            if (unescapedOnly)
            {
                // The search resumes at the index just written, because the token has shrunk to a
                // single character there.
                index = this.IndexOfUnescaped(ref lowerText, token, index);
            }
            else
            {
                index = lowerText.IndexOf(token, index);
            }
        }
    }

    /// <summary>
    /// Flips a quote flag at each delimiter character and replaces every colon found between an
    /// opening and closing delimiter with ReplacementChar; colons outside delimiters are kept.
    /// </summary>
    private void NormalizeColons(ref string text)
    {
        bool inQuotes = false;
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == delimiter[0])
            {
                inQuotes = !inQuotes;
            }
            else if (text[i] == ':' && inQuotes)
            {
                text = text.Substring(0, i) + ReplacementChar + text.Substring(i + 1);
            }
        }
    }

    /// <summary>
    /// Splits the text around the header tokens found in the lowercase copy and rebuilds both
    /// strings through the decoded template with the argument separator. The prefix is taken as the
    /// first prefixLength characters, so it must sit at position 0.
    /// </summary>
    private void ApplyFormatPattern(ref string lowerText, ref string text)
    {
        int middleIndex = lowerText.IndexOf(this.Headers()[MiddleIndex]);
        int rightIndex = lowerText.IndexOf(this.Headers()[RightParenIndex]);
        // Three-part case: with a 3-character prefix, a 2-character middle token at 7, a
        // 1-character right token at 12 and length 20, the parts are 3..6, 9..11 and 13..19.
        // Substring throws if the right token lies before the middle one.
        if (rightIndex > -1 && middleIndex > -1)
        {
            int prefixLength = this.Headers()[LeftPrefixIndex].Length;
            int firstLength = middleIndex - prefixLength;
            int secondStart = middleIndex + this.Headers()[MiddleIndex].Length;
            int secondLength = rightIndex - secondStart;
            int thirdStart = rightIndex + this.Headers()[RightParenIndex].Length;
            int thirdLength = text.Length - thirdStart;
            text = string.Format(Module.Decode("", 17), new object[]
            {
                text.Substring(prefixLength, firstLength),
                text.Substring(secondStart, secondLength),
                text.Substring(thirdStart, thirdLength),
                GetSeparator()
            });
            lowerText = string.Format(Module.Decode("", 17), new object[]
            {
                lowerText.Substring(prefixLength, firstLength),
                lowerText.Substring(secondStart, secondLength),
                lowerText.Substring(thirdStart, thirdLength),
                GetSeparator()
            });
            return;
        }
        // Two-part case: only the middle token is present, so everything before it and everything
        // after it go into the template.
        if (middleIndex > -1)
        {
            int restStart = middleIndex + this.Headers()[MiddleIndex].Length;
            int restLength = text.Length - restStart;
            text = string.Format(Module.Decode("", 17), (object)text.Substring(0, middleIndex), (object)text.Substring(restStart, restLength), (object)GetSeparator());
            lowerText = string.Format(Module.Decode("", 17), (object)lowerText.Substring(0, middleIndex), (object)lowerText.Substring(restStart, restLength), (object)GetSeparator());
        }
    }

    /// <summary>
    /// Repeatedly takes the first ')' and rewrites its group until none is left. Known functions
    /// are marked with 'q' and lose their parentheses, and plain groups are held in braces, so the
    /// next IndexOf always finds a group not yet handled.
    /// </summary>
    private void ExpandFunctionCalls(ref string text)
    {
        int closeIndex = text.IndexOf(')');
        if (closeIndex == -1)
        {
            // Without parentheses only names are substituted.
            this.ResolveReferences(ref text);
        }
        else
        {
            while (closeIndex > -1)
            {
                // Because closeIndex is the first ')', no ')' can lie to its left, so depth stays
                // 0 and the nearest '(' is chosen, which makes the innermost group go first.
                int depth = 0;
                int openIndex = closeIndex - 1;
                while (openIndex > -1)
                {
                    if (text[openIndex] == '(' && depth == 0)
                    {
                        break;
                    }
                    if (text[openIndex] == ')')
                    {
                        depth++;
                    }
                    openIndex--;
                }
                if (openIndex == -1)
                {
                    // A ')' with no '(' before it rejects the formula.
                    throw new ArgumentException(ErrorMessages[ArgumentMessageIndex]);
                }

                // Walks left over letters, digits and OperatorChars to find the name directly
                // before the '('; nameLength 0 means a bare group.
                int nameStart = openIndex - 1;
                while (nameStart > -1 && (char.IsLetterOrDigit(text[nameStart]) || OperatorChars.IndexOf(text[nameStart]) > -1))
                {
                    nameStart--;
                }
                int nameLength = openIndex - nameStart - 1;

                if (nameLength > 0 && GetFunctions()[(object)text.Substring(nameStart + 1, nameLength)] != null)
                {
                    // The argument text keeps its parentheses while names inside it are resolved,
                    // and they are only swapped for gap and CloseBracket afterwards.
                    string arguments = text.Substring(openIndex, closeIndex - openIndex + 1);
                    this.ResolveReferences(ref arguments);
                    text = string.Concat(new object[]
                    {
                        text.Substring(0, nameStart + 1),
                        'q',
                        text.Substring(nameStart + 1, nameLength),
                        arguments.Replace('(', gap).Replace(')', CloseBracket),
                        text.Substring(closeIndex + 1)
                    });
                }
                else if (nameLength > 0)
                {
                    // Unknown name: listeners of Resolved are told the name and a scope before the
                    // exception is thrown in every case.
                    if (Resolved != null)
                    {
                        SymbolTables tables = GetContext(CurrentNode);
                        IDocumentWriter node = CurrentNode;
                        string key = ExtractToken(CellKey);
                        string scope = CellKey;
                        // A non-empty token from CellKey switches to the nested node and keeps
                        // only the part of the key after its last '!'.
                        if (key.Length > 0)
                        {
                            node = tables.NestedNames[(object)key] as IDocumentWriter;
                            scope = scope.Substring(scope.LastIndexOf('!') + 1);
                        }
                        // Prefixes the scope with the first MethodNames key whose value equals the
                        // node; the finally block disposes the enumerator as a foreach would.
                        IEnumerator enumerator = tables.MethodNames.Keys.GetEnumerator();
                        try
                        {
                            while (enumerator.MoveNext())
                            {
                                string name = (string)enumerator.Current;
                                if (tables.MethodNames[(object)name].Equals((object)node))
                                {
                                    scope = string.Concat((object)name, (object)'!', (object)scope);
                                    break;
                                }
                            }
                        }
                        finally
                        {
                            IDisposable disposable = enumerator as IDisposable;
                            if (disposable != null)
                            {
                                disposable.Dispose();
                            }
                        }
                        ResolvedEventArgs args = new ResolvedEventArgs();
                        args.SetName(text.Substring(nameStart + 1, nameLength));
                        args.SetScope(scope);
                        Resolved.Invoke(this, args);
                    }
                    throw new ArgumentException(ErrorMessages[ErrorIndex2] + Module.Decode("", 12) + text.Substring(nameStart + 1, nameLength));
                }
                else
                {
                    // Bare group: its parentheses become braces so the outer loop moves on, and
                    // names across the whole rebuilt string are resolved.
                    string grouped = "";
                    if (openIndex > 0)
                    {
                        grouped = text.Substring(0, openIndex);
                    }
                    grouped = string.Concat(new object[]
                    {
                        grouped,
                        '{',
                        text.Substring(openIndex + 1, closeIndex - openIndex - 1),
                        '}'
                    });
                    if (closeIndex < text.Length)
                    {
                        grouped += text.Substring(closeIndex + 1);
                    }
                    this.ResolveReferences(ref grouped);
                    text = grouped;
                }
                closeIndex = text.IndexOf(')');
            }
        }
        // Turns the held braces back into ordinary parentheses once no ')' is left.
        text = text.Replace('{', '(').Replace('}', ')');
    }

    /// <summary>
    /// Scans the text token by token, splitting at operators, brackets and the separator, and swaps
    /// each token that is a defined name or that TryResolve accepts for its uppercased,
    /// token-replaced and function-expanded value.
    /// </summary>
    private void ResolveReferences(ref string text)
    {
        char[] terminators = new char[] { ')', '\0', '}', '+', '-', '*', '/', '<', '>', '=', '&' };
        // Slot 1 is a placeholder filled with the current argument separator.
        terminators[1] = GetSeparator();

        int start = 0;
        if (text.Length > 0 && text[0] == '(')
        {
            start = 1;
        }
        int length = text.Substring(start).IndexOfAny(terminators);
        while (length > -1 && length + start < text.Length)
        {
            string resolved = "";
            string value = (string)this.GetDefinedNames()[(object)text.Substring(start, length)];
            if (value == null && this.TryResolve(text.Substring(start, length), out resolved))
            {
                value = resolved;
            }
            if (value != null)
            {
                value = value.ToUpper();
                this.ReplaceTokens(ref value);
                ExpandFunctionCalls(ref value);
            }
            // Unresolved token: skip its terminator and then every character up to the next
            // uppercase one, so only tokens that start with a capital are looked up. For "A1+B2"
            // with A1 undefined, start moves from 0 to 3, which is "B2".
            if (value == null)
            {
                start += length + 1;
                while (start < text.Length && !char.IsUpper(text[start]))
                {
                    start++;
                }
            }
            else
            {
                // After a substitution the scan resumes one character past the inserted value,
                // skipping the terminator that followed the token.
                text = text.Substring(0, start) + value + text.Substring(start + length);
                start += value.Length + 1;
            }

            length = text.Substring(start).IndexOfAny(terminators);
            // The last token has no terminator after it, so it is looked up separately; after that
            // length stays -1 and the loop ends.
            if (length == -1 && start < text.Length)
            {
                value = (string)this.GetDefinedNames()[(object)text.Substring(start)];
                if (value == null && this.TryResolve(text.Substring(start), out resolved))
                {
                    value = resolved;
                }
                if (value != null)
                {
                    value = value.ToUpper();
                    this.ReplaceTokens(ref value);
                    ExpandFunctionCalls(ref value);
                }
                if (value != null)
                {
                    text = text.Substring(0, start) + value;
                    start += value.Length + 1;
                }
            }
        }
    }

    /// <summary>
    /// Two exclusive paths: text starting with the prefix header, ignoring leading whitespace, goes
    /// only through ApplyFormatPattern; any other text has four header tokens reduced to single
    /// characters. The lowercase copy is dropped afterwards.
    /// </summary>
    private void NormalizeInput(ref string text)
    {
        string lowerText = text.ToLower();
        if (lowerText.TrimStart(new char[0]).StartsWith(this.Headers()[LeftPrefixIndex]))
        {
            this.ApplyFormatPattern(ref lowerText, ref text);
            return;
        }
        // Only this first token is searched with the unescaped lookup; the other three match
        // anywhere.
        this.ReplaceToken(ref lowerText, ref text, this.Headers()[SuffixIndex], '\u0091', true);
        this.ReplaceToken(ref lowerText, ref text, this.Headers()[MultiplyIndex], '\u008B', false);
        this.ReplaceToken(ref lowerText, ref text, this.Headers()[ExpIndex], '\u008C', false);
        this.ReplaceToken(ref lowerText, ref text, this.Headers()[DivideIndex], '\u008D', false);
    }

    /// <summary>
    /// Puts a literal value into formula form: negative numbers get the decoded prefix in place of
    /// '-', other numbers are formatted, separators become spaces and 'n' is prepended, and
    /// anything not recognised is wrapped in delimiters.
    /// </summary>
    private void FormatValue(ref string value)
    {
        double negative;
        double number;
        if (value.Length > 0 && value[0] == '-' && double.TryParse(value, out negative))
        {
            value = Module.Decode("", 0) + value.Substring(1);
            return;
        }
        // Values that begin with the delimiter, character code 146 or '#', or with TrueText or
        // FalseText, are left as they are.
        if (value.Length > 0)
        {
            if (value[0] == delimiter[0])
            {
                return;
            }
            if (value[0] == 146)
            {
                return;
            }
            if (value[0] == '#')
            {
                return;
            }
        }
        if (value.StartsWith(TrueText))
        {
            return;
        }
        if (value.StartsWith(FalseText))
        {
            return;
        }
        number = 0d;
        // Parsing uses the current culture, so the number format accepted here follows that
        // setting.
        if (double.TryParse(value, out number))
        {
            value = string.Format(Module.Decode("", 0), (object)value);
            value = value.Replace(GetSeparator(), ' ');
            value = string.Concat((object)'n', (object)value);
            return;
        }
        if (MatchesBangPattern(value))
        {
            return;
        }
        // Text that no earlier rule accepts, including the empty string, ends up quoted.
        value = delimiter + value + delimiter;
    }

    /// <summary>
    /// Compares numerically only when both values parse under NumberStyles.Any with the current
    /// culture, otherwise as strings, so "10" ranks above "9" but "10x" ranks below "9x". A null
    /// argument throws at ToString.
    /// </summary>
    private int CompareValues(object first, object second)
    {
        double firstNumber = default(double);
        double secondNumber = default(double);
        string firstText = first.ToString();
        string secondText = second.ToString();
        if (double.TryParse(firstText, NumberStyles.Any, (IFormatProvider)null, out firstNumber)
            && double.TryParse(secondText, NumberStyles.Any, (IFormatProvider)null, out secondNumber))
        {
            return firstNumber.CompareTo(secondNumber);
        }
        return firstText.CompareTo(secondText);
    }

    /// <summary>
    /// Starting after position 0, returns the index of the first CloseBracket not closing a nested
    /// 'q' group, or -1. For example, with 'q' at 2 and CloseBracket at 5 and 8 in a 9-character
    /// text, 5 closes the nested group and 8 is returned. Every 'q' counts as an opening.
    /// </summary>
    private int FindClosingBracket(string text)
    {
        int result = -1;
        int depth = 0;
        for (int i = 1; result == -1 && i < text.Length; i++)
        {
            if (text[i] == CloseBracket)
            {
                if (depth == 0)
                {
                    result = i;
                }
                else
                {
                    depth--;
                    // When a nested group closes on the very last character, that index is
                    // returned as well.
                    if (depth == 0 && i == text.Length - 1)
                    {
                        result = i;
                    }
                }
            }
            else if (text[i] == 'q')
            {
                depth++;
            }
        }
        return result;
    }

    /// <summary>
    /// Multiplies Combinations of successes - 1 and failures + successes - 1 by p to the power of
    /// successes and (1 - p) to the power of failures. For 2 failures, 3 successes and p = 0.5,
    /// that is Combinations(2, 4) * 0.125 * 0.25.
    /// </summary>
    private double BinomialProbability(int failures, int successes, double probability)
    {
        return this.Combinations(successes - 1, failures + successes - 1) * Math.Pow(probability, (double)successes) * Math.Pow(1d - probability, (double)failures);
    }

    /// <summary>
    /// Approximates the inverse standard normal distribution with rational polynomials: one form
    /// for the central region and a square-root-of-log form for each tail below 0.02425 or above
    /// 0.97575. For example, 0.5 gives q = 0 and so returns 0, and probabilities below 0.5 give
    /// negative results.
    /// </summary>
    private double InverseNormalCdf(double probability)
    {
        double[] a = new double[] { -39.69683028665376, 220.9460984245205, -275.9285104469687, 138.357751867269, -30.66479806614716, 2.506628277459239 };
        double[] b = new double[] { -54.47609879822406, 161.5858368580409, -155.6989798598866, 66.80131188771972, -13.28068155288572 };
        double[] c = new double[] { -0.007784894002430293, -0.3223964580411365, -2.400758277161838, -2.549732539343734, 4.374664141464968, 2.938163982698783 };
        double[] d = new double[] { 0.007784695709041462, 0.3224671290700398, 2.445134137142996, 3.754408661907416 };
        double low = 0.02425;
        double high = 1d - low;
        double q = 0d;
        double r = 0d;

        if (probability < low)
        {
            q = Math.Sqrt(-2d * Math.Log(probability));
            return (((((c[0] * q + c[1]) * q + c[2]) * q + c[3]) * q + c[4]) * q + c[5]) / ((((d[0] * q + d[1]) * q + d[2]) * q + d[3]) * q + 1d);
        }
        // The upper tail reuses the lower-tail polynomial on 1 - p and negates it, since the
        // distribution is symmetric.
        if (high < probability)
        {
            q = Math.Sqrt(-2d * Math.Log(1d - probability));
            return -(((((c[0] * q + c[1]) * q + c[2]) * q + c[3]) * q + c[4]) * q + c[5]) / ((((d[0] * q + d[1]) * q + d[2]) * q + d[3]) * q + 1d);
        }
        q = probability - 0.5;
        r = q * q;
        return (((((a[0] * r + a[1]) * r + a[2]) * r + a[3]) * r + a[4]) * r + a[5]) * q / (((((b[0] * r + b[1]) * r + b[2]) * r + b[3]) * r + b[4]) * r + 1d);
    }

    /// <summary>
    /// Computes the normal density from the square root of 2π times the standard deviation and the
    /// squared distance from the mean. At x = mean with deviation 1 it gives about 0.3989, and a
    /// zero deviation divides by zero.
    /// </summary>
    private double NormalDensity(double x, double mean, double standardDeviation)
    {
        return 1d / (Math.Sqrt(6.283185307179586) * standardDeviation) * Math.Exp(-(x - mean) * (x - mean) / (2d * standardDeviation * standardDeviation));
    }
}
