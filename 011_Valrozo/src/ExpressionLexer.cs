using System;
using System.Collections;
using System.Globalization;
using System.Text;

internal class ExpressionLexer
{
    /// <summary>
    /// Sentinel stored in current once reading passes the end of input; every read loop stops on
    /// it, so a literal U+0001 inside the input also acts as end of input.
    /// </summary>
    private const char EndOfInput = '\x0001';
    private Document2 document;
    /// <summary>
    /// Character under examination; position is one past its index, so the current character sits
    /// at input[position - 1].
    /// </summary>
    private char current;
    private int length;
    private int position;
    /// <summary>
    /// Start of the previous token, copied from tokenStart at each Scan and by SaveState, so
    /// RestoreState can step back one token.
    /// </summary>
    private int savedStart;
    private int tokenStart;
    private string input;
    /// <summary>
    /// Kind of the previous token, kept so that a quote is handled differently after a kind-d
    /// token.
    /// </summary>
    public TokenKind3 SavedKind;
    public TokenKind3 Kind;
    /// <summary>
    /// Checked only in the default branch of Scan, so a separator equal to a character with its own
    /// case, such as ':' or '+', is never reported as a separator.
    /// </summary>
    private char listSeparator = ',';
    private NumberFormatInfo numberFormat = NumberFormatInfo.CurrentInfo;
    /// <summary>
    /// Text of the current token; cleared at each Scan and read back through Lexeme.
    /// </summary>
    private StringBuilder buffer = new StringBuilder();

    public ExpressionLexer(Document2 document)
    {
        if (document == null)
        {
            throw new ArgumentNullException(Module.Decode("", 17));
        }
        this.document = document;
    }

    /// <summary>
    /// Appends consecutive digits to the buffer, stopping on the first non-digit; the sentinel is
    /// not a digit, so the loop ends at end of input.
    /// </summary>
    private void ReadDigits()
    {
        while (char.IsDigit(this.current))
        {
            this.buffer.Append(this.current);
            this.Advance();
        }
    }

    /// <summary>
    /// Moves one character forward, incrementing position after the read, so after SetInput("ab")
    /// current is 'a' and position is 1. Past the end it keeps returning the sentinel without
    /// moving position.
    /// </summary>
    private void Advance()
    {
        if (this.position < this.length)
        {
            this.current = this.input[this.position];
            this.position++;
            return;
        }
        this.current = EndOfInput;
    }

    /// <summary>
    /// Reads the next token into Kind and Lexeme after saving the previous kind and start. SetInput
    /// must have been called first.
    /// </summary>
    public void Scan()
    {
        char decimalSeparator;
        char c;

        this.SavedKind = this.Kind;
        this.savedStart = this.tokenStart;
        this.buffer.Length = 0;
        // Kind d is carried over rather than reset, which changes how ReadIdentifier and a quote
        // behave on this call.
        if (this.Kind != TokenKind3.d)
        {
            this.Kind = TokenKind3.h;
        }
        // Only the first character of the culture's separator is used; under a culture whose
        // separator is ',', a '.' does not start a number.
        decimalSeparator = this.numberFormat.NumberDecimalSeparator[0];

        while (true)
        {
            this.tokenStart = this.position;
            // A leading separator starts a number, so ".5" is read as a number with buffer ".5".
            if (char.IsDigit(this.current) || this.current == decimalSeparator)
            {
                this.ReadNumber();
            }
            else
            {
                c = this.current;
                switch (c)
                {
                    case EndOfInput:
                        this.Kind = TokenKind3.e;
                        break;
                    case '"':
                        this.ReadQuoted(true);
                        this.Kind = TokenKind3.ce;
                        break;
                    case '#':
                        this.ReadKnownName();
                        break;
                    case '%':
                        this.Advance();
                        this.Kind = TokenKind3.bw;
                        break;
                    case '&':
                        this.Advance();
                        this.Kind = TokenKind3.ai;
                        break;
                    case '\'':
                        // The quoted text is read without its quotes; unless the previous token
                        // was kind d, it then continues as an identifier, such as a quoted sheet
                        // name followed by '!' and a cell reference.
                        this.ReadQuoted(true);
                        if (this.SavedKind == TokenKind3.d)
                        {
                            // After a kind-d token the character following the closing quote is
                            // skipped and Kind stays d.
                            this.Advance();
                        }
                        else
                        {
                            this.Kind = TokenKind3.f;
                            this.ReadIdentifier();
                        }
                        break;
                    case '(':
                        this.Advance();
                        this.Kind = TokenKind3.bv;
                        break;
                    case ')':
                        this.Advance();
                        this.Kind = TokenKind3.b;
                        break;
                    case '*':
                        this.Advance();
                        this.Kind = TokenKind3.bm;
                        break;
                    case '+':
                        this.Advance();
                        this.Kind = TokenKind3.k;
                        break;
                    case '-':
                        this.Advance();
                        this.Kind = TokenKind3.cf;
                        break;
                    case '/':
                        this.Advance();
                        this.Kind = TokenKind3.aj;
                        break;
                    case ':':
                        this.Advance();
                        this.Kind = TokenKind3.af;
                        break;
                    case '<':
                        this.ReadLessThan();
                        break;
                    case '=':
                        this.Advance();
                        this.Kind = TokenKind3.al;
                        break;
                    case '>':
                        this.ReadGreaterThan();
                        break;
                    case '^':
                        this.Kind = TokenKind3.bx;
                        this.Advance();
                        break;
                    case '{':
                        this.ReadBraced();
                        this.Kind = TokenKind3.aa;
                        break;
                    default:
                        // The list separator is compared only after every explicit case, so it
                        // cannot override them.
                        if (c == this.listSeparator)
                        {
                            this.Advance();
                            this.Kind = TokenKind3.c;
                        }
                        else if (c > ' ')
                        {
                            this.ReadIdentifier();
                        }
                        else if (c == ' ')
                        {
                            // A run of spaces becomes one whitespace token rather than being
                            // skipped.
                            this.ReadWhitespace();
                        }
                        break;
                }
            }

            // When a branch leaves Kind at the enum's zero value, the current character is skipped
            // and the loop tries again from the next one, resetting tokenStart each pass.
            if (this.Kind != default(TokenKind3))
            {
                return;
            }
            this.Advance();
        }
    }

    /// <summary>
    /// Collects a brace-delimited constant, both braces included, so {1,2} gives "{1,2}". Quoted
    /// strings inside are copied by ReadEscapedString, so a '}' within quotes does not end it.
    /// </summary>
    private void ReadBraced()
    {
        this.buffer.Length = 0;
        while (this.current != '}' && this.current != EndOfInput)
        {
            this.buffer.Append(this.current);
            if (this.current == '"')
            {
                this.ReadEscapedString();
            }
            else
            {
                this.Advance();
            }
        }
        // Appends the closing brace; if input ended instead, the sentinel is appended and the
        // error is raised.
        this.buffer.Append(this.current);
        if (this.current == EndOfInput)
        {
            this.ReportError(Module.Decode("", 13), null);
        }
        this.Advance();
    }

    /// <summary>
    /// Compares the keys of ExcelReferenceParser.e() case-insensitively, in the current culture,
    /// against the input starting at the '#' itself (position - 1). The first key in collection
    /// order that matches wins, so key order decides between a key and a longer key that begins
    /// with it.
    /// </summary>
    private void ReadKnownName()
    {
        ICollection names = ExcelReferenceParser.e().Keys;
        string match = null;
        foreach (string name in names)
        {
            int nameLength = name.Length;
            if (string.Compare(name, 0, this.input, this.position - 1, nameLength, true, CultureInfo.CurrentCulture) == 0)
            {
                match = name;
                break;
            }
        }
        this.buffer.Length = 0;
        this.buffer.Append(match);
        // Moves position to the last character of the match; the Advance below then loads the
        // character after it into current.
        this.position += match.Length - 1;
        this.Kind = TokenKind3.am;
        this.Advance();
    }

    /// <summary>
    /// Reads an identifier or reference, then chooses its kind from its text and from the character
    /// that follows it.
    /// </summary>
    private void ReadIdentifier()
    {
        bool hasSheetSeparator = false;
        char closing;
        string text;

        // Besides letters and digits, reference punctuation is accepted, as is any character at or
        // above 128, so non-ASCII names stay whole.
        while (char.IsLetterOrDigit(this.current)
            || this.current >= 128
            || this.current == '_'
            || this.current == '!'
            || this.current == ':'
            || this.current == '.'
            || this.current == '$'
            || this.current == '['
            || this.current == '\''
            || this.current == '#')
        {
            if (this.current == '!')
            {
                hasSheetSeparator = true;
                // In kind-d mode the '!' ends the identifier; it is consumed but not added to the
                // buffer.
                if (this.Kind == TokenKind3.d)
                {
                    this.Advance();
                    break;
                }
            }
            this.buffer.Append(this.current);
            // A '[' or a quote opens a run that is copied verbatim up to and including the
            // matching ']' or quote, so [Book1]Sheet copies "[Book1]" in one step.
            closing = EndOfInput;
            if (this.current == '[')
            {
                closing = ']';
            }
            else if (this.current == '\'')
            {
                closing = this.current;
            }
            if (closing != EndOfInput)
            {
                do
                {
                    this.Advance();
                    this.buffer.Append(this.current);
                }
                while (this.current != closing && this.current != EndOfInput);
            }
            this.Advance();
        }

        text = this.buffer.ToString();
        if (this.Kind == TokenKind3.d)
        {
            return;
        }
        // A following '(' marks a function name; the parenthesis itself is left for the next Scan.
        if (this.current == '(')
        {
            this.Kind = TokenKind3.ap;
            return;
        }
        if (string.Compare(text, Module.Decode("", 15), true) == 0)
        {
            this.Kind = TokenKind3.ck;
            return;
        }
        if (string.Compare(text, Module.Decode("", 15), true) == 0)
        {
            this.Kind = TokenKind3.cj;
            return;
        }
        // An identifier followed by '|' switches the lexer into kind d, and the '|' is consumed.
        if (this.current == '|')
        {
            this.Advance();
            this.Kind = TokenKind3.d;
            return;
        }
        if (this.buffer.ToString().EndsWith(Module.Decode("", 15)))
        {
            this.Kind = TokenKind3.am;
            return;
        }
        // Otherwise the kind depends only on whether a '!' was seen, so Sheet1!A1 and A1 get
        // different kinds.
        this.Kind = hasSheetSeparator ? (TokenKind3)4107 : (TokenKind3)4105;
    }

    /// <summary>
    /// Reads a number in the current culture's format. For "1.5E-3" with a '.' separator the steps
    /// are: digits "1", separator, "5", 'E' in either case, sign, "3". The buffer ends as "1.5E-3"
    /// with kind bu.
    /// </summary>
    private void ReadNumber()
    {
        this.Kind = TokenKind3.bu;
        this.ReadDigits();
        if (this.current == this.numberFormat.NumberDecimalSeparator[0])
        {
            this.buffer.Append(this.current);
            this.Advance();
            this.ReadDigits();
        }
        // An exponent ends the number, so the colon check below is not reached after one.
        if (char.ToUpper(this.current) == 'E')
        {
            this.buffer.Append(this.current);
            this.Advance();
            if (this.current == '-' || this.current == '+')
            {
                this.buffer.Append(this.current);
                this.Advance();
            }
            this.ReadDigits();
            return;
        }
        // Digits, a colon and more digits give kind f instead, e.g. "1:3"; only one colon is
        // taken.
        if (this.current == ':')
        {
            this.Kind = TokenKind3.f;
            this.buffer.Append(this.current);
            this.Advance();
            this.ReadDigits();
        }
    }

    private void ReadWhitespace()
    {
        while (this.current == ' ')
        {
            this.buffer.Append(this.current);
            this.Advance();
        }
        this.Kind = TokenKind3.j;
    }

    /// <summary>
    /// With quoted true, the current character is the quote and is skipped. A doubled quote stands
    /// for one, so 'it''s' yields it's, and the closing quote is consumed but not stored.
    /// </summary>
    private void ReadQuoted(bool quoted)
    {
        char quote = '\0';
        if (quoted)
        {
            quote = this.current;
            this.Advance();
        }
        while (this.current != EndOfInput)
        {
            if (quoted && this.current == quote)
            {
                this.Advance();
                // A single quote ends the string; a doubled one falls through and the second quote
                // is appended.
                if (this.current != quote)
                {
                    return;
                }
            }
            this.buffer.Append(this.current);
            this.Advance();
        }
        // With quoted false, the rest of the input is simply copied and no error is raised.
        if (quoted)
        {
            this.ReportError(string.Concat(Module.Decode("", 5), quote, Module.Decode("", 5)), null);
        }
    }

    /// <summary>
    /// Starts lexing a new string, and Advance loads its first character into current. Kind is not
    /// reset here, so a kind-d state carries over into the next Scan.
    /// </summary>
    public void SetInput(string text)
    {
        this.input = text;
        this.length = text.Length;
        this.position = 0;
        this.Advance();
    }

    private void ReadGreaterThan()
    {
        this.Advance();
        if (this.current == '=')
        {
            this.Advance();
            this.Kind = TokenKind3.az;
            return;
        }
        this.Kind = TokenKind3.ay;
    }

    /// <summary>
    /// Checks the two-character forms '&lt;=' and '&lt;&gt;' before falling back to '&lt;'.
    /// </summary>
    private void ReadLessThan()
    {
        this.Advance();
        if (this.current == '=')
        {
            this.Advance();
            this.Kind = TokenKind3.a1;
            return;
        }
        if (this.current == '>')
        {
            this.Advance();
            this.Kind = TokenKind3.bt;
            return;
        }
        this.Kind = TokenKind3.a2;
    }

    /// <summary>
    /// Always ends by throwing InvalidStateException, so callers can treat a call as not returning.
    /// The message gets the token start offset unless the inner exception is itself an
    /// InvalidStateException.
    /// </summary>
    public void ReportError(string message, Exception inner)
    {
        if (inner is InvalidStateException)
        {
            message = message + Module.Decode("", 2) + inner.Message;
        }
        else
        {
            message = string.Concat(message, Module.Decode("", 2), this.tokenStart);
            if (inner != null)
            {
                message = message + Module.Decode("", 2) + inner.Message;
            }
        }
        throw new InvalidStateException();
    }

    /// <summary>
    /// Reports an unexpected token from the given text, with null treated as empty, plus the
    /// current kind and buffer text.
    /// </summary>
    public void ReportUnexpected(string text)
    {
        string message;
        if (text == null || text.Length == 0)
        {
            text = string.Empty;
        }
        message = string.Format(Module.Decode("", 10), text, this.Kind, this.buffer);
        this.ReportError(message, null);
    }

    /// <summary>
    /// Steps back to the token saved by SaveState or by the last Scan. It restores that start and
    /// kind, reloads current from input at the saved start index and clears the buffer.
    /// </summary>
    public void RestoreState()
    {
        this.tokenStart = this.savedStart;
        this.Kind = this.SavedKind;
        this.current = this.input[this.tokenStart];
        this.buffer.Length = 0;
    }

    /// <summary>
    /// Records the current token's start and kind; the next Scan overwrites them, so only one step
    /// of backtracking is available.
    /// </summary>
    public void SaveState()
    {
        this.savedStart = this.tokenStart;
        this.SavedKind = this.Kind;
    }

    /// <summary>
    /// Copies a quoted string inside braces with its quotes and any doubled quotes kept, so "a""b"
    /// is copied as written. It is entered with current on the opening quote, which ReadBraced has
    /// already appended.
    /// </summary>
    private void ReadEscapedString()
    {
        char quote = this.current;
        this.Advance();
        while (this.current != EndOfInput)
        {
            this.buffer.Append(this.current);
            if (this.current == quote)
            {
                this.Advance();
                if (this.current != quote)
                {
                    break;
                }
                this.buffer.Append(this.current);
            }
            this.Advance();
        }
        // If the sentinel is current when the loop ends, an error is raised.
        if (this.current == EndOfInput)
        {
            this.ReportError(Module.Decode("", 17), null);
        }
    }

    public char ListSeparator
    {
        get { return this.listSeparator; }
        set { this.listSeparator = value; }
    }

    /// <summary>
    /// Supplies the decimal separator read in Scan and ReadNumber; it defaults to the current
    /// culture's format.
    /// </summary>
    public NumberFormatInfo NumberFormat
    {
        get { return this.numberFormat; }
        set { this.numberFormat = value; }
    }

    /// <summary>
    /// Text of the last token read; for a quoted string it excludes the enclosing quotes.
    /// </summary>
    public string Lexeme
    {
        get { return this.buffer.ToString(); }
    }
}
