/*
 * Extracts plain text from PDF pages by interpreting each page's content stream. For every page,
 * fonts are loaded, the content is copied into memory and tokenized, and ProcessTokens walks the
 * operators. Text state is kept in a FontResource that q and Q save and restore. Text-showing
 * operators hand their raw operand to ProcessTextOperand, which splits out strings and kerning
 * numbers, decodes bytes through FontLoader, and passes the glyphs to PlaceGlyphs to be
 * positioned. Two lists result: every glyph in drawing order, and a de-duplicated visible set.
 * BuildText joins one of them into text. State, stack, buffers and builders are instance fields
 * that carry over between pages and calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Drawing;
using System.Globalization;
using Valrozo.Documents.Pdf.Resources;

internal class PdfTextExtractor2 : IDisposable
{
    /// <summary>
    /// Owned by this instance and disposed in Dispose, including a document passed to the
    /// (PdfDocument, Encoding) constructor.
    /// </summary>
    PdfDocument document;

    /// <summary>
    /// Reused by BuildText and cleared at the start of each call.
    /// </summary>
    StringBuilder textBuilder = new StringBuilder();

    /// <summary>
    /// Holds the pending string bytes or number characters of the operand being scanned; cleared at
    /// the start of each operand.
    /// </summary>
    List<byte> buffer = new List<byte>();
    StringBuilder pagesBuilder = new StringBuilder();

    /// <summary>
    /// Current text state (matrices, font, spacing values); Q replaces the whole object with the
    /// popped copy.
    /// </summary>
    FontResource state = new FontResource();
    /// <summary>
    /// q pushes clones onto this stack. A Q with no matching q makes Pop throw, and ExtractPageText
    /// swallows that, ending the page early.
    /// </summary>
    Stack<FontResource> stateStack = new Stack<FontResource>();
    SeldaDexParser parser = new SeldaDexParser();
    FontLoader fontLoader = new FontLoader();

    /// <summary>
    /// Decodes operand bytes into strings for number parsing and font names; the (PdfDocument,
    /// Encoding) constructor replaces it.
    /// </summary>
    Encoding encoding = Encoding.GetEncoding(1252, new EncoderReplacementFallback(), new DecoderReplacementFallback("?"));

    /// <summary>
    /// Scanner states for ProcessTextOperand. They sit on a stack, so a string inside an array
    /// returns to Array when it closes.
    /// </summary>
    enum ParseState : int
    {
        Normal,
        LiteralString,
        HexString,
        Array,
        Number,
        Escape
    }

    public PdfTextExtractor2(string fileName)
    {
        document = new PdfDocument(fileName);
    }

    public PdfTextExtractor2(Stream stream)
    {
        document = new PdfDocument(stream);
    }

    public PdfTextExtractor2(string fileName, string password)
    {
        document = new PdfDocument(fileName, password);
    }

    public PdfTextExtractor2(Stream stream, string password)
    {
        document = new PdfDocument(stream, password);
    }

    /// <summary>
    /// Takes a caller-supplied document, which Dispose will still dispose.
    /// </summary>
    public PdfTextExtractor2(PdfDocument document, Encoding encoding)
    {
        this.document = document;
        this.encoding = encoding;
    }

    /// <summary>
    /// 获取指定页的文本。
    /// </summary>
    /// <param name="page">页码。</param>
    /// <param name="leftToRight">是否按从左到右的顺序读取。</param>
    /// <returns>文本。</returns>
    public string ExtractPage(int page, bool leftToRight)
    {
        // Wraps the single page in an array so it shares the multi-page path.
        int[] pages = new int[1];
        pages[0] = page;

        string result = ExtractPages(pages, leftToRight);

        return result;
    }

    /// <summary>
    /// 获取指定页的文本。
    /// </summary>
    /// <param name="startPage">起始页码。</param>
    /// <param name="endPage">终止页码。</param>
    /// <param name="leftToRight">是否按从左到右的顺序读取。</param>
    /// <returns>文本。</returns>
    public string ExtractPageRange(int startPage, int endPage, bool leftToRight)
    {
        int[] pages = PdfHelpers.PageRange(startPage, endPage);
        string result = ExtractPages(pages, leftToRight);

        return result;
    }

    /// <summary>
    /// 获取全部的文本。
    /// </summary>
    /// <returns>文本。</returns>
    public string ExtractAllText()
    {
        // Always uses drawing order (leftToRight false) and appends two newlines after every page,
        // the last one included.
        StringBuilder @public = new StringBuilder();
        LoadedPageList pageRefs = document.GetPages();

        for (int i = 0; i < pageRefs.GetCount(); i++)
        {
            @public.Append(ExtractPageText(pageRefs.GetItem(i), false)).Append(Environment.NewLine).Append(Environment.NewLine);
        }

        return @public.ToString();
    }

    /// <summary>
    /// Returns one page's text: with leftToRight, the visible glyphs sorted by position; otherwise
    /// every glyph in the order drawn. Any exception while interpreting tokens is swallowed, so the
    /// glyphs gathered up to that point are still returned.
    /// </summary>
    string ExtractPageText(Page page, bool leftToRight)
    {
        // The page's fonts are loaded before any token is decoded.
        this.fontLoader.LoadFonts(page);

        using (MemoryStream contentStream = new MemoryStream())
        {
            page.CopyContentTo(contentStream);

            List<ContentToken> tokens = this.parser.Tokenize(contentStream);
            contentStream.Close();

            List<DecodedGlyph> @public = new List<DecodedGlyph>();
            List<DecodedGlyph> @private = new List<DecodedGlyph>();

            try
            {
                this.ProcessTokens(tokens, @public, @private);
            }
            catch (Exception)
            {
            }

            if (leftToRight)
            {
                return BuildText(@public, true);
            }

            return BuildText(@private, false);
        }
    }

    /// <summary>
    /// 获取指定页的文本。
    /// </summary>
    /// <param name="pages">指定页的索引。</param>
    /// <param name="leftToRight">是否按从左到右的顺序读取。</param>
    /// <returns>文本。</returns>
    public string ExtractPages(int[] pages, bool leftToRight)
    {
        // An empty array is rejected like null, with ArgumentNullException.
        if (pages == null || pages.Length == 0)
        {
            throw new ArgumentNullException("pages");
        }

        this.pagesBuilder.Length = 0;

        foreach (int index in pages)
        {
            // Each index is passed to GetItem unchanged; no range check is made here.
            Page page = document.GetPages().GetItem(index);

            pagesBuilder.Append(ExtractPageText(page, leftToRight));
            pagesBuilder.Append(Environment.NewLine);
            pagesBuilder.Append(Environment.NewLine);
        }

        return pagesBuilder.ToString();
    }

    /// <summary>
    /// Joins the labels. A newline is added when Y drops by more than 0.8 of the previous glyph's
    /// height; otherwise a space is added when the horizontal gap exceeds a quarter of both widths.
    /// For example, previous Y 700 with height 10 and current Y 688 gives 12 &gt; 8, so a newline.
    /// Previous X 100 width 6 and current X 110 width 6 give a gap of 4 &gt; 3, so a space.
    /// </summary>
    private string BuildText(List<DecodedGlyph> glyphs, bool sort)
    {
        textBuilder.Length = 0;

        if (sort)
        {
            // Sorts the caller's list in place.
            glyphs.Sort(CompareByPosition);
        }

        DecodedGlyph previous = null;
        DecodedGlyph current = null;

        for (int index = 0; index < glyphs.Count; index++)
        {
            current = glyphs[index];

            if (previous == null)
            {
                previous = current;

                textBuilder.Append(current.Label);
            }
            else
            {
                if ((previous.Bounds.Y - current.Bounds.Y) > (previous.Bounds.Height * 0.8))
                {
                    textBuilder.Append(Environment.NewLine);
                }
                else if (previous.Label != " " && (current.Bounds.X - (previous.Bounds.X + previous.Bounds.Width)) > (previous.Bounds.Width + current.Bounds.Width) * 0.25)
                {
                    textBuilder.Append(" ");
                }

                textBuilder.Append(current.Label);
                previous = current;
            }
        }

        return textBuilder.ToString();
    }

    /// <summary>
    /// Interprets text-state and text-showing operators in stream order; other operators are
    /// ignored. Numbers are parsed with the invariant culture, so a missing or non-numeric operand
    /// throws and stops the page.
    /// </summary>
    private void ProcessTokens(List<ContentToken> tokens, List<DecodedGlyph> visibleGlyphs, List<DecodedGlyph> allGlyphs)
    {
        foreach (ContentToken token in tokens)
        {
            switch (token.Operator)
            {
                case "BI":
                    break;
                case "q":
                    // A clone is pushed so later changes to state leave the saved copy untouched.
                    this.stateStack.Push((FontResource)this.state.Clone());
                    break;
                case "Q":
                    this.state = this.stateStack.Pop();
                    break;
                case "BT":
                    this.state.ResetMatrices();
                    break;
                case "ET":
                    break;
                case "Tm":
                    {
                        // Tm replaces both matrices. BaseTransform marks the line start, and
                        // CurrentTransform is advanced glyph by glyph in PlaceGlyphs.
                        float m11 = float.Parse(encoding.GetString(token.Operands[0]), CultureInfo.InvariantCulture);
                        float m12 = float.Parse(encoding.GetString(token.Operands[1]), CultureInfo.InvariantCulture);
                        float m21 = float.Parse(encoding.GetString(token.Operands[2]), CultureInfo.InvariantCulture);
                        float m22 = float.Parse(encoding.GetString(token.Operands[3]), CultureInfo.InvariantCulture);
                        float dx = float.Parse(encoding.GetString(token.Operands[4]), CultureInfo.InvariantCulture);
                        float dy = float.Parse(encoding.GetString(token.Operands[5]), CultureInfo.InvariantCulture);

                        state.BaseTransform.SetValues(m11, m12, m21, m22, dx, dy);
                        state.CurrentTransform = (TransformMatrix)state.BaseTransform.Clone();
                        break;
                    }
                case "Tc":
                    {
                        float d = float.Parse(encoding.GetString(token.Operands[0]), CultureInfo.InvariantCulture);

                        // Tc is added to every glyph's advance in PlaceGlyphs.
                        state.Tracking = d;

                        break;
                    }
                case "Tw":
                    {
                        float d = float.Parse(encoding.GetString(token.Operands[0]), CultureInfo.InvariantCulture);

                        // The Tw value is stored in Opacity, which PlaceGlyphs adds only to the
                        // advance of space glyphs.
                        state.Opacity = d;

                        break;
                    }
                case "Tz":
                    {
                        float d = float.Parse(encoding.GetString(token.Operands[0]), CultureInfo.InvariantCulture);

                        // Tz is a percentage: PlaceGlyphs divides it by 100, so 100 leaves widths
                        // unscaled.
                        state.Scale = d;

                        break;
                    }
                case "TL":
                    {
                        // Leading is scaled by M22 at this moment and then negated. For example,
                        // TL 12 with M22 1 gives LineSpacing -12, so T* moves down.
                        float leading = float.Parse(encoding.GetString(token.Operands[0]), CultureInfo.InvariantCulture) * state.CurrentTransform.M22;

                        state.LineSpacing = leading * -1;

                        break;
                    }
                case "Tf":
                    {
                        string fontName = encoding.GetString(token.Operands[0]);

                        // The first character, the name's slash, is dropped: "/F1" becomes "F1".
                        state.FontFamily = fontName.Substring(1);
                        state.FontSize = float.Parse(encoding.GetString(token.Operands[1]), CultureInfo.InvariantCulture);

                        break;
                    }
                case "T*":
                    {
                        // Moves the line start by LineSpacing and restarts the current matrix from
                        // it.
                        TransformMatrix translation = TransformMatrix.CreateTranslation(0, state.LineSpacing);
                        state.BaseTransform = state.BaseTransform.Multiply(translation);
                        state.CurrentTransform = (TransformMatrix)state.BaseTransform.Clone();

                        break;
                    }
                case "Td":
                    {
                        // Offsets are scaled by the current matrix's diagonal before the
                        // translation is applied to BaseTransform. For example, Td 0 -14 with M22
                        // 1 gives ty -14.
                        float tx = float.Parse(encoding.GetString(token.Operands[0]), CultureInfo.InvariantCulture) * state.CurrentTransform.M11;
                        float ty = float.Parse(encoding.GetString(token.Operands[1]), CultureInfo.InvariantCulture) * state.CurrentTransform.M22;

                        TransformMatrix translation = TransformMatrix.CreateTranslation(tx, ty);
                        state.BaseTransform = state.BaseTransform.Multiply(translation);
                        state.CurrentTransform = (TransformMatrix)state.BaseTransform.Clone();

                        break;
                    }
                case "TD":
                    {
                        float tx = float.Parse(encoding.GetString(token.Operands[0]), CultureInfo.InvariantCulture) * state.CurrentTransform.M11;
                        float ty = float.Parse(encoding.GetString(token.Operands[1]), CultureInfo.InvariantCulture) * state.CurrentTransform.M22;

                        // Like Td, but also keeps the scaled ty as LineSpacing, so a later T*
                        // repeats this vertical step.
                        state.LineSpacing = ty;
                        TransformMatrix translation = TransformMatrix.CreateTranslation(tx, ty);
                        state.BaseTransform = state.BaseTransform.Multiply(translation);
                        state.CurrentTransform = (TransformMatrix)state.BaseTransform.Clone();

                        break;
                    }
                case "'":
                    {
                        // Moves to the next line, as T* does, then shows the string.
                        TransformMatrix translation = TransformMatrix.CreateTranslation(0, state.LineSpacing);
                        state.BaseTransform = state.BaseTransform.Multiply(translation);
                        state.CurrentTransform = (TransformMatrix)state.BaseTransform.Clone();

                        ProcessTextOperand(token.Operands[0], visibleGlyphs, allGlyphs);

                        break;
                    }
                case "\"":
                    {
                        TransformMatrix translation = TransformMatrix.CreateTranslation(0, state.LineSpacing);
                        state.BaseTransform = state.BaseTransform.Multiply(translation);
                        state.CurrentTransform = (TransformMatrix)state.BaseTransform.Clone();

                        // Operands are word spacing, character spacing and the string. They go to
                        // the same fields as Tw and Tc, scaled by M11 and M22.
                        float wordSpacing = float.Parse(encoding.GetString(token.Operands[0]), CultureInfo.InvariantCulture) * state.CurrentTransform.M11;
                        float charSpacing = float.Parse(encoding.GetString(token.Operands[1]), CultureInfo.InvariantCulture) * state.CurrentTransform.M22;

                        state.Opacity = wordSpacing;
                        state.Tracking = charSpacing;

                        ProcessTextOperand(token.Operands[2], visibleGlyphs, allGlyphs);
                        break;
                    }
                // TJ and Tj share one path; the operand's first bracket tells ProcessTextOperand
                // whether it is an array or a string.
                case "TJ":
                case "Tj":
                    {
                        ProcessTextOperand(token.Operands[0], visibleGlyphs, allGlyphs);
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Scans raw operand bytes with a state stack. Literal and hex strings are decoded by
    /// FontLoader into a segment, and a number in a TJ array sets the Weight of the last glyph of
    /// the segment before it. A segment moves into list when the next string opens or at the end;
    /// then all glyphs are placed together. For example, [(AB) -120 (C)] gives B a Weight of -120.
    /// </summary>
    private void ProcessTextOperand(byte[] operand, List<DecodedGlyph> visibleGlyphs, List<DecodedGlyph> allGlyphs)
    {
        List<DecodedGlyph> list = new List<DecodedGlyph>();
        List<DecodedGlyph> segment = new List<DecodedGlyph>();

        buffer.Clear();

        Stack<ParseState> stack = new Stack<ParseState>();

        stack.Push(ParseState.Normal);

        // Counts nested parentheses inside a literal string, so "(a(b)c)" keeps "a(b)c" as one
        // string.
        int depth = 0;
        int index = 0;

        while (index < operand.Length)
        {
            byte b1 = operand[index];

            switch (stack.Peek())
            {
                case ParseState.Normal:
                    switch ((char)b1)
                    {
                        case '(':
                            stack.Push(ParseState.LiteralString);
                            index++;
                            break;
                        case '[':
                            stack.Push(ParseState.Array);
                            index++;
                            break;
                        case '<':
                            stack.Push(ParseState.HexString);
                            index++;
                            break;
                        default:
                            index++;
                            break;
                    }
                    break;
                case ParseState.Escape:
                    // Pops first so scanning resumes in LiteralString. ReadEscape leaves index on
                    // the last byte it consumed, and the increment moves past it.
                    stack.Pop();
                    ReadEscape(operand, ref index, buffer);
                    index++;
                    break;
                case ParseState.Array:
                    if (b1 == ']')
                    {
                        stack.Pop();
                        index++;
                    }
                    else if (b1 == '(')
                    {
                        stack.Push(ParseState.LiteralString);

                        // Earlier glyphs are banked now, because the string being opened will
                        // replace segment.
                        if (segment.Count > 0)
                        {
                            list.AddRange(segment);
                            segment.Clear();
                        }

                        index++;
                    }
                    else if (b1 == '<')
                    {
                        stack.Push(ParseState.HexString);

                        if (segment.Count > 0)
                        {
                            list.AddRange(segment);
                            segment.Clear();
                        }

                        index++;
                    }
                    else if (PdfHelpers.IsNumericChar(b1))
                    {
                        // The byte that ends a number is not consumed here. Number pops and Array
                        // reads that byte again.
                        stack.Push(ParseState.Number);
                        buffer.Add(b1);
                        index++;
                    }
                    else
                    {
                        index++;
                    }
                    break;
                case ParseState.Number:
                    if (PdfHelpers.IsNumericChar(b1))
                    {
                        buffer.Add(b1);
                        index++;
                    }
                    else
                    {
                        string s = encoding.GetString(buffer.ToArray());
                        // A number with no preceding string has no glyph to attach to and is
                        // dropped.
                        float f = float.Parse(s, CultureInfo.InvariantCulture);

                        if (segment.Count > 0)
                        {
                            segment[segment.Count - 1].Weight = f;
                        }

                        buffer.Clear();
                        stack.Pop();
                    }
                    break;
                case ParseState.LiteralString:
                    if (b1 == '\\')
                    {
                        stack.Push(ParseState.Escape);
                        index++;
                    }
                    else if (b1 == ')' && depth == 0)
                    {
                        stack.Pop();
                        // Replaces segment rather than appending; any earlier segment was already
                        // banked when this string opened.
                        segment = fontLoader.DecodeText(state, buffer.ToArray(), false);
                        buffer.Clear();
                        index++;
                    }
                    else
                    {
                        if (b1 == '(')
                        {
                            depth++;
                        }
                        else if (b1 == ')')
                        {
                            depth--;
                        }

                        buffer.Add(b1);
                        index++;
                    }
                    break;
                case ParseState.HexString:
                    if (b1 == '>')
                    {
                        stack.Pop();
                        // Hex strings keep their digit characters as they are and are passed with
                        // the hex flag set.
                        segment = fontLoader.DecodeText(state, buffer.ToArray(), true);
                        buffer.Clear();
                        index++;
                    }
                    else
                    {
                        buffer.Add(b1);
                        index++;
                    }
                    break;
                default:
                    break;
            }
        }

        // Banks the last string's glyphs, which no later string moved into list.
        if (segment.Count > 0)
        {
            list.AddRange(segment);
        }

        PlaceGlyphs(list, visibleGlyphs, allGlyphs);
    }

    /// <summary>
    /// Each glyph's origin comes from the font-size matrix times CurrentTransform, taken before
    /// CurrentTransform is advanced. Horizontally, the advance is ((PositionX − Weight)/1000 ×
    /// FontSize + word spacing if a space + Tracking) × M11 × Tz/100. For example, PositionX 500,
    /// Weight −120, size 12, M11 1 and Tz 100 give tx = 0.62 × 12 = 7.44.
    /// </summary>
    private void PlaceGlyphs(List<DecodedGlyph> glyphs, List<DecodedGlyph> visibleGlyphs, List<DecodedGlyph> allGlyphs)
    {
        // For a wide font, advances and sizes run along Y instead of X.
        bool isVertical = fontLoader.IsWideFont(state);

        foreach (DecodedGlyph collectedText in glyphs)
        {
            bool isSpace = collectedText.Label == " ";

            float width = collectedText.PositionX / 1000f;
            float height = collectedText.PositionY / 1000f;
            float adjustment = collectedText.Weight / 1000f;

            float horizontalScale = (state.Scale / 100f);
            TransformMatrix matrix = new TransformMatrix(state.FontSize * horizontalScale, 0f, state.FontSize, 0f, 0f, state.Rotation);
            // Only the translation part (M31, M32) of this product is used, as the glyph origin.
            TransformMatrix position = matrix.Multiply(state.CurrentTransform);

            float tx = 0f;
            float ty = 0f;

            if (!isVertical)
            {
                tx = (((width - adjustment) * state.FontSize) + (isSpace ? state.Opacity : 0f) + state.Tracking) * state.CurrentTransform.M11 * horizontalScale;
            }
            else
            {
                ty = (((width - adjustment) * state.FontSize) + (isSpace ? state.Opacity : 0f) + state.Tracking) * state.CurrentTransform.M22;
            }

            matrix = TransformMatrix.CreateTranslation(tx, ty);
            state.CurrentTransform = state.CurrentTransform.Multiply(matrix);

            collectedText.Bounds.X = position.M31;
            collectedText.Bounds.Y = position.M32;

            if (!isVertical)
            {
                collectedText.Bounds.Height = (height * state.FontSize) * state.CurrentTransform.M22;
                collectedText.Bounds.Width = (((width * state.FontSize) + (isSpace ? state.Opacity : 0f) + state.Tracking) * state.CurrentTransform.M11 * horizontalScale);
            }
            else
            {
                collectedText.Bounds.Height = ((height * state.FontSize) + (isSpace ? state.Opacity : 0f) + state.Tracking) * state.CurrentTransform.M22;
                collectedText.Bounds.Width = Math.Abs((width * state.FontSize) * state.CurrentTransform.M11 * horizontalScale);
            }

            // Every glyph goes into allGlyphs, even one with zero or negative size.
            allGlyphs.Add(collectedText);

            // Glyphs without positive width and height stay out of the visible set. With a
            // negative M22, for example, the height is negative.
            if (collectedText.Bounds.Width <= 0 || collectedText.Bounds.Height <= 0)
            {
                continue;
            }

            bool shouldIgnore = false;

            // A glyph is dropped when an earlier visible glyph with the same label has more than
            // 15% of its own area covered by it. For example, a 10×10 box shifted by 1 in X
            // overlaps 90%, so it is dropped. Each new glyph is checked against every earlier
            // visible one.
            foreach (DecodedGlyph text1 in visibleGlyphs)
            {
                RectangleF rect = RectangleF.Intersect(text1.Bounds, collectedText.Bounds);

                if ((rect.Width * rect.Height) / (text1.Bounds.Width * text1.Bounds.Height) > 0.15 && collectedText.Label == text1.Label)
                {
                    shouldIgnore = true;

                    break;
                }
            }

            if (!shouldIgnore)
            {
                visibleGlyphs.Add(collectedText);
            }
        }
    }

    /// <summary>
    /// Decodes the escape whose first character is at index. Named escapes map to control bytes,
    /// octal escapes take up to three digits, and any other character keeps its backslash. On
    /// return, index points at the last byte consumed.
    /// </summary>
    private void ReadEscape(byte[] data, ref int index, List<byte> output)
    {
        byte value = data[index];

        switch ((char)value)
        {
            case '(':
                output.Add((byte)'(');
                return;
            case ')':
                output.Add((byte)')');
                return;
            case '\\':
                output.Add((byte)'\\');
                return;
            case 'b':
                output.Add(8);
                return;
            case 'f':
                output.Add(12);
                return;
            case 'n':
                output.Add(10);
                return;
            case 'r':
                output.Add(13);
                return;
            case 't':
                output.Add(9);
                return;
        }

        if (PdfHelpers.IsNumericChar(value))
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append((char)value);

            index++;

            for (int i = 0; i < 2; i++)
            {
                value = data[index];

                if (!PdfHelpers.IsNumericChar(value))
                {
                    break;
                }

                stringBuilder.Append((char)value);

                index++;
            }

            // Steps back one byte so the caller's increment lands on the first byte after the
            // escape.
            index--;

            string s = stringBuilder.ToString();
            // Digits are read as base 8: "101" gives 65.
            byte b = Convert.ToByte(s, 8);

            output.Add(b);
        }
        else
        {
            output.Add((byte)'\\');
            output.Add(value);
        }
    }

    /// <summary>
    /// Sorts top of page first (larger Y first). Y values less than 1 unit apart count as one line,
    /// ordered by ascending X. For example, Y 700 against 699.5 compares X; Y 690 against 700 gives
    /// deltaY −10 and returns 1, so the lower glyph sorts later.
    /// </summary>
    private int CompareByPosition(DecodedGlyph first, DecodedGlyph second)
    {
        int result = 0;
        float deltaY = first.Bounds.Y - second.Bounds.Y;

        if (Math.Abs(deltaY) < 1)
        {
            if (first.Bounds.X < second.Bounds.X)
            {
                result = -1;
            }
            else if (first.Bounds.X > second.Bounds.X)
            {
                result = 1;
            }
        }
        else if (deltaY < 0)
        {
            result = 1;
        }
        else
        {
            result = -1;
        }

        return result;
    }

    /// <summary>
    /// Disposes the document once and clears the field, so later calls do nothing.
    /// </summary>
    public void Dispose()
    {
        if (document != null)
        {
            document.Dispose();
            document = null;
        }
    }
}
