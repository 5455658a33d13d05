/*
 * Pulls readable text out of raw PDF page content streams by walking the bytes one at a time. Each
 * extractor keeps a 50-character sliding window of the bytes already seen. It switches into text
 * mode when IsOperator finds BT and out again at ET, tracks whether it is inside a ( ) or < >
 * string, and appends decoded characters, spaces and line breaks to one result string.
 * ExtractTextForFont reads the page's font dictionaries and hands the stream to one of the
 * decoders, which differ in how string bytes become characters. The decoders return a single space
 * for null or empty content and whenever their scanning loop throws, so any error discards the
 * partial text.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal class PdfTextExtractor
{
    /// <summary>
    /// Length of the sliding window that every extractor keeps over the most recent bytes.
    /// IsOperator reads its last four slots, and the Tf parsers need the '/' of the font name to
    /// still be inside it. Every method sizes its window from this shared static, so it must stay
    /// at least 4.
    /// </summary>
    private static int bufferSize = 50;

    /// <summary>
    /// Tests whether the window ends in one of the given operators framed by whitespace: the slot
    /// at bufferSize-4 and the last slot must each be a space, CR or LF. A two-character operator
    /// must fill slots bufferSize-3 and bufferSize-2, and a one-character operator is compared at
    /// bufferSize-3. For example, a window ending in " Tf\n" matches "Tf", while one ending in
    /// "xTf\n" or " Tfx" does not.
    /// </summary>
    private static bool IsOperator(string[] operators, Char[] buffer)
    {
        foreach (var item in operators)
        {
            if (item.Length > 1)
            {
                if ((((buffer[bufferSize - 3] == item[0] && buffer[bufferSize - 2] == item[1]) && (buffer[bufferSize - 1] == ' ' || buffer[bufferSize - 1] == '\r' || buffer[bufferSize - 1] == '\n')) && (buffer[bufferSize - 4] == ' ' || buffer[bufferSize - 4] == '\r' || buffer[bufferSize - 4] == '\n')))
                {
                    return true;
                }
            }
            else if (buffer[bufferSize - 3] == item[0])
            {
                if (((buffer[bufferSize - 1] == ' ' || buffer[bufferSize - 1] == '\r') || buffer[bufferSize - 1] == '\n') && ((buffer[bufferSize - 4] == ' ' || buffer[bufferSize - 4] == '\r') || buffer[bufferSize - 4] == '\n'))
                {
                    return true;
                }
            }
        }

        // No operator in the list matched, which is also the result for an empty list.
        return false;
    }

    /// <summary>
    /// Joins the text of every block between the given begin and end markers.
    /// </summary>
    private static string SectionText(string d, string begin, string end)
    {
        StringBuilder sb = new StringBuilder();
        int start = d.IndexOf(begin);
        while (start >= 0)
        {
            // The end marker is searched only after the begin marker, so an end marker appearing
            // earlier is ignored. A begin marker with no later end marker stops the loop, and its
            // text is dropped.
            int stop = d.IndexOf(end, start + begin.Length);
            if (stop < 0)
            {
                break;
            }
            // Only the text strictly between the markers is kept: for "beginbfchar <01> <0041>
            // endbfchar" this is " <01> <0041> ". Several blocks are concatenated with nothing
            // between them.
            sb.Append(d, start + begin.Length, stop - start - begin.Length);
            // The next block is searched after the end marker, so blocks never overlap; when no
            // begin marker occurs at all the result is empty.
            start = d.IndexOf(begin, stop + end.Length);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Returns every angle-bracket token of the text, in order.
    /// </summary>
    private static List<string> CollectTokens(string text)
    {
        List<string> tokens = new List<string>();
        int open = text.IndexOf('<');
        while (open >= 0)
        {
            // Each token runs from a '<' to the first '>' after it, so "<01> <0041>" yields "01"
            // and "0041", and "<<01>" yields "<01".
            int close = text.IndexOf('>', open);
            if (close < 0)
            {
                // An unclosed '<' ends the scan and is left out.
                break;
            }
            tokens.Add(text.Substring(open + 1, close - open - 1));
            // The next search starts at the '>' just used, so text between tokens is skipped.
            open = text.IndexOf('<', close);
        }
        return tokens;
    }

    /// <summary>
    /// Reads text from a PDF content stream by parsing its operators.
    /// Characters are decoded according to the subtype of the selected font.
    /// </summary>     
    internal static string ExtractTextByFontSubtype(Byte[] content, List<ContentEntry> fontReferences, List<PdfName> fontNames, ObjectResolver resolver)
    {
        // Result text, grown by concatenation as bytes are scanned.
        string @string = string.Empty;
        // Stays empty until a Tf selects a font whose Subtype is /Type0 or /TrueType. While it is
        // empty, string bytes produce no characters, and only the zero-byte rule below can add a
        // space.
        string fontSubtype = "";

        if (content == null || content.Length == 0)
        {
            // Null or empty content yields a single space rather than an empty string; this is the
            // same value returned on any failure.
            return " ";
        }

        // Any exception in the scan, for example from resolving a font, makes the whole call
        // return " " and discards text already collected.
        try
        {
            bool begintext = false;

            bool escaped = false;
            int withinBrackets = 0;

            // Filling the window with spaces lets IsOperator see a delimiter before a BT in the
            // very first bytes of the stream.
            char[] cb = new char[bufferSize];
            for (int i = 0; i < bufferSize; i++)
            {
                cb[i] = ' ';
            }

            //Reading text blocks
            for (int i = 0; i < content.Length; i++)
            {
                //Storing character in temp char
                char temp = (char)content[i];

                //Saving the font subtype if a font is selected
                if (IsOperator(new string[] { "Tf" }, cb))
                {
                    // cb has not yet received the current byte, so Tf is recognised one byte after
                    // its trailing delimiter. This check runs whether or not a BT is open, so a
                    // font selected outside a text object still sets fontSubtype.
                    int beginFs = 0;
                    int endFs = 0;

                    // beginFs ends on the last '/' that comes before the "Tf" at the end of the window.
                    // For "/F1 12 Tf" this gives fs = "F1 12 " and fontName = "F1".
                    for (int j = 0; j < cb.Length; j++)
                    {
                        if (cb[j] == (char)47)
                        {
                            beginFs = j;
                        }
                        else if (j == bufferSize - 2 && (char)cb[j] == (char)'f' && cb[j - 1] == (char)'T')
                        {
                            endFs = j;
                            break;
                        }
                    }

                    string fs = new string(cb).Substring(beginFs + 1, endFs - 1 - beginFs);

                    int starter = fs.IndexOf(' ');
                    string fontName = fs.Substring(0, starter);

                    // A name not found in fontNames leaves the previous fontSubtype in place.
                    // fontReferences must be parallel to fontNames, because the position found in
                    // one indexes the other.
                    if (fontNames.Contains(PdfName.a(fontName)))
                    {
                        PdfReference fontReference = fontReferences[fontNames.IndexOf(PdfName.a(fontName))] as PdfReference;

                        PdfDictionary fontDictionary = resolver.Resolve((ContentEntry)fontReference) as PdfDictionary;

                        fontDictionary.Get("BaseFont").ToString();
                        // Subtypes other than /Type0 and /TrueType do not reset fontSubtype, so
                        // text keeps the decoding of the last Type0 or TrueType font selected.
                        if (fontDictionary.Get("Subtype").ToString() == "/Type0")
                        {
                            fontSubtype = "Type0";
                        }
                        else if (fontDictionary.Get("Subtype").ToString() == "/TrueType")
                        {
                            fontSubtype = "TrueType";
                        }
                    }
                }

                //If text has been found
                if (begintext)
                {
                    //If the noparsing switch has not been tripped
                    if (withinBrackets == 0)
                    {
                        //TD movement operator means end a line  
                        if (IsOperator(new string[] { "TD" }, cb))
                        {
                            // Only uppercase TD adds a break here; lowercase Td adds nothing in
                            // this decoder.
                            @string = @string + Environment.NewLine;//new line
                        }
                        //A line starting with a negative number starts a new line
                        else if (content[i - 1] == 10 && temp == '-')
                        {
                            // The EndsWith check stops this rule from adding a second break after
                            // one already appended. content[i - 1] is always in range, because
                            // begintext only becomes true after a byte has been shifted in.
                            if (!@string.EndsWith(Environment.NewLine))
                            {
                                @string = @string + Environment.NewLine;
                            }
                        }
                        //Next line operators
                        else if (IsOperator(new string[] { "'", "T*", "\"" }, cb))
                        {
                            // The quote, T* and double-quote operators each add one break once the
                            // operator and its trailing delimiter are in the window.
                            @string = @string + Environment.NewLine;//new line
                        }
                        else if (IsOperator(new string[] { "Tj" }, cb))
                        {
                            @string = @string + string.Empty;
                        }
                    }

                    //Detect end of text
                    if (withinBrackets == 0 && IsOperator(new string[] { "ET" }, cb))
                    {
                        // ET counts only outside a string, so the letters ET inside text do not
                        // end the block. Each text object ends with one space that separates it
                        // from the next.
                        begintext = false;
                        @string = @string + " ";
                    }
                    //Start of a literal string ->(
                    else if (temp == '(' && withinBrackets == 0 && !escaped)
                    {
                        // An unescaped '(' opens a literal string. This decoder has no hex-string
                        // handling, so bytes between '<' and '>' are never emitted.
                        withinBrackets = 1;
                    }
                    //End of a literal string ->)
                    else if (temp == ')' && withinBrackets == 1 && !escaped)
                    {
                        // Only an unescaped ')' closes the string, so "\)" keeps it open. Balanced
                        // inner parentheses are not counted: the first unescaped ')' closes the
                        // string.
                        withinBrackets = 0;
                    }
                    //If within brackets: catch tj & convert                                          
                    else if (withinBrackets == 1)
                    {
                        //Backslash escapes the next character
                        if (temp == '\\' && !escaped)
                        {
                            // The backslash itself is never emitted, and the byte after it goes
                            // through the same mapping as any other byte, so "\n" in a string
                            // yields the letter n, not a line break.
                            escaped = true;
                        }
                        else
                        {
                            //TrueType
                            if (fontSubtype == "TrueType" && ((temp >= ' ' && temp <= '~') || (temp >= 128 && temp < 255)))
                            {
                                // TrueType text keeps printable ASCII (32 to 126) and bytes 128 to
                                // 254 unchanged. Control bytes, 127 and 255 fall to the zero-byte
                                // rule.
                                @string = @string + temp;
                            }
                            // Type0
                            else if (fontSubtype == "Type0" && ((temp >= 3 && temp <= 97) || (temp >= 99 && temp < 226)))
                            {
                                // Type0 text shifts bytes 3 to 97 and 99 to 225 up by 29, so byte
                                // 36 becomes character 65. Bytes 0 to 2, 98 and 226 or more are
                                // not shifted and fall to the zero-byte rule.
                                int t = temp;
                                t += 29;
                                char c = (char)t;
                                temp = c;

                                @string = @string + temp;
                            }
                            else
                            {
                                //If previous char is null 
                                if (cb[bufferSize - 1] == 0)
                                {
                                    // cb still ends with the previous byte here, so a space is
                                    // added when an unmapped byte follows a zero byte, such as the
                                    // second byte of the pair 0x00 0x00.
                                    @string = @string + " ";
                                }
                            }
                            // The escape is cleared after one byte, whether or not that byte
                            // produced output.
                            escaped = false;
                        }
                    }
                }

                // Shifts the window left by one and appends the current byte, so from here on
                // cb[bufferSize - 1] is the newest byte.
                for (int j = 0; j < bufferSize - 1; j++)
                {
                    cb[j] = cb[j + 1];
                }
                cb[bufferSize - 1] = temp;

                // BT is tested after the shift, so text mode starts with the byte that follows
                // BT's delimiter. A BT seen while already in text mode changes nothing.
                if (!begintext)
                {
                    if (IsOperator(new string[] { "BT" }, cb))
                        begintext = true;
                }
            }
            return @string;
        }
        catch
        {
            return " ";
        }
    }

    /// <summary>
    /// Reads text from a PDF content stream by parsing its operators.
    /// Handles literal strings and hex strings.
    /// </summary>     
    public static string ExtractPlainText(Byte[] content)
    {
        if (content == null || content.Length == 0)
        {
            return " ";
        }

        try
        {
            // Result text. Breaks are written as Environment.NewLine, while several checks below
            // look only for a trailing '\n'.
            string s = string.Empty;
            bool begintext = false;
            // textRestore, legibleText and fontRestore drive the repeated-line removal below.
            // textRestore is s as of the last line start, and fontRestore is the trimmed text
            // added during the previous line.
            string textRestore = null;
            string legibleText = null;
            string fontRestore = null;
            // Set at '(' when the byte after it is outside both 32..126 and 128..254, and cleared
            // at ')'. While it is set, string bytes are shifted up by 29.
            bool fontFlag = false;
            bool escaped = false;
            int withinBrackets = 0;
            // hexDecoder holds the first hex digit of a pair until oddEvenFlag shows that the
            // second digit has arrived.
            string hexDecoder = string.Empty;
            bool oddEvenFlag = false;
            // True while inside a '<' string that was accepted as shown text.
            bool fontLetter = false;
            // returnPositionX holds, as text, the last operand read before the previous qualifying
            // Tm.
            string returnPositionX = string.Empty;
            string returnPositionY = string.Empty;
            string interval = string.Empty;
            string returnPositionNotSame = string.Empty;
            char[] cb = new char[bufferSize];
            for (int i = 0; i < bufferSize; i++)
            {
                cb[i] = ' ';
            }
            // firstY holds the last operand of the previous TD or Td, and first marks that none
            // has been read yet; both operators share this state.
            float firstY = 0;
            bool first = true;
            // True inside a TJ array that starts at the beginning of a line. While it is set,
            // closing parentheses and ET add no spaces, so the pieces of the array join directly.
            bool parenthesesHasSpace = false;

            //Reading text blocks
            for (int i = 0; i < content.Length; i++)
            {
                //Storing character in temp char
                char temp = (char)content[i];

                //If text has been found
                if (begintext)
                {
                    
                    // A '[' right after a line feed and directly followed by '(' starts such an
                    // array. Reading content[i + 1] past the end throws, and the call returns " ".
                    if ((int)content[i] == 91 && (int)content[i + 1] == 40 && (int)content[i - 1] == 10)
                    {
                        parenthesesHasSpace = true;
                    }

                    // The flag clears at "] TJ" when the ']' follows a ')'.
                    if ((int)content[i] == 93 && (int)content[i - 1] == 41 && (int)content[i + 1] == 32 && (int)content[i + 2] == 84 && (int)content[i + 3] == 74)
                    {
                        parenthesesHasSpace = false;
                    }

                    //The ' operator moves to the next line
                    if ((int)content[i] == 39 && (int)content[i - 1] == 41)
                    {
                        // A quote right after ')' is the quote operator. It adds a break unless s
                        // already ends with '\n'.
                        if ((s.Length > 0) && s[s.Length - 1] != '\n')
                        {
                            s += Environment.NewLine;
                        }
                    }
                    else if ((int)content[i] == 84 && i + 1 < content.Length && (int)content[i + 1] == 68 && (int)content[i - 1] == 32)
                    {
                        // Reached on the 'T' of TD, before the operator enters the window. The
                        // space before 'T' is the newest slot, so the scan from cb.Length - 2
                        // reads the last operand backward up to the next space. Characters are
                        // collected in reverse and flipped back, so "0 -14 TD" gives "-14". If no
                        // space is found, pdfString stays empty, Convert.ToSingle throws, and the
                        // call returns " ".
                        string pdfString = string.Empty;
                        string tempString = string.Empty;

                        for (int t = cb.Length - 2; t >= 0; t--)
                        {
                            char q = cb[t];

                            if (q != ' ')
                            {
                                tempString = tempString + q;
                            }
                            else
                            {
                                for (int j = tempString.Length - 1; j >= 0; j--)
                                {
                                    pdfString = pdfString + tempString[j];
                                }

                                break;
                            }
                        }

                        // The first TD or Td only records its operand; later ones compare against
                        // it.
                        if (first)
                        {
                            firstY = Convert.ToSingle(pdfString);
                            first = false;
                        }
                        else
                        {
                            float secondY = Convert.ToSingle(pdfString);
                            float intervalContinue = firstY - secondY;

                            // A break is added when the operand differs from the previous one and
                            // is not zero. Thus -14 after 0 adds a break, while 0 after -14 and
                            // -14 after -14 add none.
                            if (intervalContinue != 0 && secondY != 0)
                            {
                                s = s + Environment.NewLine;
                            }

                            firstY = secondY;
                        }
                    }
                    else if ((int)content[i] == 84 && i + 1 < content.Length && (int)content[i + 1] == 100 && (int)content[i - 1] == 32)
                    {
                        // Td reads its operand with the same rule as TD and shares firstY with it,
                        // so a TD followed by a Td with a different nonzero operand also adds a
                        // break.
                        string pdfString = string.Empty;
                        string tempString = string.Empty;

                        for (int t = cb.Length - 2; t >= 0; t--)
                        {
                            char q = cb[t];

                            if (q != ' ')
                            {
                                tempString = tempString + q;
                            }
                            else
                            {

                                for (int j = tempString.Length - 1; j >= 0; j--)
                                {
                                    pdfString = pdfString + tempString[j];
                                }

                                break;
                            }
                        }

                        if (first)
                        {
                            firstY = Convert.ToSingle(pdfString);
                            first = false;
                        }
                        else
                        {
                            float secondY = Convert.ToSingle(pdfString);
                            float intervalContinue = firstY - secondY;

                            if (intervalContinue != 0 && secondY != 0)
                            {
                                s = s + Environment.NewLine;
                            }

                            firstY = secondY;
                        }

                    }
                    //Next line operators
                    else if (IsOperator(new string[] { "'", "T*", "\"" }, cb))
                    {
                        // Quote, T* and double-quote operators in the window each add a break.
                        s = s + Environment.NewLine;
                    }

                    //Tm operator: a smaller horizontal position starts a new line
                    else if ((int)content[i] == 84 && i + 1 < content.Length && (int)content[i + 1] == 109 && (int)content[i - 1] == 32)
                    {
                        // Only a Tm directly followed by CR or LF is used. The operand before Tm
                        // is read backward from i - 2 to the previous space, so "1 0 0 1 72 686
                        // Tm" gives "686".
                        if ((int)content[i + 2] == 10 || (int)content[i + 2] == 13)
                        {
                            string tempString = string.Empty;

                            for (int t = i - 2; (int)content[t] != 32; t--)
                            {
                                tempString = ((char)content[t]).ToString() + tempString;
                            }

                            returnPositionNotSame = tempString;

                            // Before the first such Tm the stored value becomes "0", which forces
                            // a break on that first Tm.
                            if (returnPositionX == "")
                            {
                                returnPositionX = "0";
                            }

                            // A break is added when the new operand is smaller than the stored
                            // one, as with 686 after 700, or when the stored one is "0". 700 after
                            // 686 adds no break.
                            if (Convert.ToSingle(returnPositionNotSame) < Convert.ToSingle(returnPositionX) || returnPositionX == "0")
                            {
                                s = s + Environment.NewLine;
                            }
                            if (interval != returnPositionY)
                            {
                                s = s + " ";
                            }
                            returnPositionY = interval;
                            // The operand is kept for comparison at the next Tm.
                            returnPositionX = returnPositionNotSame;
                        }
                    }

                    if (withinBrackets == 0)
                    {
                        // Outside strings, a Tm followed by a line feed removes one trailing space
                        // from s, if there is one.
                        if ((int)content[i] == 84 && i + 1 < content.Length && (int)content[i + 1] == 109 && (int)content[i + 2] == 10)
                        {
                            if ((s.Length > 0) && s[s.Length - 1] == ' ')
                            {
                                s = s.Remove(s.Length - 1, 1);
                            }
                        }
                        // While TD or Td is in the window, the line-start logic below is skipped.
                        if (!IsOperator(new string[] { "TD", "Td" }, cb))
                        {
                            // At the first byte of a line (previous byte a line feed), when s does
                            // not already end with a break, the text added since the last line
                            // start is compared with the text added during the line before. An
                            // identical repeat is cut from s.
                            if ((int)content[i - 1] == 10)
                            {
                                if (!s.EndsWith(Environment.NewLine))
                                {

                                    // At the first line start, textRestore becomes the current s,
                                    // so there is nothing to compare yet.
                                    if (textRestore == null)
                                    { textRestore = " "; }
                                    legibleText = s;
                                    if (textRestore == " ")
                                    { textRestore = legibleText; }

                                    if (textRestore.Length != legibleText.Length)
                                    {
                                        try
                                        {
                                            // The new text is trimmed of CR, then LF, then spaces,
                                            // in that order.
                                            string legibleTextNo = legibleText.Substring(textRestore.Length, legibleText.Length - textRestore.Length).Trim('\r').Trim('\n').Trim(' ');
                                            String Dif = legibleTextNo;
                                            if (Dif == fontRestore)
                                            {
                                                if (Dif.Length > 0)
                                                {
                                                    // Example: if the previous line added "Total" and s
                                                    // is now "Total Total ", Dif is "Total" and equals
                                                    // fontRestore, so s is cut by 5 + 1 characters back
                                                    // to "Total " and a break is appended. A Substring
                                                    // that would go out of range is swallowed by the
                                                    // empty catch, and s stays as it was.
                                                    s = s.Substring(0, s.Length - Dif.Length - 1);
                                                }
                                                if ((s.Length > 0) && s[s.Length - 1] != '\n')
                                                {
                                                    s += Environment.NewLine;
                                                }
                                                legibleText = s;
                                            }
                                            // The new text becomes the reference for the next line
                                            // start, whether or not it was removed.
                                            fontRestore = Dif;
                                        }
                                        catch (Exception) { }
                                    }
                                    textRestore = legibleText;
                                }
                            }
                            //Next line operators
                            else if (IsOperator(new string[] { "'", "T*", "\"" }, cb))
                            {
                                s = s + Environment.NewLine;
                            }

                            else if (IsOperator(new string[] { "Tj" }, cb))
                            {
                                s = s + string.Empty;
                            }
                        }
                    }

                    //Detect end of text
                    if (withinBrackets == 0 && IsOperator(new string[] { "ET" }, cb))
                    {
                        // ET ends text mode. A separating space is added unless the block is
                        // inside a line-start TJ array.
                        begintext = false;

                        //Add a  "space" to string
                        if (!parenthesesHasSpace)
                        {
                            s = s + " ";
                        }
                    }
                    //Start of a hex string shown by Tj or TJ -><
                    else if ((int)content[i] == 60 && withinBrackets == 0 && !escaped)
                    {
                        // A '<' is accepted as a hex string only when the three bytes after its
                        // matching '>' contain Tj or TJ, or when the last '[' before it lies after
                        // the last ']', that is, inside an open array. Any other '<' leaves
                        // withinBrackets at 0, and its bytes are not emitted.
                        fontLetter = false;

                        for (int rewind = i; rewind < content.Length - 1; rewind++)
                        {
                            char c = (char)content[rewind];
                            if (c == '>')
                            {
                                char[] h = new char[3];
                                // Array.Copy needs three bytes after the '>'; near the end of
                                // content it throws, and the call returns " ".
                                Array.Copy(content, rewind + 1, h, 0, 3);
                                string hh = new string(h);

                                // Array.LastIndexOf searches backward from i. When neither bracket
                                // occurs, both return -1, which counts as not inside an array.
                                if (hh.IndexOf("Tj") == -1 && hh.IndexOf("TJ") == -1 && Array.LastIndexOf(content, (byte)91, i) <= Array.LastIndexOf(content, (byte)93, i))
                                {
                                    break;
                                }
                                fontLetter = true;
                                withinBrackets = 1;

                                break;
                            }
                        }
                    }
                    //Start of a literal string ->(
                    else if ((int)content[i] == 40 && withinBrackets == 0 && !escaped)
                    {
                        // The scan below runs to the next ')' byte. If the byte right after '(' is
                        // below 32, is 127 or is 255, it turns on the shift by 29. A '(' with no
                        // later ')' runs the scan past the end, and the call returns " ".
                        withinBrackets = 1;

                        for (int rewind = i; (int)content[rewind] != 41; rewind++)
                        {
                            if (content[i + 1] < 32 || content[i + 1] > 126)
                            {
                                if (content[i + 1] < 128 || content[i + 1] >= 255)
                                {
                                    fontFlag = true;
                                }
                            }
                        }
                    }
                    //End of a literal string ->)
                    else if ((int)content[i] == 41 && withinBrackets == 1 && !escaped)
                    {
                        withinBrackets = 0;

                        // The net effect of these lines is that fontFlag is false after every
                        // closing ')', so the shift applies only inside the string that set it.
                        int bDone = 1;
                        fontFlag = (bDone == 0)?false:true;

                        if (bDone != 0)
                        {
                            fontFlag = false;
                        }

                        // Each closing ')' adds a space, except inside a line-start TJ array,
                        // where the fragments join directly.
                        if (!parenthesesHasSpace)
                        {
                            s = s + " ";
                        }
                    }
                    //End of a hex string ->>
                    else if ((int)content[i] == 62 && withinBrackets == 1 && !escaped && fontLetter != false)
                    {

                        // A '>' ends the string only when fontLetter is set, so a '>' inside a
                        // literal string stays text.
                        withinBrackets = 0;
                        fontLetter = false;
                    }

                    //If within brackets: catch tj & convert 
                    else if (withinBrackets == 1)
                    {
                        //Backslash escapes the next character
                        if ((int)content[i] == 92 && !escaped)
                        {
                            // A backslash sets escaped and is not emitted. The next byte is
                            // handled like any other byte, so "\)" yields ')' and keeps the string
                            // open.
                            escaped = true;
                        }
                        else
                        {
                            //Where char will be between 0 and 254   
                            if (((int)content[i] >= 32 && ((int)content[i] <= 126)) || ((int)content[i] >= 128 && ((int)content[i] < 255)))
                            {
                                if (fontLetter)
                                {
                                    // Every two hex digits form one code. For <0041>, the pair
                                    // "00" gives 0, which is dropped, and "41" gives 65. A non-hex
                                    // byte such as a space inside the hex string makes
                                    // Convert.ToUInt64 throw, and the call returns " ".
                                    if (oddEvenFlag)
                                    {
                                        hexDecoder += (char)content[i];
                                        int ihx = Convert.ToChar(Convert.ToUInt64(hexDecoder.ToString(), 16));
                                        if (ihx != 0)
                                            s = s + ((char)ihx).ToString();

                                        oddEvenFlag = false;
                                        hexDecoder = string.Empty;
                                    }
                                    else
                                    {
                                        hexDecoder += (char)content[i];
                                        oddEvenFlag = true;
                                    }
                                }
                                else
                                {
                                    if (fontFlag)
                                    {
                                        // With fontFlag set, byte 36 becomes character 65.
                                        s = s + ((char)((int)content[i] + 29)).ToString();
                                    }
                                    else
                                    {
                                        s = s + ((char)content[i]).ToString();
                                    }
                                }
                            }
                            else
                            {
                                // Bytes outside 32..126 and 128..254 are emitted the same way in
                                // literal strings. Inside a hex string they are also emitted
                                // directly instead of joining a digit pair.
                                if (fontFlag)
                                {
                                    s = s + ((char)((int)content[i] + 29)).ToString();
                                }
                                else
                                {
                                    s = s + ((char)content[i]).ToString();
                                }
                            }

                            escaped = false;
                        }
                    }
                }

                for (int j = 0; j < bufferSize - 1; j++)
                {
                    cb[j] = cb[j + 1];
                }
                cb[bufferSize - 1] = temp;

                if (!begintext)
                {
                    if (IsOperator(new string[] { "BT" }, cb))
                        begintext = true;
                }
            }
            return s;
        }
        catch
        {
            return " ";
        }
    }

    /// <summary>
    /// Reads text from a PDF content stream by parsing its operators.
    /// Decodes hex strings.
    /// </summary>
    internal static string ExtractHexText(Byte[] content, Boolean flag)
    {
        if (content == null || content.Length == 0)
        {
            return " ";
        }

        try
        {
            // Only < > strings produce characters here. Bytes of ( ) strings are never emitted.
            string s = string.Empty;

            bool begintext = false;

            // Same repeated-line state as in ExtractPlainText.
            string textRestore = null;

            string legibleText = null;

            string fontRestore = null;

            bool escaped = false;
            int withinBrackets = 0;

            char[] cb = new char[bufferSize];

            for (int i = 0; i < bufferSize; i++)
            {
                cb[i] = ' ';
            }

            // Here fontLetter marks that one hex digit of a pair is waiting in hexDecoder.
            bool fontLetter = false;
            string hexDecoder = string.Empty;

            // firstY and first track the last TD or Td operand, as in ExtractPlainText.
            float firstY = 0;
            bool first = true;

            //Reading text blocks
            for (int i = 0; i < content.Length; i++)
            {
                //Storing character in temp char
                char temp = (char)content[i];

                //If text has been found
                if (begintext)
                {
                    // A quote right after ')' adds a break unless s already ends with '\n'.
                    if (content[i] == 39 && content[i - 1] == 41)
                    {
                        //'
                        if ((s.Length > 0) && s[s.Length - 1] != '\n')
                        {
                            s += Environment.NewLine;
                        }
                    }
                    else if (content[i] == 84 && i + 1 < content.Length && content[i + 1] == 68 && content[i - 1] == 32)
                    {
                        //TD
                        string pdfString = string.Empty;
                        // The last operand, read backward from the slot before the newest one, is
                        // compared with the previous TD or Td operand, and a change to a nonzero
                        // value adds a break. An operand with no space before it in the window
                        // leaves pdfString empty, and the conversion throws.
                        string tempString = string.Empty;

                        for (int t = cb.Length - 2; t >= 0; t--)
                        {
                            char q = cb[t];

                            if (q != ' ')
                            {
                                tempString = tempString + q;
                            }
                            else
                            {

                                for (int j = tempString.Length - 1; j >= 0; j--)
                                {
                                    pdfString = pdfString + tempString[j];
                                }

                                break;
                            }
                        }

                        if (first)
                        {
                            firstY = Convert.ToSingle(pdfString);
                            first = false;
                        }
                        else
                        {
                            float secondY = Convert.ToSingle(pdfString);
                            float intervalContinue = firstY - secondY;

                            if (intervalContinue != 0 && secondY != 0)
                            {
                                s = s + Environment.NewLine;
                            }

                            firstY = secondY;
                        }
                    }
                    else if (content[i] == 84 && i + 1 < content.Length && content[i + 1] == 100 && content[i - 1] == 32)
                    {
                        //Td
                        string pdfString = string.Empty;
                        // Td uses the same operand rule as TD and shares firstY with it.
                        string tempString = string.Empty;

                        for (int t = cb.Length - 2; t >= 0; t--)
                        {
                            char q = cb[t];

                            if (q != ' ')
                            {
                                tempString = tempString + q;
                            }
                            else
                            {
                                for (int j = tempString.Length - 1; j >= 0; j--)
                                {
                                    pdfString = pdfString + tempString[j];
                                }

                                break;
                            }
                        }

                        if (first)
                        {
                            firstY = Convert.ToSingle(pdfString);
                            first = false;
                        }
                        else
                        {
                            float secondY = Convert.ToSingle(pdfString);
                            float intervalContinue = firstY - secondY;

                            if (intervalContinue != 0 && secondY != 0)
                            {
                                s = s + Environment.NewLine;
                            }

                            firstY = secondY;
                        }

                    }
                    //Next line operators
                    else if (IsOperator(new string[] { "'", "T*", "\"" }, cb))
                    {
                        s = s + Environment.NewLine;
                    }

                    //Tm operator at the end of a line
                    else if (content[i] == 84 && i + 1 < content.Length && content[i + 1] == 109 && content[i - 1] == 32 && content[i + 2] == 10)
                    {
                        // Unlike ExtractPlainText, every Tm preceded by a space and followed by a
                        // line feed adds a break, without comparing positions.
                        s = s + Environment.NewLine;
                    }

                    if (withinBrackets == 0)
                    {
                        // Outside strings, a Tm followed by a line feed also removes one trailing
                        // space if s ends with one.
                        if (content[i] == 84 && i + 1 < content.Length && content[i + 1] == 109 && content[i + 2] == 10)
                        {
                            if ((s.Length > 0) && s[s.Length - 1] == ' ')
                            {
                                s = s.Remove(s.Length - 1, 1);
                            }
                        }
                        // The line-start comparison works as in ExtractPlainText: the same trimmed
                        // text added on two consecutive lines is cut back, and a break takes its
                        // place.
                        if (!IsOperator(new string[] { "TD", "Td" }, cb))
                        {
                            if (content[i - 1] == 10)
                            {
                                if (!s.EndsWith(Environment.NewLine))
                                {

                                    if (textRestore == null)
                                    { textRestore = " "; }
                                    legibleText = s;

                                    if (textRestore == " ")
                                    { textRestore = legibleText; }

                                    if (textRestore.Length != legibleText.Length)
                                    {
                                        try
                                        {
                                            string legibleTextNo = legibleText.Substring(textRestore.Length, legibleText.Length - textRestore.Length).Trim('\r').Trim('\n').Trim(' ');
                                            String Dif = legibleTextNo;
                                            if (Dif == fontRestore)
                                            {
                                                if (Dif.Length > 0)
                                                {
                                                    s = s.Substring(0, s.Length - Dif.Length - 1);
                                                }
                                                if ((s.Length > 0) && s[s.Length - 1] != '\n')
                                                {
                                                    s += Environment.NewLine;
                                                }
                                                legibleText = s;
                                            }
                                            fontRestore = Dif;
                                        }
                                        catch (Exception) { }
                                    }
                                    textRestore = legibleText;

                                }
                            }
                            //Next line operators
                            else if (IsOperator(new string[] { "'", "T*", "\"" }, cb))
                            {
                                s = s + Environment.NewLine;
                            }

                            else if (IsOperator(new string[] { "Tj" }, cb))
                            {
                                s = s + string.Empty;
                            }
                        }
                    }

                    //Detect end of text
                    if (withinBrackets == 0 && IsOperator(new string[] { "ET" }, cb))
                    {
                        // ET ends text mode and always appends a space here.
                        begintext = false;
                        //Add a  "space" to string
                        s = s + " ";
                    }
                    //Start of a hex string -><
                    else if (temp == '<' && withinBrackets == 0 && !escaped)
                    {
                        // Any unescaped '<' outside a string opens a hex string. A '(' is not
                        // special here, so literal string bytes are skipped.
                        withinBrackets = 1;
                    }
                    //End of a hex string ->>
                    else if (temp == '>' && withinBrackets == 1 && !escaped)
                    {
                        // Each '>' closes the string and adds a space, so consecutive hex strings
                        // come out space-separated.
                        withinBrackets = 0;
                        //Add a  "space" to string
                        s = s + " ";
                    }

                    //If within brackets: catch tj & convert                                          
                    else if (withinBrackets == 1)
                    {
                        //Backslash escapes the next character
                        if (temp == '\\' && !escaped)
                        {
                            escaped = true;
                        }
                        else
                        {
                            //Where char will be between 0 and 254                  
                            if (((temp >= ' ') && (temp <= '~')) || ((temp >= 128) && (temp < 255)))
                            {
                                // Digits pair up as they arrive. For <0041>, the pair "00" yields
                                // character 0, which is appended here, and "41" yields 65. An odd
                                // digit count leaves one digit waiting, which pairs with the first
                                // digit of the next hex string. A non-hex byte in the string
                                // throws, and the call returns " ".
                                if (fontLetter == true)
                                {
                                    hexDecoder = hexDecoder + temp.ToString();
                                    s += (Convert.ToChar(Convert.ToUInt64(hexDecoder.ToString(), 16))).ToString();
                                    fontLetter = false;
                                    hexDecoder = string.Empty;
                                }
                                else
                                {
                                    hexDecoder = hexDecoder + temp.ToString();
                                    fontLetter = true;
                                }
                            }

                            // Bytes outside 32..126 and 128..254, such as line feeds inside the
                            // string, are skipped without breaking the digit pairing.
                            escaped = false;
                        }
                    }
                }

                for (int j = 0; j < bufferSize - 1; j++)
                {
                    cb[j] = cb[j + 1];
                }
                cb[bufferSize - 1] = temp;

                if (!begintext)
                {
                    if (IsOperator(new string[] { "BT" }, cb))
                        begintext = true;
                }
            }
            return s;
        }
        catch
        {
            return " ";
        }
    }

    /// <summary>
    /// Reads text from a PDF content stream, choosing the decoding by the fonts of the page
    /// </summary>
    public static string ExtractTextForFont(byte[] content, Page page, List<PdfName> fontNames, List<ContentEntry> fontReferences)
    {
        // Without font names there is nothing to choose from, and null, not " ", is returned.
        if (fontNames == null)
        {
            return null;
        }
        // A non-null page that is not a LoadedPage is taken as a HostContext, whose owner document
        // supplies the resolver. A null page keeps the newly created ObjectResolver.
        ObjectResolver resolver = new ObjectResolver();
        if (page is LoadedPage) resolver = (page as LoadedPage).GetDocument().Resolver(); else if (page != null) resolver = (page as HostContext).GetOwnerDocument().Resolver();

        // fontNames and fontReferences are read as parallel lists by index. Entries that are not
        // PdfReference are skipped, and the first one that is a PdfReference returns from inside
        // the loop in every branch, so that font alone decides the decoder.
        for (int i = 0; i < fontNames.Count; i++)
        {
            if (fontReferences[i] is PdfReference)
            {
                PdfReference fontReference = fontReferences[i] as PdfReference;
                PdfDictionary fontDictionary = resolver.Resolve((ContentEntry)fontReference) as PdfDictionary;
                string baseFont = fontDictionary.Get("BaseFont").ToString();

                // A /Type0 subtype goes to the subtype decoder, which then looks up fonts again at
                // each Tf in the stream.
                if (fontDictionary.Get("Subtype").ToString() == "/Type0")
                {
                    return ExtractTextByFontSubtype(content, fontReferences, fontNames, resolver);                    
                }

                // A font without a ToUnicode entry, or with one of these fourteen base font names,
                // is read as plain text whatever its encoding.
                if (!fontDictionary.ContainsKey("ToUnicode") || baseFont == "/Times-Roman" || baseFont == "/Times-Bold" || baseFont == "/Times-Italic" || baseFont == "/Times-BoldItalic"
                                       || baseFont == "/Helvetica" || baseFont == "/Helvetica-Bold" || baseFont == "/Helvetica-Oblique" || baseFont == "/Helvetica-BoldOblique"
                                       || baseFont == "/Courier" || baseFont == "/Courier-Bold" || baseFont == "/Courier-Oblique" || baseFont == "/Courier-BoldOblique"
                                       || baseFont == "/Symbol" || baseFont == "/ZapfDingbats")
                {
                    return ExtractPlainText(content);
                }
                // From here on the font has a ToUnicode entry and is none of the listed base
                // fonts.
                if (fontDictionary.ContainsKey("Encoding"))
                {
                    PdfReference encodingReference = fontDictionary.Get("Encoding") as PdfReference;

                    if (PdfReference.a(encodingReference, null))
                    {
                        return ExtractUnicodeMappedText(content, page, fontNames, fontReferences);
                    }
                    else if (fontDictionary.Get("Encoding").ToString() == "/WinAnsiEncoding")
                    {
                        // A named /WinAnsiEncoding also uses the plain decoder. Any other Encoding
                        // value not taken by the branch above goes to ExtractRawText.
                        return ExtractPlainText(content);
                    }
                    else
                    {
                        return ExtractRawText(content);
                    }
                }
                else
                {
                    if (fontDictionary.ContainsKey("ToUnicode"))
                    {
                        // With no Encoding entry, ToUnicode is always present at this point, so
                        // this branch always returns.
                        return ExtractUnicodeMappedText(content, page, fontNames, fontReferences);
                    }
                }
            }
        }
        // Reached when fontNames is empty or none of the references is a PdfReference.
        return null;
    }

    /// <summary>
    /// Decodes strings through each font's ToUnicode CMap. It first builds two tables per font
    /// position, then scans the content, follows Tf to pick the current font, and maps each string
    /// code through that font's tables. Bytes in 32..126 and 128..254 go through the triple map,
    /// and other bytes through the flat token table. It returns " " for null font names, empty
    /// content, or an exception during the scan; errors while reading the font dictionaries are not
    /// caught here.
    /// </summary>
    internal static string ExtractUnicodeMappedText(byte[] content, Page page, List<PdfName> fontNames, List<ContentEntry> fontReferences)
    {
        if (fontNames != null)
        {
            //Read font map table for this pdf
            List<PdfArray> diff_tables = new List<PdfArray>();
            // Both lists get one entry per font, in fontNames order, so indexForNumb below can
            // index them directly.
            List<List<string>> tounicode_tables = new List<List<string>>();
            List<List<string>> tounicode_maps = new List<List<string>>();

            ObjectResolver resolver = null;
            if (page is LoadedPage) resolver = (page as LoadedPage).GetDocument().Resolver(); else if (page != null) resolver = (page as HostContext).GetOwnerDocument().Resolver();

            for (int i = 0; i < fontNames.Count; i++)
            {
                PdfReference fontReference = fontReferences[i] as PdfReference;
                PdfDictionary fontDictionary = resolver.Resolve((ContentEntry)fontReference) as PdfDictionary;
                PdfReference encodingReference = fontDictionary.Get("Encoding") as PdfReference;
                if (PdfReference.a(encodingReference, null))
                {
                    PdfDictionary encodingDictionary = resolver.Resolve((ContentEntry)encodingReference) as PdfDictionary;
                    PdfArray differences = encodingDictionary.Get("Differences") as PdfArray;
                    diff_tables.Add(differences);
                }

                PdfReference toUnicodeReference = fontDictionary.Get("ToUnicode") as PdfReference;
                if (PdfReference.a(toUnicodeReference, null))
                {
                    ContentStream toUnicodeStream = resolver.Resolve((ContentEntry)toUnicodeReference) as ContentStream;
                    // The stream is decoded before its bytes are read, and those bytes are then
                    // treated as UTF-8 text to find the CMap sections.
                    toUnicodeStream.Decode();
                    byte[] b = toUnicodeStream.GetData();

                    string d = Encoding.UTF8.GetString(b, 0, b.Length);
                    int index1 = d.IndexOf("beginbfchar");
                    int index2 = d.IndexOf("endbfchar");

                    //if there is a range too, take their mapping instead
                    int range1 = d.IndexOf("beginbfrange");
                    int range2 = d.IndexOf("endbfrange");
                    // When "beginbfrange" occurs anywhere after the first character of the CMap,
                    // the flat table is built from the bfrange sections instead of the bfchar
                    // sections.
                    if (range1 > 0)
                    {
                        index1 = range1;
                        index2 = range2;
                    }

                    // The text of every block of the chosen section is joined. Only the <...>
                    // tokens are read from it.
                    string letters = range1 > 0 ? SectionText(d, "beginbfrange", "endbfrange") : SectionText(d, "beginbfchar", "endbfchar");
                    List<string> mytounicodetabe = new List<string>();

                    var text = letters;
                    int test1 = 0;
                    int test2 = 0;
                    string test3 = null;
                    // Repeatedly takes the text between the first '<' and the first '>' of what
                    // remains, then drops everything up to that '>'. For " <01> <0041> " the table
                    // becomes "01", "0041".
                    while (test1 >= 0)
                    {
                        test1 = text.IndexOf('<');
                        test2 = text.IndexOf('>');

                        if (test1 >= 0 && test2 >= 0)
                        {
                            test3 = text.Substring(test1 + 1, test2 - 1 - test1);
                            mytounicodetabe.Add(test3);
                            text = text.Substring(test2 + 1, text.Length - 1 - test2);
                        }
                        else
                        {
                            break;
                        }
                    }
                    // The tables are indexed by font position. A font without a ToUnicode stream
                    // gets empty tables.
                    tounicode_tables.Add(mytounicodetabe);

                    // The lookup map holds triples of first code, last code and first destination.
                    // Every bfchar entry becomes a triple with equal codes, followed by every
                    // bfrange triple.
                    List<string> mytounicodemap = new List<string>();
                    List<string> charTokens = CollectTokens(SectionText(d, "beginbfchar", "endbfchar"));
                    // bfchar tokens come in source and destination pairs, and a trailing odd token
                    // is ignored. The pair <01> <0041> becomes the triple 01, 01, 0041.
                    for (int k = 0; k + 1 < charTokens.Count; k += 2)
                    {
                        mytounicodemap.Add(charTokens[k]);
                        mytounicodemap.Add(charTokens[k]);
                        mytounicodemap.Add(charTokens[k + 1]);
                    }
                    // bfrange tokens are appended unchanged and read in threes, which lines up
                    // only when each bfrange entry has exactly three tokens.
                    mytounicodemap.AddRange(CollectTokens(SectionText(d, "beginbfrange", "endbfrange")));
                    tounicode_maps.Add(mytounicodemap);
                }
                else
                {
                    // A font without ToUnicode gets empty tables, which map nothing.
                    tounicode_tables.Add(new List<string>());
                    tounicode_maps.Add(new List<string>());
                }
            }

            //parsing text
            if (content == null || content.Length == 0)
            {
                return " ";
            }

            string s = string.Empty;

            try
            {
                bool begintext = false;

                bool escaped = false;
                int withinBrackets = 0;

                char[] cb = new char[bufferSize];
                for (int j = 0; j < bufferSize; j++)
                {
                    cb[j] = ' ';
                }

                // Set at the first '(' of the stream and never cleared. After one literal string,
                // '<' no longer opens hex strings, and TD and Td add spaces for the rest of the
                // stream.
                bool literalText = false;
                // Name selected by the last Tf. It stays null until a Tf appears, which makes the
                // lookup below fall back to font position 0.
                string fontSelect = null;
                // Holds one pending hex digit, reset at the end of each hex string.
                string dec = string.Empty;

                // fontTables collects every font name selected by Tf, and fontArrange collects
                // each change of font seen in string data.
                List<string> fontTables = new List<string>();
                List<string> fontArrange = new List<string>();

                //Reading text blocks
                for (int j = 0; j < content.Length; j++)
                {
                    //Storing character in temp char
                    char temp = (char)content[j];

                    //Escaped line breaks
                    if (temp == '\\')
                    {
                        // Backslash-n and backslash-r become a line feed and a carriage return
                        // anywhere in the stream, and j skips the letter, so the window sees the
                        // control byte. A backslash as the last byte reads past the end, and the
                        // call returns " ".
                        if (content[j + 1] == (char)110)
                        {
                            temp = (char)10;
                            j++;
                        }
                        else if (content[j + 1] == (char)114)
                        {
                            temp = (char)13;
                            j++;
                        }
                    }

                    //If text has been found
                    if (begintext)
                    {
                        //If the noparsing switch has not been tripped
                        if (withinBrackets == 0)
                        {
                            //Td movement operator separates words
                            if (IsOperator(new string[] { "TD", "Td" }, cb))
                            {
                                // Once a literal string has been seen, TD and Td separate words
                                // with a space.
                                if (literalText)
                                { s = s + " "; }
                            }
                            else if (IsOperator(new string[] { "Tf" }, cb))
                            {
                                // Same window parse as in ExtractTextByFontSubtype: the name runs
                                // from the last '/' in the window to the first space after it.
                                int beginFs = 0;
                                int endFs = 0;

                                for (int o = 0; o < cb.Length; o++)
                                {
                                    if (cb[o] == (char)47)
                                    {
                                        beginFs = o;
                                    }
                                    else if (o == bufferSize - 2 && (char)cb[o] == (char)'f' && cb[o - 1] == (char)'T')
                                    {
                                        endFs = o;
                                        break;
                                    }
                                }

                                string fs = new string(cb).Substring(beginFs + 1, endFs - 1 - beginFs);

                                int starter = fs.IndexOf(' ');
                                fontSelect = fs.Substring(0, starter);

                                fontTables.Add(fontSelect);
                            }
                            else if (content[j - 1] != 10)
                            {
                                //Next line operators
                                if (IsOperator(new string[] { "'", "T*", "\"" }, cb))
                                {
                                    // Break operators count only when the previous byte is not a
                                    // line feed.
                                    s = s + Environment.NewLine;
                                }

                                else if (IsOperator(new string[] { "T*" }, cb))
                                {
                                    s = s + Environment.NewLine;
                                }
                            }

                        }

                        //Detect end of text
                        if (withinBrackets == 0 && IsOperator(new string[] { "ET" }, cb))
                        {
                            // ET ends text mode with one space.
                            begintext = false;
                            s = s + " ";
                        }
                        //Start of a literal string ->(
                        else if (temp == '(' && withinBrackets == 0 && !escaped)
                        {
                            withinBrackets = 1;
                            literalText = true;
                        }
                        //Start of a hex string -><
                        else if (temp == '<' && withinBrackets == 0 && !escaped)
                        {
                            // Hex strings open only while no literal string has been seen.
                            if (!literalText)
                            {
                                withinBrackets = 1;
                            }
                        }
                        //End of a literal string ->)
                        else if (temp == ')' && withinBrackets == 1 && !escaped)
                        {
                            withinBrackets = 0;
                        }
                        //End of a hex string ->>
                        else if (temp == '>' && withinBrackets == 1 && !escaped)
                        {
                            // Closing a hex string drops any lone pending digit, so an odd digit
                            // count does not carry into the next string.
                            if (!literalText)
                            {
                                withinBrackets = 0;
                                dec = string.Empty;
                            }
                        }

                        //If within brackets: catch tj & convert                                          
                        else if (withinBrackets == 1)
                        {
                            //Backslash escapes the next character
                            if (temp == '\\' && !escaped)
                            {
                                escaped = true;
                            }
                            else
                            {
                                //Where char will be between 0 and 254                                    
                                if (((temp >= ' ') && (temp <= '~')) || ((temp >= 128) && (temp < 255)))
                                {
                                    // The font is found by comparing "/" plus the selected name
                                    // with the ToString of each fontNames entry. With no match,
                                    // indexForNumb stays 0 and the first font's tables are used.
                                    string numbCount = "/" + fontSelect;

                                    string cmpTest = null;

                                    // fontArrange records the font only when it differs from the
                                    // last one recorded.
                                    if (fontArrange.Count >= 1)
                                    {
                                        string fontCompare = fontArrange[fontArrange.Count - 1].ToString();


                                        if ((fontCompare != numbCount))
                                        {
                                            fontArrange.Add(numbCount);
                                        }

                                    }
                                    else
                                    {

                                        fontArrange.Add(numbCount);
                                    }
                                    int indexForNumb = 0;
                                    for (int fontLocator = 0; fontLocator < fontNames.Count; fontLocator++)
                                    {

                                        cmpTest = fontNames[fontLocator].ToString();

                                        if ((numbCount.Equals(cmpTest)))
                                        {
                                            indexForNumb = fontLocator;
                                            break;
                                        }
                                    }



                                    // The table is rebuilt for every character. Each triple gives
                                    // a first code, a last code and the destination of the first
                                    // code. For example, ["01","01","0041"] maps 1 to 'A'.
                                    List<string> mya = tounicode_maps[indexForNumb];
                                    // The arrays get one slot per token, but only the first Count
                                    // / 3 slots are filled; the rest stay 0 and can match only
                                    // code 0.
                                    char[] firstCharM = new char[mya.Count];
                                    char[] secondCharM = new char[mya.Count];
                                    char[] lastCharM = new char[mya.Count];

                                    int firstH = 0;
                                    int secondH = 0;

                                    // Each token is parsed as base 16 and narrowed to a char, so
                                    // "0041" becomes character 65. A token that is not hex throws
                                    // and ends the call with " ".
                                    for (; firstH + 2 < mya.Count; firstH += 3)
                                    {
                                        firstCharM[secondH] = (char)Convert.ToInt32(Convert.ToUInt64(mya[firstH].ToString(), 16).ToString());
                                        lastCharM[secondH] = (char)Convert.ToInt32(Convert.ToUInt64(mya[firstH + 1].ToString(), 16).ToString());
                                        secondH++;
                                    }

                                    int secondS = 0;
                                    for (int firstS = 2; firstS < mya.Count; firstS += 3)
                                    {
                                        secondCharM[secondS] = (char)Convert.ToInt32(Convert.ToUInt64(mya[firstS].ToString(), 16).ToString());
                                        secondS++;
                                    }
                                    // In a hex string, the first digit waits in dec and the second
                                    // completes a one-byte code. A four-digit code such as <0021>
                                    // is read as the two codes 00 and 21.
                                    if(dec.Length == 0)
                                    {
                                        dec = dec + temp.ToString();
                                    }
                                    else if(dec.Length == 1 && !literalText)
                                    { 
                                        dec = dec + temp.ToString();
                                        // Example: with the triple 20, 22, 0041 and the hex string
                                        // <21>, the code is 33, which lies in 32..34, so the
                                        // output is 65 + 33 - 32 = 66. A code outside every range
                                        // produces nothing.
                                        char bIa = (char)Convert.ToInt32(Convert.ToUInt64(dec, 16).ToString());
                                        temp = bIa;

                                        dec = string.Empty;
                                        for (int subA = 0; subA < firstCharM.Length; subA++)
                                        {
                                            if (temp >= firstCharM[subA] && temp <= lastCharM[subA])
                                            {
                                                temp = (char)(secondCharM[subA] + temp - firstCharM[subA]);

                                                // A mapped result of 0 ends the lookup without
                                                // output.
                                                if (temp == 0) { break; }

                                                s += (temp).ToString();
                                                break;
                                            }
                                        }
                                    }

                                    if (literalText)
                                    {

                                        // In a literal string the byte itself is the code. It is
                                        // looked up in the same ranges without a zero check, and
                                        // the first matching range wins.
                                        for (int b = 0; b < firstCharM.Length; b++)
                                        {
                                            if (temp >= firstCharM[b] && temp <= lastCharM[b])
                                            {
                                                temp = (char)(secondCharM[b] + temp - firstCharM[b]);
                                                s += temp.ToString();
                                                break;
                                            }
                                        }
                                    }
                                }

                                else
                                {
                                    // Bytes outside 32..126 and 128..254 are looked up in the
                                    // current font's flat token table instead of the triple map.
                                    string qq = null;
                                    string reassortF = "/" + fontSelect;

                                    if (fontArrange.Count >= 1)
                                    {
                                        string fontCompare = fontArrange[fontArrange.Count - 1].ToString();
                                        if (reassortF != fontCompare)
                                        {
                                            fontArrange.Add(reassortF);
                                        }

                                    }
                                    else
                                    {
                                        fontArrange.Add(reassortF);
                                    }

                                    int indexForNumb = 0;
                                    for (int fontLocator = 0; fontLocator < fontNames.Count; fontLocator++)
                                    {

                                        qq = fontNames[fontLocator].ToString();

                                        if ((reassortF.Equals(qq)))
                                        {
                                            indexForNumb = fontLocator;
                                            break;
                                        }
                                    }
                                    List<string> myb = tounicode_tables[indexForNumb];
                                    char[] firstCharN = new char[myb.Count];
                                    char[] secondCharN = new char[myb.Count];

                                    int firstH = 0;
                                    int secondH = 0;
                                    //Get first table
                                    for (; firstH < myb.Count; firstH += 2)
                                    {
                                        // firstCharN takes every token at an even position, which
                                        // are the source codes when the table holds bfchar pairs.
                                        firstCharN[secondH] = (char)Convert.ToInt32(Convert.ToUInt64(myb[firstH].ToString(), 16).ToString());
                                        secondH++;
                                    }

                                    int newH = 0;
                                    for (int firstS = 0; firstS < myb.Count; firstS += 2)
                                    {
                                        // Each step skips forward to the next token of at least
                                        // four characters and takes it as a destination. When no
                                        // such token remains, the index runs past the end of the
                                        // table, and the call returns " ".
                                        while (myb[firstS].ToString().Length < 4) { firstS++; }

                                        char IC = (char)Convert.ToInt32(Convert.ToUInt64(myb[firstS].ToString(), 16).ToString());
                                        // When the two tokens before the destination differ, as
                                        // the first and last codes of a range do, both the
                                        // destination and the value after it are stored, covering
                                        // a two-code range. Otherwise a single destination is
                                        // stored.
                                        if (firstS > 2 && myb[firstS - 1] != myb[firstS - 2])
                                        {
                                            secondCharN[newH] = IC;
                                            secondCharN[newH + 1] = (char)(IC + 1);
                                            newH = newH + 2;
                                        }
                                        else
                                        {
                                            secondCharN[newH] = IC;
                                            newH++;
                                        }
                                    }
                                    // Hex digits pair up as in the branch above, but here the code
                                    // must equal a source code exactly.
                                    if (dec.Length == 0)
                                    {
                                        dec = dec + temp.ToString();
                                    }
                                    else if (dec.Length == 1 && !literalText)
                                    {
                                        dec = dec + temp.ToString();
                                        char bIa = (char)Convert.ToInt32(Convert.ToUInt64(dec, 16).ToString());
                                        temp = bIa;

                                        dec = string.Empty;
                                        for (int subA = 0; subA < firstCharN.Length; subA++)
                                        {
                                            if (temp == firstCharN[subA])
                                            {
                                                temp = secondCharN[subA];

                                                if (temp == 0) { break; }

                                                s += (temp).ToString();
                                                break;
                                            }
                                        }
                                    }
                                    // In literal strings, byte value N takes the destination in
                                    // slot N-1. A byte of 0, or one at or beyond the table length,
                                    // is dropped.
                                    if (literalText && temp > 0 && temp < secondCharN.Length)
                                    {
                                        s += secondCharN[temp-1].ToString();
                                    }
                                }
                                escaped = false;
                            }
                        }
                    }

                    for (int j1 = 0; j1 < bufferSize - 1; j1++)
                    {
                        cb[j1] = cb[j1 + 1];
                    }
                    cb[bufferSize - 1] = temp;

                    if (!begintext)
                    {
                        if (IsOperator(new string[] { "BT" }, cb))
                            begintext = true;
                    }
                }

                return s;
            }

            catch
            {
                return " ";
            }
        }

        // Null fontNames give " ".
        return " ";
    }

    /// <summary>
    /// Decodes literal strings by shifting bytes, without any font lookup, and breaks lines when
    /// the text around TD or Td changes. It returns a single space for empty content and on any
    /// exception.
    /// </summary>
    internal static string ExtractRawText(Byte[] content)
    {
        if (content == null || content.Length == 0)
        {
            return " ";
        }

        try
        {
            string s = string.Empty;
            bool begintext = false;

            bool escaped = false;
            int withinBrackets = 0;

            // returnPositionX holds the window slice taken at the previous TD or Td, and interval
            // holds the current one.
            string returnPositionX = "";
            string interval = "";

            char[] cb = new char[bufferSize];
            for (int i = 0; i < bufferSize; i++)
            {
                cb[i] = ' ';
            }

            //Reading text blocks
            for (int i = 0; i < content.Length; i++)
            {
                //Storing character in temp char
                char temp = (char)content[i];

                //If text has been found
                if (begintext)
                {
                    //If the noparsing switch has not been tripped
                    if (withinBrackets == 0)
                    {

                        //Td movement operator ends a line when the position changes
                        if (IsOperator(new string[] { "TD", "Td" }, cb))
                        {
                            // The slice runs from the first space in the window to the last one,
                            // so it covers the operands before TD or Td plus whatever older bytes
                            // are still in the window. A break is added whenever this slice
                            // differs from the one taken at the previous TD or Td.
                            string temp7 = new string(cb);
                            int index1 = temp7.IndexOf(' ');
                            int index2 = temp7.LastIndexOf(' ');
                            interval = temp7.Substring(index1, index2 - index1);

                            if (interval != returnPositionX)
                            {
                                s = s + Environment.NewLine;//new line
                            }
                            returnPositionX = interval;
                        }
                        else if (content[i - 1] != 10)
                        {
                            //Next line operators
                            if (IsOperator(new string[] { "'", "T*", "\"" }, cb))
                            {
                                // Outside TD and Td, break operators add a break only when the
                                // previous byte is not a line feed.
                                s = s + Environment.NewLine;//new line
                            }

                            else if (IsOperator(new string[] { "Tj" }, cb))
                            {
                                s = s + string.Empty;
                            }
                        }
                    }

                    //Detect end of text
                    if (withinBrackets == 0 && IsOperator(new string[] { "ET" }, cb))
                    {
                        begintext = false;
                        //Add a  "space" to string
                        s = s + " ";
                    }
                    //Start of a literal string ->(
                    else if (temp == '(' && withinBrackets == 0 && !escaped)
                    {
                        // Only ( ) strings are read; bytes of < > strings produce nothing.
                        withinBrackets = 1;
                    }
                    //End of a literal string ->)
                    else if (temp == ')' && withinBrackets == 1 && !escaped)
                    {
                        withinBrackets = 0;
                    }

                    //If within brackets: catch tj & convert                                          
                    else if (withinBrackets == 1)
                    {
                        //Backslash escapes the next character
                        if (temp == '\\' && !escaped)
                        {
                            escaped = true;
                        }
                        else
                        {
                            // Every string byte from 3 to 97 or from 99 to 225 is shifted up by
                            // 29, printable bytes included, so byte 44 becomes character 73. Other
                            // bytes add a space only when the previous byte was 0.
                            if ((temp >= 3 && temp <= 97) || (temp >= 99 && temp < 226))
                            {
                                int t = temp;
                                t += 29;
                                char c = (char)t;
                                temp = c;

                                s = s + temp;
                            }
                            //If previous char is null 
                            else if (cb[bufferSize - 1] == 0)
                            {
                                s = s + " ";
                            }

                            escaped = false;
                        }
                    }
                }

                for (int j = 0; j < bufferSize - 1; j++)
                {
                    cb[j] = cb[j + 1];
                }
                cb[bufferSize - 1] = temp;

                if (!begintext)
                {
                    if (IsOperator(new string[] { "BT" }, cb))
                        begintext = true;
                }
            }
            return s;
        }
        catch
        {
            return " ";
        }
    }
}
