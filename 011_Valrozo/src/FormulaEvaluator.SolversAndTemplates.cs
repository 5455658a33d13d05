/*
 * Rewrites formula text into the compact form used for evaluation, and computes cumulative normal
 * probabilities and their inverse. ConvertInput and ParseSignedExpression strip a leading
 * character and a '+', then pass the text to ProcessTemplate. ProcessTemplate either resolves the
 * whole text through ResolveSymbol, or splits a three-argument form and resolves each argument
 * before formatting them back together. ResolveSymbol maps aliases, sets literals aside, reduces
 * parentheses innermost first through ApplyCharacterMappings, then restores the literals.
 * ConvertInput sets the shared keepBrackets flag, and the next ResolveSymbol call reads it and
 * clears it.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;

internal partial class FormulaEvaluator : IDisposable
{
    /// <summary>
    /// Returns the NormalDensity mass below x. It integrates over an interval symmetric about mean
    /// with x at one end, then adds the tails by symmetry. Each pass doubles the Simpson grid and
    /// reuses the earlier sums, so only the new midpoints are evaluated.
    /// </summary>
    private double IntegrateRomberg(double x, double mean, double stdDev)
    {
        double lower;
        double upper;
        // The grid starts at 32 intervals, an even count as Simpson's rule needs, and at most ten
        // doublings take it to 32768.
        int intervals = 0x20;
        // The interval is always [mean - d, mean + d] with d = |x - mean|. When x equals mean the
        // interval is empty and every estimate is 0. The relative test then sees 0/0 and never
        // passes, so after ten passes the result is (1 - 0) / 2 = 0.5.
        if (x > mean)
        {
            lower = mean - (x - mean);
            upper = x;
        }
        else
        {
            lower = x;
            upper = mean + (mean - x);
        }
        double step = (upper - lower) / ((double) intervals);
        double factor = step / 3.0;
        // In Simpson's rule the end points carry weight 1, odd grid points weight 4 and inner even
        // points weight 2.
        double endSum = this.NormalDensity(lower, mean, stdDev) + this.NormalDensity(upper, mean, stdDev);
        double oddSum = 0.0;
        for (int odd = 1; odd < intervals; odd += 2)
        {
            oddSum += 4.0 * this.NormalDensity(lower + (odd * step), mean, stdDev);
        }
        double evenSum = 0.0;
        for (int even = 2; even < intervals; even += 2)
        {
            evenSum += 2.0 * this.NormalDensity(lower + (even * step), mean, stdDev);
        }
        double estimate = factor * ((endSum + evenSum) + oddSum);
        double previous = estimate;
        double tolerance = 1E-07;
        int iteration = 0;
        while (iteration < 10)
        {
            intervals *= 2;
            // On the doubled grid every old point becomes an even point with weight 2. So half of
            // the old weight-4 odd sum joins evenSum, and oddSum is rebuilt from the new midpoints
            // only.
            evenSum += oddSum / 2.0;
            oddSum = 0.0;
            step = (upper - lower) / ((double) intervals);
            // Only odd indices are new points; the even ones are already inside evenSum.
            for (int index = 0; index < intervals; index++)
            {
                if ((index % 2) == 1)
                {
                    oddSum += this.NormalDensity(lower + (step * index), mean, stdDev);
                }
            }
            oddSum = 4.0 * oddSum;
            factor = step / 3.0;
            estimate = factor * ((endSum + evenSum) + oddSum);
            // Stops once successive estimates differ by less than 1e-7 relative; otherwise it runs
            // at most ten doublings.
            if (Math.Abs((double) ((estimate - previous) / previous)) < tolerance)
            {
                break;
            }
            previous = estimate;
            iteration++;
        }
        // estimate is the mass inside the symmetric interval, so each tail holds (1 - estimate) /
        // 2. Example: an estimate of 0.6 returns 0.6 + 0.2 = 0.8 for x above mean, and 0.2 for x
        // at or below it.
        if (x > mean)
        {
            return (estimate + ((1.0 - estimate) / 2.0));
        }
        return ((1.0 - estimate) / 2.0);
    }

    /// <summary>
    /// Searches for the x at which IntegrateRomberg reaches probability. It steps up while the
    /// value is too low and halves the step when it overshoots. It returns -1 when three restarts
    /// each use all 100 steps without a relative error under 1e-7.
    /// </summary>
    private double SolveInverse(double probability, double mean, double stdDev)
    {
        double guess;
        // The starting guess depends on the band that probability falls in. Example: probability
        // 0.3, mean 10 and stdDev 2 give 10, which the first restart halves to 5 with a step of
        // 2.5.
        if (probability < 0.05)
        {
            guess = mean - (2.0 * stdDev);
        }
        else if (probability < 0.5)
        {
            guess = mean;
        }
        else if (probability < 0.95)
        {
            guess = mean + (2.0 * stdDev);
        }
        else
        {
            guess = mean + (5.0 * stdDev);
        }
        double step = guess / 2.0;
        double tolerance = 1E-07;
        int iterations = 100;
        int restarts = 3;
        // iterations equals 100 only when an inner search ran out, so a converged search ends this
        // loop. Each restart halves the last guess and searches again from there.
        while (iterations == 100)
        {
            if (restarts <= 0)
            {
                return -1.0;
            }
            restarts--;
            guess /= 2.0;
            step = guess / 2.0;
            iterations = 0;
            while (iterations < 100)
            {
                double current = this.IntegrateRomberg(guess, mean, stdDev);
                // The test divides by probability, so a probability of 0 gives an infinite or NaN
                // ratio that never passes.
                if (Math.Abs((double) ((current - probability) / probability)) < tolerance)
                {
                    break;
                }
                if (current < probability)
                {
                    guess += step;
                }
                else
                {
                    // Halving the step before moving down narrows the bracket. When moving down by
                    // step would go below zero, the step becomes half the guess instead.
                    step /= 2.0;
                    if ((guess - step) < 0.0)
                    {
                        step = guess / 2.0;
                    }
                    guess -= step;
                }
                iterations++;
            }
        }
        return guess;
    }

    /// <summary>
    /// Returns true when an even number of delimiter characters occur before position, so position
    /// is not inside a delimited run. Example: with delimiters at 2 and 5, position 7 gives true
    /// and position 4 gives false.
    /// </summary>
    private bool HasEvenDelimiters(string text, int position)
    {
        int index = text.IndexOf('\x0092');
        bool odd = false;
        while ((index > -1) && (index < position))
        {
            odd = !odd;
            index = text.IndexOf('\x0092', index + 1);
        }
        return !odd;
    }

    /// <summary>
    /// Errors from token replacement and function expansion are rethrown when isEnabled is set;
    /// otherwise the exception message is returned as the result text.
    /// </summary>
    private string ResolveSymbol(string expression)
    {
        string resolved;
        // Alias keys are matched in upper case, and a found alias replaces the whole expression
        // before any other step.
        if (this.GetAliases().Count > 0)
        {
            if (this.GetAliases().ContainsKey(expression.ToUpper()))
            {
                expression = ((string) this.GetAliases()[expression.ToUpper()]).ToUpper();
            }
            else
            {
                resolved = "";
                if (this.TryResolve(expression.ToUpper(), out resolved))
                {
                    expression = resolved.ToUpper();
                }
            }
        }
        // Literals are set aside first, so the upper-casing and replacements below leave their
        // text alone. They are put back at the end from this table.
        Hashtable literals = this.ExtractLiterals(ref expression);
        expression = expression.Replace(this.startMarker, this.delimiter);
        expression = expression.Replace(this.endMarker, this.delimiter);
        expression = expression.Replace(Module.Decode("", 11), Module.Decode("", 11));
        expression = expression.ToUpper(CultureInfo.InvariantCulture);
        // Token replacement runs only for text containing '!', and only when the current node's
        // context has method names.
        if (expression.IndexOf('!') > -1)
        {
            SymbolTables tables = GetContext(this.CurrentNode);
            if ((tables.MethodNames != null) && (tables.MethodNames.Count > 0))
            {
                try
                {
                    this.ReplaceTokens(ref expression);
                }
                catch (Exception exception)
                {
                    if (this.isEnabled)
                    {
                        throw exception;
                    }
                    return exception.Message;
                }
            }
        }
        // keepBrackets lasts for one call only. It is cleared here, and the mapped text goes to
        // BuildReport, skipping parenthesis reduction and literal restoration.
        if (this.keepBrackets)
        {
            this.keepBrackets = false;
            return this.BuildReport(this.ApplyCharacterMappings(expression));
        }
        expression = expression.Replace(Module.Decode("", 11), "");
        expression = expression.Replace(Module.Decode("", 11), Module.Decode("", 11));
        expression = expression.Replace(Module.Decode("", 11), Module.Decode("", 11));
        try
        {
            this.ExpandFunctionCalls(ref expression);
        }
        catch (Exception exception2)
        {
            if (this.isEnabled)
            {
                throw exception2;
            }
            return exception2.Message;
        }
        int close;
        // Each pass takes the first ')' and the nearest '(' before it, so the innermost group is
        // mapped and spliced back. Example: in A(B(C)), (C) is reduced first, then the group
        // around B and the mapped C.
        while ((close = expression.IndexOf(')')) > -1)
        {
            int open = expression.Substring(0, close).LastIndexOf('(');
            // A ')' with no '(' before it throws with the message at ArgumentMessageIndex; an
            // empty pair throws with the one at FatalMessageIndex.
            if (open == -1)
            {
                throw new ArgumentException(this.ErrorMessages[this.ArgumentMessageIndex]);
            }
            if (open == (close - 1))
            {
                throw new ArgumentException(this.ErrorMessages[this.FatalMessageIndex]);
            }
            string inner = expression.Substring(open + 1, (close - open) - 1);
            expression = expression.Substring(0, open) + this.ApplyCharacterMappings(inner) + expression.Substring(close + 1);
        }
        // A '(' still present after every ')' has been consumed has no partner.
        if (expression.IndexOf('(') > -1)
        {
            throw new ArgumentException(this.ErrorMessages[this.ArgumentMessageIndex]);
        }
        string result = this.ApplyCharacterMappings(expression);
        // Restores the literals set aside earlier into the final mapped text.
        if ((literals != null) && (literals.Count > 0))
        {
            this.ReplaceTokens(ref result, literals);
        }
        return result;
    }

    /// <summary>
    /// Null or empty text is returned unchanged. Text that does not start with the template prefix
    /// goes wholly through ResolveSymbol. Otherwise the body is split on commas into three
    /// arguments, each resolved, and formatted back into the template; fewer than three parts
    /// leaves all three arguments empty.
    /// </summary>
    internal string ProcessTemplate(string expression)
    {
        if (IsNullOrEmpty(expression))
        {
            return expression;
        }
        this.ApplyFormatting(ref expression);
        // NormalizeInput runs only when IsDirty reports true.
        if (this.IsDirty())
        {
            this.NormalizeInput(ref expression);
        }
        // The leading character is dropped only when LeadingChar returns something other than
        // '\0'.
        if ((this.LeadingChar() != '\0') && (expression[0] == this.LeadingChar()))
        {
            expression = expression.Substring(1);
        }
        string first = "";
        string second = "";
        string third = "";
        if (!expression.StartsWith(Module.Decode("", 0x12), StringComparison.InvariantCultureIgnoreCase))
        {
            return this.ResolveSymbol(expression);
        }
        string inner = expression.Substring(Module.Decode("", 0x12).Length, expression.Length - 4);
        string[] parts = inner.Split(new char[] { ',' });
        if (parts.Length == 3)
        {
            first = this.ResolveSymbol(parts[0]);
            second = this.ResolveSymbol(parts[1]);
            third = this.ResolveSymbol(parts[2]);
        }
        else if (parts.Length > 3)
        {
            // With more than three parts, one argument may span several parts. Collection starts
            // at parts[index], and index then moves past the parts used; parts after the third
            // argument are not used.
            string[] arguments = new string[3];
            int index = 0;
            for (int number = 0; number < arguments.Length; number++)
            {
                string argument;
                if (parts[index].Contains(Module.Decode("", 0x12)))
                {
                    argument = "";
                    int end = index;
                    while (end < parts.Length)
                    {
                        argument += parts[end];
                        if (parts[end].Contains(Module.Decode("", 0x12)))
                        {
                            break;
                        }
                        argument += Module.Decode("", 0x12);
                        end++;
                    }
                    index = end + 1;
                }
                else
                {
                    argument = parts[index];
                    index++;
                }
                arguments[number] = this.ResolveSymbol(argument);
            }
            first = arguments[0];
            second = arguments[1];
            third = arguments[2];
        }
        // All three arguments have already been resolved one by one before they are formatted.
        return string.Format(Module.Decode("", 0x12), (object) first, (object) second, (object) third);
    }

    /// <summary>
    /// Drops the leading character and then one '+', in that order. The text then goes through
    /// ProcessTemplate and is evaluated with Evaluate2.
    /// </summary>
    public string ParseSignedExpression(string expression)
    {
        if ((expression.Length > 0) && (expression[0] == this.LeadingChar()))
        {
            expression = expression.Substring(1);
        }
        if ((expression.Length > 0) && (expression[0] == '+'))
        {
            expression = expression.Substring(1);
        }
        // Text that starts with the decimal separator and then a digit gets a fixed text put in
        // front of the separator before parsing.
        if ((expression.Length > 1) && (expression[0] == this.DecimalSeparator()) && (expression[1] >= '0') && (expression[1] <= '9'))
        {
            expression = string.Concat(new object[] { Module.Decode("", 0x10), this.DecimalSeparator(), expression.Substring(1) });
        }
        string processed = this.ProcessTemplate(expression);
        return this.Evaluate2(processed);
    }

    /// <summary>
    /// Strips the same prefixes as ParseSignedExpression, but only rewrites the text and does not
    /// evaluate it.
    /// </summary>
    public string ConvertInput(string input)
    {
        if ((input.Length > 0) && (input[0] == this.LeadingChar()))
        {
            input = input.Substring(1);
        }
        if ((input.Length > 0) && (input[0] == '+'))
        {
            input = input.Substring(1);
        }
        // keepBrackets is set on every call, so a value from an earlier call never carries over.
        // It stays false unless AllowNested is on and MatchesBangPattern matches.
        bool keep = false;
        if (this.AllowNested)
        {
            keep = this.MatchesBangPattern(input);
        }
        this.keepBrackets = keep;
        return this.ProcessTemplate(input.Trim());
    }

    /// <summary>
    /// Turns operator text into the single characters the evaluator uses: first by plain text
    /// replacement into letter codes, then by a fixed series of ExpandTemplate passes.
    /// </summary>
    private string ApplyCharacterMappings(string expression)
    {
        bool proceed = false;
        if ((expression.Length > 0) && (expression[0] == '+'))
        {
            expression = expression.Substring(1);
        }
        // After a leading '+' is dropped, a few whole-expression special cases return a fixed text
        // at once.
        if ((expression == Module.Decode("", 1)) || (expression == Module.Decode("", 1)))
        {
            return Module.Decode("", 1);
        }
        if (expression.IndexOf(Module.Decode("", 1)) > -1)
        {
            expression = expression.Replace(Module.Decode("", 1), Module.Decode("", 1));
        }
        expression = this.NormalizeMarkers(expression);
        StringBuilder builder = new StringBuilder(expression);
        char firstCode = 'f';
        char secondCode = 'h';
        char thirdCode = 'p';
        // The letters f, h and p produced here are the same letters the comparison pass later
        // produces for k, j and o.
        expression = builder.Replace(Module.Decode("", 1), firstCode.ToString()).Replace(Module.Decode("", 1), secondCode.ToString()).Replace(Module.Decode("", 1), thirdCode.ToString()).Replace(Module.Decode("", 1), "").Replace(this.markerB, this.tertiaryChar.ToString()).Replace(this.markerA, this.opChar.ToString()).ToString();
        // Text left empty by the replacements is returned as is, and all passes are skipped.
        if (expression.Length == 0)
        {
            return expression;
        }
        proceed = true;
        // The first two passes always run. ExpandTemplate may clear proceed, and each later pass
        // runs only while proceed stays true. The order is: multiply and divide, then add and
        // subtract, then comparisons, then the IsDirty passes, and 'c' last.
        expression = this.ExpandTemplate(expression, new char[] { 't', 'v' }, new char[] { this.secondaryChar, this.altOpChar }, ref proceed);
        expression = this.ExpandTemplate(expression, new char[] { '~' }, new char[] { this.tertiaryChar }, ref proceed);
        if (proceed)
        {
            expression = this.ExpandTemplate(expression, new char[] { 'm', 'd' }, new char[] { '*', '/' }, ref proceed);
        }
        if (proceed)
        {
            expression = this.ExpandTemplate(expression, new char[] { 'a', 's' }, new char[] { '+', '-' }, ref proceed);
        }
        if (proceed)
        {
            expression = this.ExpandTemplate(expression, new char[] { 'l', 'g', 'e', 'k', 'j', 'o' }, new char[] { '<', '>', '=', 'f', 'h', 'p' }, ref proceed);
        }
        if (this.IsDirty() && proceed)
        {
            expression = this.ExpandTemplate(expression, new char[] { '\x008a' }, new char[] { '\x0091' }, ref proceed);
        }
        if (this.IsDirty() && proceed)
        {
            expression = this.ExpandTemplate(expression, new char[] { '\x0084', '\x0085', '\x0086' }, new char[] { '\x008b', '\x008c', '\x008d' }, ref proceed);
        }
        if (proceed)
        {
            expression = this.ExpandTemplate(expression, new char[] { 'c' }, new char[] { this.opChar }, ref proceed);
        }
        return expression;
    }
}
