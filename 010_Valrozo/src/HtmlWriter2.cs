/*
 * Turns a stream of markup tokens into formatted output segments. Drain pulls at most one token
 * per call from the token source, and ProcessToken dispatches it: text goes to ProcessText or
 * ProcessPreformattedText, tags open or close elements through OpenTag and CloseTag and then run
 * ProcessAttributes, and code-page tokens switch the document class's encoding. Text inside a
 * style element is buffered into mStyleSource and parsed by ProcessStyleSheet when the element
 * closes. That method stores each rule set's declarations in a style slot and indexes its
 * selectors by StyleKey, so ApplyRule can later attach matching slots to elements by tag, class
 * and id. Flags set in OpenTag are undone in CloseTag, and ResetState restores them between
 * documents.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal partial class HtmlWriter2 : BaseWriter, IPictureCursor, IDisposable
{
    /// <summary>
    /// Initializes the token source with this writer before the document class is bound to Target,
    /// and calls Initialize last, once both collaborators are in place.
    /// </summary>
    public HtmlWriter2(HtmlTokenSource inputHandler, ConverterBase2 docClass, bool fromStart, Stream inputStream, bool lastTask, int inputBufferSize)
    {
        // Two-character scratch buffer that WriteRun fills when a run is escaped and must be
        // decoded before writing.
        mInputBuffer = new char[2];
        this.mInputHandler = inputHandler;
        this.mInputHandler.Initialize(this);
        mDocClass = docClass;
        mDocClass.Initialize(this.Target, Flags.Default, null);
        this.fromStart = fromStart;
        this.Initialize();
    }
    /// <summary>
    /// Takes a slot table instead of a document class, so mDocClass stays unset; HasMore and Reset
    /// of IPictureCursor check it for null for that reason. Initialization is deferred through
    /// mNeedInitialize rather than done here.
    /// </summary>
    public HtmlWriter2(HtmlTokenSource inputHandler, SlotTable inputClass, bool fromStart, Stream inputStream, bool lastTask, int inputBufferSize)
        : base(inputClass)
    {
        mInputBuffer = new char[2];
        this.mInputHandler = inputHandler;
        this.mInputHandler.Initialize(this);
        this.fromStart = fromStart;
        this.mNeedInitialize = true;
    }

    /// <summary>
    /// 本文データを処理する。
    /// </summary>
    public bool Complete()
    {
        // Drain handles at most one token per call, so callers repeat Complete until it returns
        // true after the end-of-file token.
        this.Drain();
        return this.mEof;
    }

    /// <summary>
    /// Adds a stylesheet rule to the current segment if the key was indexed by ProcessStyleSheet
    /// and its slot is nonzero, since slot 0 marks a rule set that produced no declarations.
    /// </summary>
    void ApplyRule(StyleKey key)
    {
        int slot;
        if (this.mRuleIndex == null)
            return;
        if (!this.mRuleIndex.TryGetValue(key, out slot))
            return;
        if (this.mRuleSlots[slot] == 0)
            return;
        // The position written is 9 minus the key's specificity bits, so a tag-only key (flags 1)
        // writes at 8 and a tag plus class plus id key (flags 7) writes at 2.
        this.CurrentSegment().WriteInt(9 - key.KeyFlags, this.mRuleSlots[slot]);
    }

    /// <summary>
    /// Moves an element that was opened directly inside a table or table row out of it and places
    /// it just before the table; rows and cells stay where they are. When the parent is a row, the
    /// table is the row's parent.
    /// </summary>
    static void MoveOutOfTable(FontInfo node, FontInfo parent)
    {
        Mode kind = node.Kind();
        if (kind == Mode.TableRow || kind == Mode.TableCell)
            return;

        FontInfo table = parent.Kind() == Mode.TableRow ? parent.Parent() : parent;
        FontInfo container = table.Parent();
        FontInfo previous = table.PreviousSibling();
        // The node is detached first so it can be reinserted under the table's container.
        node.Detach();

        // Prepend when the table leads its container, or when the table has no previous sibling
        // and the container is leading. Otherwise insert after the previous sibling, and append
        // only when there is none.
        if (table.IsLeading() || (previous.IsNull() && container.IsLeading()))
            container.Prepend(node);
        else if (!previous.IsNull())
            previous.InsertAfter(node);
        else
            container.Append(node);

        node.Commit();
    }

    /// <summary>
    /// Drains one token and then reports true only when end of file has been reached and the writer
    /// is not blocked.
    /// </summary>
    public override bool HasPending()
    {
        this.Drain();
        if (this.mEof)
            return !this.IsBlocked();
        return false;
    }

    /// <summary>
    /// Clears the blocked state only if the document class reports a successful resume.
    /// </summary>
    bool TryResume()
    {
        if (this.mDocClass.Resume())
        {
            this.SetBlocked(false);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Tag 0 has no rule and yields null. Any other tag is used directly as an index into
    /// StyleSheet.Rules.
    /// </summary>
    static StyleSheet.StyleRule GetRule(CodeInfo tag)
    {
        if (tag == 0)
            return null;
        return StyleSheet.Rules[(int)tag];
    }

    /// <summary>
    /// Returns per-document state to defaults so a later ReadText starts clean. Rule slots are
    /// not cleared here, only mRuleCount and the key index.
    /// </summary>
    void ResetState()
    {
        this.mEof = false;
        this.mSuppressText = false;
        this.mPreformatted = false;
        this.mInStyle = false;
        this.mListDepth = 0;
        this.mLevel = 0;
        this.mRuleCount = 0;
        if (this.mRuleIndex != null)
            this.mRuleIndex.Clear();
        // The style parser is always created together with mStyleSource, so checking the source is
        // enough to know both exist.
        if (this.mStyleSource != null)
        {
            this.mStyleSource.Reset();
            this.mStyleParser.Reset();
        }
    }

    /// <summary>
    /// The token source must be a BufferedSink for this cast to succeed. The text is loaded, the
    /// result is built, and then state is reset so the next call starts from defaults.
    /// </summary>
    public FontInfo ReadText(string text)
    {
        ((BufferedSink)this.mInputHandler).Load(text, false);
        FontInfo result = this.BuildResult();
        this.ResetState();
        return result;
    }

    bool IPictureCursor.HasMore()
    {
        return this.mDocClass != null && ((IPictureCursor)this.mDocClass).HasMore();
    }

    void IPictureCursor.Reset()
    {
        if (this.mDocClass != null)
            ((IPictureCursor)this.mDocClass).Reset();
    }

    /// <summary>
    /// Closes the document class, resets the output, reinitializes and resets per-document state,
    /// in that order.
    /// </summary>
    void IPictureCursor.Close()
    {
        ((IPictureCursor)this.mDocClass).Close();
        base.Output.Reset();
        this.Initialize();
        this.ResetState();
    }

    /// <summary>
    /// Escaped runs are decoded into the two-character scratch buffer, and the length written comes
    /// from CharClassifier for the run's value. Plain runs are written straight from the token's
    /// buffer slice.
    /// </summary>
    void WriteRun(TokenCursor run)
    {
        if (run.IsEscaped())
        {
            run.ReadInto(this.mInputBuffer, 0, this.mInputBuffer.Length);
            this.WriteText(this.mInputBuffer, 0, CharClassifier.GetLength(run.Value()));
            return;
        }
        this.WriteText(run.Buffer(), run.Offset(), run.Length());
    }

    /// <summary>
    /// These value readers share the (CharSegment, BaseWriter) to LineBox shape of the handlers
    /// called in ProcessAttribute and ProcessInlineStyle. Each one forwards to an EncodingData
    /// parser, and only CreateReaderFor and CreateReaderByEntry pass the writer on.
    /// </summary>
    internal static LineBox CreateReaderPlain(CharSegment value, BaseWriter writer)
    {
        return EncodingData.Parse(value, false, false);
    }

    /// <summary>
    /// Same parse as CreateReaderPlain except that the third flag is true.
    /// </summary>
    internal static LineBox CreateReaderWithFlag(CharSegment value, BaseWriter writer)
    {
        return EncodingData.Parse(value, false, true);
    }

    internal static LineBox CreateReaderFromSource(CharSegment value, BaseWriter writer)
    {
        return EncodingData.ParseSource(value);
    }

    internal static LineBox CreateReaderFor(CharSegment value, BaseWriter writer)
    {
        return EncodingData.ParseFor(value, writer);
    }

    /// <summary>
    /// The ParseWith readers differ only in the HelperOptions value they pass.
    /// </summary>
    internal static LineBox CreateReaderModeD(CharSegment value, BaseWriter writer)
    {
        return EncodingData.ParseWith(value, EncodingData.HelperOptions.Dimension);
    }

    internal static LineBox CreateReaderModeF(CharSegment value, BaseWriter writer)
    {
        return EncodingData.ParseWith(value, EncodingData.HelperOptions.FontSize);
    }

    internal static LineBox CreateReaderByName(CharSegment value, BaseWriter writer)
    {
        return EncodingData.ParseName(value);
    }

    internal static LineBox CreateReaderModeG(CharSegment value, BaseWriter writer)
    {
        return EncodingData.ParseWith(value, EncodingData.HelperOptions.Spacing);
    }

    internal static LineBox CreateReaderByMember(CharSegment value, BaseWriter writer)
    {
        return EncodingData.ParseMember(value);
    }

    internal static LineBox CreateReaderByLength(CharSegment value, BaseWriter writer)
    {
        return EncodingData.ParseLength(value);
    }

    internal static LineBox CreateReaderByEntry(CharSegment value, BaseWriter writer)
    {
        return EncodingData.ParseEntry(value, writer);
    }

    internal static LineBox CreateReaderByKey(CharSegment value, BaseWriter writer)
    {
        return EncodingData.ParseKey(value);
    }

    /// <summary>
    /// Undoes the flag that OpenTag set for the element at index, then closes it. Closing a non-top
    /// element also closes everything above it: with 5 open elements and index 2, CloseElements(3)
    /// runs.
    /// </summary>
    void CloseTag(int index)
    {
        switch (this.ElementStack[index].Tag)
        {
            case CodeInfo.Listing:
            case CodeInfo.PlainText:
            case CodeInfo.Pre:
            case CodeInfo.Xmp:
                this.mPreformatted = false;
                break;
            case CodeInfo.Style:
                // The buffered sheet is parsed only if a matching open style element started
                // buffering.
                if (this.mInStyle)
                {
                    this.ProcessStyleSheet();
                    this.mInStyle = false;
                }
                break;
            case CodeInfo.Dl:
            case CodeInfo.Ol:
            case CodeInfo.Ul:
                this.mListDepth--;
                break;
            case CodeInfo.Head:
            case CodeInfo.Script:
            case CodeInfo.Title:
                this.mSuppressText = false;
                break;
        }

        if (index != base.ElementCount - 1)
            this.CloseElements(base.ElementCount - index);
        else
            this.CloseElement();
    }

    /// <summary>
    /// mToken is refreshed from the token source before every dispatch, and the helpers called
    /// below read the current token through it.
    /// </summary>
    protected void ProcessToken(IEncoder token)
    {
        this.mToken = this.mInputHandler.Options();
        switch (token)
        {
            // Closing every open element and setting mEof makes later Drain calls return without
            // reading more tokens.
            case IEncoder.EndOfFile:
                this.CloseAll();
                this.mEof = true;
                break;
            case IEncoder.Text:
                // Inside a style element, text feeds the style source instead of the output.
                // Inside head, script or title it is dropped.
                if (this.mInStyle)
                    this.mToken.Text().WriteTo(this.mStyleSource);
                else if (!this.mSuppressText)
                {
                    if (this.mPreformatted)
                        this.ProcessPreformattedText();
                    else
                        this.ProcessText();
                }
                break;
            case IEncoder.CodePage:
                // The encoding changes only when the document class allows it.
                if (this.mDocClass.CanChangeEncoding())
                    this.mDocClass.SetEncoding(ElementMap.GetEncoding(this.mToken.Argument()));
                break;
            case IEncoder.Tag:
                // Tag ids at or below 7 skip element handling. The only one used is a comment
                // inside a style element, whose text is added to the style source.
                if ((byte)this.mToken.TagId() <= 7)
                {
                    if (this.mInStyle && this.mToken.TagId() == CodeInfo.Comment)
                        this.mToken.Text().WriteTo(this.mStyleSource);
                    break;
                }

                StyleSheet.StyleRule rule = GetRule(this.mToken.TagId());
                // An end tag closes the element mLevel places below the top, and only on the
                // token's starting fragment. With 4 open elements and mLevel 1, index 2 is closed.
                if (this.mToken.IsEndTag())
                {
                    if (this.mToken.IsTagStart())
                        this.CloseTag(base.ElementCount - 1 - this.mLevel);
                    break;
                }

                // The element opens only on the starting fragment, but attributes are processed
                // for every fragment of the tag.
                if (this.mToken.IsTagStart())
                    this.OpenTag(rule, this.mToken.IsEmptyTag());
                this.ProcessAttributes(rule);
                break;
            case IEncoder.SetLevel:
                this.mLevel = this.mToken.Argument();
                break;
            case IEncoder.ResetLevel:
                this.mLevel = 0;
                break;
        }
    }

    /// <summary>
    /// Attribute values can arrive over several calls. A piece marked IsOptional looks up a handler
    /// for the attribute, and a piece marked IsRepeated finishes the value. mAttrHandler and
    /// mAttrProperty are fields so they carry across those calls.
    /// </summary>
    void ProcessAttribute(NodeCursor attribute)
    {
        if (attribute.IsOptional())
        {
            this.mAttrHandler = null;
            // Entries for the current tag id are scanned, and the first entry whose name matches
            // the attribute's token supplies the handler and target property.
            var entries = OperandTables.Instructions[(int)this.mToken.TagId()].GetAttributes();
            if (entries != null)
            {
                for (int i = 0; i < entries.Length; i++)
                {
                    if (attribute.Token() != entries[i].GetName())
                        continue;

                    this.mAttrHandler = entries[i].GetHandler();
                    this.mAttrProperty = entries[i].GetProperty();
                    // Fast path: a value already complete in a single piece is converted and
                    // written without using ValueBuffer.
                    if (attribute.IsRepeated() && attribute.ReaderView().IsValueComplete())
                    {
                        LineBox value = this.mAttrHandler(attribute.ReaderView().GetValueSlice(), this);
                        if (!value.IsEmpty())
                            this.CurrentSegment().WriteValue(Channel.Attribute, this.mAttrProperty, value);
                        return;
                    }
                    break;
                }
            }
        }

        // With no matching entry, this piece and any following pieces of the same attribute are
        // ignored.
        if (this.mAttrHandler == null)
            return;

        // Partial values are gathered in ValueBuffer, with 4096 passed as the limit, until the
        // finishing piece arrives.
        this.ValueBuffer.AppendAttribute(attribute, 4096);
        if (!attribute.IsRepeated())
            return;

        LineBox merged = this.mAttrHandler(this.ValueBuffer.GetSegment(), this);
        if (!merged.IsEmpty())
            this.CurrentSegment().WriteValue(Channel.Attribute, this.mAttrProperty, merged);
        // Clearing the buffer keeps the next attribute from inheriting this one's text.
        this.ValueBuffer.Clear();
    }

    /// <summary>
    /// Keeps whitespace as written. For small runs, Create becomes one line break, Share becomes
    /// the run's count of tabs, and anything else becomes its count of spaces. Large Append runs
    /// become breaking spaces unless fromStart is set, and other large runs are written as text.
    /// </summary>
    void ProcessPreformattedText()
    {
        CharClassifier.GroupState runs = this.mToken.TextRuns().GetEnumerator();
        while (runs.MoveNext())
        {
            TokenCursor run = runs.Current();
            if (run.IsSmall())
            {
                AccessMode kind = run.Flags();
                if (kind == AccessMode.Create)
                    this.WriteLineBreaks(1);
                else if (kind == AccessMode.Share)
                    this.WriteTabs(run.GetIntValue());
                else
                    this.WriteSpaces(run.GetIntValue());
            }
            else if (run.Flags() != AccessMode.Append)
                this.WriteRun(run);
            else if (!this.fromStart)
                this.WriteBreakingSpaces(run.GetIntValue());
            else
                this.WriteSpaces(run.GetIntValue());
        }
    }

    /// <summary>
    /// Attributes are scanned only for tags whose instruction mode is nonzero. Rewind makes
    /// enumeration start at this token's first attribute.
    /// </summary>
    void ProcessAttributes(StyleSheet.StyleRule rule)
    {
        if (OperandTables.Instructions[(int)this.mToken.TagId()].GetMode() != 0)
        {
            this.mToken.Attributes().Rewind();
            ScanState.RunInfo attributes = this.mToken.Attributes().GetEnumerator();
            while (attributes.MoveNext())
            {
                NodeCursor attribute = attributes.Current();
                // style attributes go through the inline style parser, id and class attributes
                // pick stylesheet rules, and any other known attribute goes to its table handler.
                if (attribute.Token() == NameToken.Style)
                {
                    this.ProcessInlineStyle(rule, attribute);
                }
                else if (attribute.Token() == NameToken.Id)
                {
                    // Each id and class value is read with a limit of 60 and then looked up twice:
                    // first qualified by this tag's name, then as a tag-less key. Both matches may
                    // be written.
                    string id = attribute.ReaderView().GetValueString(60);
                    this.ApplyRule(new StyleKey(this.mToken.TagName(), null, id));
                    this.ApplyRule(new StyleKey(NameToken.Unknown, null, id));
                }
                else if (attribute.Token() == NameToken.Class)
                {
                    string className = attribute.ReaderView().GetValueString(60);
                    this.ApplyRule(new StyleKey(this.mToken.TagName(), className, null));
                    this.ApplyRule(new StyleKey(NameToken.Unknown, className, null));
                }
                else if (attribute.Token() != NameToken.Unknown)
                {
                    this.ProcessAttribute(attribute);
                }
            }
        }

        // A br tag writes its line break on the tag's end fragment, whatever its instruction mode.
        if (this.mToken.IsTagEnd() && this.mToken.TagId() == CodeInfo.Br)
            this.WriteLineBreaks(1);
    }

    /// <summary>
    /// On the first piece, creates the shared style source and tokenizer if they do not exist yet
    /// and switches to inline mode. Every piece is copied into the source, and parsing starts only
    /// once the finishing piece has arrived.
    /// </summary>
    void ProcessInlineStyle(StyleSheet.StyleRule rule, NodeCursor attribute)
    {
        if (attribute.IsOptional())
        {
            if (this.mStyleSource == null)
            {
                this.mStyleSource = new FileSource(32768);
                this.mStyleParser = new StyleTokenizer(this.mStyleSource, 1024, false);
            }
            this.mStyleParser.SetMode(StyleParseMode.Inline);
        }

        // Rewinding before the copy makes the whole piece get written.
        attribute.ReaderView().Rewind();
        attribute.ReaderView().WriteTo(this.mStyleSource);
        if (!attribute.IsRepeated())
            return;

        // Reads parser nodes until End. Each declarations block with visible nodes has its
        // properties converted by the operand table's handler; properties with payload 0 or no
        // handler are skipped.
        while (true)
        {
            DocumentNode node = this.mStyleParser.ReadNext();
            if (node == DocumentNode.Declarations && this.mStyleParser.Parser().GetNodes().CountVisible() != 0)
            {
                this.mStyleParser.Parser().GetNodes().Reset();
                MarkupParser2.NodeCollection declarations = this.mStyleParser.Parser().GetNodes().GetEnumerator();
                while (declarations.MoveNext())
                {
                    ElementCursor property = declarations.GetIterator();
                    if (property.Payload() == 0)
                        continue;
                    MethodRef handler = OperandTables.Operands[(int)property.Payload()].GetHandler();
                    if (handler == null)
                        continue;

                    LineBox value;
                    // Incomplete property values are assembled in ValueBuffer before conversion,
                    // then cleared.
                    if (!property.Content().IsValueComplete())
                    {
                        this.ValueBuffer.AppendProperty(property, 4096);
                        value = handler(this.ValueBuffer.GetSegment(), this);
                        this.ValueBuffer.Clear();
                    }
                    else
                    {
                        value = handler(property.Content().GetValueSlice(), this);
                    }

                    if (value.IsEmpty())
                        continue;

                    CharCode target = OperandTables.Operands[(int)property.Payload()].GetProperty();
                    // text-align on an element whose rule is not a block is redirected to
                    // InlineAlign.
                    if (target == CharCode.TextAlign && !rule.IsBlock)
                        target = CharCode.InlineAlign;
                    this.CurrentSegment().WriteValue(Channel.Style, target, value);
                }
            }

            if (node == DocumentNode.End)
            {
                // Resetting at End leaves the shared source and parser empty for the next style
                // block or attribute.
                this.mStyleSource.Reset();
                this.mStyleParser.Reset();
                return;
            }
        }
    }

    /// <summary>
    /// Parses the buffered style element. Each rule set that has both selectors and declarations
    /// gets one slot number, and all of its usable selectors are indexed to that number. Its
    /// declarations are then written into a newly allocated style.
    /// </summary>
    void ProcessStyleSheet()
    {
        this.mStyleParser.SetMode(StyleParseMode.Sheet);
        while (true)
        {
            DocumentNode node = this.mStyleParser.ReadNext();
            if (node == DocumentNode.RuleSet
                && this.mStyleParser.Parser().GetAttributes().CountVisible() != 0
                && this.mStyleParser.Parser().GetNodes().CountVisible() != 0)
            {
                bool hasSlot = false;
                bool isNormal = false;
                this.mStyleParser.Parser().GetAttributes().Reset();
                MarkupParser2.AttributeCollection selectors = this.mStyleParser.Parser().GetAttributes().GetEnumerator();
                while (selectors.MoveNext())
                {
                    SiblingCursor selector = selectors.GetIterator();
                    // Only terminal selector sequences are used. A selector with a following part
                    // counts only when its owner is 0 (indexed as tag plus class) or an id
                    // (indexed as tag plus id); a plain selector needs a known tag name.
                    if (!selector.IsTerminalSequence())
                        continue;

                    StyleKey key = default(StyleKey);
                    bool matched = false;
                    if (selector.HasNext())
                    {
                        if (selector.Owner() == 0 || selector.Owner() == ElementInfo.Id)
                        {
                            string value = selector.Siblings().GetValueString(60);
                            if (selector.Owner() != 0)
                            {
                                key = new StyleKey(selector.Tag(), null, value);
                            }
                            else
                            {
                                key = new StyleKey(selector.Tag(), value, null);
                                // A class named MsoNormal, compared without case, marks the whole
                                // rule set; its margin declaration is handled below.
                                isNormal = isNormal || value.Equals("MsoNormal", StringComparison.OrdinalIgnoreCase);
                            }
                            matched = true;
                        }
                    }
                    else if (selector.Tag() != NameToken.Unknown)
                    {
                        key = new StyleKey(selector.Tag(), null, null);
                        matched = true;
                    }

                    if (!matched)
                        continue;

                    // The first matched selector reserves the slot. Once 128 rule sets are
                    // counted, every later rule set is skipped entirely.
                    if (!hasSlot)
                    {
                        if (this.mRuleCount >= 128)
                            continue;
                        // The slot array starts at 32 and doubles when full, so with the 128 cap
                        // it grows at most twice: 32, then 64, then 128.
                        if (this.mRuleSlots == null)
                        {
                            this.mRuleSlots = new int[32];
                        }
                        else if (this.mRuleCount == this.mRuleSlots.Length)
                        {
                            int[] grown = new int[this.mRuleCount * 2];
                            Array.Copy(this.mRuleSlots, 0, grown, 0, this.mRuleCount);
                            this.mRuleSlots = grown;
                        }
                        this.mRuleCount++;
                        hasSlot = true;
                    }

                    if (this.mRuleIndex == null)
                        this.mRuleIndex = new Dictionary<StyleKey, int>(new StyleKeyComparer());
                    // A repeated key is pointed at the newer rule set, so later rules replace
                    // earlier ones for the same selector.
                    if (this.mRuleIndex.ContainsKey(key))
                        this.mRuleIndex[key] = this.mRuleCount - 1;
                    else
                        this.mRuleIndex.Add(key, this.mRuleCount - 1);
                }

                if (hasSlot)
                {
                    ResultWriter writer;
                    SlotCursor slot = this.AllocateStyle(false, out writer);
                    this.mStyleParser.Parser().GetNodes().Reset();
                    MarkupParser2.NodeCollection declarations = this.mStyleParser.Parser().GetNodes().GetEnumerator();
                    while (declarations.MoveNext())
                    {
                        ElementCursor property = declarations.GetIterator();
                        if (property.Payload() == 0)
                            continue;
                        MethodRef handler = OperandTables.Operands[(int)property.Payload()].GetHandler();
                        if (handler == null)
                            continue;

                        // For an MsoNormal rule set, the margin declaration is replaced by zero
                        // top and bottom margins.
                        if (property.Payload() == Annotation.Margin && isNormal)
                        {
                            writer.WriteRaw(CharCode.MarginTop, new LineBox(PictureTag.None, 0));
                            writer.WriteRaw(CharCode.MarginBottom, new LineBox(PictureTag.None, 0));
                            continue;
                        }

                        LineBox value;
                        if (!property.Content().IsValueComplete())
                        {
                            this.ValueBuffer.AppendProperty(property, 4096);
                            value = handler(this.ValueBuffer.GetSegment(), this);
                            this.ValueBuffer.Clear();
                        }
                        else
                        {
                            value = handler(property.Content().GetValueSlice(), this);
                        }

                        if (!value.IsEmpty())
                            writer.WriteRaw(OperandTables.Operands[(int)property.Payload()].GetProperty(), value);
                    }
                    // The writer's slot is released before the slot is checked for content.
                    writer.ReleaseSlot();

                    // An empty style is released and recorded as 0, which makes ApplyRule skip
                    // that rule set.
                    if (!slot.IsEmpty())
                    {
                        this.mRuleSlots[this.mRuleCount - 1] = slot.Index();
                    }
                    else
                    {
                        slot.Release();
                        this.mRuleSlots[this.mRuleCount - 1] = 0;
                    }
                }
            }

            if (node == DocumentNode.End)
            {
                this.mStyleSource.Reset();
                this.mStyleParser.Reset();
                return;
            }
        }
    }

    /// <summary>
    /// Collapses whitespace: each small run becomes one space whatever its length. Append runs
    /// become breaking spaces unless fromStart is set, and other runs are written as text.
    /// </summary>
    void ProcessText()
    {
        CharClassifier.GroupState runs = this.mToken.TextRuns().GetEnumerator();
        while (runs.MoveNext())
        {
            TokenCursor run = runs.Current();
            if (run.IsSmall())
                this.WriteSpaces(1);
            else if (run.Flags() != AccessMode.Append)
                this.WriteRun(run);
            else if (!this.fromStart)
                this.WriteBreakingSpaces(run.GetIntValue());
            else
                this.WriteSpaces(run.GetIntValue());
        }
    }

    /// <summary>
    /// Returns the element count from before opening. Tags with a nonzero mode open with their
    /// instruction's style, while mode-0 tags open as an inline element with no style, or nothing
    /// at all when empty. Any opened element then gets its tag-name rule.
    /// </summary>
    int OpenTag(StyleSheet.StyleRule rule, bool isEmpty)
    {
        int depth = base.ElementCount;
        Mode mode = OperandTables.Instructions[(int)rule.Tag].GetMode();
        if (mode != 0)
        {
            this.OpenElement(mode, isEmpty, null, this.GetStyle(OperandTables.Instructions[(int)rule.Tag].GetStyle()), rule.Tag);
            this.ApplyRule(new StyleKey(rule.Name, null, null));
        }
        else if (!isEmpty)
        {
            this.OpenElement(Mode.Inline, false, null, SlotCursor.Empty, rule.Tag);
            this.ApplyRule(new StyleKey(rule.Name, null, null));
        }

        switch (rule.Tag)
        {
            case CodeInfo.Listing:
            case CodeInfo.PlainText:
            case CodeInfo.Pre:
            case CodeInfo.Xmp:
                this.mPreformatted = true;
                break;
            case CodeInfo.Style:
                if (this.mStyleSource == null)
                {
                    // The style source is created lazily and shared with inline style parsing, so
                    // whichever path runs first allocates it.
                    this.mStyleSource = new FileSource(524288);
                    this.mStyleParser = new StyleTokenizer(this.mStyleSource, 1024, false);
                }
                this.mInStyle = true;
                break;
            case CodeInfo.Dl:
            case CodeInfo.Ol:
            case CodeInfo.Ul:
                // Only the outermost list gets the top and bottom margins; nested lists just raise
                // mListDepth, which CloseTag lowers again.
                if (this.mListDepth == 0)
                {
                    this.CurrentSegment().WriteValue(Channel.Style, CharCode.MarginTop, new LineBox(PictureTag.Height, 14));
                    this.CurrentSegment().WriteValue(Channel.Style, CharCode.MarginBottom, new LineBox(PictureTag.Height, 14));
                }
                this.mListDepth++;
                break;
            case CodeInfo.Head:
            case CodeInfo.Script:
            case CodeInfo.Title:
                this.mSuppressText = true;
                break;
        }

        // After opening, a node whose parent is a table or table row is moved out of it, and a
        // node of kind Empty is detached. Both steps are skipped when the node or its parent is
        // null.
        FontInfo node = this.CurrentSegment().Span();
        FontInfo parent = node.Parent();
        if (node.IsNull() || parent.IsNull())
            return depth;

        if (parent.Kind() == Mode.Table || parent.Kind() == Mode.TableRow)
            MoveOutOfTable(node, parent);
        else if (node.Kind() == Mode.Empty)
            node.Detach();
        return depth;
    }

    /// <summary>
    /// When not blocked, reads and processes at most one token, unless end of file was already
    /// reached. When blocked, it only tries to resume when the document class is ready; no token is
    /// processed in that call.
    /// </summary>
    public override void Drain()
    {
        if (!this.IsBlocked())
        {
            if (this.mEof)
                return;
            IEncoder token = this.mInputHandler.CreateEncoder();
            if (token != 0)
                this.ProcessToken(token);
            return;
        }

        if (this.CanResume)
            this.TryResume();
    }

    /// <summary>
    /// Disposes the token source, and the current token if it is disposable, then drops the
    /// references.
    /// </summary>
    void IDisposable.Dispose()
    {
        if (this.mInputHandler != null)
            ((IDisposable)this.mInputHandler).Dispose();
        if (this.mToken != null && this.mToken is IDisposable)
            ((IDisposable)this.mToken).Dispose();

        this.mInputHandler = null;
        this.mToken = null;
        this.mInputBuffer = null;
        GC.SuppressFinalize(this);
    }

    private bool CanResume
    {
        get { return this.mDocClass.IsReady(); }
    }

    /// <summary>
    /// Key for stylesheet lookup. Empty or "*" class and id values are stored as null, so universal
    /// selectors count as absent.
    /// </summary>
    private struct StyleKey
    {
        public NameToken Name;
        public string ClassName;
        public string Id;

        public StyleKey(NameToken name, string className, string id)
        {
            this.Name = name;
            this.ClassName = className == null || className.Length == 0 || className.Equals("*") ? null : className;
            this.Id = string.IsNullOrEmpty(id) || id.Equals("*") ? null : id;
        }

        /// <summary>
        /// Bit 4 marks an id, bit 2 a class and bit 1 a known tag, so the value runs from 0 to 7. A
        /// tag with a class gives 3, and an id alone gives 4.
        /// </summary>
        public int KeyFlags
        {
            get
            {
                return (this.Id != null ? 4 : 0) + (this.ClassName == null ? 0 : 2) + (this.Name == NameToken.Unknown ? 0 : 1);
            }
        }
    }

    /// <summary>
    /// Keys compare first by their flag bits and then only by the fields those bits mark. Tags
    /// compare by numeric value, and class and id compare ordinally without case. Flags 0 make any
    /// two such keys equal.
    /// </summary>
    private class StyleKeyComparer : IComparer<StyleKey>, IEqualityComparer<StyleKey>
    {
        public int Compare(StyleKey x, StyleKey y)
        {
            int flags = x.KeyFlags;
            if (flags != y.KeyFlags)
                return flags - y.KeyFlags;

            int result;
            switch (flags)
            {
                case 1:
                    return x.Name - y.Name;
                case 2:
                    return string.Compare(x.ClassName, y.ClassName, StringComparison.OrdinalIgnoreCase);
                case 3:
                    result = string.Compare(x.ClassName, y.ClassName, StringComparison.OrdinalIgnoreCase);
                    if (result != 0)
                        return result;
                    return x.Name - y.Name;
                case 4:
                    return string.Compare(x.Id, y.Id, StringComparison.OrdinalIgnoreCase);
                case 5:
                    result = string.Compare(x.Id, y.Id, StringComparison.OrdinalIgnoreCase);
                    if (result != 0)
                        return result;
                    return x.Name - y.Name;
                case 6:
                    result = string.Compare(x.Id, y.Id, StringComparison.OrdinalIgnoreCase);
                    if (result != 0)
                        return result;
                    return string.Compare(x.ClassName, y.ClassName, StringComparison.OrdinalIgnoreCase);
                case 7:
                    result = string.Compare(x.Id, y.Id, StringComparison.OrdinalIgnoreCase);
                    if (result != 0)
                        return result;
                    result = string.Compare(x.ClassName, y.ClassName, StringComparison.OrdinalIgnoreCase);
                    if (result != 0)
                        return result;
                    return x.Name - y.Name;
                default:
                    return 0;
            }
        }

        public bool Equals(StyleKey x, StyleKey y)
        {
            return Compare(x, y) == 0;
        }

        /// <summary>
        /// The hash uses the tag plus case-insensitive hashes of only the present id and class,
        /// matching Equals. When the tag bit is clear, both keys hold the Unknown tag, so the
        /// hashes still agree.
        /// </summary>
        public int GetHashCode(StyleKey key)
        {
            int flags = key.KeyFlags;
            return (int)key.Name
                ^ ((flags & 4) == 0 ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(key.Id))
                ^ ((flags & 2) == 0 ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(key.ClassName));
        }
    }
}
