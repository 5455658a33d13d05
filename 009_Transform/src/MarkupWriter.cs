/*
 * Renders HTML token events from an HtmlTokenSource as wrapped text through a WrappingTextWriter,
 * one event per Release call. HasMore keeps pulling until the end event sets finished. HandleEvent
 * sends each event to the right handler. Text is written in one of three ways: collapsed
 * whitespace, editable-source text or preformatted runs. Tag events adjust block, list, link and
 * code-page state around the spacing handlers. Line state (lineOpen, blankLinePending) and the
 * SpacingState struct are shared by every writer method. A nested writer uses an emitter it does
 * not own, so it skips emitter setup, flushing and disposal.
 */
using System;

internal class MarkupWriter : ParserBase, IAutoFlushable, IDisposable
{
    /// <summary>
    /// Whitespace-collapsing state for non-preformatted text: a break or tag boundary only marks a
    /// space as pending, and the next written token or space run decides whether to emit it.
    /// </summary>
    private struct SpacingState
    {
        public char LastChar;
        /// <summary>
        /// True after exactly one line break follows LastChar, the only case where WriteToken may
        /// drop the pending space between characters that join without one.
        /// </summary>
        public bool JoinedByBreak;
        public bool SpacePending;
        /// <summary>
        /// Set where a space must not be re-added by a following line break; MarkLineBreak checks
        /// it before marking a space pending.
        /// </summary>
        public bool SpaceSuppressed;
    }
    /// <summary>
    /// Becomes true on the first OpenLine, so blank lines and break spaces are never emitted before
    /// any content.
    /// </summary>
    private bool contentStarted;
    /// <summary>
    /// Nested writers share an emitter owned elsewhere: they skip its Initialize, Release, HasMore,
    /// flush and Dispose calls and report IsOpen as true.
    /// </summary>
    private bool nested;
    /// <summary>
    /// Set by the end-of-input event; Release and HasMore stop pulling events once it is true.
    /// </summary>
    private bool finished;
    /// <summary>
    /// True only between a list-item start tag and the next tag, so a paragraph directly inside a
    /// new item adds no blank line.
    /// </summary>
    private bool listItemStarted;
    /// <summary>
    /// Image size in pixels from the current image tag, 0 when absent; reset after each image is
    /// written.
    /// </summary>
    private int imageHeight;
    private int imageWidth;
    private OutputSinkBase connection;
    private bool linkOpen;
    /// <summary>
    /// True between the start and end of the skipped tag kinds; text events are ignored while it is
    /// set.
    /// </summary>
    private bool skipContent;
    private bool preformatted;
    /// <summary>
    /// True while text has been started on the current output line; OpenLine sets it and EndLine or
    /// EndBlock clears it.
    /// </summary>
    private bool lineOpen;
    private int listItemNumber;
    private int listDepth;
    private bool orderedList;
    /// <summary>
    /// Whether the next paragraph end requests a blank line; list starts and the "msonormal" class
    /// turn it off.
    /// </summary>
    private bool spaceAfterParagraph = true;
    /// <summary>
    /// True when the source is an HtmlNormalizer; selects WriteEditableText and bypasses the
    /// spacing handlers for tags.
    /// </summary>
    protected bool IsEditable;
    private SpacingState spacing;
    private WrappingTextWriter emitter;
    private bool linksEnabled = true;
    private bool imagesEnabled = true;
    private HtmlTokenSource source;
    /// <summary>
    /// Reusable buffer for attribute values that arrive in more than one segment (lengths,
    /// code-page attribute).
    /// </summary>
    private Buffer2 scratch;
    /// <summary>
    /// Code page used for every character write; set from an attribute by SymbolFontDetector and
    /// reset by the matching end tag and by HasMore.
    /// </summary>
    private CodePageInfo codePage;
    private HtmlToken current;
    private bool plainSpaces;
    /// <summary>
    /// Created on the first link; accumulates the link's text so CloseLink can query it with
    /// IsWholeUrl.
    /// </summary>
    private OutputBuffer linkBuffer;
    /// <summary>
    /// Accumulates the link or image URL attribute across start-tag fragments until HasTagEnd, then
    /// is cleared.
    /// </summary>
    private Buffer2 urlBuffer;
    /// <summary>
    /// Requests a blank line before the next opened line; OR-ed in by EndBlock and consumed by
    /// OpenLine, EndLine or the end event.
    /// </summary>
    private bool blankLinePending;
    /// <summary>
    /// Registers itself with the source before any event can arrive. Only a top-level writer
    /// initializes the emitter and writes the opening connection entry. The preformatted argument
    /// is honoured only for nested writers and is otherwise left false.
    /// </summary>
    public MarkupWriter(HtmlTokenSource source, WrappingTextWriter emitter, OutputSinkBase connection, bool nested, bool preformatted, bool plainSpaces, System.IO.Stream stream, bool extraFlag, int extraValue)
    {
        this.IsEditable = (source is HtmlNormalizer);
        this.plainSpaces = plainSpaces;
        this.nested = nested;
        this.emitter = emitter;
        this.source = source;
        this.source.Initialize(this);
        if (!nested)
        {
            this.connection = connection;
            this.emitter.Initialize();
            if (this.connection != null && this.connection.IsActive())
            {
                this.connection.WriteEntry(true, this.emitter);
            }
        }
        else
        {
            this.preformatted = preformatted;
        }
    }
    /// <summary>
    /// Ends the open link. When IsWholeUrl reports true, the emitter's pending URL text is reset;
    /// otherwise a tag is written, opening a line first if needed. Either way the link state is
    /// cleared for the next link.
    /// </summary>
    private void CloseLink()
    {
        if (this.linkBuffer.IsWholeUrl())
        {
            this.emitter.ResetPendingText();
        }
        else
        {
            if (!this.lineOpen)
            {
                this.OpenLine();
            }
            this.emitter.WriteTag();
        }
        this.linkOpen = false;
        this.linkBuffer.Reset();
    }
    /// <summary>
    /// Forces a line break and cancels any pending blank line, used for line-break-style tags.
    /// </summary>
    private void EndLine()
    {
        this.emitter.BeginLine();
        this.lineOpen = false;
        this.blankLinePending = false;
    }
    /// <summary>
    /// Closes an open link and the current line, then adds a blank-line request if flag is true. An
    /// earlier request is never cancelled here: EndBlock(true) followed by EndBlock(false) still
    /// yields a blank line.
    /// </summary>
    private void EndBlock(bool flag)
    {
        if (this.linkOpen)
        {
            this.CloseLink();
        }
        if (this.lineOpen)
        {
            this.emitter.BeginLine();
            this.lineOpen = false;
        }
        this.blankLinePending =
            this.blankLinePending ||
            flag;
    }
    /// <summary>
    /// Handles exactly one pending event per call through Release. It returns true once the end
    /// event has been seen, so callers loop until it returns true.
    /// </summary>
    public override bool HasMore()
    {
        if (!this.finished)
        {
            this.Release();
        }
        return this.finished;
    }
    /// <summary>
    /// Kind 0 maps to null; any other kind indexes HtmlElements.Nodes by its byte value.
    /// HandleEvent filters out kinds 0 to 7 before calling, so it never receives null.
    /// </summary>
    private static HtmlElements.ParseNode GetNode(TagKind kind)
    {
        if (kind != 0)
        {
            return HtmlElements.Nodes[(byte)kind];
        }
        return null;
    }
    /// <summary>
    /// The source's concrete type decides where the text goes: HtmlNormalizer when IsEditable,
    /// otherwise HtmlTokenizer. The writer is reset afterwards.
    /// </summary>
    public void WriteText(string text, bool flag)
    {
        if (this.IsEditable)
        {
            ((HtmlNormalizer)this.source).Restart(text, flag);
        }
        else
        {
            ((HtmlTokenizer)this.source).Restart(text, flag);
        }
        ((IAutoFlushable)this).HasMore();
    }
    /// <summary>
    /// Called before a tag is handled: it clears LastChar so characters on either side of a tag
    /// never join. For mode c, a pending space is written now and further spaces are suppressed.
    /// Only mode b keeps the space pending past the tag.
    /// </summary>
    private void LeaveMode(HtmlElements.ReadMode mode)
    {
        this.spacing.LastChar = '\0';
        if (this.spacing.SpacePending)
        {
            if (mode == HtmlElements.ReadMode.c)
            {
                if (!this.lineOpen)
                {
                    this.OpenLine();
                }
                this.emitter.EnsureLineFits(1);
                this.spacing.SpaceSuppressed = true;
            }
            this.spacing.SpacePending = (mode == HtmlElements.ReadMode.b);
        }
    }
    /// <summary>
    /// Preformatted content keeps its whitespace exactly, so tag boundaries there do not touch the
    /// spacing state.
    /// </summary>
    private void BreakBeforeStart(HtmlElements.ParseNode node)
    {
        if (!this.preformatted)
        {
            this.LeaveMode(node.Breaks.c());
        }
    }
    private void BreakBeforeEnd(HtmlElements.ParseNode node)
    {
        if (!this.preformatted)
        {
            this.LeaveMode(node.Breaks.b());
        }
    }
    /// <summary>
    /// A nested writer reports open regardless of the shared emitter's state.
    /// </summary>
    bool IAutoFlushable.IsOpen()
    {
        return (this.nested || ((IAutoFlushable)this.emitter).IsOpen());
    }
    void IAutoFlushable.Release()
    {
        if (!this.nested)
        {
            ((IAutoFlushable)this.emitter).Release();
        }
    }
    /// <summary>
    /// Resets every per-document field to its initial value and, for a top-level writer,
    /// re-initializes the emitter and rewrites the opening connection entry. WriteText calls this
    /// after restarting the source. Fields fixed at construction (nested, plainSpaces, IsEditable,
    /// source) are kept.
    /// </summary>
    void IAutoFlushable.HasMore()
    {
        if (!this.nested)
        {
            ((IAutoFlushable)this.emitter).HasMore();
        }
        this.finished = false;
        this.spacing.SpacePending = false;
        this.spacing.SpaceSuppressed = false;
        this.spacing.JoinedByBreak = false;
        this.spacing.LastChar = '\0';
        this.lineOpen = false;
        this.blankLinePending = false;
        this.spaceAfterParagraph = true;
        this.contentStarted = false;
        this.listItemStarted = false;
        this.skipContent = false;
        this.preformatted = false;
        this.linkOpen = false;
        if (this.linkBuffer != null)
        {
            this.linkBuffer.Reset();
        }
        this.listDepth = 0;
        this.listItemNumber = 0;
        this.orderedList = false;
        if (!this.nested)
        {
            this.emitter.Initialize();
            if (this.connection != null && this.connection.IsActive())
            {
                this.connection.WriteEntry(true, this.emitter);
            }
        }
        this.codePage = CodePageInfo.c;
    }
    private void WriteSpaces(int count)
    {
        if (!this.lineOpen)
        {
            this.OpenLine();
        }
        if (this.spacing.SpacePending)
        {
            this.spacing.SpacePending = false;
            this.emitter.EnsureLineFits(1);
        }
        // plainSpaces selects plain spacing through EnsureLineFits; otherwise the run is written
        // as non-breaking spaces.
        if (this.plainSpaces)
        {
            this.emitter.EnsureLineFits(count);
        }
        else
        {
            this.emitter.WriteNonBreakingSpaces(count);
        }
        this.spacing.SpaceSuppressed = false;
        this.spacing.LastChar = '\u00a0';
        this.spacing.JoinedByBreak = false;
    }
    /// <summary>
    /// Emits one text token, resolving a pending space first. Escaped tokens are written as a
    /// single code point; the others as a slice of their buffer. Afterwards LastChar holds the
    /// token's last character for the next join check.
    /// </summary>
    private void WriteToken(ElementToken token)
    {
        if (!this.lineOpen)
        {
            this.OpenLine();
        }
        if (this.spacing.SpacePending)
        {
            this.spacing.SpacePending = false;
            // The space is dropped only when a single line break separated two characters that
            // CharClass says join without a space; with LastChar '\0' the space is always written.
            if ((this.spacing.LastChar == '\0') || !this.spacing.JoinedByBreak || !CharClass.JoinsWithoutSpace(this.spacing.LastChar, token.CurrentChar()))
            {
                this.emitter.EnsureLineFits(1);
            }
        }
        if (token.IsEscaped())
        {
            this.emitter.WriteCodePoint(token.Value(), this.codePage);
        }
        else
        {
            this.emitter.WriteChars(token.Buffer(), token.Offset(), token.Length(), this.codePage);
        }
        this.spacing.SpaceSuppressed = false;
        this.spacing.LastChar = token.LastChar();
        this.spacing.JoinedByBreak = false;
    }
    /// <summary>
    /// Records a group of line breaks between tokens. A space becomes pending unless suppressed or
    /// nothing has been written yet. For a first single break with a known LastChar, JoinedByBreak
    /// is set. A second break, or a group of two or more, clears LastChar, so no joining applies.
    /// </summary>
    private void MarkLineBreak(bool singleBreak)
    {
        if (!this.spacing.SpaceSuppressed && this.contentStarted)
        {
            this.spacing.SpacePending = true;
        }
        if (this.spacing.LastChar != '\0')
        {
            if (singleBreak && !this.spacing.JoinedByBreak)
            {
                this.spacing.JoinedByBreak = true;
            }
            else
            {
                this.spacing.LastChar = '\0';
            }
        }
    }
    /// <summary>
    /// Walks the text runs of the current token, turning break groups into at most one pending
    /// space and writing words and space runs as they come.
    /// </summary>
    private void WriteCollapsedText()
    {
        ParseSource.RunReader reader = this.current.GetRunReader();
        reader.MoveNext(true);
        while (reader.IsOnRun())
        {
            ElementToken token = reader.Current();
            if (token.IsSmall())
            {
                // Consecutive small tokens are counted as one break group: a kind-f token adds 1
                // and any other adds 2, so only a lone kind-f token gives breaks == 1. Two in a
                // row give 2, which MarkLineBreak treats as a hard separation.
                int breaks = 0;
                do
                {
                    ElementToken lineBreak = reader.Current();
                    breaks += (lineBreak.Flags() == EncodingKind.f) ? 1 : 2;
                    // At the end of the runs the group ends early; the outer loop then sees
                    // IsOnRun false and stops.
                    if (!reader.MoveNext(true))
                    {
                        break;
                    }
                }
                while ((uint)reader.Current().Flags() <= 0x20000000u);
                this.MarkLineBreak(breaks == 1);
            }
            else if (token.Flags() != EncodingKind.e)
            {
                this.WriteToken(token);
                reader.MoveNext(true);
            }
            else
            {
                this.WriteSpaces(token.GetIntValue());
                reader.MoveNext(true);
            }
        }
    }
    /// <summary>
    /// Writes literal text in the current code page; this bypasses the spacing state, so a pending
    /// space is neither written nor cleared.
    /// </summary>
    private void WriteString(string text)
    {
        if (!this.lineOpen)
        {
            this.OpenLine();
        }
        this.emitter.WriteString(text, this.codePage);
    }
    /// <summary>
    /// Undoes or completes what HandleStartTag began for the same tag kind, then clears
    /// listItemStarted.
    /// </summary>
    private void HandleEndTag(HtmlElements.ParseNode node)
    {
        switch (node.Tag)
        {
            case TagKind.i:
                // Ends the link opened by this kind's start tag in HandleElementAttributes.
                if (this.linkOpen)
                {
                    this.CloseLink();
                }
                break;

            case TagKind.x:
            case TagKind.bs:
                this.EndLine();
                break;

            case TagKind.af:
            case TagKind.bm:
            case TagKind.bn:
            case TagKind.b3:
            case TagKind.b9:
            case TagKind.ck:
                // Ends the region in which text events are dropped; nesting is not counted, so the
                // first such end tag resumes output.
                this.skipContent = false;
                break;

            case TagKind.ag:
            case TagKind.am:
            case TagKind.a5:
            case TagKind.a6:
                break;

            case TagKind.aj:
            case TagKind.bi:
            case TagKind.bq:
            case TagKind.co:
                // Depth never goes below 0; a blank line follows only when the outermost list
                // closes.
                if (this.listDepth != 0)
                {
                    this.listDepth--;
                }
                this.EndBlock(this.listDepth == 0);
                break;

            // Draws a rule of 32 underscores on a line of its own, the same output as the start
            // tag.
            case TagKind.a1:
                this.EndBlock(false);
                this.WriteString("________________________________");
                this.EndBlock(false);
                break;

            case TagKind.aq:
                // Ends the code-page override that this kind's attribute set in
                // HandleElementAttributes.
                this.codePage = CodePageInfo.c;
                break;

            case TagKind.bf:
            case TagKind.bv:
            case TagKind.bw:
            case TagKind.cs:
                this.EndBlock(true);
                this.preformatted = false;
                break;

            case TagKind.bt:
                // Uses the paragraph's own blank-line setting, then restores the default for the
                // next paragraph.
                this.EndBlock(this.spaceAfterParagraph);
                this.spaceAfterParagraph = true;
                break;

            case TagKind.cf:
            case TagKind.ci:
                // Marks the line as open without OpenLine, so no pending blank line is emitted and
                // contentStarted is unchanged.
                this.lineOpen = true;
                break;

            default:
                if (node.IsBlock)
                {
                    this.EndBlock(false);
                }
                break;
        }
        this.listItemStarted = false;
    }
    /// <summary>
    /// Dispatches one source event after refreshing current from the source: b ends the input, j
    /// carries text, a changes the output encoding and i carries a tag.
    /// </summary>
    private void HandleEvent(ParserEvent evt)
    {
        this.current = this.source.Options();
        switch (evt)
        {
            case ParserEvent.b:
                // End of input. Close the open line and, for a top-level writer with an active
                // connection, write any pending blank line before the closing entry. Then flush a
                // final newline and reset the emitter.
                if (this.lineOpen)
                {
                    this.emitter.BeginLine();
                    this.lineOpen = false;
                }
                if (!this.nested)
                {
                    if (this.connection != null && this.connection.IsActive())
                    {
                        if (this.blankLinePending)
                        {
                            this.emitter.BeginLine();
                            this.blankLinePending = false;
                        }
                        this.connection.WriteEntry(false, this.emitter);
                    }
                    this.emitter.TryWriteNewline();
                    this.emitter.Reset();
                }
                this.finished = true;
                break;

            case ParserEvent.j:
                if (this.skipContent)
                {
                    break;
                }
                // While a link is open and linkBuffer still reports IsMatching, the link's text is
                // copied into it for CloseLink's IsWholeUrl check.
                if (this.linkOpen && this.linkBuffer.IsMatching())
                {
                    ParseSource.TokenText text = this.current.GetText();
                    text.WriteTo((ITextSink)this.linkBuffer);
                }
                if (this.preformatted)
                {
                    this.WritePreformattedText();
                }
                else if (this.IsEditable)
                {
                    this.WriteEditableText();
                }
                else
                {
                    this.WriteCollapsedText();
                }
                break;

            case ParserEvent.a:
                // Only when the emitter's flag is set does the argument's code-page number switch
                // its output encoding.
                if (this.emitter.GetWriterFlag())
                {
                    int pageNumber = this.current.GetArgument();
                    this.emitter.SetEncoding(CodePageTable.EncodingOf(pageNumber));
                }
                break;

            case ParserEvent.i:
                {
                    // Kinds numbered 0 to 7 are ignored, which also keeps GetNode from returning
                    // null below.
                    if ((byte)this.current.GetTagKind() <= 7)
                    {
                        break;
                    }
                    HtmlElements.ParseNode node = GetNode(this.current.GetTagKind());
                    if (!this.IsEditable)
                    {
                        // For non-editable sources, each tag is wrapped by spacing updates:
                        // BreakBefore* runs before the block handling and Write*Text after it. The
                        // editable path uses only the block handlers.
                        if (this.current.IsEndTag())
                        {
                            if (this.current.HasName())
                            {
                                this.BreakBeforeEnd(node);
                                this.HandleEndTag(node);
                                this.WriteEndText(node);
                            }
                        }
                        else
                        {
                            if (this.current.HasName())
                            {
                                this.BreakBeforeStart(node);
                                this.HandleStartTag(node);
                                this.WriteStartText(node);
                            }
                            // Attributes are handled for every start-tag token, named or not; the
                            // attribute handlers accumulate URLs across such tokens and act only
                            // when HasTagEnd is reached.
                            this.HandleElementAttributes(node);
                        }
                    }
                    else
                    {
                        if (this.current.IsEndTag())
                        {
                            if (this.current.HasName())
                            {
                                this.HandleEndTag(node);
                            }
                        }
                        else
                        {
                            if (this.current.HasName())
                            {
                                this.HandleStartTag(node);
                            }
                            this.HandleElementAttributes(node);
                        }
                    }
                    break;
                }
        }
    }
    /// <summary>
    /// Writes the text verbatim with no collapsing. Kind-f small tokens start a new line, kind-i
    /// small tokens align to a tab stop, and other small tokens and kind-e tokens write their count
    /// of spaces. The spacing state is not updated.
    /// </summary>
    private void WritePreformattedText()
    {
        if (!this.lineOpen)
        {
            this.OpenLine();
        }
        ParseSource.RunWalker lines = this.current.GetRunWalker();
        ParseSource.RunWalker reader = lines.Rewind();
        while (reader.MoveNext())
        {
            ElementToken token = reader.Current();
            if (token.IsSmall())
            {
                EncodingKind kind = token.Flags();
                if (kind == EncodingKind.f)
                {
                    this.emitter.BeginLine();
                }
                else if (kind == EncodingKind.i)
                {
                    this.emitter.AlignToTabStop(token.GetIntValue());
                }
                else if (this.plainSpaces)
                {
                    this.emitter.EnsureLineFits(token.GetIntValue());
                }
                else
                {
                    this.emitter.WriteNonBreakingSpaces(token.GetIntValue());
                }
            }
            else if (token.Flags() == EncodingKind.e)
            {
                if (this.plainSpaces)
                {
                    this.emitter.EnsureLineFits(token.GetIntValue());
                }
                else
                {
                    this.emitter.WriteNonBreakingSpaces(token.GetIntValue());
                }
            }
            else if (token.IsEscaped())
            {
                this.emitter.WriteCodePoint(token.Value(), this.codePage);
            }
            else
            {
                this.emitter.WriteChars(token.Buffer(), token.Offset(), token.Length(), this.codePage);
            }
        }
    }
    /// <summary>
    /// Parses a length attribute as NumberKind.g. A single-segment value is parsed in place;
    /// otherwise up to 4096 characters are copied into scratch first.
    /// </summary>
    private Operand ReadLength(AttributeCursor attribute)
    {
        HtmlToken.AttributeValue value = attribute.ReaderView();
        if (value.IsSingleSegment())
        {
            return HtmlValues.ParseNumber(attribute.ReaderView().AsSegment(), HtmlValues.NumberKind.g);
        }
        this.scratch.Clear();
        this.scratch.AppendFromSource(attribute, 4096);
        return HtmlValues.ParseNumber(this.scratch.GetSegment(), HtmlValues.NumberKind.g);
    }
    private void HandleElementAttributes(HtmlElements.ParseNode node)
    {
        switch (node.Tag)
        {
            // Link start tag: the first matching URL attribute is collected, and the link is
            // opened only once the tag has ended. URLs that are empty after trimming, or that
            // start with '#', '?' or ';', open no link. Spaces are encoded, so "a b" becomes
            // "a%20b".
            case TagKind.i:
                {
                    if (!this.linksEnabled)
                    {
                        return;
                    }
                    HtmlToken.AttributeList element = this.current.GetAttributes();
                    HtmlToken.AttributeList attributes = element.Rewind();
                    while (attributes.MoveNext())
                    {
                        AttributeCursor attribute = attributes.Current();
                        if (attribute.Token() == FrameTag.cg)
                        {
                            this.urlBuffer.AppendFromSource(attribute, 4096);
                            break;
                        }
                    }
                    if (!this.current.HasTagEnd())
                    {
                        return;
                    }
                    CharSegment href = this.urlBuffer.GetSegment();
                    href.TrimEnd();
                    if (href.Length() != 0 && href.CharAt(0) != '#' && href.CharAt(0) != '?' && href.CharAt(0) != ';')
                    {
                        if (!this.lineOpen)
                        {
                            this.OpenLine();
                        }
                        string url = href.ToString();
                        if (url.IndexOf(' ') != -1)
                        {
                            url = url.Replace(" ", "%20");
                        }
                        // The URL is handed to the emitter as pending text; CloseLink later either
                        // resets it or writes the tag.
                        this.emitter.SetPendingText(url);
                        this.linkOpen = true;
                        if (this.linkBuffer == null)
                        {
                            this.linkBuffer = new OutputBuffer();
                        }
                        this.linkBuffer.Start(url);
                    }
                    // Cleared even when no link was opened, so the next tag starts with an empty
                    // URL.
                    this.urlBuffer.Clear();
                    return;
                }

            case TagKind.aq:
                {
                    HtmlToken.AttributeList element = this.current.GetAttributes();
                    HtmlToken.AttributeList attributes = element.Rewind();
                    while (attributes.MoveNext())
                    {
                        AttributeCursor attribute = attributes.Current();
                        if (attribute.Token() == FrameTag.bt)
                        {
                            this.scratch.Clear();
                            this.scratch.AppendFromSource(attribute, 4096);
                            // Characters of the attribute value are fed to the detector until it
                            // reports done or the value ends. The detector's result replaces
                            // codePage until the matching end tag.
                            SymbolFontDetector detector = default(SymbolFontDetector);
                            int index = 0;
                            while (index < this.scratch.GetLength() && !detector.b())
                            {
                                detector.a(this.scratch.GetBuffer()[index]);
                                index++;
                            }
                            this.codePage = detector.a();
                            return;
                        }
                    }
                    return;
                }

            // Image start tag: URL and sizes are collected across fragments and one reference is
            // written when the tag ends, if the trimmed URL is not empty. Only values that parse
            // as lengths set a size.
            case TagKind.a5:
            case TagKind.a6:
                {
                    if (!this.imagesEnabled)
                    {
                        return;
                    }
                    HtmlToken.AttributeList element = this.current.GetAttributes();
                    HtmlToken.AttributeList attributes = element.Rewind();
                    while (attributes.MoveNext())
                    {
                        AttributeCursor attribute = attributes.Current();
                        if (attribute.Token() == FrameTag.ep)
                        {
                            this.urlBuffer.AppendFromSource(attribute, 4096);
                        }
                        else if (attribute.Token() == FrameTag.ce)
                        {
                            Operand height = this.ReadLength(attribute);
                            if (height.IsAnyLength())
                            {
                                this.imageHeight = height.ToPixels();
                                // A parsed size of 0 pixels is raised to 1, so 0 only ever reaches
                                // WriteReference when no usable size was given.
                                if (this.imageHeight == 0)
                                {
                                    this.imageHeight = 1;
                                }
                            }
                        }
                        else if (attribute.Token() == FrameTag.fq)
                        {
                            Operand width = this.ReadLength(attribute);
                            if (width.IsAnyLength())
                            {
                                this.imageWidth = width.ToPixels();
                                if (this.imageWidth == 0)
                                {
                                    this.imageWidth = 1;
                                }
                            }
                        }
                    }
                    if (!this.current.HasTagEnd())
                    {
                        return;
                    }
                    CharSegment src = this.urlBuffer.GetSegment();
                    src.TrimEnd();
                    if (src.Length() != 0)
                    {
                        if (!this.lineOpen)
                        {
                            this.OpenLine();
                        }
                        string url = src.ToString();
                        if (url.IndexOf(' ') != -1)
                        {
                            url = url.Replace(" ", "%20");
                        }
                        this.emitter.WriteReference(url, (string)null, this.imageWidth, this.imageHeight);
                    }
                    this.urlBuffer.Clear();
                    this.imageHeight = 0;
                    this.imageWidth = 0;
                    return;
                }

            // When the paragraph carries attribute 24 and that value matches "msonormal" through
            // MatchesFolded, its pending blank line is cancelled and none is added at its end.
            case TagKind.bt:
                {
                    HtmlToken.AttributeList element = this.current.GetAttributes();
                    if (!element.Find((FrameTag)24))
                    {
                        return;
                    }
                    HtmlToken.AttributeList styled = this.current.GetAttributes();
                    AttributeCursor style = styled.Current();
                    HtmlToken.AttributeValue value = style.ReaderView();
                    if (value.MatchesFolded("msonormal"))
                    {
                        this.blankLinePending = false;
                        this.spaceAfterParagraph = false;
                    }
                    return;
                }
        }
    }
    /// <summary>
    /// Writes text from an editable source: each small token becomes a single EnsureLineFits(1)
    /// call, and space runs and characters are written as in the other modes. The spacing state is
    /// not consulted.
    /// </summary>
    private void WriteEditableText()
    {
        if (!this.lineOpen)
        {
            this.OpenLine();
        }
        ParseSource.RunWalker lines = this.current.GetRunWalker();
        ParseSource.RunWalker reader = lines.Rewind();
        while (reader.MoveNext())
        {
            ElementToken token = reader.Current();
            if (token.IsSmall())
            {
                this.emitter.EnsureLineFits(1);
            }
            else if (token.Flags() == EncodingKind.e)
            {
                if (this.plainSpaces)
                {
                    this.emitter.EnsureLineFits(token.GetIntValue());
                }
                else
                {
                    this.emitter.WriteNonBreakingSpaces(token.GetIntValue());
                }
            }
            else if (token.IsEscaped())
            {
                this.emitter.WriteCodePoint(token.Value(), this.codePage);
            }
            else
            {
                this.emitter.WriteChars(token.Buffer(), token.Offset(), token.Length(), this.codePage);
            }
        }
    }
    /// <summary>
    /// Applies the block effects of a start tag. listItemStarted ends up true only when this tag is
    /// a list item.
    /// </summary>
    private void HandleStartTag(HtmlElements.ParseNode node)
    {
        switch (node.Tag)
        {
            case TagKind.i:
                // A new link start closes any link still open, so at most one link is open at a
                // time.
                if (this.linkOpen)
                {
                    this.CloseLink();
                }
                break;

            case TagKind.x:
            case TagKind.bs:
                this.EndLine();
                break;

            case TagKind.af:
            case TagKind.bm:
            case TagKind.bn:
            case TagKind.b3:
            case TagKind.b9:
            case TagKind.ck:
                this.skipContent = true;
                break;

            case TagKind.ag:
            case TagKind.am:
                if (this.lineOpen)
                {
                    // Breaks only an open line; no blank line is requested.
                    this.EndLine();
                }
                break;

            case TagKind.al:
                this.EndBlock(true);
                break;

            case TagKind.aj:
            case TagKind.bi:
            case TagKind.bq:
            case TagKind.co:
                // Only an outermost list gets a blank line before it. Depth is capped at 10, so
                // deeper nesting keeps the indentation and numbering of level 10. Numbering
                // restarts only when entering the outermost list, which is ordered only for kind
                // bq.
                this.EndBlock(this.listDepth == 0);
                if (this.listDepth < 10)
                {
                    this.listDepth++;
                    if (this.listDepth == 1)
                    {
                        this.listItemNumber = 1;
                        this.orderedList = this.current.GetTagKind() == TagKind.bq;
                    }
                }
                this.spaceAfterParagraph = false;
                break;

            case TagKind.aq:
            case TagKind.a5:
            case TagKind.a6:
                break;

            case TagKind.a1:
                this.EndBlock(false);
                this.WriteString("________________________________");
                this.EndBlock(false);
                break;

            // List item: one leading space, then three more per level beyond the first. Ordered
            // items at the top level get "n." padded so the text starts at the same column: "1."
            // plus 2 and "10." plus 1 are both 4 wide. All other items get "*" plus 3.
            case TagKind.bd:
                this.EndBlock(false);
                this.WriteString(" ");
                for (int level = 0; level < this.listDepth - 1; level++)
                {
                    this.WriteString("   ");
                }
                if (this.listDepth <= 1 && this.orderedList)
                {
                    string number = this.listItemNumber.ToString();
                    this.WriteString(number);
                    this.WriteString(".");
                    this.emitter.EnsureLineFits(number.Length == 1 ? 2 : 1);
                    this.listItemNumber++;
                }
                else
                {
                    this.WriteString("*");
                    this.emitter.EnsureLineFits(3);
                }
                break;

            case TagKind.bf:
            case TagKind.bv:
            case TagKind.bw:
            case TagKind.cs:
                this.EndBlock(true);
                this.preformatted = true;
                break;

            case TagKind.bt:
                // A paragraph directly inside a freshly started list item does not add a blank
                // line before itself.
                if (!this.listItemStarted)
                {
                    this.EndBlock(true);
                }
                this.spaceAfterParagraph = true;
                break;

            case TagKind.cf:
            case TagKind.ci:
                // Tabs apply only within a line that already has content; at line start nothing is
                // written.
                if (this.lineOpen)
                {
                    this.emitter.AlignToTabStop(1);
                }
                break;

            default:
                if (node.IsBlock)
                {
                    this.EndBlock(false);
                }
                break;
        }
        this.listItemStarted = false;
        if (node.Tag == TagKind.bd)
        {
            this.listItemStarted = true;
        }
    }
    /// <summary>
    /// Called after a tag is handled. Mode a discards any pending space and suppresses spaces from
    /// following breaks; mode c lifts that suppression.
    /// </summary>
    private void EnterMode(HtmlElements.ReadMode mode)
    {
        if (mode == HtmlElements.ReadMode.a)
        {
            this.spacing.SpacePending = false;
            this.spacing.SpaceSuppressed = true;
        }
        else if (mode == HtmlElements.ReadMode.c)
        {
            this.spacing.SpaceSuppressed = false;
        }
    }
    private void WriteStartText(HtmlElements.ParseNode node)
    {
        if (!this.preformatted)
        {
            this.EnterMode(node.Breaks.d());
        }
    }
    private void WriteEndText(HtmlElements.ParseNode node)
    {
        if (!this.preformatted)
        {
            this.EnterMode(node.Breaks.a());
        }
    }
    /// <summary>
    /// Pulls one event from the source and handles it; an event value of 0 is skipped without
    /// handling. Once finished is set, no further events are pulled.
    /// </summary>
    public override void Release()
    {
        if (this.finished)
        {
            return;
        }
        ParserEvent evt = this.source.CreateEncoder();
        if ((byte)evt != 0)
        {
            this.HandleEvent(evt);
        }
    }
    /// <summary>
    /// Consumes a pending blank line before the first text of a line, but writes it only if earlier
    /// content exists, so output never begins with a blank line.
    /// </summary>
    private void OpenLine()
    {
        if (this.blankLinePending)
        {
            if (this.contentStarted)
            {
                this.emitter.BeginLine();
            }
            this.blankLinePending = false;
        }
        this.lineOpen = true;
        this.contentStarted = true;
    }
    /// <summary>
    /// Disposes the source and the current token when it is disposable, and the emitter only for a
    /// top-level writer, since a nested writer does not own it. Fields are nulled, so any later use
    /// of the writer fails.
    /// </summary>
    void System.IDisposable.Dispose()
    {
        if (this.source != null)
        {
            ((System.IDisposable)this.source).Dispose();
        }
        if (!this.nested && this.emitter != null)
        {
            ((System.IDisposable)this.emitter).Dispose();
        }
        if (this.current != null && this.current is System.IDisposable)
        {
            ((System.IDisposable)this.current).Dispose();
        }
        this.source = null;
        this.emitter = null;
        this.current = null;
        System.GC.SuppressFinalize(this);
    }
}
