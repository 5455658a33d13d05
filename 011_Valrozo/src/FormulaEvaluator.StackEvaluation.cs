/*
 * Evaluates an expression that arrives already encoded as a postfix character stream, scanning it
 * left to right and keeping operands on a non-generic Stack. Operand characters push values:
 * numbers, quoted text, booleans, resolved uppercase tokens and function-call results. Operator
 * characters pop their operands and push one result. Function arguments that contain brackets are
 * evaluated first by recursive calls to Evaluate2, and the shared depth counter, checked against
 * maxDepth, bounds that recursion. When the scan ends the top of the stack is the answer, and
 * failures are rethrown, stored in LastException or returned as message text, depending on the
 * error flags.
 */
using System;
using System.Collections;
using System.Globalization;

internal partial class FormulaEvaluator : IDisposable
{
    /// <summary>
    /// Returns null or an empty expression unchanged. Otherwise it returns the evaluated value as a
    /// string, an empty string, or the text of an error message; some errors propagate as
    /// exceptions instead.
    /// </summary>
    public string Evaluate2(string expression)
    {
        string result;
        // Every Module.Decode call in this method passes this key, so changing it changes every
        // decoded literal used below.
        int stringKey = 3;
        // This return happens before depth is touched, so the finally block below does not run for
        // it and the counter stays balanced.
        if (IsNullOrEmpty(expression))
        {
            return expression;
        }
        // The outer try/finally pairs the depth increment with a decrement on every exit after
        // that point, including returns and rethrown exceptions.
        try
        {
            try
            {
                // depth is shared by nested calls made for function arguments. Each level adds one
                // here and removes one in the finally block.
                depth++;
                if (depth > maxDepth)
                {
                    // The counter is cleared before throwing. The finally block then takes it to
                    // -1, and the clamp there brings it back to 0.
                    depth = 0;
                    throw new ArgumentException(ErrorMessages[depthErrorIndex]);
                }
                // Entries are mostly strings, but the '%' handling pushes doubles, so every read
                // from the stack goes through ToString().
                Stack stack = new Stack(StackCapacity());
                int pos = 0;
                stack.Clear();
                string sheetText = "";

                // Only the first occurrence of prefixToken is rewritten. The condition assigns pos
                // to that occurrence as a side effect.
                if (IsPrefixEnabled() && HasPrefixFunction() && pos < expression.Length
                    && (pos = expression.IndexOf(prefixToken, pos)) > -1)
                {
                    // end is measured from the start of the token, not from the start of the
                    // expression. For example, with a 2-character token at pos 5 and end 9, the
                    // argument is 7 characters starting at index 7, and the tail begins at index
                    // 15.
                    int end = FindClosingBracket(expression.Substring(pos));
                    if (end > -1)
                    {
                        // The function to call is looked up in Functions() under a decoded name.
                        FormulaFunction prefixFunction = (FormulaFunction)Functions()[Module.Decode("", stringKey)];
                        string value = "";
                        try
                        {
                            value = prefixFunction.Invoke(expression.Substring(pos + prefixToken.Length, end - prefixToken.Length));
                        }
                        catch (Exception prefixError)
                        {
                            // When IsHidden() is false the failure is swallowed, value stays
                            // empty, and the token span is replaced by the formatted empty value.
                            if (IsHidden())
                            {
                                LastException = prefixError;
                                throw prefixError;
                            }
                        }
                        // FormatValue may rewrite value through the ref parameter before it is
                        // spliced into the expression.
                        FormatValue(ref value);
                        string tail = "";
                        if (pos + end + 1 < expression.Length)
                        {
                            tail = expression.Substring(pos + end + 1);
                        }
                        // The whole token-through-bracket span is replaced by the value, and the
                        // main scan then runs over the rewritten text.
                        expression = expression.Substring(0, pos) + value + tail;
                    }
                }
                // pos was reused for the prefix search, so it must be reset before the main scan
                // starts.
                pos = 0;

                while (pos < expression.Length)
                {
                    if (expression[pos] == '\u0092')
                    {
                        pos++;
                        continue;
                    }

                    // A 'u' marks the next operand as negative. negate only lasts for the current
                    // pass through the loop. One marker directly after the 'u' is skipped, and a
                    // 'u' at the very end ends the loop through the length checks.
                    bool negate = expression[pos] == 'u';
                    if (negate)
                    {
                        pos++;
                        if (pos >= expression.Length)
                        {
                            continue;
                        }
                        if (expression[pos] == '\u0092')
                        {
                            pos++;
                        }
                        if (pos >= expression.Length)
                        {
                            continue;
                        }
                    }

                    // '%' with a numeric top of stack replaces that value by one hundredth of it,
                    // for example "50" becomes the double 0.5. A non-numeric top is left as it is.
                    // With an empty stack the character falls through to the operator switch and
                    // reaches the default case.
                    if (expression[pos] == '%' && stack.Count > 0)
                    {
                        double stackPercent;
                        if (double.TryParse(stack.Peek().ToString(), NumberStyles.Any, null, out stackPercent))
                        {
                            stack.Pop();
                            stack.Push(stackPercent / 100d);
                        }
                        pos++;
                        continue;
                    }

                    // '!' opens a sheet qualifier. Everything up to and including the next '!' is
                    // gathered into sheetText, which ReadToken receives by reference. If there is
                    // no closing '!', the scan ends.
                    if (expression[pos] == '!')
                    {
                        sheetText = expression[pos].ToString();
                        pos++;
                        while (pos < expression.Length && expression[pos] != '!')
                        {
                            sheetText += expression[pos];
                            pos++;
                        }
                        if (pos >= expression.Length)
                        {
                            continue;
                        }
                        sheetText += expression[pos];
                        pos++;
                    }

                    // These checks run before the uppercase-token branch, so text that begins with
                    // TrueText or FalseText is pushed as a boolean and not read as a token.
                    if (expression.Substring(pos).StartsWith(TrueText))
                    {
                        stack.Push(TrueText);
                        pos += TrueText.Length;
                        continue;
                    }
                    if (expression.Substring(pos).StartsWith(FalseText))
                    {
                        stack.Push(FalseText);
                        pos += FalseText.Length;
                        continue;
                    }

                    // Quoted text runs to the next delimiter and is pushed with a delimiter at
                    // each end. The pos++ after the loop steps over the closing delimiter. If the
                    // text is unterminated, pos passes the end of the expression and the scan
                    // stops.
                    if (expression[pos] == delimiter[0])
                    {
                        string quoted = expression[pos].ToString();
                        pos++;
                        while (pos < expression.Length && expression[pos] != delimiter[0])
                        {
                            quoted += expression[pos];
                            pos++;
                        }
                        stack.Push(quoted + delimiter);
                        pos++;
                        continue;
                    }

                    // Uppercase characters start a token that ReadToken consumes, advancing pos.
                    // When negate is set, a resolved numeric value is pushed negated, for example
                    // "5" becomes "-5". A non-numeric value is pushed unchanged, with no sign.
                    if (char.IsUpper(expression[pos]))
                    {
                        string token = ReadToken(ref expression, ref pos, ref sheetText);
                        if (negate)
                        {
                            token = Resolve(token);
                            double tokenNumber;
                            if (double.TryParse(token, out tokenNumber))
                            {
                                stack.Push((-tokenNumber).ToString());
                            }
                            else
                            {
                                stack.Push(token);
                            }
                        }
                        else
                        {
                            stack.Push(Resolve(token));
                        }
                        continue;
                    }

                    // 'q' starts a function call: the name runs from pos+1 up to the first
                    // OpenBracket. ResolveParentheses rewrites the whole expression first, and pos
                    // keeps indexing into the rewritten text.
                    if (expression[pos] == 'q')
                    {
                        expression = ResolveParentheses(expression);
                        int nameLength = expression.Substring(pos + 1).IndexOf(OpenBracket);
                        if (nameLength <= 0)
                        {
                            if (expression[0] == '\u0092')
                            {
                                pos = 0;
                                continue;
                            }
                            return ErrorMessages[invalidFormulaIndex];
                        }

                        // argsStart skips the 'q', the name and the opening bracket. For
                        // "qSUM(..." at pos 0 the name length is 3, so argsStart is 5. nested
                        // becomes true only if an OpenBracket appears before the scan stops, and
                        // only then are the arguments evaluated in advance.
                        int nesting = 0;
                        bool nested = false;
                        int argsStart = nameLength + pos + 2;
                        int argsEnd = argsStart;
                        while (argsEnd < expression.Length && (expression[argsEnd] != CloseBracket || nesting > 0))
                        {
                            if (expression[argsEnd] == OpenBracket)
                            {
                                nesting++;
                                nested = true;
                            }
                            argsEnd++;
                        }

                        if (nested)
                        {
                            // The argument slice ends two characters before argsEnd, and the
                            // splice below resumes at argsEnd - 2, so those two characters are
                            // kept.
                            string arguments = expression.Substring(argsStart, argsEnd - argsStart - 2);
                            string evaluated = "";
                            // Each part from SplitNames is evaluated by a recursive call, and a
                            // decoded separator is placed between the results. When
                            // LastIndexOfStart returns a positive index, the text before that
                            // index is copied verbatim and only the rest is evaluated.
                            string[] parts = SplitNames(arguments);
                            for (int i = 0; i < parts.Length; i++)
                            {
                                string part = parts[i];
                                if (evaluated.Length > 0)
                                {
                                    evaluated += Module.Decode("", stringKey);
                                }
                                int start = LastIndexOfStart(part);
                                if (start > 0)
                                {
                                    evaluated = evaluated + part.Substring(0, start) + Evaluate2(part.Substring(start));
                                }
                                else
                                {
                                    evaluated += Evaluate2(part);
                                }
                            }
                            // The evaluated arguments replace the original text between the
                            // brackets. The name and pos are unaffected because the splice starts
                            // after the bracket.
                            expression = expression.Substring(0, argsStart) + evaluated + expression.Substring(argsEnd - 2);
                        }

                        string name = expression.Substring(pos + 1, nameLength);
                        // For one decoded function name, IgnoreErrors makes the call short-circuit
                        // to an error message without invoking anything.
                        if (name == Module.Decode("", stringKey) && IgnoreErrors)
                        {
                            return ErrorMessages[ErrorIndex];
                        }
                        // A null entry for the name returns the unknown-function message as the
                        // result instead of throwing.
                        if (Functions()[name] == null)
                        {
                            return ErrorMessages[unknownFunctionIndex];
                        }

                        // closeIndex is counted from the opening bracket. For "qABS(5)" at pos 0,
                        // the search starts at index 4, closeIndex is 2, and argumentText is the 1
                        // character "5". pos then advances by 2 + 3 + 2 = 7, to just past ')'.
                        int closeIndex = expression.Substring(pos + nameLength + 1).IndexOf(CloseBracket);
                        string argumentText = expression.Substring(pos + nameLength + 2, closeIndex - 1);
                        try
                        {
                            FormulaFunction function = (FormulaFunction)Functions()[name];
                            string output = function.Invoke(argumentText);
                            // When IsModified() is true, a text result wrapped in delimiters is
                            // pushed without them.
                            if (IsModified() && output.Length > 1 && output.StartsWith(delimiter) && output.EndsWith(delimiter))
                            {
                                output = output.Substring(1, output.Length - 2);
                            }
                            stack.Push(output);
                        }
                        catch (Exception functionError)
                        {
                            // This throw is caught by the outer catch block, so the rules there
                            // decide what finally happens to it. Without rethrowErrors, the
                            // message text becomes the whole result.
                            if (rethrowErrors)
                            {
                                LastException = functionError;
                                throw functionError;
                            }
                            return functionError.Message;
                        }
                        pos += closeIndex + nameLength + 2;
                        continue;
                    }

                    // Numeric operands. With negate set, numberText starts with a decoded prefix,
                    // and pos has already moved past the 'u'. The digits are then either a
                    // resolved token or a run of digits and DecimalSeparator() characters.
                    if (char.IsDigit(expression[pos]) || expression[pos] == 'u')
                    {
                        string numberText = "";
                        if (expression[pos] == 'u' || negate)
                        {
                            numberText = Module.Decode("", stringKey);
                            if (!negate)
                            {
                                pos++;
                            }
                        }
                        if (pos < expression.Length && char.IsUpper(expression[pos]))
                        {
                            numberText += Resolve(ReadToken(ref expression, ref pos, ref sheetText));
                        }
                        else
                        {
                            while (pos < expression.Length && (char.IsDigit(expression[pos]) || expression[pos] == DecimalSeparator()))
                            {
                                numberText += expression[pos];
                                pos++;
                            }
                        }
                        stack.Push(numberText);
                        continue;
                    }

                    // Binary operators pop the right operand first and the left operand second, so
                    // written order is kept. For example, stack [8, 2] with 'd' gives 8 / 2 = 4.
                    char op = expression[pos];
                    switch (op)
                    {
                        // '#' consumes four characters and pushes a decoded constant in their
                        // place.
                        case '#':
                            pos += 4;
                            stack.Push(Module.Decode("", stringKey));
                            break;

                        case 'a':
                        {
                            // EvaluateNumber takes one value off the stack as a double. Results
                            // are pushed back as strings formatted with the current culture.
                            double right = EvaluateNumber(stack);
                            double left = EvaluateNumber(stack);
                            stack.Push((left + right).ToString());
                            pos++;
                            break;
                        }

                        // With isModified, the two texts are joined as they are. Otherwise the
                        // joined text is wrapped in a new pair of delimiters.
                        case 'c':
                        {
                            string right = PopText(stack);
                            string left = PopText(stack);
                            if (isModified)
                            {
                                stack.Push(left + right);
                            }
                            else
                            {
                                stack.Push(delimiter + left + right + delimiter);
                            }
                            pos++;
                            break;
                        }

                        case 'd':
                        {
                            double right = EvaluateNumber(stack);
                            double left = EvaluateNumber(stack);
                            // This is double division, so a zero divisor gives an infinity or NaN
                            // instead of throwing.
                            stack.Push((left / right).ToString());
                            pos++;
                            break;
                        }

                        // Equality. An empty side is replaced by a decoded default. If both sides
                        // parse as numbers they are compared numerically. If either side is a
                        // listed error value or appears in tokenList, a decoded outcome is pushed.
                        // Otherwise the texts are compared ignoring case and delimiters.
                        case 'e':
                        {
                            string right = PopText(stack);
                            string left = PopText(stack);
                            if (right.Length == 0)
                            {
                                right = Module.Decode("", stringKey);
                            }
                            if (left.Length == 0)
                            {
                                left = Module.Decode("", stringKey);
                            }
                            string outcome;
                            double rightNumber, leftNumber;
                            if (double.TryParse(right, NumberStyles.Any, null, out rightNumber)
                                && double.TryParse(left, NumberStyles.Any, null, out leftNumber))
                            {
                                outcome = leftNumber == rightNumber ? TrueText : FalseText;
                            }
                            else if ((right.Length > 0 && right[0] == '#' && ErrorValues().IndexOf(right) > -1)
                                || (left.Length > 0 && left[0] == '#' && ErrorValues().IndexOf(left) > -1)
                                || (right.Length > 0 && tokenList.IndexOf(right) > -1)
                                || (left.Length > 0 && tokenList.IndexOf(left) > -1))
                            {
                                outcome = Module.Decode("", stringKey);
                            }
                            else
                            {
                                outcome = right.ToUpper().Replace(delimiter, "") == left.ToUpper().Replace(delimiter, "") ? TrueText : FalseText;
                            }
                            stack.Push(outcome);
                            pos++;
                            break;
                        }

                        // Greater-than. Numbers compare numerically. Anything else compares with
                        // string.CompareTo after uppercasing and removing delimiters, which makes
                        // the text comparison culture-sensitive.
                        case 'g':
                        {
                            string right = PopText(stack);
                            string left = PopText(stack);
                            if (right.Length == 0)
                            {
                                right = Module.Decode("", stringKey);
                            }
                            if (left.Length == 0)
                            {
                                left = Module.Decode("", stringKey);
                            }
                            string outcome;
                            double rightNumber, leftNumber;
                            if (double.TryParse(right, NumberStyles.Any, null, out rightNumber)
                                && double.TryParse(left, NumberStyles.Any, null, out leftNumber))
                            {
                                outcome = leftNumber > rightNumber ? TrueText : FalseText;
                            }
                            else
                            {
                                outcome = left.ToUpper().Replace(delimiter, "").CompareTo(right.ToUpper().Replace(delimiter, "")) > 0 ? TrueText : FalseText;
                            }
                            stack.Push(outcome);
                            pos++;
                            break;
                        }

                        // Greater-or-equal, using the same operand normalisation and fallback as
                        // the greater-than case.
                        case 'j':
                        {
                            string right = PopText(stack);
                            string left = PopText(stack);
                            if (right.Length == 0)
                            {
                                right = Module.Decode("", stringKey);
                            }
                            if (left.Length == 0)
                            {
                                left = Module.Decode("", stringKey);
                            }
                            string outcome;
                            double rightNumber, leftNumber;
                            if (double.TryParse(right, NumberStyles.Any, null, out rightNumber)
                                && double.TryParse(left, NumberStyles.Any, null, out leftNumber))
                            {
                                outcome = leftNumber >= rightNumber ? TrueText : FalseText;
                            }
                            else
                            {
                                outcome = left.ToUpper().Replace(delimiter, "").CompareTo(right.ToUpper().Replace(delimiter, "")) >= 0 ? TrueText : FalseText;
                            }
                            stack.Push(outcome);
                            pos++;
                            break;
                        }

                        // Less-or-equal, using the same operand normalisation and fallback as the
                        // greater-than case.
                        case 'k':
                        {
                            string right = PopText(stack);
                            string left = PopText(stack);
                            if (right.Length == 0)
                            {
                                right = Module.Decode("", stringKey);
                            }
                            if (left.Length == 0)
                            {
                                left = Module.Decode("", stringKey);
                            }
                            string outcome;
                            double rightNumber, leftNumber;
                            if (double.TryParse(right, NumberStyles.Any, null, out rightNumber)
                                && double.TryParse(left, NumberStyles.Any, null, out leftNumber))
                            {
                                outcome = leftNumber <= rightNumber ? TrueText : FalseText;
                            }
                            else
                            {
                                outcome = left.ToUpper().Replace(delimiter, "").CompareTo(right.ToUpper().Replace(delimiter, "")) <= 0 ? TrueText : FalseText;
                            }
                            stack.Push(outcome);
                            pos++;
                            break;
                        }

                        // Less-than, using the same operand normalisation and fallback as the
                        // greater-than case.
                        case 'l':
                        {
                            string right = PopText(stack);
                            string left = PopText(stack);
                            if (right.Length == 0)
                            {
                                right = Module.Decode("", stringKey);
                            }
                            if (left.Length == 0)
                            {
                                left = Module.Decode("", stringKey);
                            }
                            string outcome;
                            double rightNumber, leftNumber;
                            if (double.TryParse(right, NumberStyles.Any, null, out rightNumber)
                                && double.TryParse(left, NumberStyles.Any, null, out leftNumber))
                            {
                                outcome = leftNumber < rightNumber ? TrueText : FalseText;
                            }
                            else
                            {
                                outcome = left.ToUpper().Replace(delimiter, "").CompareTo(right.ToUpper().Replace(delimiter, "")) < 0 ? TrueText : FalseText;
                            }
                            stack.Push(outcome);
                            pos++;
                            break;
                        }

                        // Multiplication of the two popped numbers.
                        case 'm':
                        {
                            double right = EvaluateNumber(stack);
                            double left = EvaluateNumber(stack);
                            stack.Push((left * right).ToString());
                            pos++;
                            break;
                        }

                        // 'n' reads a literal operand directly from the expression. It tries the
                        // prefixes in order: decoded literals, TrueText, FalseText, a decoded
                        // three-character form, and finally a number. pos is advanced by the
                        // reading itself, not by a trailing increment.
                        case 'n':
                        {
                            pos++;
                            string literal = "";
                            if (expression.Substring(pos).StartsWith(Module.Decode("", stringKey)))
                            {
                                literal = Module.Decode("", stringKey);
                                pos += literal.Length;
                            }
                            else if (expression.Substring(pos).StartsWith(Module.Decode("", stringKey)))
                            {
                                literal = Module.Decode("", stringKey);
                                pos += literal.Length + 1;
                            }
                            else if (expression.Substring(pos).StartsWith(TrueText))
                            {
                                literal = TrueText;
                                pos += literal.Length;
                            }
                            else if (expression.Substring(pos).StartsWith(FalseText))
                            {
                                literal = FalseText;
                                pos += literal.Length;
                            }
                            else if (pos <= expression.Length - 3 && expression.Substring(pos, 3) == Module.Decode("", stringKey))
                            {
                                pos += 3;
                                literal = Module.Decode("", stringKey);
                            }
                            else
                            {
                                // A number may carry a 'u' sign or inherit negate from earlier in
                                // this pass. In either case numberText starts with a decoded
                                // prefix.
                                if (expression[pos] == 'u' || negate)
                                {
                                    literal = Module.Decode("", stringKey);
                                    if (!negate)
                                    {
                                        pos++;
                                    }
                                }
                                while (pos < expression.Length && (char.IsDigit(expression[pos]) || expression[pos] == DecimalSeparator()))
                                {
                                    literal += expression[pos];
                                    pos++;
                                }
                                // A trailing '%' scales the literal, so "25%" pushes "0.25". With
                                // no digits read, the previous numeric stack value is popped and
                                // scaled instead.
                                if (pos < expression.Length && expression[pos] == '%')
                                {
                                    pos++;
                                    if (literal.Length != 0)
                                    {
                                        // double.Parse uses the current culture here, matching the
                                        // DecimalSeparator() check in the digit loop.
                                        literal = (double.Parse(literal) / 100d).ToString();
                                    }
                                    else
                                    {
                                        double previous;
                                        if (stack.Count > 0 && double.TryParse(stack.Peek().ToString(), NumberStyles.Any, null, out previous))
                                        {
                                            stack.Pop();
                                            literal = (previous / 100d).ToString();
                                        }
                                    }
                                }
                                else if (pos < expression.Length - 2 && expression[pos] == 'E'
                                    && (expression[pos + 1] == '+' || expression[pos + 1] == '-'))
                                {
                                    literal += expression.Substring(pos, 4);
                                    pos += 4;
                                }
                            }
                            stack.Push(literal);
                            break;
                        }

                        // Not-equal. Unlike the equality case, there is no error-value or
                        // tokenList branch, so such operands are compared as text.
                        case 'o':
                        {
                            string right = PopText(stack);
                            string left = PopText(stack);
                            if (right.Length == 0)
                            {
                                right = Module.Decode("", stringKey);
                            }
                            if (left.Length == 0)
                            {
                                left = Module.Decode("", stringKey);
                            }
                            string outcome;
                            double rightNumber, leftNumber;
                            if (double.TryParse(right, NumberStyles.Any, null, out rightNumber)
                                && double.TryParse(left, NumberStyles.Any, null, out leftNumber))
                            {
                                outcome = leftNumber != rightNumber ? TrueText : FalseText;
                            }
                            else
                            {
                                outcome = right.ToUpper().Replace(delimiter, "") != left.ToUpper().Replace(delimiter, "") ? TrueText : FalseText;
                            }
                            stack.Push(outcome);
                            pos++;
                            break;
                        }

                        // Subtraction, left minus right.
                        case 's':
                        {
                            double right = EvaluateNumber(stack);
                            double left = EvaluateNumber(stack);
                            stack.Push((left - right).ToString());
                            pos++;
                            break;
                        }

                        // Scales left by a power of ten: left 3 and right 2 give 300.
                        case 't':
                        {
                            double right = EvaluateNumber(stack);
                            double left = EvaluateNumber(stack);
                            stack.Push((left * Math.Pow(10d, right)).ToString());
                            pos++;
                            break;
                        }

                        // Scales left by a negative power of ten: left 3 and right 2 give 0.03.
                        case 'v':
                        {
                            double right = EvaluateNumber(stack);
                            double left = EvaluateNumber(stack);
                            stack.Push((left * Math.Pow(10d, -right)).ToString());
                            pos++;
                            break;
                        }

                        // Power. The exponent is popped first, so stack [2, 3] gives 2 to the
                        // power 3, which is 8.
                        case '~':
                        {
                            double exponent = EvaluateNumber(stack);
                            double baseValue = EvaluateNumber(stack);
                            stack.Push(Math.Pow(baseValue, exponent).ToString());
                            pos++;
                            break;
                        }

                        // Logical OR. Each operand is normalised first: empty text becomes
                        // FalseText, a number becomes FalseText when it is 0 and TrueText
                        // otherwise, and other text is compared uppercased with delimiters
                        // removed.
                        case '\u0084':
                        {
                            string right = PopText(stack);
                            string left = PopText(stack);
                            double flag;
                            if (right.Length == 0)
                            {
                                right = FalseText;
                            }
                            else if (double.TryParse(right, NumberStyles.Any, null, out flag))
                            {
                                right = flag == 0d ? FalseText : TrueText;
                            }
                            if (left.Length == 0)
                            {
                                left = FalseText;
                            }
                            else if (double.TryParse(left, NumberStyles.Any, null, out flag))
                            {
                                left = flag == 0d ? FalseText : TrueText;
                            }
                            stack.Push(right.ToUpper().Replace(delimiter, "") == TrueText || left.ToUpper().Replace(delimiter, "") == TrueText ? TrueText : FalseText);
                            pos++;
                            break;
                        }

                        // Logical AND, with the same operand normalisation as the OR case.
                        case '\u0085':
                        {
                            string right = PopText(stack);
                            string left = PopText(stack);
                            double flag;
                            if (right.Length == 0)
                            {
                                right = FalseText;
                            }
                            else if (double.TryParse(right, NumberStyles.Any, null, out flag))
                            {
                                right = flag == 0d ? FalseText : TrueText;
                            }
                            if (left.Length == 0)
                            {
                                left = FalseText;
                            }
                            else if (double.TryParse(left, NumberStyles.Any, null, out flag))
                            {
                                left = flag == 0d ? FalseText : TrueText;
                            }
                            stack.Push(right.ToUpper().Replace(delimiter, "") == TrueText && left.ToUpper().Replace(delimiter, "") == TrueText ? TrueText : FalseText);
                            pos++;
                            break;
                        }

                        // Exclusive OR: the result is TrueText only when exactly one normalised
                        // side equals TrueText.
                        case '\u0086':
                        {
                            string right = PopText(stack);
                            string left = PopText(stack);
                            double flag;
                            if (right.Length == 0)
                            {
                                right = FalseText;
                            }
                            else if (double.TryParse(right, NumberStyles.Any, null, out flag))
                            {
                                right = flag == 0d ? FalseText : TrueText;
                            }
                            if (left.Length == 0)
                            {
                                left = FalseText;
                            }
                            else if (double.TryParse(left, NumberStyles.Any, null, out flag))
                            {
                                left = flag == 0d ? FalseText : TrueText;
                            }
                            bool rightTrue = right.ToUpper().Replace(delimiter, "") == TrueText;
                            bool leftTrue = left.ToUpper().Replace(delimiter, "") == TrueText;
                            stack.Push(rightTrue != leftTrue ? TrueText : FalseText);
                            pos++;
                            break;
                        }

                        // Logical NOT. This case pops a single operand and normalises it the same
                        // way as the binary logical cases.
                        case '\u008A':
                        {
                            string operand = PopText(stack);
                            double flag;
                            if (operand.Length == 0)
                            {
                                operand = FalseText;
                            }
                            else if (double.TryParse(operand, NumberStyles.Any, null, out flag))
                            {
                                operand = flag == 0d ? FalseText : TrueText;
                            }
                            stack.Push(operand.ToUpper().Replace(delimiter, "") == FalseText ? TrueText : FalseText);
                            pos++;
                            break;
                        }

                        // Any unrecognised character aborts the evaluation. The exception is
                        // handled by the catch block below like any other failure.
                        default:
                            depth = 0;
                            throw new ArgumentException(ErrorMessages[unknownOperatorIndex]);
                    }
                }

                if (strictMode && stack.Count > 1 && expression.Length > 1
                    && (!expression.StartsWith("\u0092") || !expression.EndsWith("\u0092") || expression.IndexOf(separatorToken) > -1))
                {
                    depth = 0;
                    return ErrorMessages[invalidFormulaIndex];
                }
                // An expression that pushed nothing, for example one made only of markers,
                // evaluates to an empty string.
                if (stack.Count == 0)
                {
                    return "";
                }
                // Only the top value is returned. Outside strict mode, any values below it are
                // discarded.
                result = stack.Pop().ToString();
            }
            catch (Exception ex)
            {
                // Errors are handled in priority order. Messages containing the errorIndex text
                // propagate, replaced by PendingException() when rethrowErrors is set and one
                // exists. A pending exception wins next. The empty-result message becomes "".
                // IsHidden() stores the exception and rethrows it. Any other failure returns its
                // message as the result.
                depth = 0;
                if (ex.Message.IndexOf(ErrorMessages[errorIndex]) > -1)
                {
                    if (!rethrowErrors || PendingException() == null)
                    {
                        throw ex;
                    }
                    throw PendingException();
                }
                if (rethrowErrors && PendingException() != null)
                {
                    throw PendingException();
                }
                if (ex.Message.IndexOf(ErrorMessages[emptyResultIndex]) > -1)
                {
                    return "";
                }
                if (IsHidden())
                {
                    LastException = ex;
                    throw ex;
                }
                result = ex.Message;
            }
        }
        finally
        {
            // The decrement is clamped at zero because the error paths have already reset depth to
            // 0 before reaching this block.
            depth--;
            if (depth < 0)
            {
                depth = 0;
            }
        }
        return result;
    }
}
