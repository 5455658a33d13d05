/*
 * Turns a parsed formula, held as a list of tokens in postfix order, back into spreadsheet formula
 * text. ToFormulaString walks a copy of the tokens front to back and keeps a stack of text
 * fragments. Operand tokens push text, while operator and function tokens pop their operands and
 * push the combined text, so the top of the stack at the end is the whole formula. Cell and area
 * references are spelled out by FormatCellReference, and the optional row and column offsets are
 * added to their relative parts. References to other sheets ask the BinaryDocument for the sheet
 * name, and ErrorCodeText is a separate lookup from an error code to its display text.
 */
extern alias xls;
using FormulaFunction = xls::ValueCode;
using System;
using System.Collections.Generic;

/// <summary>
/// Has only static members and no fields, so calls never share state with one another.
/// </summary>
internal class FormulaWriter
{
    /// <summary>
    /// Builds A1-style text from a zero-based column number and a row that is already text, putting
    /// "$" before whichever part is absolute. Columns 0 to 25 give one letter, columns below 676
    /// give two letters and columns below 17576 give three. A column of 17576 or more matches no
    /// branch, so only the row text comes back. Example: column 2 and row "5", both absolute, give
    /// "$C$5".
    /// </summary>
    private static string FormatCellReference(int column, string row, bool columnRelative, bool rowRelative)
    {
        string str = "";
        int num = 0;
        if (column < 0x1a)
        {
            // 0x41 is the code of 'A', so column 0 gives "A" and column 25 gives "Z".
            str = str + ((char) (column + 0x41));
        }
        else if (column < Math.Pow(26.0, 2.0))
        {
            // Two-letter case: the quotient picks the first letter from '@' plus the quotient, so
            // quotient 1 is 'A', and the remainder picks the second letter counting from 'A'.
            // Example: column 27 gives quotient 1 and remainder 1, so "AB", and column 26 gives
            // "AA".
            num = column % 0x1a;
            column /= 0x1a;
            str = str + ((char) (column + 0x40));
            str = str + ((char) (num + 0x41));
        }
        else if (column < Math.Pow(26.0, 3.0))
        {
            // Three-letter case: the quotient by 676 gives the first letter. The remainder is then
            // split by 26 as in the two-letter case. Example: column 702 gives quotient 1 ('A')
            // and remainder 26, which splits into 1 and 0, so the result is "AAA".
            num = column % ((int) Math.Pow(26.0, 2.0));
            column /= (int) Math.Pow(26.0, 2.0);
            str = str + ((char) (column + 0x40));
            column = num;
            num = column % 0x1a;
            column /= 0x1a;
            str = str + ((char) (column + 0x40));
            str = str + ((char) (num + 0x41));
        }
        // The flags say relative, so a false flag marks the part that is absolute and gets a
        // leading "$".
        if (!columnRelative)
        {
            str = "$" + str;
        }
        if (!rowRelative)
        {
            row = "$" + row;
        }
        // Column letters come first and the row text follows, so "C" and "$5" join to "C$5".
        return (str + row);
    }

    /// <summary>
    /// Same as the four-argument form with both offsets 0, so relative references come out exactly
    /// as stored.
    /// </summary>
    public static string ToFormulaString(List<Token2> tokens, BinaryDocument document)
    {
        return ToFormulaString(tokens, document, 0, 0);
    }

    /// <summary>
    /// The offsets are added only to the relative rows and columns of the two single-cell record
    /// types and of Area3DToken; every other reference token ignores them. Any exception while
    /// walking the tokens makes the whole result an empty string. That includes popping an empty
    /// stack, which throws InvalidOperationException. The result is the last fragment left on top,
    /// or "" when nothing was pushed.
    /// </summary>
    public static string ToFormulaString(List<Token2> tokens, BinaryDocument document, int rowOffset, int columnOffset)
    {
        Stack<string> stack = new Stack<string>();
        try
        {
            // The loop ends only once this list is empty, and only Dequeue touches it, so each
            // Dequeue has to take a token out. Copying keeps the caller's list unchanged by that.
            List<Token2> list = new List<Token2>(tokens);
            while (list.Count != 0)
            {
                Token2 token = TokenListExtensions.Dequeue<Token2>(list);
                // Operand tokens whose Text() is already usable formula text are pushed without
                // change.
                if ((token is DataLiteral) || (token is NumberLiteral2) || (token is ErrorOperandToken) || (token is IntersectionToken) || (token is NameOperandToken))
                {
                    stack.Push(token.Text());
                }
                else if (token is PackedHeaderDefaultRecord)
                {
                    PackedHeaderDefaultRecord reference = (PackedHeaderDefaultRecord) token;
                    // Rows are stored zero-based, so 1 is added for display, and the offsets go
                    // only to the relative parts. Example: stored column 1 and row 3, both
                    // relative, with columnOffset 1 and rowOffset 2 give column 2 and row 6, which
                    // is written as "C6".
                    int column = reference.Length.Get().Value;
                    int row = reference.Header.Get().Value + 1;
                    // A flag counts as set for any value above 0. A missing (null) value becomes 0
                    // through GetValueOrDefault, so that part is treated as absolute.
                    bool columnRelative = reference.HasExtension.Get().GetValueOrDefault() > 0;
                    bool rowRelative = reference.IsFinal.Get().GetValueOrDefault() > 0;
                    if (columnRelative)
                    {
                        column += columnOffset;
                    }
                    if (rowRelative)
                    {
                        row += rowOffset;
                    }
                    stack.Push(FormatCellReference(column, row.ToString(), columnRelative, rowRelative));
                }
                else if (token is PackedHeaderRecord)
                {
                    // Same as the case above, except that a shifted column wraps. Values above
                    // 0xff lose 0x100, so 254 shifted by 2 gives 256, which becomes 0 ("A").
                    PackedHeaderRecord reference = (PackedHeaderRecord) token;
                    int column = reference.Length.Get().Value;
                    bool columnRelative = reference.HasExtension.Get().GetValueOrDefault() > 0;
                    if (columnRelative)
                    {
                        column += columnOffset;
                    }
                    if (column > 0xff)
                    {
                        column -= 0x100;
                    }
                    bool rowRelative = reference.IsFinal.Get().GetValueOrDefault() > 0;
                    int row = reference.Header.Get().Value + 1;
                    if (rowRelative)
                    {
                        row += rowOffset;
                    }
                    stack.Push(FormatCellReference(column, row.ToString(), columnRelative, rowRelative));
                }
                else if ((token is AddToken) || (token is SubtractToken))
                {
                    // Unary sign: the operator text goes before its single operand. If Text() is
                    // "-", operand "A1" becomes "-A1".
                    stack.Push(token.Text() + stack.Pop());
                }
                else if (token is CodeTwentyOneOperator)
                {
                    // Wraps the operand in parentheses so the grouping of the parsed formula
                    // survives in the text.
                    stack.Push("(" + stack.Pop() + ")");
                }
                else if (token is ModuloOperator)
                {
                    // Postfix operator: its text follows the operand, so "50" with a Text() of "%"
                    // gives "50%".
                    stack.Push(stack.Pop() + token.Text());
                }
                else if ((token is AddOperatorToken) || (token is SubtractOperatorToken) || (token is MultiplyOperator) || (token is SubtractOperator) || (token is ExponentOperator) || (token is GreaterThanOperator) || (token is GreaterOrEqualOperator) || (token is LessThanOperator) || (token is LessEqualToken) || (token is GreaterThanOperatorToken) || (token is NotEqualToken) || (token is GreaterOrEqualOperatorToken) || (token is UnionToken) || (token is IntersectionOperatorToken))
                {
                    // Binary operator: the right operand is on top, so it is popped first and the
                    // left one second. Example: after "A1" and "B1" are pushed, an operator whose
                    // Text() is "-" gives "A1-B1".
                    string expression = token.Text() + stack.Pop();
                    expression = stack.Pop() + expression;
                    stack.Push(expression);
                }
                else if (token is StringLiteralToken)
                {
                    // Text() is placed between double quotes to form a string literal in the
                    // output.
                    stack.Push("\"" + token.Text() + "\"");
                }
                else if (token is Reference3DToken)
                {
                    Reference3DToken area = (Reference3DToken) token;
                    // Both corners are formatted from the stored values, with rows made one-based.
                    // Unlike Area3DToken, this adds no offsets and writes no sheet name.
                    string text = FormatCellReference(area.FirstColumn.Get().Value, (area.FirstRow.Get() + 1).ToString(), area.FirstColumnRelative.Get().GetValueOrDefault() > 0, area.FirstRowRelative.Get().GetValueOrDefault() > 0);
                    text = text + ":" + FormatCellReference(area.LastColumn.Get().Value, (area.LastRow.Get() + 1).ToString(), area.LastColumnRelative.Get().GetValueOrDefault() > 0, area.LastRowRelative.Get().GetValueOrDefault() > 0);
                    stack.Push(text);
                }
                else if (token is Area3DToken)
                {
                    Area3DToken area = (Area3DToken) token;
                    // Each corner column takes columnOffset only when that corner is relative, and
                    // the two corners are handled independently.
                    int firstColumn = area.FirstColumn.Get().Value;
                    int lastColumn = area.LastColumn.Get().Value;
                    bool firstColumnRelative = area.FirstColumnRelative.Get().GetValueOrDefault() > 0;
                    if (firstColumnRelative)
                    {
                        firstColumn += columnOffset;
                    }
                    // Shifted columns wrap the same way as the single-cell case: above 0xff
                    // loses 0x100.
                    if (firstColumn > 0xff)
                    {
                        firstColumn -= 0x100;
                    }
                    bool lastColumnRelative = area.LastColumnRelative.Get().GetValueOrDefault() > 0;
                    if (lastColumnRelative)
                    {
                        lastColumn += columnOffset;
                    }
                    if (lastColumn > 0xff)
                    {
                        lastColumn -= 0x100;
                    }
                    bool firstRowRelative = area.FirstRowRelative.Get().GetValueOrDefault() > 0;
                    int firstRow;
                    if (firstRowRelative)
                    {
                        // A relative row is read as a signed 16-bit number before 1 and the offset
                        // are added, so stored values above 32767 count downward. Example: stored
                        // 65535 becomes -1, plus 1 is 0, and plus rowOffset 10 gives row 10.
                        firstRow = ((short) area.FirstRow.Get().Value) + 1;
                        firstRow += rowOffset;
                    }
                    else
                    {
                        // An absolute row keeps the stored value as it is and only gets the +1.
                        firstRow = area.FirstRow.Get().Value + 1;
                    }
                    bool lastRowRelative = area.LastRowRelative.Get().GetValueOrDefault() > 0;
                    int lastRow;
                    if (lastRowRelative)
                    {
                        lastRow = ((short) area.LastRow.Get().Value) + 1;
                        lastRow += rowOffset;
                    }
                    else
                    {
                        lastRow = area.LastRow.Get().Value + 1;
                    }
                    // The two corners are joined with ":", as in "A1:$B$4".
                    string text = FormatCellReference(firstColumn, firstRow.ToString(), firstColumnRelative, firstRowRelative);
                    text = text + ":" + FormatCellReference(lastColumn, lastRow.ToString(), lastColumnRelative, lastRowRelative);
                    stack.Push(text);
                }
                else if (token is NamedFunctionToken)
                {
                    // Takes exactly one operand and writes the token's text followed by that
                    // operand in parentheses.
                    stack.Push(token.Text() + "(" + stack.Pop() + ")");
                }
                else if ((token is AttributeToken) || (token is MissingTokenMarker) || (token is NoOpToken) || (token is SpacesToken) || (token is FillerToken) || (token is NoOpMarkerToken))
                {
                    // These tokens add nothing to the formula text.
                }
                else if (token is ExternalReference3DToken)
                {
                    // The inner try keeps a failing sheet lookup local. This reference becomes
                    // "#REF!" and the rest of the formula is still built, instead of the outer
                    // catch emptying the whole result.
                    try
                    {
                        ExternalReference3DToken reference = (ExternalReference3DToken) token;
                        // The sheet index is resolved through the document and escaped, and the
                        // name goes between single quotes before "!", as in 'Sheet 1'!A1. The row
                        // is made one-based, and no offsets apply here.
                        string sheet = CellAddress.EscapeSheetName(document.ResolveName(reference.SheetIndex.Get().Value));
                        string cell = CellAddress.FormatReference(reference.Column.Get().Value, (reference.Row.Get().Value + 1).ToString(), reference.ColumnRelative.Get().GetValueOrDefault() > 0, reference.RowRelative.Get().GetValueOrDefault() > 0);
                        stack.Push("'" + sheet + "'!" + cell);
                    }
                    catch (Exception)
                    {
                        stack.Push("#REF!");
                    }
                }
                else if (token is ExternalArea3DToken)
                {
                    try
                    {
                        ExternalArea3DToken area = (ExternalArea3DToken) token;
                        string sheet = CellAddress.EscapeSheetName(document.ResolveName(area.SheetIndex.Get().Value));
                        // Both corners use CellAddress.FormatReference rather than
                        // FormatCellReference, with rows made one-based and no offsets.
                        string cells = CellAddress.FormatReference(area.FirstColumn.Get().Value, (area.FirstRow.Get() + 1).ToString(), area.FirstColumnRelative.Get().GetValueOrDefault() > 0, area.FirstRowRelative.Get().GetValueOrDefault() > 0);
                        cells = cells + ":" + CellAddress.FormatReference(area.LastColumn.Get().Value, (area.LastRow.Get() + 1).ToString(), area.LastColumnRelative.Get().GetValueOrDefault() > 0, area.LastRowRelative.Get().GetValueOrDefault() > 0);
                        stack.Push("'" + sheet + "'!" + cells);
                    }
                    catch (Exception)
                    {
                        stack.Push("#REF!");
                    }
                }
                else if ((token is ExternalNameToken) || (token is ParenthesesToken))
                {
                    // These tokens add nothing to the formula text.
                }
                else if (token is RefErrorRangeToken)
                {
                    // Pushes the token's own text, with no sheet name in front.
                    stack.Push(((RefErrorRangeToken) token).Text());
                }
                else if (token is RefErrorToken)
                {
                    try
                    {
                        RefErrorToken reference = (RefErrorToken) token;
                        // Here the sheet index comes from RangeHeader, and the token's own text
                        // follows the quoted sheet name and "!".
                        string sheet = CellAddress.EscapeSheetName(document.ResolveName(reference.RangeHeader.Get().Value));
                        stack.Push("'" + sheet + "'!" + reference.Text());
                    }
                    catch (Exception)
                    {
                        stack.Push("#REF!");
                    }
                }
                else if (token is ExternalNameLookupToken)
                {
                    try
                    {
                        ExternalNameLookupToken reference = (ExternalNameLookupToken) token;
                        // Same pattern as RefErrorToken, except that the sheet index comes from
                        // SheetIndex.
                        string sheet = CellAddress.EscapeSheetName(document.ResolveName(reference.SheetIndex.Get().Value));
                        stack.Push("'" + sheet + "'!" + reference.Text());
                    }
                    catch (Exception)
                    {
                        stack.Push("#REF!");
                    }
                }
                else if (token is FunctionToken)
                {
                    FunctionToken call = (FunctionToken) token;
                    // The function number is cast to the enum and its display name is looked up.
                    // The switch then pops as many operands as that function's fixed argument
                    // count. A function outside every group pops nothing, so only its bare name is
                    // pushed.
                    FormulaFunction function = (FormulaFunction) call.FunctionIndex.Get().Value;
                    string text = FunctionNames.GetName(function);
                    string arguments;
                    switch (function)
                    {
                        case FormulaFunction.Na:
                        case FormulaFunction.Pi:
                        case FormulaFunction.True:
                        case FormulaFunction.False:
                        case FormulaFunction.Rand:
                        case FormulaFunction.Now:
                        case FormulaFunction.Today:
                            // Functions without arguments get empty parentheses, such as name().
                            text += "()";
                            break;

                        case FormulaFunction.IsNa:
                        case FormulaFunction.IsError:
                        case FormulaFunction.Sin:
                        case FormulaFunction.Cos:
                        case FormulaFunction.Tan:
                        case FormulaFunction.Atan:
                        case FormulaFunction.Sqrt:
                        case FormulaFunction.Exp:
                        case FormulaFunction.Ln:
                        case FormulaFunction.Log10:
                        case FormulaFunction.Abs:
                        case FormulaFunction.Int:
                        case FormulaFunction.Sign:
                        case FormulaFunction.Len:
                        case FormulaFunction.Value:
                        case FormulaFunction.Not:
                        case FormulaFunction.Day:
                        case FormulaFunction.Month:
                        case FormulaFunction.Year:
                        case FormulaFunction.Hour:
                        case FormulaFunction.Minute:
                        case FormulaFunction.Second:
                        case FormulaFunction.Areas:
                        case FormulaFunction.Rows:
                        case FormulaFunction.Columns:
                        case FormulaFunction.Transpose:
                        case FormulaFunction.Type:
                        case FormulaFunction.Asin:
                        case FormulaFunction.Acos:
                        case FormulaFunction.IsRef:
                        case FormulaFunction.Char:
                        case FormulaFunction.Lower:
                        case FormulaFunction.Upper:
                        case FormulaFunction.Proper:
                        case FormulaFunction.Trim:
                        case FormulaFunction.Code:
                        case FormulaFunction.IsErr:
                        case FormulaFunction.IsText:
                        case FormulaFunction.IsNumber:
                        case FormulaFunction.IsBlank:
                        case FormulaFunction.T:
                        case FormulaFunction.N:
                        case FormulaFunction.DateValue:
                        case FormulaFunction.TimeValue:
                        case FormulaFunction.Clean:
                        case FormulaFunction.MDeterm:
                        case FormulaFunction.MInverse:
                        case FormulaFunction.Fact:
                        case FormulaFunction.IsNonText:
                        case FormulaFunction.IsLogical:
                        case FormulaFunction.LenB:
                        case FormulaFunction.Dbcs:
                        case FormulaFunction.Sinh:
                        case FormulaFunction.Cosh:
                        case FormulaFunction.Tanh:
                        case FormulaFunction.Asinh:
                        case FormulaFunction.Acosh:
                        case FormulaFunction.Atanh:
                        case FormulaFunction.Info:
                        case FormulaFunction.ErrorType:
                        case FormulaFunction.GammaLn:
                        case FormulaFunction.Even:
                        case FormulaFunction.Fisher:
                        case FormulaFunction.FisherInv:
                        case FormulaFunction.NormSDist:
                        case FormulaFunction.NormSInv:
                        case FormulaFunction.Odd:
                        case FormulaFunction.Radians:
                        case FormulaFunction.Degrees:
                        case FormulaFunction.CountBlank:
                        case FormulaFunction.DateString:
                        case FormulaFunction.Phonetic:
                            // One argument: the operand on top of the stack goes between the
                            // parentheses.
                            text = text + "(" + stack.Pop() + ")";
                            break;

                        case FormulaFunction.Round:
                        case FormulaFunction.Rept:
                        case FormulaFunction.Mod:
                        case FormulaFunction.Text:
                        case FormulaFunction.Atan2:
                        case FormulaFunction.Exact:
                        case FormulaFunction.MMult:
                        case FormulaFunction.RoundUp:
                        case FormulaFunction.RoundDown:
                        case FormulaFunction.Frequency:
                        case FormulaFunction.ChiDist:
                        case FormulaFunction.ChiInv:
                        case FormulaFunction.Combin:
                        case FormulaFunction.Floor:
                        case FormulaFunction.Ceiling:
                        case FormulaFunction.Permut:
                        case FormulaFunction.SumXMY2:
                        case FormulaFunction.SumX2MY2:
                        case FormulaFunction.SumX2PY2:
                        case FormulaFunction.ChiTest:
                        case FormulaFunction.Correl:
                        case FormulaFunction.Covar:
                        case FormulaFunction.FTest:
                        case FormulaFunction.Intercept:
                        case FormulaFunction.Pearson:
                        case FormulaFunction.Rsq:
                        case FormulaFunction.StEyx:
                        case FormulaFunction.Slope:
                        case FormulaFunction.Large:
                        case FormulaFunction.Small:
                        case FormulaFunction.Quartile:
                        case FormulaFunction.Percentile:
                        case FormulaFunction.TrimMean:
                        case FormulaFunction.TInv:
                        case FormulaFunction.Power:
                        case FormulaFunction.CountIf:
                        case FormulaFunction.NumberString:
                            text += "(";
                            // Two arguments: the top of the stack is the last argument, so the
                            // next pop is put in front of it with a comma, which restores the
                            // written order. Example: with "A1" and then "2" pushed, the result is
                            // name(A1,2).
                            arguments = stack.Pop();
                            arguments = stack.Pop() + "," + arguments;
                            text = text + arguments + ")";
                            break;

                        case FormulaFunction.Mid:
                        case FormulaFunction.DCount:
                        case FormulaFunction.DSum:
                        case FormulaFunction.DAverage:
                        case FormulaFunction.DMin:
                        case FormulaFunction.DMax:
                        case FormulaFunction.DStDev:
                        case FormulaFunction.DVar:
                        case FormulaFunction.Mirr:
                        case FormulaFunction.Date:
                        case FormulaFunction.Time:
                        case FormulaFunction.Sln:
                        case FormulaFunction.DProduct:
                        case FormulaFunction.DStDevP:
                        case FormulaFunction.DVarP:
                        case FormulaFunction.DCountA:
                        case FormulaFunction.MidB:
                        case FormulaFunction.DGet:
                        case FormulaFunction.Confidence:
                        case FormulaFunction.CritBinom:
                        case FormulaFunction.ExponDist:
                        case FormulaFunction.FDist:
                        case FormulaFunction.FInv:
                        case FormulaFunction.GammaInv:
                        case FormulaFunction.LogNormDist:
                        case FormulaFunction.LogInv:
                        case FormulaFunction.NegBinomDist:
                        case FormulaFunction.NormInv:
                        case FormulaFunction.Standardize:
                        case FormulaFunction.Poisson:
                        case FormulaFunction.TDist:
                        case FormulaFunction.Forecast:
                            text += "(";
                            // Three arguments, built the same way: with "A1", "2" and "3" pushed
                            // in that order, the result is name(A1,2,3).
                            arguments = stack.Pop();
                            arguments = stack.Pop() + "," + arguments;
                            arguments = stack.Pop() + "," + arguments;
                            text = text + arguments + ")";
                            break;

                        case FormulaFunction.Replace:
                        case FormulaFunction.Syd:
                        case FormulaFunction.ReplaceB:
                        case FormulaFunction.BinomDist:
                        case FormulaFunction.GammaDist:
                        case FormulaFunction.HypGeomDist:
                        case FormulaFunction.NormDist:
                        case FormulaFunction.Weibull:
                        case FormulaFunction.TTest:
                        case FormulaFunction.IsPmt:
                            text += "(";
                            // Four arguments, popped last-first and joined with commas as above.
                            arguments = stack.Pop();
                            arguments = stack.Pop() + "," + arguments;
                            arguments = stack.Pop() + "," + arguments;
                            arguments = stack.Pop() + "," + arguments;
                            text = text + arguments + ")";
                            break;
                    }
                    // The finished call is pushed as one operand for the tokens that follow.
                    stack.Push(text);
                }
                else if (token is ArrayFunctionToken)
                {
                    ArrayFunctionToken call = (ArrayFunctionToken) token;
                    // Only an IsCommand value of 0 is handled. Otherwise this token pushes nothing
                    // and leaves its operands on the stack.
                    if (call.IsCommand.Get().Value == 0)
                    {
                        // In this variable-argument form, the number of operands comes from the
                        // token's ArgumentCount rather than from the function.
                        FormulaFunction function = (FormulaFunction) call.FunctionIndex.Get().Value;
                        string text = FunctionNames.GetName(function);
                        string arguments;
                        switch (function)
                        {
                            case FormulaFunction.Count:
                            case FormulaFunction.If:
                            case FormulaFunction.IsNa:
                            case FormulaFunction.IsError:
                            case FormulaFunction.Average:
                            case FormulaFunction.Max:
                            case FormulaFunction.Min:
                            case FormulaFunction.Sum:
                            case FormulaFunction.Row:
                            case FormulaFunction.Column:
                            case FormulaFunction.Npv:
                            case FormulaFunction.StDev:
                            case FormulaFunction.Dollar:
                            case FormulaFunction.Fixed:
                            case FormulaFunction.Sin:
                            case FormulaFunction.Cos:
                            case FormulaFunction.Lookup:
                            case FormulaFunction.Index:
                            case FormulaFunction.And:
                            case FormulaFunction.Or:
                            case FormulaFunction.Var:
                            case FormulaFunction.LinEst:
                            case FormulaFunction.Trend:
                            case FormulaFunction.LogEst:
                            case FormulaFunction.Growth:
                            case FormulaFunction.Pv:
                            case FormulaFunction.Fv:
                            case FormulaFunction.NPer:
                            case FormulaFunction.Pmt:
                            case FormulaFunction.Rate:
                            case FormulaFunction.Irr:
                            case FormulaFunction.Match:
                            case FormulaFunction.Weekday:
                            case FormulaFunction.Offset:
                            case FormulaFunction.Argument:
                            case FormulaFunction.Search:
                            case FormulaFunction.Choose:
                            case FormulaFunction.HLookup:
                            case FormulaFunction.VLookup:
                            case FormulaFunction.Log:
                            case FormulaFunction.Left:
                            case FormulaFunction.Right:
                            case FormulaFunction.Substitute:
                            case FormulaFunction.Find:
                            case FormulaFunction.Cell:
                            case FormulaFunction.Ddb:
                            case FormulaFunction.Indirect:
                            case FormulaFunction.IPmt:
                            case FormulaFunction.PPmt:
                            case FormulaFunction.CountA:
                            case FormulaFunction.Product:
                            case FormulaFunction.StDevP:
                            case FormulaFunction.VarP:
                            case FormulaFunction.Trunc:
                            case FormulaFunction.UsDollar:
                            case FormulaFunction.FindB:
                            case FormulaFunction.SearchB:
                            case FormulaFunction.LeftB:
                            case FormulaFunction.RightB:
                            case FormulaFunction.Rank:
                            case FormulaFunction.Address:
                            case FormulaFunction.Days360:
                            case FormulaFunction.Vdb:
                            case FormulaFunction.Median:
                            case FormulaFunction.Db:
                            case FormulaFunction.AveDev:
                            case FormulaFunction.BetaDist:
                            case FormulaFunction.BetaInv:
                            case FormulaFunction.Prob:
                            case FormulaFunction.DevSq:
                            case FormulaFunction.GeoMean:
                            case FormulaFunction.HarMean:
                            case FormulaFunction.SumSq:
                            case FormulaFunction.Kurt:
                            case FormulaFunction.Skew:
                            case FormulaFunction.ZTest:
                            case FormulaFunction.PercentRank:
                            case FormulaFunction.Mode:
                            case FormulaFunction.Concatenate:
                            case FormulaFunction.Subtotal:
                            case FormulaFunction.SumIf:
                            case FormulaFunction.Roman:
                            case FormulaFunction.GetPivotData:
                            case FormulaFunction.Hyperlink:
                            case FormulaFunction.AverageA:
                            case FormulaFunction.MaxA:
                            case FormulaFunction.MinA:
                            case FormulaFunction.StDevPA:
                            case FormulaFunction.VarPA:
                            case FormulaFunction.StDevA:
                            case FormulaFunction.VarA:
                                text += "(";
                                // The first pop gives the last argument, and each later pop is put
                                // in front with a comma. Example: ArgumentCount 3 with "A1", "B1"
                                // and "C1" on top gives name(A1,B1,C1), while ArgumentCount 0
                                // gives name().
                                arguments = call.ArgumentCount.Get().Value > 0 ? stack.Pop() : "";
                                // Pops ArgumentCount operands. Nothing is popped when the count
                                // is 0.
                                for (int i = 1; i < call.ArgumentCount.Get().Value; i++)
                                {
                                    arguments = stack.Pop() + "," + arguments;
                                }
                                text = text + arguments + ")";
                                stack.Push(text);
                                break;

                            default:
                                // User-defined function: its name is the first argument on the stack.
                                if ((ushort) function == 0xff)
                                {
                                    // Here the count includes the name operand, which sits under
                                    // the arguments. So count minus 1 arguments are popped first
                                    // and the name last, and the name from FunctionNames is not
                                    // used. Example: ArgumentCount 3 with "f", "x" and "y" on the
                                    // stack gives f(x,y), and ArgumentCount 1 gives f().
                                    text = "(";
                                    arguments = call.ArgumentCount.Get().Value > 1 ? stack.Pop() : "";
                                    for (int i = 1; i < call.ArgumentCount.Get().Value - 1; i++)
                                    {
                                        arguments = stack.Pop() + "," + arguments;
                                    }
                                    text = text + arguments + ")";
                                    text = stack.Pop() + text;
                                    stack.Push(text);
                                }
                                // Any other function number with IsCommand 0 neither pops nor
                                // pushes anything.
                                break;
                        }
                    }
                }
            }
        }
        catch (Exception)
        {
            // The "" pushed here becomes the top of the stack, so one failing token empties the
            // whole result rather than returning a partial formula.
            stack.Push("");
        }
        // An empty token list, or one made only of skipped tokens, leaves the stack empty. Pushing
        // "" keeps the final Pop from throwing.
        if (stack.Count == 0)
        {
            stack.Push("");
        }
        // Only the top fragment is returned, and anything left below it is dropped.
        return stack.Pop();
    }

    /// <summary>
    /// Maps an error code to its spreadsheet display text. Codes not listed fall back to "#NULL!",
    /// the same text as code 0, so the result alone cannot tell an unknown code from code 0.
    /// </summary>
    public static string ErrorCodeText(int code)
    {
        switch (code)
        {
            case 0:
                return "#NULL!";

            case 7:
                return "#DIV/0!";

            case 15:
                return "#VALUE!";

            case 0x17:
                return "#REF!";

            case 0x1d:
                return "#NAME?";

            case 0x24:
                return "#NUM!";

            case 0x2a:
                return "#N/A";
        }
        return "#NULL!";
    }
}
