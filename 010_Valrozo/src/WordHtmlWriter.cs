/*
 * Turns the HTML tokens pulled from an HtmlTokenSource into wrapped plain text on a
 * WrappingTextWriter. Each Process call takes one token and hands it to ProcessToken: element
 * tokens go to StartElement, EndElement and HandleElementAttributes, text tokens go to one of
 * three text writers, and the end token closes the output and sets finished. The fields lineOpen,
 * blankLinePending, contentStarted and charState are shared by all these steps to place line
 * breaks, owed blank lines and collapsed spaces. Every write to a line must go through
 * EnsureLineOpen first. When embedded, the writer and output sink are not initialized, reset or
 * disposed here, and Close returns the state to its start for another run.
 */
using System;
using System.IO;

internal class WordHtmlWriter : ConverterBase3, IPictureCursor, IDisposable {

    /// <summary>
    /// Written on a line of its own, between two BreakBlock(false) calls, both when a CodeInfo.a4
    /// element starts and when it ends.
    /// </summary>
    private const string HorizontalRuleText = "________________________________";

    /// <summary>
    /// Set by the first EnsureLineOpen call. It stops a blank line being written before any
    /// content, and stops HandleWhitespace from marking a space as pending before any content.
    /// </summary>
    private bool contentStarted;
    /// <summary>
    /// When true, the writer and output sink are left to the caller, IPictureCursor.HasMore reports
    /// true, and the preformatted constructor argument is kept.
    /// </summary>
    private bool embedded;
    /// <summary>
    /// Set by the end-of-document token. After that Process does nothing and IsDone returns true
    /// until Close clears it.
    /// </summary>
    private bool finished;
    /// <summary>
    /// True only right after a CodeInfo.bg element starts. A paragraph (bw) that opens there then
    /// skips its blank line. Every StartElement and EndElement call resets it.
    /// </summary>
    private bool afterListItem;
    /// <summary>
    /// Image sizes gathered from the width and height attributes. A parsed 0 is stored as 1, so 0
    /// means the attribute was not given. Both are reset after the image is written.
    /// </summary>
    private int imageWidth;
    private int imageHeight;
    /// <summary>
    /// Assigned only when not embedded. It supplies the opening and closing entries when HasTitle
    /// is true.
    /// </summary>
    private OutputSinkBase outputSink;
    /// <summary>
    /// A link target is held in the writer's pending text and waits for FlushLink. It is set only
    /// while hyperlinks is non-null, which FlushLink relies on.
    /// </summary>
    private bool linkPending;
    /// <summary>
    /// While true, text tokens are dropped. It is set when the CodeInfo.ai/bp/bq/b6/cc/cn elements
    /// start and cleared when they end.
    /// </summary>
    private bool suppressText;
    /// <summary>
    /// Sends text through WritePreformattedText and turns off the before/after spacing hooks. It is
    /// switched on and off by the CodeInfo.bi/by/bz/cw elements.
    /// </summary>
    private bool preformatted;
    /// <summary>
    /// Whether the current output line has begun. EnsureLineOpen sets it; EndLine, BreakBlock and
    /// the end token clear it.
    /// </summary>
    private bool lineOpen;
    /// <summary>
    /// Counter for top-level ordered list items. It restarts at 1 when a list opens at depth 1.
    /// </summary>
    private int listItemNumber;
    /// <summary>
    /// Nesting depth of list elements. It is raised up to 10 and never lowered below 0.
    /// </summary>
    private int listDepth;
    /// <summary>
    /// Fixed when the outermost list opens. Only top-level items of an ordered list are numbered;
    /// all other items get "*".
    /// </summary>
    private bool orderedList;
    /// <summary>
    /// True when the source is a BufferedSink. Elements then skip the before/after spacing hooks,
    /// and text goes through WriteExtendedText instead of WriteCollapsedText.
    /// </summary>
    protected bool isExtendedSource;
    /// <summary>
    /// Whitespace-collapsing state, shared by HandleWhitespace, WriteToken, WriteSpaces and the
    /// spacing hooks.
    /// </summary>
    private CharState charState;
    private WrappingTextWriter writer;
    private HtmlTokenSource source;
    /// <summary>
    /// Scratch buffer for attribute values that must be copied before they can be parsed.
    /// </summary>
    private TextBuffer2 attributeBuffer;
    /// <summary>
    /// Passed to every character write. It is set from a CodeInfo.at element's attribute and goes
    /// back to WriteMode.c when that element ends and on Close.
    /// </summary>
    private WriteMode writeMode;
    private ScanState scanState;
    /// <summary>
    /// Chooses between EnsureLineFits and WriteNonBreakingSpaces for runs of spaces.
    /// </summary>
    private bool breakableSpaces;
    /// <summary>
    /// Created on the first accepted link target, so it is null until then.
    /// </summary>
    private HyperlinkCollector hyperlinks;
    /// <summary>
    /// Collects a link href or an image source across calls. It is cleared only once scanState.ab()
    /// is true, so text appended earlier stays until then.
    /// </summary>
    private TextBuffer2 urlBuffer;
    /// <summary>
    /// A blank line owed before the next line. It is written lazily by EnsureLineOpen, or by the
    /// end token when the sink has a title.
    /// </summary>
    private bool blankLinePending;
    /// <summary>
    /// Whether closing a paragraph (bw) asks for a blank line. Lists and the "msonormal" class
    /// clear it.
    /// </summary>
    private bool paragraphSpacing = true;
    private bool emitLinks = true;
    private bool emitImages = true;

    /// <summary>
    /// Gives the source a back reference through Initialize. When not embedded, it starts the
    /// writer and writes the opening entry, then returns early, so the preformatted argument is
    /// used only when embedded.
    /// </summary>
    public WordHtmlWriter(HtmlTokenSource source, WrappingTextWriter writer, OutputSinkBase outputSink, bool embedded,
        bool preformatted, bool breakableSpaces, Stream stream, bool html, int lineWidth) {
        this.isExtendedSource = source is BufferedSink;
        this.breakableSpaces = breakableSpaces;
        this.embedded = embedded;
        this.writer = writer;
        this.source = source;
        this.source.Initialize(this);
        if (!embedded) {
            this.outputSink = outputSink;
            this.writer.Initialize();
            if (this.outputSink != null && this.outputSink.HasTitle()) {
                this.outputSink.WriteEntry(true, this.writer);
            }
            return;
        }
        this.preformatted = preformatted;
    }

    /// <summary>
    /// Ends the pending link. When hyperlinks.b() is true the pending text is dropped with
    /// ResetPendingText; otherwise a line is opened and WriteTag is called. Either way linkPending
    /// is cleared and the collector's e() is called. Callers check linkPending first, so hyperlinks
    /// is non-null here.
    /// </summary>
    private void FlushLink() {
        if (hyperlinks.b()) {
            writer.ResetPendingText();
        } else {
            if (!lineOpen) {
                EnsureLineOpen();
            }
            writer.WriteTag();
        }
        linkPending = false;
        hyperlinks.e();
    }

    /// <summary>
    /// Unlike BreakBlock, this calls writer.o() whether or not a line is open, and it discards any
    /// blank line that is owed.
    /// </summary>
    private void EndLine() {
        writer.o();
        lineOpen = false;
        blankLinePending = false;
    }

    /// <summary>
    /// Flushes a pending link before the line closes, so the link is written while that line is
    /// still current. The blank-line request is OR-ed in: BreakBlock(true) followed by
    /// BreakBlock(false) still leaves one blank line owed, to be written only if more content
    /// follows.
    /// </summary>
    private void BreakBlock(bool blankLine) {
        if (linkPending) {
            FlushLink();
        }
        if (lineOpen) {
            writer.o();
            lineOpen = false;
        }
        blankLinePending = blankLinePending || blankLine;
    }

    /// <summary>
    /// Pulls at most one token per call, so callers loop on IsDone to drive the whole conversion.
    /// </summary>
    public override bool IsDone() {
        if (!finished) {
            Process();
        }
        return finished;
    }

    /// <summary>
    /// Code 0 maps to null. Other codes index StyleSheet.axz directly, and ProcessToken filters out
    /// the low codes before calling.
    /// </summary>
    private static StyleSheet.StyleRule GetRule(CodeInfo code) {
        if (code == 0) {
            return null;
        }
        return StyleSheet.axz[(int)code];
    }

    /// <summary>
    /// Forwards the tag list to the method matching the source's type, then calls Close, which
    /// resets all conversion state and, when not embedded, restarts the writer.
    /// </summary>
    public void HtmlTags(string tags, bool enable) {
        if (isExtendedSource) {
            ((BufferedSink)source).a(tags, enable);
        } else {
            ((BufferedChannel)source).b(tags, enable);
        }
        ((IPictureCursor)this).Close();
    }

    /// <summary>
    /// Clears PreviousChar so that no folding happens across an element boundary. With a space
    /// pending, kind c writes it at once through EnsureLineFits(1) and marks a line break written;
    /// kind b keeps it pending; any other kind drops it.
    /// </summary>
    private void ApplySpacingBefore(StyleSheet.FormatKind kind) {
        charState.PreviousChar = '\0';
        if (charState.SpacePending) {
            if (kind == StyleSheet.FormatKind.c) {
                if (!lineOpen) {
                    EnsureLineOpen();
                }
                writer.EnsureLineFits(1);
                charState.LineBreakWritten = true;
            }
            charState.SpacePending = kind == StyleSheet.FormatKind.b;
        }
    }

    private void StartElementBefore(StyleSheet.StyleRule rule) {
        if (!preformatted) {
            ApplySpacingBefore(rule.h.c());
        }
    }

    private void EndElementBefore(StyleSheet.StyleRule rule) {
        if (!preformatted) {
            ApplySpacingBefore(rule.h.a());
        }
    }

    /// <summary>
    /// Embedded instances always report more; otherwise the writer decides.
    /// </summary>
    bool IPictureCursor.HasMore() {
        return embedded || ((IPictureCursor)writer).HasMore();
    }

    void IPictureCursor.Reset() {
        if (!embedded) {
            ((IPictureCursor)writer).Reset();
        }
    }

    /// <summary>
    /// Returns the line, spacing, list, link and mode state to its starting values, including
    /// paragraphSpacing = true, so the instance can convert again. When not embedded, the writer is
    /// also closed, started again, and given a fresh opening entry.
    /// </summary>
    void IPictureCursor.Close() {
        if (!embedded) {
            ((IPictureCursor)writer).Close();
        }
        finished = false;
        charState.SpacePending = false;
        charState.LineBreakWritten = false;
        charState.HeldSpace = false;
        charState.PreviousChar = '\0';
        lineOpen = false;
        blankLinePending = false;
        paragraphSpacing = true;
        contentStarted = false;
        afterListItem = false;
        suppressText = false;
        preformatted = false;
        linkPending = false;
        if (hyperlinks != null) {
            hyperlinks.e();
        }
        listDepth = 0;
        listItemNumber = 0;
        orderedList = false;
        if (!embedded) {
            writer.Initialize();
            if (outputSink != null && outputSink.HasTitle()) {
                outputSink.WriteEntry(true, writer);
            }
        }
        writeMode = WriteMode.c;
    }

    /// <summary>
    /// A space that is still pending is written first as a single position, then the run of count
    /// spaces. PreviousChar becomes a no-break space, which is not '\0', so the next whitespace run
    /// sees a preceding character.
    /// </summary>
    private void WriteSpaces(int count) {
        if (!lineOpen) {
            EnsureLineOpen();
        }
        if (charState.SpacePending) {
            charState.SpacePending = false;
            writer.EnsureLineFits(1);
        }
        if (breakableSpaces) {
            writer.EnsureLineFits(count);
        } else {
            writer.WriteNonBreakingSpaces(count);
        }
        charState.LineBreakWritten = false;
        charState.PreviousChar = '\u00A0';
        charState.HeldSpace = false;
    }

    /// <summary>
    /// A pending space is written unless all three hold: there is a PreviousChar, the whitespace
    /// was one held break, and CharFolding.d(previous, current) is true. For example, with 'x'
    /// before, HeldSpace set and d true, the token follows with no space. A token with IsEscaped()
    /// is written as one code point; any other is written from its buffer slice.
    /// </summary>
    private void WriteToken(TokenCursor token) {
        if (!lineOpen) {
            EnsureLineOpen();
        }
        if (charState.SpacePending) {
            charState.SpacePending = false;
            if (charState.PreviousChar == '\0' || !charState.HeldSpace
                || !CharFolding.d(charState.PreviousChar, token.CurrentChar())) {
                writer.EnsureLineFits(1);
            }
        }
        if (token.IsEscaped()) {
            writer.WriteCodePoint(token.Value(), writeMode);
        } else {
            writer.WriteChars(token.Buffer(), token.Offset(), token.Length(), writeMode);
        }
        charState.LineBreakWritten = false;
        charState.PreviousChar = token.LastChar();
        charState.HeldSpace = false;
    }

    /// <summary>
    /// Marks a space as pending only after content has started and when no line break was just
    /// written. After a character, the first single break only sets HeldSpace and keeps
    /// PreviousChar for folding in WriteToken; a second break, or a heavier run, clears
    /// PreviousChar so that a space is forced.
    /// </summary>
    private void HandleWhitespace(bool singleBreak) {
        if (!charState.LineBreakWritten && contentStarted) {
            charState.SpacePending = true;
        }
        if (charState.PreviousChar != '\0') {
            if (singleBreak && !charState.HeldSpace) {
                charState.HeldSpace = true;
            } else {
                charState.PreviousChar = '\0';
            }
        }
    }

    /// <summary>
    /// j(true) is called once before the loop, and each branch advances the node on its own. The
    /// whitespace branch advances inside its do-while, so it does not call j again.
    /// </summary>
    private void WriteCollapsedText() {
        CharClassifier.NodeRef node = scanState.ah();
        node.j(true);
        while (node.d()) {
            TokenCursor token = node.e();
            if (token.IsSmall()) {
                int weight = 0;
                // Adds 1 for each Create token and 2 for any other, over consecutive tokens whose
                // flags are at most 0x20000000. A lone Create token gives weight 1, which counts
                // as a single break; any longer or other run gives 2 or more.
                do {
                    weight += node.e().Flags() == AccessMode.Create ? 1 : 2;
                } while (node.j(true) && (uint)node.e().Flags() <= 0x20000000u);
                HandleWhitespace(weight == 1);
            } else if (token.Flags() == AccessMode.Append) {
                WriteSpaces(token.GetIntValue());
                node.j(true);
            } else {
                WriteToken(token);
                node.j(true);
            }
        }
    }

    /// <summary>
    /// Opening the line first may write a blank line that is owed. The text is written in the
    /// current writeMode.
    /// </summary>
    private void WriteText(string text) {
        if (!lineOpen) {
            EnsureLineOpen();
        }
        writer.WriteString(text, writeMode);
    }

    /// <summary>
    /// Handles the element's end. List ends lower the depth and ask for a blank line only on
    /// leaving the outermost list. CodeInfo.ci/cl set lineOpen directly, without EnsureLineOpen, so
    /// an owed blank line is not written and contentStarted is unchanged. In the default case,
    /// rules with c set end with a break that has no blank line.
    /// </summary>
    private void EndElement(StyleSheet.StyleRule rule) {
        switch (rule.t) {
            case CodeInfo.l:
                if (linkPending) {
                    FlushLink();
                }
                break;
            case CodeInfo.aa:
            case CodeInfo.bv:
                EndLine();
                break;
            case CodeInfo.ai:
            case CodeInfo.bp:
            case CodeInfo.bq:
            case CodeInfo.b6:
            case CodeInfo.cc:
            case CodeInfo.cn:
                suppressText = false;
                break;
            case CodeInfo.aj:
            case CodeInfo.ap:
            case CodeInfo.a8:
            case CodeInfo.a9:
                break;
            case CodeInfo.am:
            case CodeInfo.bl:
            case CodeInfo.bt:
            case CodeInfo.cr:
                if (listDepth != 0) {
                    listDepth--;
                }
                BreakBlock(listDepth == 0);
                break;
            case CodeInfo.at:
                writeMode = WriteMode.c;
                break;
            case CodeInfo.a4:
                BreakBlock(false);
                WriteText(HorizontalRuleText);
                BreakBlock(false);
                break;
            case CodeInfo.bi:
            case CodeInfo.by:
            case CodeInfo.bz:
            case CodeInfo.cw:
                BreakBlock(true);
                preformatted = false;
                break;
            case CodeInfo.bw:
                // The blank line after a paragraph depends on paragraphSpacing, which lists and
                // the "msonormal" class may have cleared. It is then set back to true for the next
                // paragraph.
                BreakBlock(paragraphSpacing);
                paragraphSpacing = true;
                break;
            case CodeInfo.ci:
            case CodeInfo.cl:
                lineOpen = true;
                break;
            default:
                if (rule.c) {
                    BreakBlock(false);
                }
                break;
        }
        afterListItem = false;
    }

    /// <summary>
    /// scanState is refreshed from source.Options() on every token, and the attribute and text
    /// helpers read it.
    /// </summary>
    private void ProcessToken(IEncoder token) {
        scanState = source.Options();
        switch (token) {
            case IEncoder.a:
                if (writer.GetWriterFlag()) {
                    writer.SetEncoding(ElementMap.z(scanState.aj()));
                }
                break;
            // End of document: the open line is closed. When not embedded and the sink has a
            // title, an owed blank line is written before the closing entry. Only then is finished
            // set.
            case IEncoder.b:
                if (lineOpen) {
                    writer.o();
                    lineOpen = false;
                }
                if (!embedded) {
                    if (outputSink != null && outputSink.HasTitle()) {
                        if (blankLinePending) {
                            writer.o();
                            blankLinePending = false;
                        }
                        outputSink.WriteEntry(false, writer);
                    }
                    writer.TryWriteNewline();
                    writer.Reset();
                }
                finished = true;
                break;
            case IEncoder.i: {
                    // The cast keeps only the low 8 bits of the code, so any element whose low
                    // byte is 7 or less is ignored.
                    if ((byte)scanState.y() <= 7) {
                        break;
                    }
                    StyleSheet.StyleRule rule = GetRule(scanState.y());
                    // t() chooses end or start, and u() decides whether the element handler runs.
                    // For start tags, attributes are handled even when u() is false. Extended
                    // sources skip the Before/After spacing hooks.
                    if (isExtendedSource) {
                        if (scanState.t()) {
                            if (scanState.u()) {
                                EndElement(rule);
                            }
                        } else {
                            if (scanState.u()) {
                                StartElement(rule);
                            }
                            HandleElementAttributes(rule);
                        }
                    } else if (scanState.t()) {
                        if (scanState.u()) {
                            EndElementBefore(rule);
                            EndElement(rule);
                            EndElementAfter(rule);
                        }
                    } else {
                        if (scanState.u()) {
                            StartElementBefore(rule);
                            StartElement(rule);
                            StartElementAfter(rule);
                        }
                        HandleElementAttributes(rule);
                    }
                    break;
                }
            case IEncoder.j: {
                    if (suppressText) {
                        break;
                    }
                    // While a link is pending and hyperlinks.c() is true, the collector is passed
                    // to the text scanner through am().f().
                    if (linkPending && hyperlinks.c()) {
                        CharClassifier.ChildRef child = scanState.am();
                        child.f(hyperlinks);
                    }
                    if (preformatted) {
                        WritePreformattedText();
                    } else if (isExtendedSource) {
                        WriteExtendedText();
                    } else {
                        WriteCollapsedText();
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Keeps whitespace as given, with no collapsing and no change to charState. Create tokens call
    /// writer.o(), Share tokens align to a tab stop, and other small tokens and Append tokens
    /// become runs of spaces.
    /// </summary>
    private void WritePreformattedText() {
        if (!lineOpen) {
            EnsureLineOpen();
        }
        CharClassifier.GroupState group = scanState.ai();
        CharClassifier.GroupState tokens = group.b();
        while (tokens.e()) {
            TokenCursor token = tokens.c();
            if (token.IsSmall()) {
                AccessMode mode = token.Flags();
                if (mode == AccessMode.Create) {
                    writer.o();
                } else if (mode == AccessMode.Share) {
                    writer.AlignToTabStop(token.GetIntValue());
                } else if (breakableSpaces) {
                    writer.EnsureLineFits(token.GetIntValue());
                } else {
                    writer.WriteNonBreakingSpaces(token.GetIntValue());
                }
            } else if (token.Flags() == AccessMode.Append) {
                if (breakableSpaces) {
                    writer.EnsureLineFits(token.GetIntValue());
                } else {
                    writer.WriteNonBreakingSpaces(token.GetIntValue());
                }
            } else if (token.IsEscaped()) {
                writer.WriteCodePoint(token.Value(), writeMode);
            } else {
                writer.WriteChars(token.Buffer(), token.Offset(), token.Length(), writeMode);
            }
        }
    }

    /// <summary>
    /// Reads the attributes that matter for links, write mode, images and paragraph class. Any
    /// other element is ignored here.
    /// </summary>
    private void HandleElementAttributes(StyleSheet.StyleRule rule) {
        switch (rule.t) {
            case CodeInfo.l: {
                    if (!emitLinks) {
                        return;
                    }
                    ScanState.RunInfo attributes = scanState.r().c();
                    while (attributes.e()) {
                        NodeCursor attribute = attributes.f();
                        // Only the first attribute with the cg token is appended, up to 4096
                        // characters, before the scan stops.
                        if (attribute.Token() == NameToken.cg) {
                            urlBuffer.AppendFromSource(attribute, 4096);
                            break;
                        }
                    }
                    if (!scanState.ab()) {
                        return;
                    }
                    CharSegment url = urlBuffer.AsSegment();
                    url.f();
                    // Skips empty targets and those that begin with '#', '?' or ';'. Spaces become
                    // %20, so "a b.htm" is stored as "a%20b.htm". The result goes to the writer as
                    // pending text, is recorded in hyperlinks, and waits for FlushLink.
                    if (url.b() != 0 && url.a(0) != '#' && url.a(0) != '?' && url.a(0) != ';') {
                        if (!lineOpen) {
                            EnsureLineOpen();
                        }
                        string target = url.ToString();
                        if (target.IndexOf(' ') != -1) {
                            target = target.Replace(" ", "%20");
                        }
                        writer.SetPendingText(target);
                        linkPending = true;
                        if (hyperlinks == null) {
                            hyperlinks = new HyperlinkCollector();
                        }
                        hyperlinks.f(target);
                    }
                    urlBuffer.Clear();
                    return;
                }
            case CodeInfo.at: {
                    ScanState.RunInfo attributes = scanState.r().c();
                    while (attributes.e()) {
                        NodeCursor attribute = attributes.f();
                        // The first bt attribute is fed to RowInfo one character at a time until
                        // b() reports done. The result of a() becomes the write mode, and the
                        // method returns.
                        if (attribute.Token() == NameToken.bt) {
                            attributeBuffer.Clear();
                            attributeBuffer.AppendFromSource(attribute, 4096);
                            RowInfo info = default(RowInfo);
                            for (int i = 0; i < attributeBuffer.Length() && !info.b(); i++) {
                                info.d(attributeBuffer.Buffer()[i]);
                            }
                            writeMode = info.a();
                            return;
                        }
                    }
                    return;
                }
            case CodeInfo.a8:
            case CodeInfo.a9: {
                    if (!emitImages) {
                        return;
                    }
                    ScanState.RunInfo attributes = scanState.r().c();
                    while (attributes.e()) {
                        NodeCursor attribute = attributes.f();
                        // ep fills the source. ce sets the width and fq the height, each parsed by
                        // EncodingData.q, either straight from the reader view when i() is true or
                        // from a copy in attributeBuffer. Only a value with u() true is stored.
                        if (attribute.Token() == NameToken.ep) {
                            urlBuffer.AppendFromSource(attribute, 4096);
                        } else if (attribute.Token() == NameToken.ce) {
                            ScanState.FormatSourceState view = attribute.ReaderView();
                            LineBox width;
                            if (view.i()) {
                                width = EncodingData.q(attribute.ReaderView().f(), EncodingData.HelperOptions.g);
                            } else {
                                attributeBuffer.Clear();
                                attributeBuffer.AppendFromSource(attribute, 4096);
                                width = EncodingData.q(attributeBuffer.AsSegment(), EncodingData.HelperOptions.g);
                            }
                            if (width.u()) {
                                imageWidth = width.y();
                                if (imageWidth == 0) {
                                    imageWidth = 1;
                                }
                            }
                        } else if (attribute.Token() == NameToken.fq) {
                            ScanState.FormatSourceState view = attribute.ReaderView();
                            LineBox height;
                            if (view.i()) {
                                height = EncodingData.q(attribute.ReaderView().f(), EncodingData.HelperOptions.g);
                            } else {
                                attributeBuffer.Clear();
                                attributeBuffer.AppendFromSource(attribute, 4096);
                                height = EncodingData.q(attributeBuffer.AsSegment(), EncodingData.HelperOptions.g);
                            }
                            if (height.u()) {
                                imageHeight = height.y();
                                if (imageHeight == 0) {
                                    imageHeight = 1;
                                }
                            }
                        }
                    }
                    if (!scanState.ab()) {
                        return;
                    }
                    CharSegment imageSource = urlBuffer.AsSegment();
                    imageSource.f();
                    // An empty source writes nothing, but the buffer and sizes are still cleared.
                    // A missing size is passed as 0.
                    if (imageSource.b() != 0) {
                        if (!lineOpen) {
                            EnsureLineOpen();
                        }
                        string reference = imageSource.ToString();
                        if (reference.IndexOf(' ') != -1) {
                            reference = reference.Replace(" ", "%20");
                        }
                        writer.WriteReference(reference, null, imageHeight, imageWidth);
                    }
                    urlBuffer.Clear();
                    imageWidth = 0;
                    imageHeight = 0;
                    return;
                }
            case CodeInfo.bw: {
                    if (!scanState.r().i(NameToken.ax)) {
                        return;
                    }
                    // When the value matches "msonormal", the owed blank line is cancelled and
                    // closing the paragraph will not add one.
                    ScanState.FormatSourceState className = scanState.r().f().ReaderView();
                    if (className.j("msonormal")) {
                        blankLinePending = false;
                        paragraphSpacing = false;
                    }
                    return;
                }
            default:
                return;
        }
    }

    /// <summary>
    /// Like the preformatted path, but every small token becomes a single EnsureLineFits(1), so
    /// breaks and tabs are not kept as such.
    /// </summary>
    private void WriteExtendedText() {
        if (!lineOpen) {
            EnsureLineOpen();
        }
        CharClassifier.GroupState group = scanState.ai();
        CharClassifier.GroupState tokens = group.b();
        while (tokens.e()) {
            TokenCursor token = tokens.c();
            if (token.IsSmall()) {
                writer.EnsureLineFits(1);
            } else if (token.Flags() == AccessMode.Append) {
                if (breakableSpaces) {
                    writer.EnsureLineFits(token.GetIntValue());
                } else {
                    writer.WriteNonBreakingSpaces(token.GetIntValue());
                }
            } else if (token.IsEscaped()) {
                writer.WriteCodePoint(token.Value(), writeMode);
            } else {
                writer.WriteChars(token.Buffer(), token.Offset(), token.Length(), writeMode);
            }
        }
    }

    /// <summary>
    /// Handles the element's start. List starts ask for a blank line only when entering the
    /// outermost list, and they stop raising the depth at 10. orderedList is fixed from the
    /// CodeInfo.bt check at depth 1.
    /// </summary>
    private void StartElement(StyleSheet.StyleRule rule) {
        switch (rule.t) {
            case CodeInfo.l:
                if (linkPending) {
                    FlushLink();
                }
                break;
            case CodeInfo.aa:
            case CodeInfo.bv:
                EndLine();
                break;
            case CodeInfo.ai:
            case CodeInfo.bp:
            case CodeInfo.bq:
            case CodeInfo.b6:
            case CodeInfo.cc:
            case CodeInfo.cn:
                suppressText = true;
                break;
            case CodeInfo.aj:
            case CodeInfo.ap:
                if (lineOpen) {
                    EndLine();
                }
                break;
            case CodeInfo.am:
            case CodeInfo.bl:
            case CodeInfo.bt:
            case CodeInfo.cr:
                BreakBlock(listDepth == 0);
                if (listDepth < 10) {
                    listDepth++;
                    if (listDepth == 1) {
                        listItemNumber = 1;
                        orderedList = scanState.y() == CodeInfo.bt;
                    }
                }
                paragraphSpacing = false;
                break;
            case CodeInfo.ao:
                BreakBlock(true);
                break;
            case CodeInfo.at:
            case CodeInfo.a8:
            case CodeInfo.a9:
                break;
            case CodeInfo.a4:
                BreakBlock(false);
                WriteText(HorizontalRuleText);
                BreakBlock(false);
                break;
            // Each item starts a fresh line with " ", then three spaces for every level beyond the
            // first. Top-level ordered items get the number, a "." and then 2 positions for one
            // digit or 1 otherwise: item 3 gives " 3." plus 2, and item 12 gives " 12." plus 1, so
            // the text starts in the same column. All other items get "*" plus 3.
            case CodeInfo.bg: {
                    BreakBlock(false);
                    WriteText(" ");
                    for (int i = 0; i < listDepth - 1; i++) {
                        WriteText("   ");
                    }
                    if (listDepth > 1 || !orderedList) {
                        WriteText("*");
                        writer.EnsureLineFits(3);
                    } else {
                        string number = listItemNumber.ToString();
                        WriteText(number);
                        WriteText(".");
                        writer.EnsureLineFits(number.Length == 1 ? 2 : 1);
                        listItemNumber++;
                    }
                    break;
                }
            case CodeInfo.bi:
            case CodeInfo.by:
            case CodeInfo.bz:
            case CodeInfo.cw:
                BreakBlock(true);
                preformatted = true;
                break;
            case CodeInfo.bw:
                // A paragraph directly inside a list item does not add a blank line of its own.
                if (!afterListItem) {
                    BreakBlock(true);
                }
                paragraphSpacing = true;
                break;
            case CodeInfo.ci:
            case CodeInfo.cl:
                if (lineOpen) {
                    writer.AlignToTabStop(1);
                }
                break;
            default:
                if (rule.c) {
                    BreakBlock(false);
                }
                break;
        }
        afterListItem = rule.t == CodeInfo.bg;
    }

    /// <summary>
    /// Kind a drops a pending space and marks a line break written, so the whitespace that follows
    /// yields no space. Kind c clears that mark, so the whitespace that follows can yield a space
    /// again.
    /// </summary>
    private void ApplySpacingAfter(StyleSheet.FormatKind kind) {
        if (kind == StyleSheet.FormatKind.a) {
            charState.SpacePending = false;
            charState.LineBreakWritten = true;
        } else if (kind == StyleSheet.FormatKind.c) {
            charState.LineBreakWritten = false;
        }
    }

    private void StartElementAfter(StyleSheet.StyleRule rule) {
        if (!preformatted) {
            ApplySpacingAfter(rule.h.b());
        }
    }

    private void EndElementAfter(StyleSheet.StyleRule rule) {
        if (!preformatted) {
            ApplySpacingAfter(rule.h.d());
        }
    }

    /// <summary>
    /// Handles at most one token per call. A zero token means there is nothing to handle, and
    /// nothing happens.
    /// </summary>
    public override void Process() {
        if (finished) {
            return;
        }
        IEncoder token = source.CreateEncoder();
        if (token != 0) {
            ProcessToken(token);
        }
    }

    /// <summary>
    /// An owed blank line is written only after content has started, so output never starts with a
    /// blank line. Both the owed flag and the first-content flag are updated here.
    /// </summary>
    private void EnsureLineOpen() {
        if (blankLinePending) {
            if (contentStarted) {
                writer.o();
            }
            blankLinePending = false;
        }
        lineOpen = true;
        contentStarted = true;
    }

    /// <summary>
    /// The source is always disposed. The writer is disposed only when this instance owns it, that
    /// is, when not embedded. References are then set to null.
    /// </summary>
    void IDisposable.Dispose() {
        if (source != null) {
            ((IDisposable)source).Dispose();
        }
        if (!embedded && writer != null) {
            ((IDisposable)writer).Dispose();
        }
        IDisposable disposableState = scanState as IDisposable;
        if (disposableState != null) {
            disposableState.Dispose();
        }
        source = null;
        writer = null;
        scanState = null;
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// PreviousChar is the last character written ('\0' when no folding is possible). HeldSpace
    /// marks one held break. SpacePending means a space is owed before the next output.
    /// LineBreakWritten stops whitespace from adding a space.
    /// </summary>
    private struct CharState {
        public char PreviousChar;
        public bool HeldSpace;
        public bool SpacePending;
        public bool LineBreakWritten;
    }
}
