/*
 * Parses address-list text held in a ByteSegment and validates single address strings. Load or the
 * copying constructor must run before Parse, which otherwise throws; Reset clears that loaded flag
 * again. Each Parse call pulls bytes from the shared TokenReader through a Mode state machine,
 * filling a display name and an address until a separator or end of input. The inGroup flag
 * carries across calls, so a ':' seen in one call changes the starting result of the next. The
 * static TryScan and ValidateAt share the Kind states: TryScan checks the text before '@' and
 * hands the rest to ValidateAt.
 */
using System;

internal class ExpressionParser
{
  /// <summary>
  /// Survives between Parse calls: set when Parse returns ParseResult.b at a ':' and cleared by ';'
  /// or Reset; it picks the starting result of the next Parse.
  /// </summary>
  private bool inGroup;
  /// <summary>
  /// When set, Parse copies parenthesised text into the value being built instead of only
  /// collecting it aside.
  /// </summary>
  private bool keepComments;
  private bool loaded;
  /// <summary>
  /// When set, Parse also treats '[' and ']' like '&lt;' and '&gt;' around an address.
  /// </summary>
  private bool lenient;
  /// <summary>
  /// Created by Load or the copying constructor; Parse reads every byte through it, so it must
  /// exist before the first Parse.
  /// </summary>
  private TokenReader reader;
  
  internal ExpressionParser()
  {
    return;
  }

  /// <summary>
  /// Builds a parser over a new segment that keeps every flag of other, including an open group, so
  /// parsing resumes in the same state; the reader is built from the segment and other's reader.
  /// </summary>
  internal ExpressionParser(ByteSegment segment, ExpressionParser other)
  {
    this.loaded = other.loaded;
    this.keepComments = other.keepComments;
    this.lenient = other.lenient;
    this.reader = new TokenReader(segment, other.reader);
    this.inGroup = other.inGroup;
    return;
  }

  /// <summary>
  /// Reset runs first so inGroup from an earlier text cannot leak into this one; loaded is set
  /// last, and Parse relies on it.
  /// </summary>
  internal void Load(ByteSegment segment, bool keepComments, bool lenient)
  {
    this.Reset();
    this.reader = new TokenReader(segment);
    this.keepComments = keepComments;
    this.lenient = lenient;
    this.loaded = true;
    return;
  }

  internal static bool ValidateAt(string text, int index, bool checkLength)
  {
    if (text == null)
    {
        return false;
    }
    // With checkLength, the remainder from index may hold at most 255 characters.
    if (checkLength && text.Length - index > 255)
    {
        return false;
    }
    // Letter is the start state, and TryScan also enters it on '@' before calling here; groups,
    // digits and value track the bracketed literal only.
    Kind state = Kind.Letter;
    int groups = 0;
    int digits = 0;
    int value = 0;
    bool compressed = false;
    int labelStart = 0;
    // The loop stops early once Invalid is reached, so one bad character decides the result.
    while (index < text.Length && state != Kind.Invalid)
    {
        char ch = text[index];
        index++;
        switch (state)
        {
            // A label may start with any character IsLetterChar accepts below 128, or with '-' or
            // '_'; labelStart records the position just after that first character.
            case Kind.Letter:
                if (ch == '[')
                {
                    state = Kind.Bracket;
                }
                else if ((ch < 128 && TokenReader.IsLetterChar((byte)ch)) || ch == '-' || ch == '_')
                {
                    labelStart = index;
                    state = Kind.Word;
                }
                else
                {
                    state = Kind.Invalid;
                }
                break;
            // Word stays active while label characters follow; only a single '.' leads on to the
            // next label.
            case Kind.Word:
                if (ch == '.')
                {
                    // Each label is length-checked when its dot arrives; the last label is checked
                    // after the loop instead.
                    if (checkLength && index - labelStart > 63)
                    {
                        return false;
                    }
                    state = Kind.Skipped;
                }
                else if ((ch < 128 && TokenReader.IsLetterChar((byte)ch)) || ch == '-' || ch == '_')
                {
                    state = Kind.Word;
                }
                else
                {
                    state = Kind.Invalid;
                }
                break;
            // Skipped follows a dot and demands a new label character, so ".." and a trailing '.'
            // are rejected.
            case Kind.Skipped:
                if ((ch < 128 && TokenReader.IsLetterChar((byte)ch)) || ch == '-' || ch == '_')
                {
                    labelStart = index;
                    state = Kind.Word;
                }
                else
                {
                    state = Kind.Invalid;
                }
                break;
            // After '[' a digit starts the four-group numeric form, while 'I' or 'i' starts
            // matching the "IPv6:" prefix one character per state.
            case Kind.Bracket:
                if (ch < 128 && TokenReader.IsDigitChar((byte)ch))
                {
                    state = Kind.Number;
                    groups = 1;
                    digits = 1;
                    value = ch - '0';
                }
                else if (ch == 'I' || ch == 'i')
                {
                    state = Kind.Identifier;
                }
                else
                {
                    state = Kind.Invalid;
                }
                break;
            // A group holds at most three digits and a value up to 255: "256" reaches 256 and
            // becomes Invalid, "25" followed by '.' moves to Dot.
            case Kind.Number:
                if (ch < 128 && TokenReader.IsDigitChar((byte)ch) && digits < 3)
                {
                    digits++;
                    value = value * 10 + (ch - '0');
                    state = value > 255 ? Kind.Invalid : Kind.Number;
                }
                else if (ch == '.')
                {
                    state = Kind.Dot;
                }
                else if (ch == ']' && groups == 4)
                {
                    state = Kind.End;
                }
                else
                {
                    state = Kind.Invalid;
                }
                break;
            case Kind.Dot:
                if (ch < 128 && TokenReader.IsDigitChar((byte)ch) && groups < 4)
                {
                    groups++;
                    digits = 1;
                    value = ch - '0';
                    state = Kind.Number;
                }
                else
                {
                    state = Kind.Invalid;
                }
                break;
            // Identifier, Prefix, Separator and Close match 'P' or 'p', 'v' or 'V', '6' and ':' in
            // turn; any other character makes the text invalid.
            case Kind.Identifier:
                state = (ch == 'P' || ch == 'p') ? Kind.Prefix : Kind.Invalid;
                break;
            case Kind.Prefix:
                state = (ch == 'v' || ch == 'V') ? Kind.Separator : Kind.Invalid;
                break;
            case Kind.Separator:
                state = ch == '6' ? Kind.Close : Kind.Invalid;
                break;
            case Kind.Close:
                state = ch == ':' ? Kind.Pattern : Kind.Invalid;
                break;
            // After the prefix, a character passing IsSpaceChar starts the first group of the
            // uncompressed form, while a second ':' leads through Range into the compressed form.
            case Kind.Pattern:
                if (ch < 128 && TokenReader.IsSpaceChar((byte)ch))
                {
                    compressed = false;
                    groups = 1;
                    digits = 1;
                    state = Kind.Repeat;
                }
                else if (ch == ':')
                {
                    groups = 0;
                    state = Kind.Range;
                }
                else
                {
                    state = Kind.Invalid;
                }
                break;
            // Only "::" may follow the prefix directly; compressed is set so later group limits
            // use the compressed counts.
            case Kind.Range:
                if (ch == ':')
                {
                    compressed = true;
                    state = Kind.Anchor;
                }
                else
                {
                    state = Kind.Invalid;
                }
                break;
            // A group takes up to four characters accepted by IsSpaceChar; ']' closes only with
            // exactly eight groups uncompressed or at most six compressed.
            case Kind.Repeat:
                if (ch < 128 && TokenReader.IsSpaceChar((byte)ch) && digits < 4)
                {
                    digits++;
                    state = Kind.Repeat;
                }
                else if (ch == ':')
                {
                    state = Kind.Group;
                }
                else if (ch == ']' && ((!compressed && groups == 8) || (compressed && groups <= 6)))
                {
                    state = Kind.End;
                }
                else
                {
                    state = Kind.Invalid;
                }
                break;
            case Kind.Count:
                if (ch < 128 && TokenReader.IsDigitChar((byte)ch) && digits < 3)
                {
                    digits++;
                    value = value * 10 + (ch - '0');
                    state = value <= 255 ? Kind.Count : Kind.Repeat;
                }
                else if (ch < 128 && TokenReader.IsSpaceChar((byte)ch) && digits < 4)
                {
                    digits++;
                    state = Kind.Repeat;
                }
                else if (ch == '.')
                {
                    groups = 1;
                    state = Kind.Dot;
                }
                else if (ch == ':')
                {
                    state = Kind.Group;
                }
                else if (ch == ']' && compressed && groups <= 6)
                {
                    state = Kind.End;
                }
                else
                {
                    state = Kind.Invalid;
                }
                break;
            // Group follows a ':' inside the literal and chooses between a digit group, another
            // group, or a second ':' that turns on compressed mode once.
            case Kind.Group:
                if ((ch < 128 && TokenReader.IsDigitChar((byte)ch) && !compressed && groups == 6) || (compressed && groups <= 4))
                {
                    groups++;
                    digits = 1;
                    value = ch - '0';
                    state = Kind.Count;
                }
                else if ((ch < 128 && TokenReader.IsSpaceChar((byte)ch) && !compressed && groups < 8) || (compressed && groups < 6))
                {
                    groups++;
                    digits = 1;
                    state = Kind.Repeat;
                }
                else if (ch == ':' && !compressed && groups <= 6)
                {
                    compressed = true;
                    state = Kind.Anchor;
                }
                else
                {
                    state = Kind.Invalid;
                }
                break;
            // Anchor follows "::"; it accepts a new group while fewer than six are counted, or ']'
            // to finish.
            case Kind.Anchor:
                if (ch < 128 && TokenReader.IsSpaceChar((byte)ch) && groups < 6)
                {
                    groups++;
                    digits = 1;
                    state = Kind.Repeat;
                }
                else if (ch == ']')
                {
                    state = Kind.End;
                }
                else
                {
                    state = Kind.Invalid;
                }
                break;
            default:
                state = Kind.Invalid;
                break;
        }
    }
    // Only a completed bracket literal or a text ending inside a label passes; every other final
    // state, including Invalid, returns false.
    if (state == Kind.End)
    {
        return true;
    }
    if (state == Kind.Word)
    {
        // The final label gets its own length check since no dot followed it to trigger the one
        // inside the loop.
        return !checkLength || index - labelStart < 63;
    }
    return false;
  }

  internal static bool TryScan(string text, bool checkLength, out int length)
  {
    if (text == null)
    {
        length = -1;
        return false;
    }
    // With checkLength, text longer than 571 characters is rejected before scanning.
    if (checkLength && text.Length > 571)
    {
        length = -1;
        return false;
    }
    int index = 0;
    // Empty is the start state; the part before '@' is either dotted runs of characters accepted
    // by IsControlChar, with backslash escapes, or a quoted string.
    Kind state = Kind.Empty;
    while (index < text.Length && state != Kind.Invalid)
    {
        char ch = text[index];
        index++;
        switch (state)
        {
            // A leading '.' or '@' falls to Invalid here, so that part can neither start with a
            // dot nor be empty.
            case Kind.Empty:
                if (ch < 128 && TokenReader.IsControlChar((byte)ch))
                {
                    state = Kind.Digit;
                }
                else if (ch == '\\')
                {
                    state = Kind.Slash;
                }
                else if (ch == '"')
                {
                    state = Kind.Hash;
                }
                else
                {
                    state = Kind.Invalid;
                }
                break;
            case Kind.Digit:
                if (ch == '@')
                {
                    state = Kind.Letter;
                }
                else if (ch == '.')
                {
                    // Colon follows a dot and needs a new character, which rejects "a..b" and a
                    // dot just before '@'.
                    state = Kind.Colon;
                }
                else if (ch < 128 && TokenReader.IsControlChar((byte)ch))
                {
                    state = Kind.Digit;
                }
                else if (ch == '\\')
                {
                    state = Kind.Slash;
                }
                else
                {
                    state = Kind.Invalid;
                }
                break;
            case Kind.Colon:
                if (ch < 128 && TokenReader.IsControlChar((byte)ch))
                {
                    state = Kind.Digit;
                }
                else if (ch == '\\')
                {
                    state = Kind.Slash;
                }
                else
                {
                    state = Kind.Invalid;
                }
                break;
            // Hash is inside quotes: any character except CR or LF continues, a backslash escapes
            // the next one, and '"' closes.
            case Kind.Hash:
                if (ch == '"')
                {
                    state = Kind.Quote;
                }
                else if (ch == '\\')
                {
                    state = Kind.Backslash;
                }
                else if (ch == '\r' || ch == '\n')
                {
                    state = Kind.Invalid;
                }
                else
                {
                    state = Kind.Hash;
                }
                break;
            // After a backslash outside quotes any ASCII character is taken literally and scanning
            // resumes as in Digit.
            case Kind.Slash:
                state = ch < 128 ? Kind.Digit : Kind.Invalid;
                break;
            case Kind.Backslash:
                state = ch < 128 ? Kind.Hash : Kind.Invalid;
                break;
            // A closing quote must be followed directly by '@'.
            case Kind.Quote:
                state = ch == '@' ? Kind.Letter : Kind.Invalid;
                break;
            default:
                state = Kind.Invalid;
                break;
        }
        // Reaching Letter means an '@' was consumed, so index already points past it; this check
        // runs inside the loop, right after the switch.
        if (state == Kind.Letter)
        {
            // index - 1 is the count of characters before '@'; more than 315 fails when
            // checkLength is set.
            if (checkLength && index - 1 > 315)
            {
                length = -1;
                return false;
            }
            // ValidateAt decides the result for the rest of the text; on failure the loop ends,
            // because state becomes Invalid.
            if (ValidateAt(text, index, checkLength))
            {
                length = index;
                return true;
            }
            state = Kind.Invalid;
        }
    }
    length = -1;
    return false;
  }

  /// <summary>
  /// Same scan as TryScan with no length limits, keeping only the boolean.
  /// </summary>
  internal static bool IsValid(string text)
  {
    int length = default(int);
    return ExpressionParser.TryScan(text, false, out length);
  }

  /// <summary>
  /// Reads one address entry from the loaded text. The display name and address are filled through
  /// the ref segments, and ParseResult.b returns early at a group name. The result starts as c
  /// inside a group and a otherwise, becomes a when ';' closes a group in None mode, and becomes d
  /// when both segments stay empty.
  /// </summary>
  internal ParseResult Parse(ref ByteSegment displayName, ref ByteSegment address)
  {
    ParseResult result = this.inGroup ? ParseResult.c : ParseResult.a;
    Mode mode = Mode.None;
    ByteSegment text = default(ByteSegment);
    ByteSegment comment = default(ByteSegment);
    ByteSegment skipped = default(ByteSegment);
    // suppressSpace keeps a pending space from being passed to ReadValue: it starts true and is
    // set again after a '.', so no space is passed after a dot.
    bool suppressSpace = true;
    bool spaced = false;
    bool pending = false;
    // Calling Parse before Load, or after Reset, throws InvalidOperationException.
    if (!this.loaded)
    {
        throw new InvalidOperationException();
    }
    bool finished = false;
    while (!finished)
    {
        // pending is set after Unread and spaced after whitespace; both are cleared once ReadValue
        // reports true.
        if (this.reader.ReadValue(pending, suppressSpace ? false : spaced, ref text))
        {
            spaced = false;
            pending = false;
            suppressSpace = false;
        }
        // A byte of 0 ends the entry in every mode, the same as the end of input.
        byte ch = this.reader.ReadByte();
        // Only these delimiters drive the Mode switch; whitespace, quotes, '(' and '.' are handled
        // in the branches after it.
        if (ch == 0 || ch == ',' || ch == ':' || ch == ';' || ch == '<' || ch == '>' || ch == '@' || ch == '[' || ch == ']')
        {
            switch (mode)
            {
                // None: nothing delimiting has been seen yet for this entry.
                case Mode.None:
                    if (ch == 0)
                    {
                        displayName.b(ref text);
                        finished = true;
                    }
                    else if (ch == ',' || ch == ';')
                    {
                        if (ch == ';')
                        {
                            this.inGroup = false;
                            result = ParseResult.a;
                        }
                        // When text.a(0xEFFFFFFFu) is zero the separator is skipped after text.e()
                        // and the loop goes on; otherwise the text goes to displayName and the
                        // entry ends.
                        if (text.a(0xEFFFFFFFu) == 0)
                        {
                            text.e();
                        }
                        else
                        {
                            displayName.b(ref text);
                            finished = true;
                        }
                    }
                    else if (ch == ':')
                    {
                        // A ':' after text gives that text to displayName, marks the parser as
                        // inside a group and returns ParseResult.b at once, so the next call
                        // continues with inGroup set.
                        if (text.a(0xEFFFFFFFu) != 0)
                        {
                            displayName.b(ref text);
                            this.inGroup = true;
                            return ParseResult.b;
                        }
                    }
                    else if (ch == '<' || (ch == '[' && this.lenient))
                    {
                        displayName.b(ref text);
                        mode = Mode.Literal;
                    }
                    else if (ch == '>')
                    {
                        text.e();
                    }
                    else if (ch == '@')
                    {
                        // An '@' in None mode is written into text, and the text is handed to
                        // address before switching to Braced.
                        text.b();
                        this.reader.WriteLastChar(ref text);
                        address.b(ref text);
                        mode = Mode.Braced;
                    }
                    else
                    {
                        // Any other delimiter here is handed back with Unread, and pending tells
                        // the next ReadValue call to take it.
                        this.reader.Unread();
                        pending = true;
                    }
                    break;
                // Literal: inside '<' (or '[' when lenient), collecting the address.
                case Mode.Literal:
                    if (ch == 0)
                    {
                        address.b(ref text);
                        finished = true;
                    }
                    else if (ch == ',')
                    {
                        if (displayName.b() != 0 || text.b() != 0)
                        {
                            address.b(ref text);
                            finished = true;
                        }
                    }
                    else if (ch == ':')
                    {
                        text.e();
                    }
                    else if (ch == '<' || (ch == '[' && this.lenient))
                    {
                        if (text.b() != 0)
                        {
                            this.reader.Unread();
                            pending = true;
                        }
                    }
                    else if (ch == '>' || (ch == ']' && this.lenient))
                    {
                        address.b(ref text);
                        // Mode.Sequence is taken only if a display name or an address now exists;
                        // otherwise parsing drops back to None.
                        mode = (address.b() != 0 || displayName.b() != 0) ? Mode.Sequence : Mode.None;
                    }
                    else if (ch == '@')
                    {
                        // An '@' is handled by text.b(): when it is zero the mode becomes
                        // Bracketed; otherwise the '@' is written and the text handed to address,
                        // as in None mode.
                        if (text.b() == 0)
                        {
                            mode = Mode.Bracketed;
                        }
                        else
                        {
                            this.reader.WriteLastChar(ref text);
                            address.b(ref text);
                            mode = Mode.Braced;
                        }
                    }
                    else
                    {
                        this.reader.Unread();
                        pending = true;
                    }
                    break;
                // Braced: an address was started by '@' outside angle brackets.
                case Mode.Braced:
                    if (ch == 0 || ch == ',' || ch == ';')
                    {
                        if (ch == ';')
                        {
                            this.inGroup = false;
                        }
                        // At a separator the text is added to address; the entry ends only if
                        // something was collected or input ended, so an empty entry is skipped.
                        address.a(ref text);
                        if (address.b() != 0 || displayName.b() != 0 || ch == 0)
                        {
                            finished = true;
                        }
                    }
                    else if (ch == '<')
                    {
                        // A '<' after a bare address moves that address into displayName when none
                        // exists yet, and collection goes on inside the brackets.
                        if (displayName.b() == 0)
                        {
                            displayName.a(ref address);
                            mode = Mode.Literal;
                        }
                        else
                        {
                            this.reader.Unread();
                            pending = true;
                        }
                    }
                    else if (ch == '>' || (ch == ']' && this.lenient))
                    {
                        address.a(ref text);
                        mode = Mode.Sequence;
                    }
                    else if (ch == '[' && text.b() == 0)
                    {
                        // A '[' at an empty text is handed back and read by ParseCommentBody as
                        // one bracketed body, which becomes part of the address.
                        this.reader.Unread();
                        this.reader.ParseCommentBody(true, ref text);
                        address.a(ref text);
                        mode = Mode.Sequence;
                    }
                    else
                    {
                        this.reader.Unread();
                        pending = true;
                    }
                    break;
                // Bracketed: Literal mode met an '@' when text.b() was zero.
                case Mode.Bracketed:
                    if (ch == 0)
                    {
                        finished = true;
                    }
                    else if (ch == ',' || ch == ':')
                    {
                        text.e();
                        mode = Mode.Literal;
                    }
                    else if (ch == '>' || (ch == ']' && this.lenient))
                    {
                        text.e();
                        mode = Mode.Sequence;
                    }
                    else if (ch == '[')
                    {
                        // In Bracketed mode a '[' body is read into skipped, which Parse itself
                        // never reads again.
                        text.e();
                        this.reader.Unread();
                        this.reader.ParseCommentBody(false, ref skipped);
                    }
                    else
                    {
                        this.reader.Unread();
                        pending = true;
                    }
                    break;
                // Sequence: an address is complete; text.e() runs on every delimiter until a
                // separator or end of input.
                case Mode.Sequence:
                    text.e();
                    if (ch == 0 || ch == ',' || ch == ';')
                    {
                        if (ch == ';')
                        {
                            this.inGroup = false;
                        }
                        // A separator with nothing collected returns to None and keeps reading
                        // instead of returning an empty entry.
                        if (address.b() == 0 && displayName.b() == 0 && ch != 0)
                        {
                            mode = Mode.None;
                        }
                        else
                        {
                            finished = true;
                        }
                    }
                    break;
                default:
                    finished = true;
                    break;
            }
        }
        else if (ch == ' ' || ch == '\t' || ch == '\r' || ch == '\n')
        {
            // Whitespace is read into skipped, and spaced records it so that ReadValue can be told
            // a space came before the next value.
            this.reader.ReadUntilDelimiter(false, ref skipped);
            spaced = true;
        }
        else if (ch == '"')
        {
            // A quote is handed back and read by ReadEscaped; WriteTrailingSpace runs only when
            // text.b() is non-zero and suppressSpace is false.
            this.reader.Unread();
            if (text.b() != 0 && !suppressSpace)
            {
                this.reader.WriteTrailingSpace(ref text);
            }
            else
            {
                suppressSpace = false;
            }
            this.reader.ReadEscaped(true, ref text, true);
            spaced = true;
        }
        else if (ch == '(')
        {
            // comment.e() runs first when comment.b() is non-zero; with keepComments the comment
            // is copied into text as well.
            if (comment.b() != 0)
            {
                comment.e();
            }
            this.reader.Unread();
            if (this.keepComments)
            {
                this.reader.ReadUnquoted(true, ref comment, false);
                if (spaced)
                {
                    // A space separates the comment from text that came before it when whitespace
                    // preceded the '('.
                    text.a(new ByteSegment2(" "));
                }
                text.a(ref comment);
            }
            else
            {
                this.reader.ReadUnquoted(true, ref comment, true);
            }
            spaced = true;
        }
        else if (ch == '.')
        {
            // A '.' is written into text directly, and suppressSpace stops the space before the
            // next value.
            this.reader.WriteLastChar(ref text);
            suppressSpace = true;
        }
        else
        {
            // Other bytes are handed back and read as part of a value by the next ReadValue call.
            this.reader.Unread();
            pending = true;
        }
    }
    // When an address was found but no display name, the last collected comment becomes the
    // display name.
    if (displayName.b() == 0 && comment.b() != 0 && address.b() != 0)
    {
        displayName.b(ref comment);
    }
    // Even a separator-terminated call reports ParseResult.d if neither segment received anything.
    if (address.b() == 0 && displayName.b() == 0)
    {
        result = ParseResult.d;
    }
    return result;
  }

  /// <summary>
  /// Leaves the reader in place but clears loaded, so Parse throws until Load runs again; an open
  /// group is also forgotten.
  /// </summary>
  internal void Reset()
  {
    this.inGroup = false;
    this.loaded = false;
    return;
  }

  [System.Runtime.CompilerServices.SpecialName]
  internal bool IsLoaded()
  {
    return this.loaded;
  }

  /// <summary>
  /// Parse states for the part of an entry being collected; None is the start state of each call.
  /// </summary>
  private enum Mode
  {
    None = 0,
    Literal = 1,
    Braced = 2,
    Bracketed = 3,
    Sequence = 4
  }

  /// <summary>
  /// States of the character scanners: Empty to Quote belong to TryScan, Letter to End to
  /// ValidateAt, and Invalid ends either loop.
  /// </summary>
  private enum Kind
  {
    Empty = 0,
    Digit = 1,
    Colon = 2,
    Hash = 3,
    Slash = 4,
    Backslash = 5,
    Quote = 6,
    Letter = 7,
    Word = 8,
    Skipped = 9,
    Bracket = 10,
    Number = 11,
    Dot = 12,
    Identifier = 13,
    Prefix = 14,
    Separator = 15,
    Close = 16,
    Pattern = 17,
    Range = 18,
    Repeat = 19,
    Count = 20,
    Group = 21,
    Anchor = 22,
    End = 23,
    Invalid = 24
  }
}
