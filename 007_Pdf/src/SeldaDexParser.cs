/*
 * Splits a page content stream into tokens, each holding the raw byte operands that come before an
 * operator keyword and the keyword itself. Tokenize rewinds the stream, then runs a state machine
 * whose states live on a stack, so a string can sit inside an array or another string, and a
 * comment inside a dictionary or array. Operand bytes gather in a shared buffer and are cut into
 * one operand when their state ends. A keyword followed by whitespace or a delimiter closes the
 * current token. Bytes between BI and EI become one operand of a token named BI.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

class SeldaDexParser {
    /// <summary>
    /// The top of the stack decides how the next byte is read. Normal is pushed first and is never
    /// popped during a call.
    /// </summary>
    private enum ParserState {
        Normal,
        Comment,
        Escaped,
        NameToken,
        Literal,
        AngleString,
        Name,
        DictStart,
        ArrayToken,
        InlineImageData
    }

    /// <summary>
    /// These fields are reset at the start of each Tokenize call, and the returned list is this
    /// same object, so a later call empties the list an earlier caller received.
    /// </summary>
    private List<ContentToken> tokens = new List<ContentToken>();
    private List<byte> buffer = new List<byte>();
    private Stack<ParserState> states = new Stack<ParserState>();

    public List<ContentToken> Tokenize(Stream stream) {
        // Needs a seekable stream. Tokenizing always starts from byte zero, whatever the current
        // position.
        stream.Seek(0, SeekOrigin.Begin);

        PushbackByteReader reader = new PushbackByteReader(stream);
        // The token being filled. Operands are added as their states end, and the token is stored
        // when an operator closes it.
        ContentToken token = new ContentToken();

        this.states.Clear();
        this.tokens.Clear();
        this.buffer.Clear();

        int current = -1;

        // Skip whitespace at the beginning
        reader.SkipWhitespace();

        this.states.Push(ParserState.Normal);
        while ((current = reader.ReadNext()) != -1) {
            switch (this.states.Peek()) {
                case ParserState.InlineImageData:
                    // BI
                    if (current == 'E') {
                        int second = reader.ReadNext();

                        if (second == 'I') {
                            int third = reader.ReadNext();

                            if (PdfHelpers.IsWhiteSpace(third) == true) {
                                // The operand is every byte after the whitespace that ended BI, up
                                // to but not including EI.
                                token.Operator = "BI";
                                token.Operands.Add(this.buffer.ToArray());
                                this.buffer.Clear();

                                this.tokens.Add(token);

                                token = new ContentToken();
                                reader.SkipWhitespace();

                                this.states.Pop();
                                break;
                            } else {
                                // Given back in read order, and the reader's queue returns them in
                                // that same order.
                                reader.Unread(second);
                                reader.Unread(third);
                            }
                        } else {
                            reader.Unread(second);
                        }
                    }

                    // Reached for any byte that does not start EI, including the E of a failed EI
                    // test.
                    this.buffer.Add((byte)current);
                    break;
                case ParserState.Comment:
                    // COMMENT
                    if (PdfHelpers.IsNewLine(current) == true) {
                        // A newline ends the comment. Its bytes were all dropped, so inside a
                        // dictionary or array they never reach the buffer.
                        this.states.Pop();
                        reader.SkipWhitespace();
                    }

                    break;
                case ParserState.Escaped:
                    // ESCAPE
                    this.buffer.Add((byte)'\\');
                    // The escape is kept raw: "\)" stays as a backslash and a parenthesis in the
                    // operand, and that parenthesis does not close the string.
                    this.buffer.Add((byte)current);

                    this.states.Pop();
                    break;
                case ParserState.Name:
                    // Bytes accepted by PdfHelpers.IsNumericChar accumulate into one operand. The byte that
                    // ends the run is consumed and is not re-examined.
                    if (PdfHelpers.IsNumericChar(current) == true) {
                        this.buffer.Add((byte)current);
                    } else {
                        // The operand is the raw bytes and is not converted to a number here.
                        token.Operands.Add(this.buffer.ToArray());
                        this.buffer.Clear();

                        this.states.Pop();
                        reader.SkipWhitespace();
                    }
                    
                    break;
                case ParserState.Literal:
                    // STRING
                    if (current == '\\') {
                        this.states.Push(ParserState.Escaped);
                    } else if (current == '(') {
                        // A nested opening parenthesis pushes another Literal, so "(a(b)c)" closes
                        // only at its last parenthesis and forms one operand.
                        this.states.Push(ParserState.Literal);
                        this.buffer.Add((byte)current);
                    } else if (current == ')') {
                        this.states.Pop();

                        // Inside an array or an enclosing string the string stays in the buffer,
                        // so the whole array or outer string becomes a single operand.
                        if (this.states.Peek() == ParserState.ArrayToken || this.states.Peek() == ParserState.Literal) {
                            this.buffer.Add((byte)current);
                        } else {
                            // Outside an array or string, the operand includes both outer
                            // parentheses.
                            this.buffer.Add((byte)current);

                            token.Operands.Add(this.buffer.ToArray());
                            this.buffer.Clear();
                            reader.SkipWhitespace();
                        }
                    } else {
                        this.buffer.Add((byte)current);
                    }

                    break;
                case ParserState.AngleString:
                    // The first '>' ends it, and the operand keeps both angle brackets and the raw
                    // bytes between them.
                    if (current == '>') {
                        this.buffer.Add((byte)current);

                        token.Operands.Add(this.buffer.ToArray());
                        this.buffer.Clear();

                        this.states.Pop();
                        reader.SkipWhitespace();
                    } else {
                        this.buffer.Add((byte)current);
                    }
                    
                    break;
                case ParserState.NameToken:
                    // NAME
                    if (PdfHelpers.IsWhiteSpace(current) == true) {
                        // Only a byte accepted by PdfHelpers.IsWhiteSpace ends a name, so a
                        // delimiter written right after it, as in "/F1(", is kept in the name's
                        // bytes.
                        token.Operands.Add(this.buffer.ToArray());
                        this.buffer.Clear();

                        this.states.Pop();
                        reader.SkipWhitespace();
                    } else {
                        this.buffer.Add((byte)current);
                    }
                    
                    break;
                case ParserState.DictStart:
                    // DICTIONARY
                    if (current == '%') {
                        this.states.Push(ParserState.Comment);
                    } else if (current == '>') {
                        // One byte of look-ahead tells '>>' from a lone '>'. A lone '>' is kept,
                        // and scanning goes on.
                        int closing = reader.ReadNext();

                        // The operand ends at the first '>>' read in this state, with both
                        // brackets kept.
                        if (closing == '>') {
                            this.buffer.Add((byte)'>');
                            this.buffer.Add((byte)'>');

                            token.Operands.Add(this.buffer.ToArray());
                            this.buffer.Clear();

                            this.states.Pop();
                            reader.SkipWhitespace();
                        } else {
                            reader.Unread(closing);
                            this.buffer.Add((byte)current);
                        }
                    } else {
                        this.buffer.Add((byte)current);
                    }

                    break;
                case ParserState.ArrayToken:
                    // ARRAY
                    if (current == '%') {
                        this.states.Push(ParserState.Comment);
                    } else if (current == '(') {
                        // A string inside an array gets its own state, so a ']' or '%' inside it
                        // neither ends the array nor starts a comment.
                        this.states.Push(ParserState.Literal);
                        this.buffer.Add((byte)current);
                    } else if (current == ']') {
                        // The whole array, brackets included, becomes one operand.
                        this.buffer.Add((byte)current);

                        token.Operands.Add(this.buffer.ToArray());
                        this.buffer.Clear();

                        this.states.Pop();
                        reader.SkipWhitespace();
                    } else {
                        this.buffer.Add((byte)current);
                    }
                    
                    break;
                case ParserState.Normal:
                    // GENERAL
                    if (current == '%') {
                        this.states.Push(ParserState.Comment);
                    } else if (current == '\\') {
                        this.states.Push(ParserState.Escaped);
                    } else if (PdfHelpers.IsNumericChar(current) == true) {
                        // A numeric run starts a single operand that gathers until a byte outside
                        // the run appears.
                        this.states.Push(ParserState.Name);
                        this.buffer.Add((byte)current);
                    } else if (current == '(') {
                        // Bytes already gathered are a keyword written right before the delimiter.
                        // They close the current token first, and the delimiter then starts an
                        // operand of the next token.
                        if (this.buffer.Count > 0) {
                            token.Operator = Encoding.UTF8.GetString(this.buffer.ToArray());
                            this.buffer.Clear();

                            this.tokens.Add(token);

                            token = new ContentToken();
                            reader.SkipWhitespace();
                        }

                        this.states.Push(ParserState.Literal);
                        this.buffer.Add((byte)current);
                    } else if (current == '<') {
                        if (this.buffer.Count > 0) {
                            token.Operator = Encoding.UTF8.GetString(this.buffer.ToArray());
                            this.buffer.Clear();

                            this.tokens.Add(token);

                            token = new ContentToken();
                            reader.SkipWhitespace();
                        }

                        // One byte of look-ahead chooses between a dictionary '<<' and a
                        // single-bracket string. A byte other than '<' is given back.
                        int opening = reader.ReadNext();

                        if (opening == '<') {
                            this.states.Push(ParserState.DictStart);
                            this.buffer.Add((byte)'<');
                            this.buffer.Add((byte)'<');
                        } else {
                            reader.Unread(opening);

                            this.states.Push(ParserState.AngleString);
                            this.buffer.Add((byte)current);
                        }
                    } else if (current == '/') {
                        if (this.buffer.Count > 0) {
                            token.Operator = Encoding.UTF8.GetString(this.buffer.ToArray());
                            this.buffer.Clear();

                            this.tokens.Add(token);

                            token = new ContentToken();
                            reader.SkipWhitespace();
                        }

                        this.states.Push(ParserState.NameToken);
                        this.buffer.Add((byte)current);
                    } else if (current == '[') {
                        if (this.buffer.Count > 0) {
                            token.Operator = Encoding.UTF8.GetString(this.buffer.ToArray());
                            this.buffer.Clear();

                            this.tokens.Add(token);

                            token = new ContentToken();
                            reader.SkipWhitespace();
                        }

                        this.states.Push(ParserState.ArrayToken);
                        this.buffer.Add((byte)current);
                    } else {
                        // A byte accepted by PdfHelpers.IsWhiteSpace ends a keyword and is consumed.
                        if (PdfHelpers.IsWhiteSpace(current) == true) {
                            // Keyword bytes are decoded as UTF-8 to form the operator name.
                            var keyword = Encoding.UTF8.GetString(this.buffer.ToArray());

                            // BI does not close a token. The bytes that follow go to the inline
                            // image state, and the token is stored once EI is found.
                            if (keyword == "BI") {
                                this.states.Push(ParserState.InlineImageData);
                                this.buffer.Clear();
                            } else {
                                token.Operator = keyword;
                                this.buffer.Clear();

                                this.tokens.Add(token);

                                token = new ContentToken();
                                reader.SkipWhitespace();
                            }
                        } else {
                            this.buffer.Add((byte)current);
                        }
                    }

                    break;
            }
        }

        // Bytes still gathered at end of stream become the operator of a last token, even when the
        // stream ends inside a string or array.
        if (this.buffer.Count > 0) {
            token.Operator = Encoding.UTF8.GetString(this.buffer.ToArray());
            this.buffer.Clear();

            this.tokens.Add(token);
            token = null;
        }

        return this.tokens;
    }
}
