/*
 * Turns Excel formula text into an expression tree. FormulaLexer reads the whole text at once,
 * skips one leading '=', and then hands out tokens one at a time. FormulaParser pulls those tokens
 * through a recursive descent with one method per precedence level, each calling the next tighter
 * level and reading a single lookahead token. The lexer must be loaded before Begin fetches the
 * first token, and Begin must run before ParseFormula, which reads that token. Either stage
 * reports bad text with InvalidDataException. The finished tree is walked children first, and the
 * Enter hooks let a visitor skip the operands of ranges, sheet cells and calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

// The formula text front end that FormulaConverter.ParseFormula drives: the source reader (FormulaTextReader),
// the lexer (FormulaLexer), the parser (FormulaParser) and the expression tree (FormulaExpression and its nodes) that a visitor
// (ExpressionVisitor) walks. It reads Excel formula text: numbers, strings, names, cell and range references
// with an optional sheet, function calls, parentheses and the Excel operators, with Excel's
// precedence. The operators of ColumnIndex2 that Excel formulas lack (In, Is, FloorDivide...) are
// never produced.

/// <summary>A position in the formula text.</summary>
internal struct Cursor
{
    /// <summary>The start of the text.</summary>
    public static readonly Cursor Start = new Cursor(0);

    /// <summary>
    /// Offset into the formula text. FormulaLexer.Read starts scanning here, so Cursor.Start begins
    /// at the first character.
    /// </summary>
    private readonly int index;

    public Cursor(int index)
    {
        this.index = index;
    }

    public int Index()
    {
        return this.index;
    }
}

/// <summary>The state a lexer keeps between reads; the formula lexer keeps none beyond its position.</summary>
internal class ReaderState
{
}

/// <summary>The default lexer and parser state.</summary>
internal class DefaultReaderState : ReaderState
{
}

/// <summary>What the reader reads from; formulas come with no further context.</summary>
internal class ParseContext
{
}

/// <summary>What the parser reads: the whole formula expression.</summary>
internal enum FormulaParseMode
{
    ixw
}

/// <summary>The formula text, read through the given reader.</summary>
internal class FormulaTextReader : TextReader
{
    /// <summary>
    /// Every Peek and Read is passed to this reader unchanged, so the lexer's ReadToEnd drains it.
    /// </summary>
    private readonly TextReader reader;

    /// <summary>The source names where the text comes from; formulas have none.</summary>
    public FormulaTextReader(TextReader reader, object source)
    {
        this.reader = reader;
    }

    public override int Peek()
    {
        return this.reader.Peek();
    }

    public override int Read()
    {
        return this.reader.Read();
    }
}

/// <summary>The kinds of formula tokens.</summary>
internal enum FormulaTokenType
{
    /// <summary>
    /// NextToken returns this kind once the text is used up, and returns it again on every later
    /// call instead of failing. That lets the parser look at the current token after the last real
    /// one.
    /// </summary>
    End,
    Number,
    String,
    Name,
    /// <summary>
    /// Holds the text of a single-quoted run, with the quotes removed and doubled quotes collapsed.
    /// The parser requires '!' right after it.
    /// </summary>
    SheetName,
    Operator,
    OpenParenthesis,
    CloseParenthesis,
    /// <summary>
    /// The lexer gives both ',' and ';' this kind with the text ",", so either one separates call
    /// arguments.
    /// </summary>
    Comma,
    Colon,
    Exclamation
}

/// <summary>One token of formula text.</summary>
internal class Token
{
    private readonly FormulaTokenType type;

    private readonly string text;

    /// <summary>
    /// Offset of the token's first character in the whole formula text, with the leading '='
    /// counted.
    /// </summary>
    private readonly int start;

    public Token(FormulaTokenType type, string text, int start)
    {
        this.type = type;
        this.text = text;
        this.start = start;
    }

    /// <summary>End for the token after the last one, so that the reader can stop.</summary>
    public ColorIndex2 Kind()
    {
        return this.type == FormulaTokenType.End ? ColorIndex2.End : ColorIndex2.Index1;
    }

    public FormulaTokenType Type
    {
        get { return this.type; }
    }

    public string Text
    {
        get { return this.text; }
    }

    public int Start
    {
        get { return this.start; }
    }

    public override string ToString()
    {
        return this.type + " " + this.text;
    }
}

/// <summary>
/// The lexer: splits formula text into numbers, "strings", names (which include cell
/// references, with their '$'), 'quoted sheet names' and operators. A leading '=' is skipped.
/// </summary>
internal class FormulaLexer : TokenReaderBase
{
    private ReaderState state;

    /// <summary>
    /// The whole formula, filled by Read. It starts empty, so IsDone is true before any Read.
    /// </summary>
    private string text = string.Empty;

    /// <summary>
    /// Index of the next unread character. It only ever moves forward.
    /// </summary>
    private int position;

    /// <summary>
    /// The last token NextToken returned, which Value reports. It is null until the first call.
    /// </summary>
    private Token current;

    public FormulaLexer(ReaderState state, bool verbatim)
    {
        this.state = state;
    }

    public void Load(object source, FormulaTextReader reader, ParseContext context, Cursor start)
    {
        this.Read(source, reader, context, start);
    }

    public override void Read(object source, TextReader reader, ParseContext parseContext, Cursor cursor)
    {
        // Takes all remaining text from the reader at once, so later reads of that reader get
        // nothing more.
        this.text = reader.ReadToEnd();
        this.position = cursor.Index();
        while (this.position < this.text.Length && char.IsWhiteSpace(this.text[this.position]))
        {
            this.position++;
        }
        // At most one '=' is skipped, after whitespace. So "  ==1" leaves "=1", which lexes as the
        // operator '=' followed by 1.
        if (this.position < this.text.Length && this.text[this.position] == '=')
        {
            this.position++;
        }
    }

    public override object Value
    {
        get { return this.current == null ? null : this.current.Text; }
    }

    public override Cursor Position
    {
        get { return new Cursor(this.position); }
    }

    public override bool IsDone
    {
        // Becomes true as soon as every character is consumed, which can happen while the last
        // real token is still current.
        get { return this.position >= this.text.Length; }
    }

    public override ReaderState Context
    {
        get { return this.state; }
        set { this.state = value; }
    }

    public override Token NextToken()
    {
        while (this.position < this.text.Length && char.IsWhiteSpace(this.text[this.position]))
        {
            this.position++;
        }
        int start = this.position;
        // Each call at the end builds a fresh End token at the current position, so asking again
        // after the end does no harm.
        if (this.position >= this.text.Length)
        {
            return this.current = new Token(FormulaTokenType.End, string.Empty, start);
        }
        char c = this.text[this.position];
        // A double quote starts a string constant and a single quote starts a sheet name. Both run
        // until the next lone matching quote.
        if (c == '"' || c == '\'')
        {
            // Both quote kinds double themselves inside: "a""b" is a"b.
            StringBuilder builder = new StringBuilder();
            this.position++;
            while (true)
            {
                if (this.position >= this.text.Length)
                {
                    // The closing quote is required, so text such as "abc with no closing quote
                    // stops here.
                    throw new InvalidDataException("Unterminated text in the formula.");
                }
                char d = this.text[this.position++];
                if (d == c)
                {
                    // A doubled quote adds one quote and keeps reading. For example, 'It''s'
                    // yields the sheet name It's.
                    if (this.position < this.text.Length && this.text[this.position] == c)
                    {
                        builder.Append(c);
                        this.position++;
                        continue;
                    }
                    break;
                }
                builder.Append(d);
            }
            return this.current = new Token(c == '"' ? FormulaTokenType.String : FormulaTokenType.SheetName, builder.ToString(), start);
        }
        // A number starts at a digit, or at a '.' followed by a digit. So ".5" is a number, while
        // a lone "." falls through to the unexpected-character error below.
        if (char.IsDigit(c) || (c == '.' && this.position + 1 < this.text.Length && char.IsDigit(this.text[this.position + 1])))
        {
            // Digits and dots are taken together here; ParseNumber does the actual conversion of
            // the collected text.
            while (this.position < this.text.Length && (char.IsDigit(this.text[this.position]) || this.text[this.position] == '.'))
            {
                this.position++;
            }
            // The exponent is taken only when a digit follows the E and its optional sign. For
            // "2E+" the position stays at the E, and the letter check below then reads "2E" as a
            // name.
            if (this.position < this.text.Length && (this.text[this.position] == 'E' || this.text[this.position] == 'e'))
            {
                int exponent = this.position + 1;
                if (exponent < this.text.Length && (this.text[exponent] == '+' || this.text[exponent] == '-'))
                {
                    exponent++;
                }
                if (exponent < this.text.Length && char.IsDigit(this.text[exponent]))
                {
                    this.position = exponent;
                    while (this.position < this.text.Length && char.IsDigit(this.text[this.position]))
                    {
                        this.position++;
                    }
                }
            }
            // Digits running into letters make a name, as in the row range 1:1 or a name like 1A.
            if (this.position < this.text.Length && (char.IsLetter(this.text[this.position]) || this.text[this.position] == '_'))
            {
                return this.ReadName(start);
            }
            return this.current = new Token(FormulaTokenType.Number, this.text.Substring(start, this.position - start), start);
        }
        // A name starts with a letter, '_', '$' or a backslash, so "$A$1" and "_x" both lex as
        // single Name tokens.
        if (char.IsLetter(c) || c == '_' || c == '$' || c == '\\')
        {
            return this.ReadName(start);
        }
        // Every remaining token is one or two symbol characters. The first is consumed before the
        // switch, so start..position already covers it.
        this.position++;
        switch (c)
        {
            case '(':
                return this.current = new Token(FormulaTokenType.OpenParenthesis, "(", start);
            case ')':
                return this.current = new Token(FormulaTokenType.CloseParenthesis, ")", start);
            case ',':
            case ';':
                return this.current = new Token(FormulaTokenType.Comma, ",", start);
            case ':':
                return this.current = new Token(FormulaTokenType.Colon, ":", start);
            case '!':
                return this.current = new Token(FormulaTokenType.Exclamation, "!", start);
            case '<':
                // '<' takes a following '=' or '>', giving "<=" or "<>". Before anything else, '<'
                // stands alone.
                if (this.position < this.text.Length && (this.text[this.position] == '=' || this.text[this.position] == '>'))
                {
                    this.position++;
                }
                return this.current = new Token(FormulaTokenType.Operator, this.text.Substring(start, this.position - start), start);
            case '>':
                // '>' pairs only with '=', so ">>" lexes as two separate '>' operators.
                if (this.position < this.text.Length && this.text[this.position] == '=')
                {
                    this.position++;
                }
                return this.current = new Token(FormulaTokenType.Operator, this.text.Substring(start, this.position - start), start);
            case '+':
            case '-':
            case '*':
            case '/':
            case '^':
            case '&':
            // A '=' here is the comparison operator, because Read skipped only the one leading
            // '='.
            case '=':
            case '%':
                return this.current = new Token(FormulaTokenType.Operator, c.ToString(), start);
            default:
                throw new InvalidDataException("Unexpected character '" + c + "' in the formula.");
        }
    }

    private Token ReadName(int start)
    {
        // Besides letters and digits, a name may hold '_', '.', '$' and '\'. So "Sheet1.Total" and
        // "$B$2" are single names, while ':' and '!' end a name and become tokens of their own.
        while (this.position < this.text.Length && (char.IsLetterOrDigit(this.text[this.position]) || this.text[this.position] == '_' || this.text[this.position] == '.' || this.text[this.position] == '$' || this.text[this.position] == '\\'))
        {
            this.position++;
        }
        return this.current = new Token(FormulaTokenType.Name, this.text.Substring(start, this.position - start), start);
    }
}

/// <summary>
/// The parser: builds the expression tree of the formula with Excel's precedence, from loosest
/// to tightest: comparisons, &amp;, + and -, * and /, ^, unary - and +, %, then ranges (:).
/// </summary>
internal class FormulaParser
{
    private readonly FormulaLexer lexer;

    /// <summary>
    /// The lookahead token that every precedence level inspects. Next replaces it, and it is null
    /// until Begin runs.
    /// </summary>
    private Token current;

    public FormulaParser(FormulaLexer lexer, ReaderState state, FormulaParseMode mode, Options2 options)
    {
        this.lexer = lexer;
    }

    /// <summary>Starts reading: the lexer already holds the reader's text.</summary>
    public void Begin(FormulaTextReader reader)
    {
        // Fetches the first token into current. The reader is not touched here, because the
        // lexer's Load has already taken its text.
        this.current = this.lexer.NextToken();
    }

    /// <summary>Parses the whole formula; text left over after it is an error.</summary>
    public FormulaExpression ParseFormula()
    {
        // Comparison is the loosest level, so it takes as much as one expression allows. Anything
        // it stops before, such as the ")" in "1)", is reported here.
        FormulaExpression expression = this.Comparison();
        if (this.current.Type != FormulaTokenType.End)
        {
            throw new InvalidDataException("Unexpected '" + this.current.Text + "' in the formula.");
        }
        return expression;
    }

    private void Next()
    {
        this.current = this.lexer.NextToken();
    }

    private bool IsOperator(string text)
    {
        return this.current.Type == FormulaTokenType.Operator && this.current.Text == text;
    }

    /// <summary>
    /// Left-associative, so "1=2&lt;3" becomes (1=2)&lt;3. Any operator that is not a comparison
    /// ends the loop and stays in current for the caller.
    /// </summary>
    private FormulaExpression Comparison()
    {
        FormulaExpression left = this.Concatenation();
        while (this.current.Type == FormulaTokenType.Operator)
        {
            ColumnIndex2 kind;
            switch (this.current.Text)
            {
                case "=": kind = ColumnIndex2.w; break;
                case "<>": kind = ColumnIndex2.x; break;
                case "<": kind = ColumnIndex2.s; break;
                case "<=": kind = ColumnIndex2.t; break;
                case ">": kind = ColumnIndex2.u; break;
                case ">=": kind = ColumnIndex2.v; break;
                default: return left;
            }
            this.Next();
            // The right side is a full Concatenation, so "A1&B1=C1" compares the joined text with
            // C1.
            left = new BinaryExpression(kind, left, this.Concatenation());
        }
        return left;
    }

    private FormulaExpression Concatenation()
    {
        // '&' binds looser than '+' and '-', so "1+2&3" joins the sum 3 with the text of 3.
        FormulaExpression left = this.Additive();
        while (this.IsOperator("&"))
        {
            this.Next();
            left = new BinaryExpression(ColumnIndex2.l, left, this.Additive());
        }
        return left;
    }

    private FormulaExpression Additive()
    {
        // Left-associative, so "10-3-2" builds (10-3)-2, which is 5, not 10-(3-2).
        FormulaExpression left = this.Multiplicative();
        while (this.IsOperator("+") || this.IsOperator("-"))
        {
            ColumnIndex2 kind = this.current.Text == "+" ? ColumnIndex2.f : ColumnIndex2.g;
            this.Next();
            left = new BinaryExpression(kind, left, this.Multiplicative());
        }
        return left;
    }

    private FormulaExpression Multiplicative()
    {
        // Binds tighter than Additive, so "2+3*4" becomes 2+(3*4), which is 14.
        FormulaExpression left = this.Power();
        while (this.IsOperator("*") || this.IsOperator("/"))
        {
            ColumnIndex2 kind = this.current.Text == "*" ? ColumnIndex2.h : ColumnIndex2.i;
            this.Next();
            left = new BinaryExpression(kind, left, this.Power());
        }
        return left;
    }

    private FormulaExpression Power()
    {
        // Also left-associative: "2^3^2" is (2^3)^2, which is 64. Unary sits below Power, so
        // "-2^2" is (-2)^2, which is 4.
        FormulaExpression left = this.Unary();
        while (this.IsOperator("^"))
        {
            this.Next();
            left = new BinaryExpression(ColumnIndex2.q, left, this.Unary());
        }
        return left;
    }

    private FormulaExpression Unary()
    {
        // Recurses so that signs stack: "--1" gives two nested UnaryExpression nodes of
        // ColumnIndex2.e. A '+' gives ColumnIndex2.c in the same way.
        if (this.IsOperator("-"))
        {
            this.Next();
            return new UnaryExpression(ColumnIndex2.e, this.Unary());
        }
        if (this.IsOperator("+"))
        {
            this.Next();
            return new UnaryExpression(ColumnIndex2.c, this.Unary());
        }
        // Percent sits below the signs, so "-5%" wraps 5 in ColumnIndex2.k first and then in
        // ColumnIndex2.e.
        return this.Percent();
    }

    private FormulaExpression Percent()
    {
        FormulaExpression operand = this.Primary();
        // Postfix and repeatable: "50%%" gives two nested ColumnIndex2.k nodes around 50.
        while (this.IsOperator("%"))
        {
            this.Next();
            operand = new UnaryExpression(ColumnIndex2.k, operand);
        }
        return operand;
    }

    private FormulaExpression Primary()
    {
        // The token is kept in a local because Next overwrites current before the node is built.
        Token token = this.current;
        switch (token.Type)
        {
            case FormulaTokenType.Number:
                this.Next();
                return new ConstantExpression(ParseNumber(token.Text));
            case FormulaTokenType.String:
                this.Next();
                return new ConstantExpression(token.Text);
            case FormulaTokenType.OpenParenthesis:
            {
                this.Next();
                // Parentheses restart at Comparison, so any expression may sit inside them. The
                // ParenthesizedExpression node stays in the tree rather than being dropped.
                FormulaExpression inner = this.Comparison();
                this.Expect(FormulaTokenType.CloseParenthesis);
                return new ParenthesizedExpression(inner);
            }
            case FormulaTokenType.SheetName:
            {
                // A quoted sheet name must be followed by '!'. So 'My Sheet'!A1 becomes a
                // SheetCellExpression, while a quoted name with no '!' stops here.
                this.Next();
                this.Expect(FormulaTokenType.Exclamation);
                return this.Reference(new NameExpression(token.Text));
            }
            case FormulaTokenType.Name:
            {
                this.Next();
                // One token of lookahead decides what a name is. '(' makes it a call, '!' a sheet
                // prefix and ':' the start of a range; anything else leaves a plain name such as
                // A1, TRUE or a defined name.
                if (this.current.Type == FormulaTokenType.OpenParenthesis)
                {
                    return this.Call(new NameExpression(token.Text));
                }
                if (this.current.Type == FormulaTokenType.Exclamation)
                {
                    this.Next();
                    return this.Reference(new NameExpression(token.Text));
                }
                NameExpression name = new NameExpression(token.Text);
                if (this.current.Type == FormulaTokenType.Colon)
                {
                    this.Next();
                    // The end of the range is read with ReferenceName, so "A1:B2" gives a
                    // RangeExpression from A1 to B2.
                    return new RangeExpression(name, this.ReferenceName());
                }
                return name;
            }
            default:
                // An operator or separator where an operand should be, such as the second '*' in
                // "1**2", stops parsing here.
                throw new InvalidDataException("Unexpected '" + token.Text + "' in the formula.");
        }
    }

    /// <summary>A cell or range after "Sheet!".</summary>
    private FormulaExpression Reference(NameExpression sheet)
    {
        // After a sheet prefix, a cell may be a name or a bare number. So Sheet1!1:3 gives a
        // SheetRangeExpression from "1" to "3", since "1" lexes as a Number before the ':'.
        NameExpression first = this.ReferenceName();
        if (this.current.Type == FormulaTokenType.Colon)
        {
            this.Next();
            return new SheetRangeExpression(sheet, first, this.ReferenceName());
        }
        return new SheetCellExpression(sheet, first);
    }

    private NameExpression ReferenceName()
    {
        Token token = this.current;
        // Accepts only a single Name or Number token, so "Sheet1!(A1)" stops here.
        if (token.Type != FormulaTokenType.Name && token.Type != FormulaTokenType.Number)
        {
            throw new InvalidDataException("A cell reference is missing in the formula.");
        }
        this.Next();
        return new NameExpression(token.Text);
    }

    private FormulaExpression Call(NameExpression name)
    {
        this.Next();
        List<ArgumentExpression> arguments = new List<ArgumentExpression>();
        // Empty parentheses give an empty argument array, so "NOW()" has no arguments rather than
        // one missing argument.
        if (this.current.Type != FormulaTokenType.CloseParenthesis)
        {
            while (true)
            {
                // A separator where an argument should be records a missing one. Tracing
                // IF(A1,,1): A1 is parsed, ',' is skipped, the next ',' gives a
                // MissingArgumentExpression, then 1 is parsed and ')' ends the loop, giving three
                // arguments. "F(1,)" gives 1 and a missing argument.
                if (this.current.Type == FormulaTokenType.Comma || this.current.Type == FormulaTokenType.CloseParenthesis)
                {
                    arguments.Add(new ArgumentExpression(new MissingArgumentExpression()));
                }
                else
                {
                    arguments.Add(new ArgumentExpression(this.Comparison()));
                }
                if (this.current.Type != FormulaTokenType.Comma)
                {
                    break;
                }
                this.Next();
            }
        }
        // After the last argument, ')' is required. "SUM(1 2)" stops here, because 2 is neither
        // ',' nor ')'.
        this.Expect(FormulaTokenType.CloseParenthesis);
        return new CallExpression(name, arguments.ToArray());
    }

    private void Expect(FormulaTokenType type)
    {
        if (this.current.Type != type)
        {
            throw new InvalidDataException("Unexpected '" + this.current.Text + "' in the formula.");
        }
        // Moves past the expected token only when it matched. On a mismatch nothing is consumed
        // before the exception.
        this.Next();
    }

    /// <summary>Whole numbers that fit are Int32, the others Double.</summary>
    private static object ParseNumber(string text)
    {
        int whole;
        // NumberStyles.None allows digits only, so "42" becomes the Int32 42. "1.5", "1E3" and
        // "3000000000" (beyond Int32) all go to double.Parse; the last one becomes 3E9.
        if (int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out whole))
        {
            return whole;
        }
        return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
    }
}

/// <summary>
/// Walks an expression tree: each node calls the walk method of its kind (which tells whether
/// to visit its children), its children, then the method of its kind.
/// </summary>
internal abstract class ExpressionVisitor
{
    public abstract void VisitArgument(ArgumentExpression node);

    public abstract void VisitConstant(ConstantExpression node);

    public abstract void VisitUnary(UnaryExpression node);

    public abstract void VisitBinary(BinaryExpression node);

    public abstract void VisitName(NameExpression node);

    public abstract void VisitCall(CallExpression node);

    public abstract void VisitMissingArgument(MissingArgumentExpression node);

    public abstract void VisitParentheses(ParenthesizedExpression node);

    public abstract void VisitRange(RangeExpression node);

    /// <summary>
    /// Returning false skips the range's two ends, but VisitRange is still called for the range
    /// itself.
    /// </summary>
    public virtual bool EnterRange(RangeExpression node)
    {
        return true;
    }

    /// <summary>
    /// Returning false skips the cell name, and VisitSheetCell still runs. The sheet name is never
    /// visited either way.
    /// </summary>
    public virtual bool EnterSheetCell(SheetCellExpression node)
    {
        return true;
    }

    public virtual void VisitSheetCell(SheetCellExpression node)
    {
    }

    /// <summary>
    /// Returning false skips the arguments, and VisitCall still runs. The call's own name is never
    /// passed to VisitName.
    /// </summary>
    public virtual bool EnterCall(CallExpression node)
    {
        return true;
    }
}

/// <summary>An expression of the formula.</summary>
internal abstract class FormulaExpression
{
    /// <summary>Lets the visitor walk this expression.</summary>
    public abstract void Accept(ExpressionVisitor visitor);
}

/// <summary>A constant: a string, an Int32 or a Double.</summary>
internal class ConstantExpression : FormulaExpression
{
    private readonly object value;

    public ConstantExpression(object value)
    {
        this.value = value;
    }

    public object Value()
    {
        return this.value;
    }

    public override void Accept(ExpressionVisitor visitor)
    {
        visitor.VisitConstant(this);
    }

    public override string ToString()
    {
        // Uses the invariant culture, so the Double 1.5 prints as "1.5" whatever the current
        // culture is.
        return Convert.ToString(this.value, CultureInfo.InvariantCulture);
    }
}

/// <summary>A name as written: a cell reference, TRUE or FALSE, a defined name or a sheet name.</summary>
internal class NameExpression : FormulaExpression
{
    private readonly string text;

    public NameExpression(string text)
    {
        this.text = text;
    }

    public override void Accept(ExpressionVisitor visitor)
    {
        visitor.VisitName(this);
    }

    public override string ToString()
    {
        return this.text;
    }
}

/// <summary>A unary operator (Negate, Positive or Percentage) and its operand.</summary>
internal class UnaryExpression : FormulaExpression
{
    private readonly ColumnIndex2 kind;

    private readonly FormulaExpression operand;

    public UnaryExpression(ColumnIndex2 kind, FormulaExpression operand)
    {
        this.kind = kind;
        this.operand = operand;
    }

    public ColumnIndex2 Operator()
    {
        return this.kind;
    }

    public override void Accept(ExpressionVisitor visitor)
    {
        // The operand is visited before the node, so "-A1" reaches the visitor as VisitName(A1)
        // and then VisitUnary.
        this.operand.Accept(visitor);
        visitor.VisitUnary(this);
    }
}

/// <summary>A binary operator and its two operands.</summary>
internal class BinaryExpression : FormulaExpression
{
    private readonly ColumnIndex2 kind;

    private readonly FormulaExpression left;

    private readonly FormulaExpression right;

    public BinaryExpression(ColumnIndex2 kind, FormulaExpression left, FormulaExpression right)
    {
        this.kind = kind;
        this.left = left;
        this.right = right;
    }

    public ColumnIndex2 Operator()
    {
        return this.kind;
    }

    public override void Accept(ExpressionVisitor visitor)
    {
        // Left, right, then the node itself: "1+2" gives VisitConstant(1), VisitConstant(2) and
        // then VisitBinary.
        this.left.Accept(visitor);
        this.right.Accept(visitor);
        visitor.VisitBinary(this);
    }
}

/// <summary>An expression in parentheses.</summary>
internal class ParenthesizedExpression : FormulaExpression
{
    private readonly FormulaExpression inner;

    public ParenthesizedExpression(FormulaExpression inner)
    {
        this.inner = inner;
    }

    public override void Accept(ExpressionVisitor visitor)
    {
        // The inner expression is visited first, then VisitParentheses for the wrapper.
        this.inner.Accept(visitor);
        visitor.VisitParentheses(this);
    }
}

/// <summary>An argument left out of a call, as in IF(A1,,1).</summary>
internal class MissingArgumentExpression : FormulaExpression
{
    public override void Accept(ExpressionVisitor visitor)
    {
        visitor.VisitMissingArgument(this);
    }
}

/// <summary>One argument of a call.</summary>
internal class ArgumentExpression : FormulaExpression
{
    private readonly FormulaExpression expression;

    public ArgumentExpression(FormulaExpression expression)
    {
        this.expression = expression;
    }

    public FormulaExpression Expression()
    {
        return this.expression;
    }

    public override void Accept(ExpressionVisitor visitor)
    {
        // The wrapped expression is visited first, so a left-out argument gives
        // VisitMissingArgument followed by VisitArgument.
        this.expression.Accept(visitor);
        visitor.VisitArgument(this);
    }
}

/// <summary>A function call: its name and its arguments.</summary>
internal class CallExpression : FormulaExpression
{
    private readonly NameExpression name;

    private readonly ArgumentExpression[] arguments;

    public CallExpression(NameExpression name, ArgumentExpression[] arguments)
    {
        this.name = name;
        this.arguments = arguments;
    }

    public NameExpression Name()
    {
        return this.name;
    }

    public ArgumentExpression[] Arguments()
    {
        return this.arguments;
    }

    public override void Accept(ExpressionVisitor visitor)
    {
        if (visitor.EnterCall(this))
        {
            // Arguments are visited in written order, each through its ArgumentExpression wrapper.
            foreach (ArgumentExpression argument in this.arguments)
            {
                argument.Accept(visitor);
            }
        }
        visitor.VisitCall(this);
    }
}

/// <summary>A range of the formula's sheet: its first and last cell.</summary>
internal class RangeExpression : FormulaExpression
{
    private readonly NameExpression first;

    private readonly NameExpression last;

    public RangeExpression(NameExpression first, NameExpression last)
    {
        this.first = first;
        this.last = last;
    }

    public NameExpression First()
    {
        return this.first;
    }

    public NameExpression Last()
    {
        return this.last;
    }

    public override void Accept(ExpressionVisitor visitor)
    {
        // SheetRangeExpression also uses this Accept, since it does not override it, so its sheet
        // is never visited. A visitor can tell the two apart by the node's type in VisitRange.
        if (visitor.EnterRange(this))
        {
            this.first.Accept(visitor);
            this.last.Accept(visitor);
        }
        visitor.VisitRange(this);
    }
}

/// <summary>A range of another sheet: the sheet, then the range.</summary>
internal class SheetRangeExpression : RangeExpression
{
    private readonly NameExpression sheet;

    public SheetRangeExpression(NameExpression sheet, NameExpression first, NameExpression last)
        : base(first, last)
    {
        // The sheet name reaches a visitor only through Sheet(), because the inherited Accept
        // visits just the first and last cells.
        this.sheet = sheet;
    }

    public NameExpression Sheet()
    {
        return this.sheet;
    }
}

/// <summary>A cell of another sheet: the sheet and the cell.</summary>
internal class SheetCellExpression : FormulaExpression
{
    private readonly NameExpression sheet;

    private readonly NameExpression cell;

    public SheetCellExpression(NameExpression sheet, NameExpression cell)
    {
        this.sheet = sheet;
        this.cell = cell;
    }

    public NameExpression Sheet()
    {
        return this.sheet;
    }

    public NameExpression Cell()
    {
        return this.cell;
    }

    public override void Accept(ExpressionVisitor visitor)
    {
        if (visitor.EnterSheetCell(this))
        {
            // Only the cell is walked; the sheet is available through Sheet() and is never passed
            // to VisitName.
            this.cell.Accept(visitor);
        }
        visitor.VisitSheetCell(this);
    }
}
