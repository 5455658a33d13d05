/*
 * Builds a format tree from HTML by pulling parser events from an HtmlTokenSource one at a time:
 * Release asks the input for the next event and Process dispatches it. Text runs go to AddText,
 * AddSpace and AddNbsp, start tags open tree elements through PushElement and then OpenElement,
 * and end tags are closed by CloseElement. Attribute values and inline style declarations are
 * turned into operands by per-tag handler tables and written on the element opened last. Text
 * inside a b9 element is collected into styleBuffer and parsed as a stylesheet when that element
 * closes; its selectors are stored in styleIndex so that later elements with a matching tag, class
 * or id get the stored style. The flags isTagOpen, inlineMode, hasPendingEnd and depth are set by
 * PushElement, cleared by CloseElement and read by Process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Valrozo.Documents.Transform;

internal class HtmlTreeBuilder : FormatTreeBuilder, IAutoFlushable, IDisposable
{
    /// <summary>
    /// Raw enum values given names for the channel writes below: PropertyCommand is used for style
    /// declarations and fixed spacing, AttributeCommand for values taken from HTML attributes.
    /// </summary>
    private const RtfCommandKind PropertyCommand = (RtfCommandKind)0;
    private const RtfCommandKind AttributeCommand = (RtfCommandKind)9;
    private const Opcode SpaceBeforeOpcode = (Opcode)30;
    private const Opcode SpaceAfterOpcode = (Opcode)31;
    private const RtfValueType EmptyValueType = (RtfValueType)0;
    private const RtfValueType LengthValueType = (RtfValueType)2;

    /// <summary>
    /// Handler and opcode found for the attribute being read. They persist between calls so that a
    /// value delivered in several pieces is finished with the handler found on its first piece; a
    /// null handler means the attribute is ignored.
    /// </summary>
    private Descriptor attributeHandler;
    private Opcode attributeOpcode;
    protected bool isInitialized;
    /// <summary>
    /// Created together and lazily, by whichever of ApplyElementAttribute or PushElement needs them
    /// first. That first caller fixes the buffer capacity, 32768 or 524288, for the rest of the
    /// builder's life.
    /// </summary>
    private StyleTokenizer styleParser;
    private TextBuffer styleBuffer;
    /// <summary>
    /// Set by the end event in Process; once set, Release stops pulling events.
    /// </summary>
    protected bool isComplete;
    /// <summary>
    /// While set by an af, b3 or cr element, Process drops text events.
    /// </summary>
    protected bool inlineMode;
    /// <summary>
    /// Number of open al, bq or co elements; only the outermost one gets the extra spacing in
    /// PushElement.
    /// </summary>
    protected int depth;
    /// <summary>
    /// While set by a bf, bv, bw or cs element, text is written through WritePreformatted instead
    /// of WriteText.
    /// </summary>
    protected bool isTagOpen;
    /// <summary>
    /// True inside a b9 element: its text is sent to styleBuffer, and ParseStyleSheet runs when the
    /// element closes.
    /// </summary>
    protected bool hasPendingEnd;
    /// <summary>
    /// Two-character scratch space that WriteToken uses to decode escaped tokens.
    /// </summary>
    protected char[] charBuffer;
    /// <summary>
    /// Stays null when the FormatTreeStore constructor is used.
    /// </summary>
    private FormatTreeWalker sink;
    protected HtmlTokenSource input;
    /// <summary>
    /// Collects pieces of an attribute or declaration value so that a handler can be invoked on the
    /// whole value at once.
    /// </summary>
    private Buffer2 valueBuffer;
    /// <summary>
    /// Maps stylesheet selector keys to slots in styleIds. styleIds holds one stored style index
    /// per accepted rule, where 0 means the rule produced no style. styleCount is the number of
    /// slots in use.
    /// </summary>
    private Dictionary<PositionKey, int> styleIndex;
    private int[] styleIds;
    private int styleCount;
    /// <summary>
    /// Set from the argument of a ParserEvent.f and cleared by ParserEvent.g. An end tag closes the
    /// element this many levels below the innermost one.
    /// </summary>
    protected int nesting;
    /// <summary>
    /// Token of the event being processed; Process refreshes it before each dispatch.
    /// </summary>
    protected HtmlToken current;
    /// <summary>
    /// When true, non-breaking space tokens are written as ordinary spaces.
    /// </summary>
    protected bool isFragment;

    /// <summary>
    /// Streaming form: registers this builder's store with the walker and starts a tree at once, so
    /// that events can be appended as soon as Release runs.
    /// </summary>
    public HtmlTreeBuilder(HtmlTokenSource source, FormatTreeWalker target, bool fragment, Stream output, bool leaveOpen, int options)
    {
        charBuffer = new char[2];
        input = source;
        input.Initialize((IAutoFlushable)this);
        sink = target;
        sink.Register(this.GetStore(), SinkOptions.b, (string)null);
        this.isFragment = fragment;
        this.StartTree();
    }

    /// <summary>
    /// Store form: output goes straight to the given store, no sink is set, and StartTree is not
    /// called here.
    /// </summary>
    public HtmlTreeBuilder(HtmlTokenSource source, FormatTreeStore writer, bool fragment, Stream output, bool leaveOpen, int options)
        : base(writer)
    {
        charBuffer = new char[2];
        input = source;
        input.Initialize((IAutoFlushable)this);
        this.isFragment = fragment;
        isInitialized = true;
    }

    /// <summary>
    /// Runs one pump step, then reports whether the end event has been reached.
    /// </summary>
    public bool ReadCompleted()
    {
        this.Release();
        return isComplete;
    }

    /// <summary>
    /// Applies a style stored by ParseStyleSheet, with priority 9 minus the key's rank. Ranks give,
    /// for example: tag only 1 gives 8, class alone 2 gives 7, class with tag 3 gives 6, id alone 4
    /// gives 5, id with tag 5 gives 4. Slots whose id is 0 held an empty rule and are skipped.
    /// </summary>
    private void ApplyStoredStyle(PositionKey key)
    {
        int index;
        if (styleIndex != null && styleIndex.TryGetValue(key, out index) && styleIds[index] != 0)
        {
            ChannelHandle channel = this.LastOpenedElement();
            channel.ApplyStyle(9 - key.ComparisonRank, styleIds[index]);
        }
    }

    /// <summary>
    /// Takes node out of its place and reinserts it as a sibling of target, where target is the
    /// anchor or, when the anchor is of kind y, the anchor's parent. The node goes after target's
    /// previous sibling. When target has no previous sibling it is prepended to the parent if
    /// target or the parent reports IsLeading, and appended otherwise; a leading target always
    /// causes a prepend. Nodes of kind y or v are left where they are.
    /// </summary>
    private static void MoveNode(FormatNode node, FormatNode anchor)
    {
        ElementKind kind = node.Kind();
        if (kind == ElementKind.y || kind == ElementKind.v)
        {
            return;
        }

        FormatNode target = anchor.Kind() == ElementKind.y ? anchor.Parent() : anchor;
        FormatNode parent = target.Parent();
        // The sibling is read before the Remove call, so it describes the tree as it was before
        // the move.
        FormatNode next = target.PreviousSibling();
        node.Remove();
        if (target.IsLeading() || (next.IsNull() && parent.IsLeading()))
        {
            parent.Prepend(node);
        }
        else if (next.IsNull())
        {
            parent.Append(node);
        }
        else
        {
            next.InsertAfter(node);
        }

        node.EndMove();
    }

    /// <summary>
    /// Advances by one step and returns true only when the end event has been processed and the
    /// builder is not blocked; before completion it returns false.
    /// </summary>
    public override bool HasMore()
    {
        this.Release();
        if (isComplete)
        {
            return !this.IsBlocked();
        }

        return false;
    }

    /// <summary>
    /// Unblocks the builder only when the sink still has pending output.
    /// </summary>
    private bool FlushSink()
    {
        if (sink.HasPending())
        {
            this.SetBlocked(false);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Tag kind 0 has no parse node and gives null; any other kind indexes HtmlElements.Nodes by
    /// its byte value.
    /// </summary>
    private static HtmlElements.ParseNode GetParseNode(TagKind kind)
    {
        if ((byte)kind == 0)
        {
            return null;
        }

        return HtmlElements.Nodes[(byte)kind];
    }

    /// <summary>
    /// Clears per-document flags, the style count and the style index. styleIds is kept and its
    /// slots are reused.
    /// </summary>
    private void ResetState()
    {
        isComplete = false;
        inlineMode = false;
        isTagOpen = false;
        hasPendingEnd = false;
        depth = 0;
        this.nesting = 0;
        this.styleCount = 0;
        // styleParser is created in the same step as styleBuffer, so checking the buffer alone is
        // enough before resetting both.
        if (this.styleIndex != null)
        {
            this.styleIndex.Clear();
        }

        if (styleBuffer != null)
        {
            styleBuffer.Reset();
            styleParser.Reset();
        }
    }

    /// <summary>
    /// Reuses the builder for a string: the input is cast to HtmlNormalizer, so any other token
    /// source raises an InvalidCastException. After the tree is read, the per-document state is
    /// reset so that the next call starts clean.
    /// </summary>
    public FormatNode ReadTree(string text)
    {
        ((HtmlNormalizer)(object)input).Restart(text, false);
        FormatNode result = this.ReadTree();
        this.ResetState();
        return result;
    }

    /// <summary>
    /// Always false when no sink was given.
    /// </summary>
    bool IAutoFlushable.IsOpen()
    {
        return sink != null && ((IAutoFlushable)(object)sink).IsOpen();
    }

    void IAutoFlushable.Release()
    {
        if (sink != null)
        {
            ((IAutoFlushable)(object)sink).Release();
        }
    }

    /// <summary>
    /// Passes the call on to the sink, then empties the store and starts a new tree with fresh
    /// per-document state.
    /// </summary>
    void IAutoFlushable.HasMore()
    {
        ((IAutoFlushable)(object)sink).HasMore();
        Store.Clear();
        this.StartTree();
        this.ResetState();
    }

    /// <summary>
    /// An escaped token is decoded into the two-character charBuffer and written with the length
    /// ParseSource.a gives for the token's value. Other tokens are written straight from their own
    /// buffer slice.
    /// </summary>
    private void WriteToken(ElementToken token)
    {
        if (token.IsEscaped())
        {
            token.ReadInto(charBuffer, 0, charBuffer.Length);
            this.AddText(charBuffer, 0, ParseSource.a(token.Value()));
            return;
        }

        this.AddText(token.Buffer(), token.Offset(), token.Length());
    }

    /// <summary>
    /// These value parsers share the (segment, writer) shape used by the handler Invoke calls in
    /// this class. Most ignore writer; CreateSourceReader and CreateBufferedReader pass it on. The
    /// two ParseColor wrappers differ only in the last flag, and the three ParseNumber wrappers
    /// differ only in NumberKind.
    /// </summary>
    internal static Operand CreateTrimmedReader(CharSegment segment, FormatTreeBuilder writer)
    {
        return HtmlValues.ParseColor(segment, false, false);
    }

    internal static Operand CreateCollapsingReader(CharSegment segment, FormatTreeBuilder writer)
    {
        return HtmlValues.ParseColor(segment, false, true);
    }

    internal static Operand CreateDirectReader(CharSegment segment, FormatTreeBuilder writer)
    {
        return HtmlValues.ParseDirection(segment);
    }

    internal static Operand CreateSourceReader(CharSegment segment, FormatTreeBuilder writer)
    {
        return HtmlValues.ParseFontNames(segment, writer);
    }

    internal static Operand CreateWhitespaceReader(CharSegment segment, FormatTreeBuilder writer)
    {
        return HtmlValues.ParseNumber(segment, HtmlValues.NumberKind.d);
    }

    internal static Operand CreateFullReader(CharSegment segment, FormatTreeBuilder writer)
    {
        return HtmlValues.ParseNumber(segment, HtmlValues.NumberKind.f);
    }

    internal static Operand CreateFragmentReader(CharSegment segment, FormatTreeBuilder writer)
    {
        return HtmlValues.ParseLanguage(segment);
    }

    internal static Operand CreateLineReader(CharSegment segment, FormatTreeBuilder writer)
    {
        return HtmlValues.ParseNumber(segment, HtmlValues.NumberKind.g);
    }

    internal static Operand CreateCharReader(CharSegment segment, FormatTreeBuilder writer)
    {
        return HtmlValues.ParseTarget(segment);
    }

    internal static Operand CreateTextReader(CharSegment segment, FormatTreeBuilder writer)
    {
        return HtmlValues.ParseAlignment(segment);
    }

    internal static Operand CreateBufferedReader(CharSegment segment, FormatTreeBuilder writer)
    {
        return HtmlValues.ParseUrl(segment, writer);
    }

    internal static Operand CreateRootReader(CharSegment segment, FormatTreeBuilder writer)
    {
        return HtmlValues.ParseVerticalAlignment(segment);
    }

    /// <summary>
    /// Undoes the flag that PushElement set for the tag at this level; closing a b9 element parses
    /// the collected stylesheet first. When level is not the innermost one, everything from level
    /// upward is closed together. For example, with Count 5 and level 2, CloseInnermost(3) is
    /// called.
    /// </summary>
    private void CloseElement(int level)
    {
        TagKind kind = Entries[level].HtmlTag;
        switch (kind)
        {
            case TagKind.bf:
            case TagKind.bv:
            case TagKind.bw:
            case TagKind.cs:
                isTagOpen = false;
                break;
            case TagKind.b9:
                // The stylesheet is parsed only once, because the flag is cleared right after
                // ParseStyleSheet.
                if (hasPendingEnd)
                {
                    this.ParseStyleSheet();
                    hasPendingEnd = false;
                }

                break;
            case TagKind.al:
            case TagKind.bq:
            case TagKind.co:
                depth--;
                break;
            case TagKind.af:
            case TagKind.b3:
            case TagKind.cr:
                inlineMode = false;
                break;
        }

        if (level != Count - 1)
        {
            this.CloseInnermost(Count - level);
        }
        else
        {
            this.CloseElement();
        }
    }

    /// <summary>
    /// Dispatches one parser event. Text inside a b9 element is captured rather than written, and
    /// text in inline mode is dropped. Tag events open or close elements, and the f and g events
    /// set and clear the nesting offset that end tags use.
    /// </summary>
    protected void Process(ParserEvent e)
    {
        // Helpers such as WriteText and OpenElement read current, so it must be refreshed before
        // the switch.
        this.current = input.Options();
        switch (e)
        {
            case ParserEvent.b:
                this.CloseTree();
                isComplete = true;
                return;
            case ParserEvent.j:
                if (hasPendingEnd)
                {
                    ParseSource.TokenText text = this.current.GetText();
                    text.WriteTo((ITextSink)styleBuffer);
                    return;
                }

                if (inlineMode)
                {
                    return;
                }

                if (!isTagOpen)
                {
                    this.WriteText();
                }
                else
                {
                    this.WritePreformatted();
                }

                return;
            case ParserEvent.a:
                // The encoding is changed only when the sink reports that it can take it;
                // otherwise the code-page event is ignored.
                if (sink.CanWriteNext())
                {
                    int codePage = this.current.GetArgument();
                    sink.SetEncoding(CodePageTable.EncodingOf(codePage));
                }

                return;
            case ParserEvent.i:
                // Tag kinds 0 to 7 never create elements. Inside a b9 element, the text of a c
                // token is still added to the stylesheet buffer.
                if ((byte)this.current.GetTagKind() <= 7)
                {
                    if (hasPendingEnd && this.current.GetTagKind() == TagKind.c)
                    {
                        ParseSource.TokenText text = this.current.GetText();
                        text.WriteTo((ITextSink)styleBuffer);
                    }

                    return;
                }

                HtmlElements.ParseNode node = GetParseNode(this.current.GetTagKind());
                if (this.current.IsEndTag())
                {
                    if (this.current.HasName())
                    {
                        // With nesting 0 this closes the innermost element. With nesting 2 it
                        // closes the element two levels below it, together with the ones above.
                        this.CloseElement(Count - 1 - this.nesting);
                    }

                    return;
                }

                // Only named start tags push an element, but OpenElement still runs for unnamed
                // ones, so their attributes and the line break for x are still handled.
                if (this.current.HasName())
                {
                    this.PushElement(node, this.current.IsSelfClosing());
                }

                this.OpenElement(node);
                return;
            case ParserEvent.h:
                return;
            case ParserEvent.f:
                this.nesting = this.current.GetArgument();
                return;
            case ParserEvent.g:
                this.nesting = 0;
                return;
        }
    }

    /// <summary>
    /// On the first piece of an attribute (HasNoPrefix), finds the handler by scanning the current
    /// tag's operand table for the attribute token. A complete value that fits in one segment is
    /// parsed directly. Any other value is copied into valueBuffer piece by piece and parsed when
    /// the final piece arrives. Empty operands are not written.
    /// </summary>
    private void ApplyAttribute(AttributeCursor attribute)
    {
        if (attribute.HasNoPrefix())
        {
            attributeHandler = null;
            if (OpcodeTables.Instructions[(byte)this.current.GetTagKind()].GetOperands() != null)
            {
                for (int i = 0; i < OpcodeTables.Instructions[(byte)this.current.GetTagKind()].GetOperands().Length; i++)
                {
                    if (attribute.Token() != OpcodeTables.Instructions[(byte)this.current.GetTagKind()].GetOperands()[i].c())
                    {
                        continue;
                    }

                    attributeHandler = OpcodeTables.Instructions[(byte)this.current.GetTagKind()].GetOperands()[i].b();
                    attributeOpcode = OpcodeTables.Instructions[(byte)this.current.GetTagKind()].GetOperands()[i].a();
                    if (attribute.IsTerminal())
                    {
                        HtmlToken.AttributeValue value = attribute.ReaderView();
                        if (value.IsSingleSegment())
                        {
                            Descriptor handler = attributeHandler;
                            HtmlToken.AttributeValue text = attribute.ReaderView();
                            Operand operand = handler.Invoke(text.AsSegment(), this);
                            if (!operand.IsEmpty())
                            {
                                ChannelHandle channel = this.LastOpenedElement();
                                channel.WriteValue(AttributeCommand, attributeOpcode, operand);
                            }

                            return;
                        }
                    }

                    // A match was found but the value is split or incomplete, so the loop stops
                    // and the value is buffered below.
                    break;
                }
            }
        }

        // Continuation pieces skip the lookup and reuse the handler kept from the first piece;
        // with no match, every piece is ignored.
        if (attributeHandler == null)
        {
            return;
        }

        this.valueBuffer.AppendFromSource(attribute, 4096);
        if (!attribute.IsTerminal())
        {
            return;
        }

        Operand result = attributeHandler.Invoke(this.valueBuffer.GetSegment(), this);
        if (!result.IsEmpty())
        {
            ChannelHandle channel = this.LastOpenedElement();
            channel.WriteValue(AttributeCommand, attributeOpcode, result);
        }

        // Cleared only after the final piece, so pieces of one value build up across calls.
        this.valueBuffer.Clear();
    }

    /// <summary>
    /// Keeps whitespace. A small token of kind f adds one line break, kind i adds its count of
    /// tabs, and any other small token adds its count of spaces. Tokens of kind e become that many
    /// non-breaking spaces, or plain spaces in a fragment.
    /// </summary>
    private void WritePreformatted()
    {
        ParseSource.RunWalker tokens = this.current.GetRunWalker();
        ParseSource.RunWalker reader = tokens.Rewind();
        while (reader.MoveNext())
        {
            ElementToken token = reader.Current();
            if (token.IsSmall())
            {
                EncodingKind kind = token.Flags();
                if (kind == EncodingKind.f)
                {
                    this.AddLineBreak(1);
                }
                else if (kind == EncodingKind.i)
                {
                    this.AddTab(token.GetIntValue());
                }
                else
                {
                    this.AddSpace(token.GetIntValue());
                }
            }
            else if (token.Flags() != EncodingKind.e)
            {
                this.WriteToken(token);
            }
            else if (!this.isFragment)
            {
                this.AddNbsp(token.GetIntValue());
            }
            else
            {
                this.AddSpace(token.GetIntValue());
            }
        }
    }

    /// <summary>
    /// Attributes are read only for tags whose instruction kind is not 0. An eu attribute is parsed
    /// as inline style. cm and ax values are looked up in the stored stylesheet, first with this
    /// tag's name and then with FrameTag.fg. fg attributes are skipped, and all others go to
    /// ApplyAttribute.
    /// </summary>
    private void OpenElement(HtmlElements.ParseNode node)
    {
        if (OpcodeTables.Instructions[(byte)this.current.GetTagKind()].GetKind() != 0)
        {
            HtmlToken.AttributeList attributes = this.current.GetAttributes();
            // The attribute list is reset before it is enumerated, so that earlier reads of the
            // same token do not leave it part-way through.
            attributes.Reset();
            HtmlToken.AttributeList list = this.current.GetAttributes();
            HtmlToken.AttributeList cursor = list.Rewind();
            while (cursor.MoveNext())
            {
                AttributeCursor attribute = cursor.Current();
                if (attribute.Token() == FrameTag.eu)
                {
                    this.ApplyElementAttribute(node, attribute);
                }
                else if (attribute.Token() == FrameTag.cm)
                {
                    HtmlToken.AttributeValue value = attribute.ReaderView();
                    // The cm value goes into the key's Namespace slot, giving rank 5 with the tag
                    // and rank 4 with fg.
                    string id = value.GetText(60);
                    this.ApplyStoredStyle(new PositionKey(this.current.GetName(), null, id));
                    this.ApplyStoredStyle(new PositionKey(FrameTag.fg, null, id));
                }
                else if (attribute.Token() == FrameTag.ax)
                {
                    HtmlToken.AttributeValue value = attribute.ReaderView();
                    // The ax value goes into the key's LocalName slot, giving rank 3 with the tag
                    // and rank 2 with fg.
                    string className = value.GetText(60);
                    this.ApplyStoredStyle(new PositionKey(this.current.GetName(), className, null));
                    this.ApplyStoredStyle(new PositionKey(FrameTag.fg, className, null));
                }
                else if (attribute.Token() != FrameTag.fg)
                {
                    this.ApplyAttribute(attribute);
                }
            }
        }

        // A closed x tag adds one line break after its attributes are handled.
        if (this.current.HasTagEnd() && this.current.GetTagKind() == TagKind.x)
        {
            this.AddLineBreak(1);
        }
    }

    /// <summary>
    /// Parses one declaration with the binding parser selected by its token's byte value. If the
    /// value is available as a single name slice, it is parsed in place. Otherwise it is copied
    /// into valueBuffer and the buffer is cleared afterwards. Callers have already checked that the
    /// parser is not null.
    /// </summary>
    private Operand EvaluateDeclaration(TreeCursor declaration)
    {
        int index = (byte)declaration.Token();
        TokenScanner.NameAccessor name = declaration.Siblings();
        if (!name.IsNameAvailable())
        {
            this.valueBuffer.AppendFromReader(declaration, 4096);
            Operand operand = OpcodeTables.Bindings[index].GetParser().Invoke(this.valueBuffer.GetSegment(), this);
            this.valueBuffer.Clear();
            return operand;
        }

        Marker handler = OpcodeTables.Bindings[index].GetParser();
        TokenScanner.NameAccessor slice = declaration.Siblings();
        return handler.Invoke(slice.NameSlice(), this);
    }

    /// <summary>
    /// Collects an inline style attribute into styleBuffer piece by piece, using mode a on the
    /// first piece. After the final piece, each declaration that has a binding parser and gives a
    /// non-empty operand is written to the last opened element. The Node.c state resets the buffer
    /// and the parser for the next attribute.
    /// </summary>
    private void ApplyElementAttribute(HtmlElements.ParseNode node, AttributeCursor attribute)
    {
        if (attribute.HasNoPrefix())
        {
            if (styleBuffer == null)
            {
                styleBuffer = new TextBuffer(32768);
                styleParser = new StyleTokenizer(styleBuffer, 1024, false);
            }

            styleParser.SetMode(StyleParseMode.a);
        }

        HtmlToken.AttributeValue value = attribute.ReaderView();
        value.Rewind();
        HtmlToken.AttributeValue text = attribute.ReaderView();
        text.WriteTo((ITextSink)styleBuffer);
        if (!attribute.IsTerminal())
        {
            return;
        }

        while (true)
        {
            Node state = styleParser.NextToken();
            // Other parser states are skipped. The loop ends only when the tokenizer reports
            // Node.c.
            if (state == Node.b)
            {
                TokenScanner.EntryView entries = styleParser.GetToken().Entries();
                if (entries.CountMarked() != 0)
                {
                    TokenScanner.EntryView reset = styleParser.GetToken().Entries();
                    reset.Reset();
                    TokenScanner.EntryView all = styleParser.GetToken().Entries();
                    TokenScanner.EntryView declarations = all.AsEnumerable();
                    while (declarations.MoveNext())
                    {
                        TreeCursor declaration = declarations.GetEnumerator();
                        int index = (byte)declaration.Token();
                        if (index == 0 || OpcodeTables.Bindings[index].GetParser() == null)
                        {
                            continue;
                        }

                        Operand operand = this.EvaluateDeclaration(declaration);
                        if (operand.IsEmpty())
                        {
                            continue;
                        }

                        Opcode opcode = OpcodeTables.Bindings[index].GetOpcode();
                        // Opcode b is written as opcode p on elements whose parse node is not a
                        // block.
                        if (opcode == Opcode.b && !node.IsBlock)
                        {
                            opcode = Opcode.p;
                        }

                        ChannelHandle channel = this.LastOpenedElement();
                        channel.WriteValue(PropertyCommand, opcode, operand);
                    }
                }
            }
            else if (state == Node.c)
            {
                styleBuffer.Reset();
                styleParser.Reset();
                return;
            }
        }
    }

    /// <summary>
    /// Parses the collected stylesheet in mode b. For each rule that has active selectors and
    /// marked declarations, one slot is allocated and every selector key is pointed at it. A style
    /// is then built from the rule's declarations and its index is stored in the slot.
    /// </summary>
    private void ParseStyleSheet()
    {
        styleParser.SetMode(StyleParseMode.b);
        while (true)
        {
            Node state = styleParser.NextToken();
            if (state == Node.e)
            {
                TokenScanner.FrameCollection frames = styleParser.GetToken().Frames();
                if (frames.CountActive() == 0)
                {
                    continue;
                }

                TokenScanner.EntryView entries = styleParser.GetToken().Entries();
                if (entries.CountMarked() == 0)
                {
                    continue;
                }

                bool hasSlot = false;
                bool isNormalStyle = false;
                TokenScanner.FrameCollection reset = styleParser.GetToken().Frames();
                reset.Reset();
                TokenScanner.FrameCollection all = styleParser.GetToken().Frames();
                TokenScanner.FrameCollection selectors = all.AsEnumerable();
                while (selectors.MoveNext())
                {
                    NodeCursor selector = selectors.GetEnumerator();
                    // Selectors without a next sibling are not stored.
                    if (!selector.HasNextSibling())
                    {
                        continue;
                    }

                    PositionKey key = default(PositionKey);
                    bool hasKey = false;
                    // A selector made of a tag alone is keyed by that tag, except FrameTag.fg on
                    // its own, which gives no key.
                    if (!selector.IsNotTerminal())
                    {
                        if (selector.Scope() != FrameTag.fg)
                        {
                            key = new PositionKey(selector.Scope(), null, null);
                            hasKey = true;
                        }
                    }
                    else if ((byte)selector.Expression() == 0 || selector.Expression() == Annotation.b)
                    {
                        TokenScanner.DetailAccessor detail = selector.Right();
                        string name = detail.ReadDetail(60);
                        // A non-zero expression, which here is Annotation.b, puts the name in the
                        // Namespace slot; expression 0 puts it in LocalName. A matching class name
                        // of "MsoNormal" marks the whole rule.
                        if ((byte)selector.Expression() != 0)
                        {
                            key = new PositionKey(selector.Scope(), null, name);
                            hasKey = true;
                        }
                        else
                        {
                            key = new PositionKey(selector.Scope(), name, null);
                            hasKey = true;
                            isNormalStyle = isNormalStyle || name.Equals("MsoNormal", StringComparison.OrdinalIgnoreCase);
                        }
                    }

                    if (!hasKey)
                    {
                        continue;
                    }

                    // Each rule gets at most one slot, shared by all of its selectors. After 128
                    // rules, further rules get no slot and are skipped, because hasSlot stays
                    // false.
                    if (!hasSlot)
                    {
                        if (this.styleCount >= 128)
                        {
                            continue;
                        }

                        // styleIds starts at 32 entries and doubles when full, so 32 becomes 64
                        // and then 128; the cap of 128 keeps it from growing further.
                        if (this.styleIds == null)
                        {
                            this.styleIds = new int[32];
                        }
                        else if (this.styleCount == this.styleIds.Length)
                        {
                            int[] grown = new int[this.styleCount * 2];
                            Array.Copy(this.styleIds, 0, grown, 0, this.styleCount);
                            this.styleIds = grown;
                        }

                        this.styleCount++;
                        hasSlot = true;
                    }

                    if (this.styleIndex == null)
                    {
                        this.styleIndex = new Dictionary<PositionKey, int>(new KeyComparer());
                    }

                    // A key seen in an earlier rule is moved to this rule's slot, so the last rule
                    // with that selector wins.
                    if (this.styleIndex.ContainsKey(key))
                    {
                        this.styleIndex[key] = this.styleCount - 1;
                    }
                    else
                    {
                        this.styleIndex.Add(key, this.styleCount - 1);
                    }
                }

                if (!hasSlot)
                {
                    continue;
                }

                ResultWriter properties;
                SlotCursor style = this.CreateStyle(false, out properties);
                TokenScanner.EntryView resetEntries = styleParser.GetToken().Entries();
                resetEntries.Reset();
                TokenScanner.EntryView allEntries = styleParser.GetToken().Entries();
                TokenScanner.EntryView declarations = allEntries.AsEnumerable();
                while (declarations.MoveNext())
                {
                    TreeCursor declaration = declarations.GetEnumerator();
                    int index = (byte)declaration.Token();
                    if (index == 0 || OpcodeTables.Bindings[index].GetParser() == null)
                    {
                        continue;
                    }

                    // In a rule marked MsoNormal, a ba declaration is replaced by zero space
                    // before and zero space after instead of being parsed.
                    if (declaration.Token() == NameRef.ba && isNormalStyle)
                    {
                        properties.WriteRaw(SpaceBeforeOpcode, new Operand(EmptyValueType, 0));
                        properties.WriteRaw(SpaceAfterOpcode, new Operand(EmptyValueType, 0));
                        continue;
                    }

                    Operand operand = this.EvaluateDeclaration(declaration);
                    if (!operand.IsEmpty())
                    {
                        properties.WriteRaw(OpcodeTables.Bindings[index].GetOpcode(), operand);
                    }
                }

                properties.ReleaseSlot();
                // An empty style is released and its slot set to 0, which ApplyStoredStyle treats
                // as having nothing to apply.
                if (!style.IsEmpty())
                {
                    this.styleIds[this.styleCount - 1] = style.Index();
                }
                else
                {
                    style.Release();
                    this.styleIds[this.styleCount - 1] = 0;
                }
            }
            else if (state == Node.c)
            {
                styleBuffer.Reset();
                styleParser.Reset();
                return;
            }
        }
    }

    /// <summary>
    /// Collapses whitespace: each small token becomes one space whatever its count. Non-breaking
    /// spaces are handled as in WritePreformatted.
    /// </summary>
    private void WriteText()
    {
        ParseSource.RunWalker tokens = this.current.GetRunWalker();
        ParseSource.RunWalker reader = tokens.Rewind();
        while (reader.MoveNext())
        {
            ElementToken token = reader.Current();
            if (token.IsSmall())
            {
                this.AddSpace(1);
            }
            else if (token.Flags() != EncodingKind.e)
            {
                this.WriteToken(token);
            }
            else if (!this.isFragment)
            {
                this.AddNbsp(token.GetIntValue());
            }
            else
            {
                this.AddSpace(token.GetIntValue());
            }
        }
    }

    /// <summary>
    /// Opens the element for a start tag and returns the element count before the push. Tags with a
    /// non-zero instruction kind open that kind with its preset style. Other tags open a generic q
    /// element, but only when they are not empty. The tag-name style from the stylesheet is then
    /// applied and the per-tag flags are set.
    /// </summary>
    private int PushElement(HtmlElements.ParseNode node, bool isEmpty)
    {
        int level = Count;
        if (OpcodeTables.Instructions[(byte)node.Tag].GetKind() != 0)
        {
            base.OpenTagElement(OpcodeTables.Instructions[(byte)node.Tag].GetKind(), isEmpty, (OpenElementOption)null, this.PresetStyle(OpcodeTables.Instructions[(byte)node.Tag].GetStyle()), node.Tag);
            this.ApplyStoredStyle(new PositionKey(node.Name, null, null));
        }
        else if (!isEmpty)
        {
            base.OpenTagElement(ElementKind.q, false, (OpenElementOption)null, SlotCursor.Empty, node.Tag);
            this.ApplyStoredStyle(new PositionKey(node.Name, null, null));
        }

        switch (node.Tag)
        {
            case TagKind.bf:
            case TagKind.bv:
            case TagKind.bw:
            case TagKind.cs:
                isTagOpen = true;
                break;
            case TagKind.b9:
                if (styleBuffer == null)
                {
                    styleBuffer = new TextBuffer(524288);
                    styleParser = new StyleTokenizer(styleBuffer, 1024, false);
                }

                // From here until the b9 element closes, Process sends text to styleBuffer.
                hasPendingEnd = true;
                break;
            case TagKind.al:
            case TagKind.bq:
            case TagKind.co:
                // Only the outermost of nested al, bq and co elements gets space before and after
                // of 14; inner ones only raise depth.
                if (depth == 0)
                {
                    ChannelHandle before = this.LastOpenedElement();
                    before.WriteValue(PropertyCommand, SpaceBeforeOpcode, new Operand(LengthValueType, 14));
                    ChannelHandle after = this.LastOpenedElement();
                    after.WriteValue(PropertyCommand, SpaceAfterOpcode, new Operand(LengthValueType, 14));
                }

                depth++;
                break;
            case TagKind.af:
            case TagKind.b3:
            case TagKind.cr:
                inlineMode = true;
                break;
        }

        ChannelHandle channel = this.LastOpenedElement();
        FormatNode added = channel.Span();
        FormatNode parent = added.Parent();
        // The new element is left in place when it or its parent is a null node.
        if (added.IsNull() || parent.IsNull())
        {
            return level;
        }

        // An element whose parent is of kind t or y is moved out to sit beside that parent through
        // MoveNode.
        if (parent.Kind() == ElementKind.t || parent.Kind() == ElementKind.y)
        {
            MoveNode(added, parent);
            return level;
        }

        // A new element of kind e whose parent is of another kind is removed from the tree.
        if (added.Kind() == ElementKind.e)
        {
            added.Remove();
        }

        return level;
    }

    /// <summary>
    /// One pump step. While blocked, it only tries to flush the sink when the sink can take output,
    /// and reads no input. After completion it does nothing. Otherwise it pulls one event from the
    /// input and processes it, unless the event is 0.
    /// </summary>
    public override void Release()
    {
        if (this.IsBlocked())
        {
            if (this.IsSinkReady)
            {
                this.FlushSink();
            }

            return;
        }

        if (isComplete)
        {
            return;
        }

        ParserEvent next = input.CreateEncoder();
        if (next != 0)
        {
            this.Process(next);
        }
    }

    /// <summary>
    /// Disposes the input and, if disposable, the current token, then drops the references; the
    /// sink is left untouched.
    /// </summary>
    void IDisposable.Dispose()
    {
        if (input != null)
        {
            ((IDisposable)(object)input).Dispose();
        }

        if (this.current != null && (object)this.current is IDisposable)
        {
            ((IDisposable)(object)this.current).Dispose();
        }

        input = null;
        this.current = null;
        charBuffer = null;
        GC.SuppressFinalize(this);
    }

    private bool IsSinkReady
    {
        get { return sink.CanTakeOutput(); }
    }

    /// <summary>
    /// Selector key: Category is the tag and LocalName holds the class text. Namespace holds the cm
    /// attribute value in OpenElement and the Annotation.b selector name in ParseStyleSheet. Empty
    /// names and "*" are stored as null, so they match keys that lack that part.
    /// </summary>
    private struct PositionKey
    {
        public FrameTag Category;
        public string LocalName;
        public string Namespace;

        public PositionKey(FrameTag category, string localName, string ns)
        {
            Category = category;
            this.LocalName = localName == null || localName.Length == 0 || localName.Equals("*") ? null : localName;
            this.Namespace = string.IsNullOrEmpty(ns) || ns.Equals("*") ? null : ns;
        }

        /// <summary>
        /// Bit mask of the parts present: 4 for Namespace, 2 for LocalName and 1 for a category
        /// other than FrameTag.fg, giving 0 to 7. For example, a key with a tag and a class has
        /// rank 3.
        /// </summary>
        public int ComparisonRank
        {
            get
            {
                return (this.Namespace != null ? 4 : 0) + (this.LocalName == null ? 0 : 2) + (Category == FrameTag.fg ? 0 : 1);
            }
        }
    }

    /// <summary>
    /// Keys with different ranks are never equal. Keys with the same rank compare only the parts
    /// their rank marks as present, with names compared ordinally and ignoring case. Rank 0 keys
    /// are all equal.
    /// </summary>
    private class KeyComparer : IEqualityComparer<PositionKey>, IComparer<PositionKey>
    {
        public int Compare(PositionKey x, PositionKey y)
        {
            int rank = x.ComparisonRank;
            if (rank != y.ComparisonRank)
            {
                return rank - y.ComparisonRank;
            }

            int result;
            switch (rank)
            {
                case 1:
                    // Casting the category difference to byte keeps the result between 0 and 255;
                    // Equals only tests it against zero.
                    return (byte)((byte)x.Category - (byte)y.Category);
                case 2:
                    return string.Compare(x.LocalName, y.LocalName, StringComparison.OrdinalIgnoreCase);
                case 3:
                    result = string.Compare(x.LocalName, y.LocalName, StringComparison.OrdinalIgnoreCase);
                    if (result != 0)
                    {
                        return result;
                    }

                    return (byte)((byte)x.Category - (byte)y.Category);
                case 4:
                    return string.Compare(x.Namespace, y.Namespace, StringComparison.OrdinalIgnoreCase);
                case 5:
                    result = string.Compare(x.Namespace, y.Namespace, StringComparison.OrdinalIgnoreCase);
                    if (result != 0)
                    {
                        return result;
                    }

                    return (byte)((byte)x.Category - (byte)y.Category);
                case 6:
                    result = string.Compare(x.Namespace, y.Namespace, StringComparison.OrdinalIgnoreCase);
                    if (result == 0)
                    {
                        return string.Compare(x.LocalName, y.LocalName, StringComparison.OrdinalIgnoreCase);
                    }

                    return result;
                case 7:
                    result = string.Compare(x.Namespace, y.Namespace, StringComparison.OrdinalIgnoreCase);
                    if (result != 0)
                    {
                        return result;
                    }

                    result = string.Compare(x.LocalName, y.LocalName, StringComparison.OrdinalIgnoreCase);
                    if (result != 0)
                    {
                        return result;
                    }

                    return (byte)((byte)x.Category - (byte)y.Category);
                default:
                    return 0;
            }
        }

        public bool Equals(PositionKey x, PositionKey y)
        {
            return Compare(x, y) == 0;
        }

        /// <summary>
        /// Hashes only the parts that the rank marks as present, using the same case-insensitive
        /// comparer. Keys that Compare finds equal share a rank, so they give equal hashes; for
        /// parts not marked present, the category is fg in both keys.
        /// </summary>
        public int GetHashCode(PositionKey key)
        {
            int rank = key.ComparisonRank;
            return (byte)key.Category
                ^ ((rank & 4) == 0 ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(key.Namespace))
                ^ ((rank & 2) == 0 ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(key.LocalName));
        }

        public KeyComparer()
        {
        }
    }
}
