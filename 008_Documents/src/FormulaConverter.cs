/*
 * Turns a parsed formula expression tree into a flat list of Token2 objects. Text goes through
 * FormulaTextReader, FormulaLexer and FormulaParser in ParseFormula, and the resulting tree is
 * walked by the nested FormulaTranslator, which appends tokens to its one results list as nodes
 * are visited. An optional WorkbookPart attached to the translator supplies sheet indices for
 * sheet-qualified ranges and cells, and index lookups for defined names. Cell text such as "$B$12"
 * is split by ParseCellReference into a struct that feeds the area, 3-D and single-cell tokens.
 * Range, sheet-cell and call nodes return false from their Enter methods, and EnterCall emits the
 * argument tokens itself.
 */
extern alias xls;
using FunctionId = xls::ValueCode;
using System;
using System.Collections.Generic;
using System.IO;

internal class FormulaConverter
{
    /// <summary>
    /// No workbook is attached here, so any node that resolves a sheet dereferences a null lookup
    /// and defined names cannot be resolved; use this only for formulas without sheet references or names.
    /// </summary>
    public static List<Token2> Convert(FormulaExpression expression)
    {
        FormulaConverter.FormulaTranslator translator = new FormulaConverter.FormulaTranslator();

        translator.SetSheetLookup(null);

        FormulaConverter.FormulaTranslator visitor = translator;

        // The translator collects tokens in its own list and that list is returned as is, so each
        // conversion builds a fresh translator rather than reusing one.
        expression.Accept(visitor);

        return visitor.GetResults();
    }

    /// <summary>
    /// Same path as Convert, but with a workbook attached, so sheet names can be resolved to
    /// indices and names can be matched; a sheet name the workbook cannot resolve throws
    /// InvalidDataException.
    /// </summary>
    public static List<Token2> ConvertWith(FormulaExpression expression, WorkbookPart workbook)
    {
        FormulaConverter.FormulaTranslator translator = new FormulaConverter.FormulaTranslator();

        translator.SetSheetLookup(workbook);

        FormulaConverter.FormulaTranslator visitor = translator;

        expression.Accept(visitor);

        return visitor.GetResults();
    }

    /// <summary>
    /// Parse errors surface from ParseFormula before any conversion starts.
    /// </summary>
    public static List<Token2> ConvertText(String formula, WorkbookPart workbook)
    {
        FormulaExpression expression = FormulaConverter.ParseFormula(formula);

        return FormulaConverter.ConvertWith(expression, workbook);
    }

    public static FormulaExpression ParseFormula(String formula)
    {
        // The lexer is loaded from this same reader at Cursor.Start and the parser is then begun
        // on it, so lexer and parser both consume the one formula string.
        FormulaTextReader reader = new FormulaTextReader(new StringReader(formula), null);
        FormulaLexer lexer = new FormulaLexer((ReaderState)new DefaultReaderState(), false);

        lexer.Load(null, reader, null, Cursor.Start);

        FormulaParser parser = new FormulaParser(lexer, new DefaultReaderState(), FormulaParseMode.ixw, Options2.None);

        parser.Begin(reader);

        FormulaExpression expression = parser.ParseFormula();

        return expression;
    }

    public FormulaConverter()
    {
    }

    /// <summary>
    /// Value type filled by ParseCellReference and read back by the token builders; as a struct,
    /// each copy is independent.
    /// </summary>
    private struct CellReference2
    {
        private String sheetName;
        private Int32 rowIndex;
        private Int32 columnIndex;
        private Boolean isRowAbsolute;
        private Boolean isColumnAbsolute;

        public String GetSheetName()
        {
            return this.sheetName;
        }

        public void SetSheetName(String value)
        {
            this.sheetName = value;
        }

        public Int32 GetRowIndex()
        {
            return this.rowIndex;
        }

        public void SetRowIndex(Int32 value)
        {
            this.rowIndex = value;
        }

        public Int32 GetColumnIndex()
        {
            return this.columnIndex;
        }

        public void SetColumnIndex(Int32 value)
        {
            this.columnIndex = value;
        }

        public Boolean GetIsRowAbsolute()
        {
            return this.isRowAbsolute;
        }

        public void SetIsRowAbsolute(Boolean value)
        {
            this.isRowAbsolute = value;
        }

        public Boolean GetIsColumnAbsolute()
        {
            return this.isColumnAbsolute;
        }

        public void SetIsColumnAbsolute(Boolean value)
        {
            this.isColumnAbsolute = value;
        }
    }

    /// <summary>
    /// Each instance owns a single results list created in its constructor; visit methods only
    /// append to it and never remove or reorder tokens.
    /// </summary>
    private class FormulaTranslator : NoOpVisitor
    {
        private List<Token2> results;
        private WorkbookPart sheetLookup;

        public List<Token2> GetResults()
        {
            return this.results;
        }

        private void SetResults(List<Token2> value)
        {
            this.results = value;
        }

        public WorkbookPart GetSheetLookup()
        {
            return this.sheetLookup;
        }

        public void SetSheetLookup(WorkbookPart value)
        {
            this.sheetLookup = value;
        }

        public FormulaTranslator()
        {
            this.SetResults(new List<Token2>());
        }

        /// <summary>
        /// A constant whose value is not a String, Int32 or Double adds no token.
        /// </summary>
        public override void VisitConstant(ConstantExpression literal)
        {
            if (literal.Value() is String)
            {
                this.GetResults().Add(new StringLiteralToken((String)literal.Value()));
            }
            else if (literal.Value() is Int32)
            {
                this.GetResults().Add(new NumberLiteral2((Int32)literal.Value()));
            }
            else if (literal.Value() is Double)
            {
                this.GetResults().Add(new NumberLiteral2((Double)literal.Value()));
            }
        }

        /// <summary>
        /// Only three operator kinds produce a token; any other unary operator adds nothing.
        /// </summary>
        public override void VisitUnary(UnaryExpression unary)
        {
            ColumnIndex2 kind = unary.Operator();

            switch (kind)
            {
                case ColumnIndex2.e:
                    this.GetResults().Add(new SubtractToken());
                    return;

                case ColumnIndex2.c:
                    this.GetResults().Add(new AddToken());
                    return;

                case ColumnIndex2.k:
                    this.GetResults().Add(new ModuloOperator());
                    return;
            }
        }

        /// <summary>
        /// Returning false leaves the endpoints to VisitRange, which reads their text directly
        /// instead of visiting them as separate nodes.
        /// </summary>
        public override Boolean EnterRange(RangeExpression area)
        {
            return false;
        }

        public override void VisitRange(RangeExpression area)
        {
            // Only an area of type SheetRangeExpression carries a sheet name; any other area is treated as local to
            // the current sheet.
            SheetRangeExpression sheetArea = area as SheetRangeExpression;
            String sheetName = null;

            if (sheetArea != null)
            {
                sheetName = sheetArea.Sheet().ToString();
            }

            // Each endpoint is parsed from its text, so a malformed endpoint throws
            // InvalidDataException before any token is added.
            FormulaConverter.CellReference2 first = this.ParseCellReference(area.First());
            FormulaConverter.CellReference2 last = this.ParseCellReference(area.Last());

            this.GetResults().Add(this.BuildAreaToken(sheetName, first, last));
        }

        /// <summary>
        /// A null or empty sheet name gives a Reference3DToken with no sheet index; otherwise the
        /// name must resolve to an index and an ExternalArea3DToken is built. Row and column values
        /// are cast to UInt16, so a value of 70000 would be stored as 4464.
        /// </summary>
        private Token2 BuildAreaToken(String sheetName, FormulaConverter.CellReference2 first, FormulaConverter.CellReference2 last)
        {
            if (String.IsNullOrEmpty(sheetName))
            {
                Reference3DToken token = new Reference3DToken();

                token.d = new BitField((UInt16)first.GetColumnIndex());
                token.e = new BitField((UInt16)last.GetColumnIndex());
                token.f = new BitField((UInt16)first.GetRowIndex());
                token.i = new BitField((UInt16)last.GetRowIndex());
                token.h = new BitFlag(first.GetIsColumnAbsolute());
                token.k = new BitFlag(last.GetIsColumnAbsolute());
                token.g = new BitFlag(first.GetIsRowAbsolute());
                token.j = new BitFlag(last.GetIsRowAbsolute());

                return token;
            }

            Int32 sheetIndex = 0;

            // A failed lookup throws instead of emitting a token without a sheet.
            if (!this.GetSheetLookup().a(sheetName, out sheetIndex))
            {
                throw new InvalidDataException("Cannot resolve the sheet name.");
            }

            ExternalArea3DToken externalToken = new ExternalArea3DToken();

            externalToken.e = new BitField((UInt16)first.GetColumnIndex());
            externalToken.f = new BitField((UInt16)last.GetColumnIndex());
            externalToken.g = new BitField((UInt16)first.GetRowIndex());
            externalToken.j = new BitField((UInt16)last.GetRowIndex());
            externalToken.i = new BitFlag(first.GetIsColumnAbsolute());
            externalToken.l = new BitFlag(last.GetIsColumnAbsolute());
            externalToken.h = new BitFlag(first.GetIsRowAbsolute());
            externalToken.k = new BitFlag(last.GetIsRowAbsolute());
            externalToken.d = new BitField((UInt16)sheetIndex);

            return externalToken;
        }

        /// <summary>
        /// Reads an optional "$", a run of letters, an optional "$" and a run of digits. For
        /// "$B$12" both flags end up false, with letters "B" and digits "12"; for "C7" both flags
        /// are true. Each flag is true only when its part had no leading "$".
        /// </summary>
        private FormulaConverter.CellReference2 ParseCellReference(FormulaExpression expression)
        {
            String text = expression.ToString();
            String letterPart = null;
            String digitPart = null;
            Boolean letterFlag = true;
            Boolean digitFlag = true;
            Byte dollarCount = 0;
            Int32 position = 0;

            // An empty string throws IndexOutOfRangeException here, before any check of its
            // content.
            if (text[position] == '$')
            {
                dollarCount++;
                position++;
            }

            Int32 start = position;

            for (; position < text.Length; position++)
            {
                if (!Char.IsLetter(text[position]))
                {
                    break;
                }
            }

            // Text with no letters at the start, such as "12" or a lone "$", is rejected.
            if (position - start <= 0)
            {
                throw new InvalidDataException();
            }

            letterPart = text.Substring(start, position - start);
            letterFlag = dollarCount <= 0;
            dollarCount = 0;

            // Characters after the digit run are ignored, so "A1x" still parses as letters "A" and
            // digits "1"; text with letters but no digits, such as "AB", falls through to the
            // throw below.
            if (position < text.Length)
            {
                if (text[position] == '$')
                {
                    dollarCount++;
                    position++;
                }

                start = position;

                for (; position < text.Length; position++)
                {
                    if (!Char.IsDigit(text[position]))
                    {
                        break;
                    }
                }

                if (position - start > 0)
                {
                    digitPart = text.Substring(start, position - start);
                    digitFlag = dollarCount <= 0;
                }
            }

            if (!String.IsNullOrEmpty(letterPart) && !String.IsNullOrEmpty(digitPart))
            {
                Byte letterIndex = CellAddress.b(letterPart);
                Int32 digitIndex = CellAddress.a(digitPart);
                FormulaConverter.CellReference2 reference = default(FormulaConverter.CellReference2);

                // The value derived from the letters is stored through SetRowIndex and the one
                // from the digits through SetColumnIndex. The first "$" flag goes to the row flag
                // and the second to the column flag, and callers read them back through the
                // matching getters.
                reference.SetRowIndex((Int32)letterIndex);
                reference.SetColumnIndex(digitIndex);
                reference.SetIsRowAbsolute(letterFlag);
                reference.SetIsColumnAbsolute(digitFlag);

                return reference;
            }

            throw new InvalidDataException();
        }

        /// <summary>
        /// Each listed operator kind adds exactly one token; any unlisted kind adds nothing.
        /// </summary>
        public override void VisitBinary(BinaryExpression binary)
        {
            switch (binary.Operator())
            {
                case ColumnIndex2.w:
                    this.GetResults().Add(new GreaterThanOperatorToken());
                    return;

                case ColumnIndex2.f:
                    this.GetResults().Add(new AddOperatorToken());
                    return;

                case ColumnIndex2.i:
                    this.GetResults().Add(new SubtractOperatorToken());
                    return;

                case ColumnIndex2.g:
                    this.GetResults().Add(new SubtractOperator());
                    return;

                case ColumnIndex2.h:
                    this.GetResults().Add(new MultiplyOperator());
                    return;

                case ColumnIndex2.q:
                    this.GetResults().Add(new ExponentOperator());
                    return;

                case ColumnIndex2.s:
                    this.GetResults().Add(new LessThanOperator());
                    return;

                case ColumnIndex2.t:
                    this.GetResults().Add(new LessEqualToken());
                    return;

                case ColumnIndex2.x:
                    this.GetResults().Add(new NotEqualToken());
                    return;

                case ColumnIndex2.u:
                    this.GetResults().Add(new GreaterThanOperator());
                    return;

                case ColumnIndex2.v:
                    this.GetResults().Add(new GreaterOrEqualOperator());
                    return;

                case ColumnIndex2.l:
                    this.GetResults().Add(new GreaterOrEqualOperatorToken());
                    return;

                default:
                    return;
            }
        }

        public override void VisitParentheses(ParenthesizedExpression token)
        {
            // One token is added for the parenthesized node itself; this method adds nothing for
            // the inner expression.
            this.GetResults().Add(new CodeTwentyOneOperator());
        }

        /// <summary>
        /// Returning false leaves the whole reference to VisitSheetCell, which parses the cell text
        /// and resolves the sheet in one step.
        /// </summary>
        public override Boolean EnterSheetCell(SheetCellExpression reference)
        {
            return false;
        }

        public override void VisitSheetCell(SheetCellExpression reference)
        {
            FormulaConverter.CellReference2 cell = this.ParseCellReference(reference.Cell());
            Int32 sheetIndex = 0;

            // The sheet must resolve; an unknown name throws InvalidDataException, and the index,
            // row and column are then narrowed to UInt16.
            if (!this.GetSheetLookup().a(reference.Sheet().ToString(), out sheetIndex))
            {
                throw new InvalidDataException("Cannot resolve the sheet name.");
            }

            ExternalReference3DToken token = new ExternalReference3DToken((UInt16)sheetIndex, (UInt16)cell.GetColumnIndex(), (UInt16)cell.GetRowIndex(), cell.GetIsColumnAbsolute(), cell.GetIsRowAbsolute());

            this.GetResults().Add(token);
        }

        /// <summary>
        /// Resolution order matters: a defined name in the workbook wins first, then the words true
        /// and false, and anything else must parse as cell text or InvalidDataException is thrown.
        /// A defined name called "TRUE" is therefore emitted as a name, not a boolean.
        /// </summary>
        public override void VisitName(NameExpression name)
        {
            String text = name.ToString();
            Int32 nameIndex = -1;

            if (this.GetSheetLookup() != null && this.GetSheetLookup().b().d().TryFindName(text, out nameIndex))
            {
                ParenthesesToken nameToken = new ParenthesesToken();

                // The stored index is one more than the found index, so a name found at index 4 is
                // written as 5.
                nameToken.Inner.a(new Nullable<UInt32>((UInt32)(nameIndex + 1)));
                this.GetResults().Add(nameToken);

                return;
            }

            // The comparison ignores case, so "TRUE" and "True" both match.
            if (String.Compare(text, "true", true) == 0)
            {
                this.GetResults().Add(new ErrorOperandToken(true));

                return;
            }

            if (String.Compare(text, "false", true) == 0)
            {
                this.GetResults().Add(new ErrorOperandToken(false));

                return;
            }

            FormulaConverter.CellReference2 cell = this.ParseCellReference(name);

            this.GetResults().Add(new PackedHeaderDefaultRecord((UInt16)cell.GetColumnIndex(), (UInt16)cell.GetRowIndex(), cell.GetIsColumnAbsolute(), cell.GetIsRowAbsolute()));
        }

        /// <summary>
        /// Arguments are handled here in their listed order, each missing argument becoming a
        /// single token and each other argument being visited by this same translator so its tokens
        /// land in the same list. A null argument array adds nothing, and returning false stops the
        /// arguments from being visited a second time.
        /// </summary>
        public override Boolean EnterCall(CallExpression call)
        {
            if (call.Arguments() != null)
            {
                ArgumentExpression[] arguments = call.Arguments();

                for (Int32 index = 0; index < arguments.Length; index++)
                {
                    ArgumentExpression argument = arguments[index];

                    // An argument of kind MissingArgumentExpression is emitted as a single token rather than being
                    // visited.
                    if (argument.Expression() is MissingArgumentExpression)
                    {
                        IntersectionToken intersection = new IntersectionToken();

                        this.GetResults().Add(intersection);
                    }
                    else
                    {
                        argument.Accept(this);
                    }
                }
            }

            return false;
        }

        public override void VisitCall(CallExpression call)
        {
            ArrayFunctionToken token = new ArrayFunctionToken();

            // The function id is found from the call's name text and narrowed to UInt16 before
            // being stored in the token.
            token.e.a(new Nullable<UInt16>((UInt16)(Int32)ExcelFunctionLookup.GetFunctionId(call.Name().ToString())));
            // The argument count is written as a byte, so more than 255 arguments wrap around. A
            // call with no argument array is written with a count of zero.
            token.d.a(new Nullable<Byte>((Byte)(call.Arguments() == null ? 0 : call.Arguments().Length)));

            this.GetResults().Add(token);
        }
    }
}
