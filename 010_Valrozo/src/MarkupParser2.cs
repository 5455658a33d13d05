/*
 * Keeps node entries and attribute entries in arrays and exposes them through small struct views
 * that hold nothing but a reference to the parser. Nodes from FirstIndex up to NodeCount, and
 * attributes from FirstAttrIndex up to AttrCount, form the current window. CurrentIndex and
 * CurrentAttrIndex are shared cursors: the collection views move them, and the cursor views read
 * or edit the entry they select. Every move hands the selected entry's spans to the matching
 * Marker buffers, and every edit through a cursor view changes the stored span in place before
 * handing it to the buffer again. TryParseCharRef and MatchLiteral compare backslash-escaped text
 * against literals.
 */
using System;

internal class MarkupParser2 : CharClassifier
{
    /// <summary>
    /// Index into Nodes of the entry that NodeCursor and TextCursor act on. It is -1 after Reset,
    /// and it equals NodeCount once MoveNext has run past the window.
    /// </summary>
    internal int CurrentIndex;
    internal int CurrentAttrIndex;
    internal ParseState State;
    internal NodeFlags Flags;
    /// <summary>
    /// Start of the node window. Count and iteration cover Nodes[FirstIndex] up to but not
    /// including Nodes[NodeCount].
    /// </summary>
    internal int FirstIndex;
    internal NodeEntry[] Nodes;
    /// <summary>
    /// Receives the selected node's NameSpan on every move and after every text edit.
    /// </summary>
    internal Marker NameBuffer;
    internal int NodeCount;
    internal Marker ValueBuffer;
    internal Marker AttrValueBuffer;
    internal int FirstAttrIndex;
    internal AttrEntry[] Attributes;
    internal Marker AttrNameBuffer;
    internal int AttrCount;

    // Decodes a backslash escape: up to six hex digits with one optional
    // trailing whitespace character, or else the escaped character itself.
    internal static bool TryParseCharRef(char[] buffer, int end, ref char ch, ref int pos)
    {
        // Returns false without moving pos when the current character is not a backslash, so the
        // caller consumes it as a plain character.
        if (ch != '\\')
            return false;

        // Steps pos onto the character after the backslash; every later step of the decode
        // continues from here.
        ch = buffer[++pos];
        RegionFlags kind = CharFolding.m(ch);
        // The digit run stops at six characters after the backslash or at end, whichever comes
        // first. Clamping to end keeps every buffer[++pos] read inside the loop at or below end.
        int limit = pos + 6;
        if (limit >= end)
            limit = end;

        if (CharFolding.ax(kind))
        {
            int value = 0;
            do
            {
                // Each digit shifts four bits in, so digit values 4 and 1 build (4 << 4) | 1 =
                // 0x41. Six digits give up to 24 bits, and the char cast below keeps only the low
                // 16 of them.
                value <<= 4;
                value |= CharFolding.o(ch);
                ch = buffer[++pos];
                kind = CharFolding.m(ch);
            }
            while (pos < limit && CharFolding.ax(kind));

            // ch now holds the first character after the digits. One whitespace character there
            // belongs to the escape and is skipped, so for the input backslash, 4, 1, space, B,
            // pos ends on B.
            if (ch == ' ' || ch == '\t' || ch == '\r' || ch == '\n' || ch == '\f')
                pos++;
            ch = (char)value;
            return true;
        }

        // A control character or DEL after the backslash is not an escape: false comes back with
        // ch holding that character and pos resting on it.
        if (ch < ' ' || ch == '\u007f')
            return false;

        // Reads the same escaped character again and moves pos past it, so this form of escape
        // uses two input positions.
        ch = buffer[pos++];
        return true;
    }

    /// <summary>
    /// Compares literal from index start against characters decoded from xs beginning at pos, where
    /// one escape sequence decodes to one character. Each decoded character goes through
    /// CharFolding.f before it is compared. Returns true once the literal is used up, so a start at
    /// or beyond literal.Length matches at once; pos is a value parameter, so the caller's position
    /// does not move.
    /// </summary>
    internal override bool MatchLiteral(int pos, string literal, int start)
    {
        int index = start;
        while (index < literal.Length)
        {
            char ch = xs[pos];
            // When no escape was decoded, the plain character is consumed here. xs.Length - 1 is
            // passed as the last index the digit run may read.
            if (!TryParseCharRef(xs, xs.Length - 1, ref ch, ref pos))
                pos++;
            if (CharFolding.f(ch) != literal[index++])
                return false;
        }
        return true;
    }

    /// <summary>
    /// Empties both windows and parks both cursors at -1, which equals FirstIndex - 1 and
    /// FirstAttrIndex - 1 after this call, so the first MoveNext selects entry 0. The array
    /// contents stay in place.
    /// </summary>
    internal void Reset()
    {
        State = ParseState.Initial;
        Flags = NodeFlags.None;
        FirstIndex = NodeCount = 0;
        CurrentIndex = -1;
        FirstAttrIndex = AttrCount = 0;
        CurrentAttrIndex = -1;
    }

    /// <summary>
    /// True when both low bits of Reading (3) are set: State 3 and 7 pass, while Scanning (2) and
    /// Initial (0) fail.
    /// </summary>
    internal bool IsComplete()
    {
        return (State & ParseState.Reading) == ParseState.Reading;
    }

    /// <summary>
    /// True when the bits 2 and 4 of Parsing (6) are both set: State 6 and 7 pass, while Reading
    /// (3) fails.
    /// </summary>
    internal bool IsEmptyElement()
    {
        return (State & ParseState.Parsing) == ParseState.Parsing;
    }

    internal ParseState GetState()
    {
        return State;
    }

    internal NodeFlags GetFlags()
    {
        return Flags;
    }

    internal NodeCollection GetNodes()
    {
        return new NodeCollection(this);
    }

    internal AttributeCollection GetAttributes()
    {
        return new AttributeCollection(this);
    }

    internal DocumentNode GetDocument()
    {
        return (DocumentNode)base.i();
    }

    /// <summary>
    /// The low three bits of Flags hold the node kind, bit 64 holds the attribute flag and bit 128
    /// the special flag, so the setters below change one bit and leave the kind alone.
    /// </summary>
    internal struct NodeEntry
    {
        internal Annotation Name;
        internal byte Level;
        internal TokenFlags Flags;
        internal MarkupParser2.ContentFlags ContentFlags;
        internal Cursor NameSpan;
        internal Cursor ValueSpan;

        /// <summary>
        /// Kind 7 is the only root kind. Because 7 contains both 3 and 6, a root entry also passes
        /// IsStartTag and HasCloseFlag.
        /// </summary>
        internal bool IsRoot()
        {
            return this.GetNodeKind() == TokenFlags.TagMask;
        }

        internal bool IsStartTag()
        {
            // Kinds 3 and 7 pass this check; Start (2) on its own fails.
            return (Flags & TokenFlags.Tag) == TokenFlags.Tag;
        }

        internal bool HasCloseFlag()
        {
            return (Flags & TokenFlags.Close) == TokenFlags.Close;
        }

        internal bool HasContentFlag()
        {
            // Tests bits 2 and 4 (value 6): Text (3) fails and Data (7) passes.
            return (ContentFlags & MarkupParser2.ContentFlags.Group) == MarkupParser2.ContentFlags.Group;
        }

        internal bool HasValueFlag()
        {
            // Tests bits 8 and 16 (value 24): SpaceMask (30) and Reference (56) pass, while
            // SpaceChars (16) alone fails.
            return (ContentFlags & MarkupParser2.ContentFlags.Whitespace) == MarkupParser2.ContentFlags.Whitespace;
        }

        internal TokenFlags GetNodeKind()
        {
            return Flags & TokenFlags.TagMask;
        }

        internal MarkupParser2.ContentFlags GetContentFlags()
        {
            return ContentFlags;
        }

        internal void SetContentFlags(MarkupParser2.ContentFlags value)
        {
            ContentFlags = value;
        }

        internal bool HasAttributeFlag()
        {
            return (Flags & TokenFlags.Attribute) == TokenFlags.Attribute;
        }

        internal void SetAttributeFlag(bool value)
        {
            Flags = value ? (Flags | TokenFlags.Attribute) : (Flags & ~TokenFlags.Attribute);
        }

        internal bool IsSpecial()
        {
            return (Flags & TokenFlags.Special) == TokenFlags.Special;
        }

        internal void SetSpecial(bool value)
        {
            Flags = value ? (Flags | TokenFlags.Special) : (Flags & ~TokenFlags.Special);
        }
    }

    /// <summary>
    /// Flagged entries are left out of AttributeCollection.CountVisible, but Count still includes
    /// them and MoveNext still visits them.
    /// </summary>
    protected internal struct AttrEntry
    {
        internal NameToken Key;
        internal bool Flagged;
        internal Cursor NameSpan;
        internal Cursor ValueSpan;
        internal ElementInfo Descriptor;
        internal NodeInfo Extra;

        internal bool IsFlagged()
        {
            return Flagged;
        }

        internal void SetFlagged(bool value)
        {
            Flagged = value;
        }
    }

    /// <summary>
    /// A copy of this struct, such as the one GetEnumerator returns, still drives the parser's
    /// single CurrentIndex, so all copies step together.
    /// </summary>
    internal struct NodeCollection
    {
        private MarkupParser2 parser;

        internal NodeCollection(MarkupParser2 parser)
        {
            this.parser = parser;
        }

        internal int Count()
        {
            return parser.NodeCount - parser.FirstIndex;
        }

        /// <summary>
        /// Skips entries whose Special bit (128) is set, while Count includes them.
        /// </summary>
        internal int CountVisible()
        {
            int count = 0;
            for (int i = parser.FirstIndex; i < parser.NodeCount; i++)
            {
                if (!parser.Nodes[i].IsSpecial())
                    count++;
            }
            return count;
        }

        internal ElementCursor GetIterator()
        {
            return new ElementCursor(parser);
        }

        internal int Index()
        {
            return parser.CurrentIndex;
        }

        /// <summary>
        /// index is not checked against the window, so it only has to be a valid Nodes index; the
        /// buffers are loaded just as MoveNext loads them.
        /// </summary>
        internal ElementCursor MoveTo(int index)
        {
            parser.CurrentIndex = index;
            parser.NameBuffer.c(parser.Nodes[index].NameSpan);
            parser.ValueBuffer.c(parser.Nodes[index].ValueSpan);
            return new ElementCursor(parser);
        }

        /// <summary>
        /// Advances one slot and loads the buffers only for a real entry. Once CurrentIndex equals
        /// NodeCount it stays there, and every later call returns false. With FirstIndex 2 and
        /// NodeCount 4, Reset sets 1 and the calls return true (2), true (3), then false (4).
        /// </summary>
        internal bool MoveNext()
        {
            if (parser.CurrentIndex != parser.NodeCount)
            {
                parser.CurrentIndex++;
                if (parser.CurrentIndex != parser.NodeCount)
                {
                    parser.NameBuffer.c(parser.Nodes[parser.CurrentIndex].NameSpan);
                    parser.ValueBuffer.c(parser.Nodes[parser.CurrentIndex].ValueSpan);
                }
            }
            return parser.CurrentIndex != parser.NodeCount;
        }

        /// <summary>
        /// Call this before iterating a window that does not start at 0, since MoveNext only
        /// increments from wherever the cursor stands.
        /// </summary>
        internal void Reset()
        {
            parser.CurrentIndex = parser.FirstIndex - 1;
        }

        internal NodeCollection GetEnumerator()
        {
            return this;
        }

        /// <summary>
        /// Selects the first match in window order, so this method never reaches later duplicates.
        /// When nothing matches, CurrentIndex and the buffers stay as they were.
        /// </summary>
        internal bool FindByName(Annotation name)
        {
            for (int i = parser.FirstIndex; i < parser.NodeCount; i++)
            {
                if (parser.Nodes[i].Name == name)
                {
                    parser.CurrentIndex = i;
                    parser.NameBuffer.c(parser.Nodes[i].NameSpan);
                    parser.ValueBuffer.c(parser.Nodes[i].ValueSpan);
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Acts on Nodes[CurrentIndex], which must be a real entry and not NodeCount after iteration
    /// has ended. Each call passes the stored ValueSpan by reference, so any change lands in the
    /// array element itself.
    /// </summary>
    internal struct NodeCursor
    {
        private MarkupParser2 parser;

        internal NodeCursor(MarkupParser2 parser)
        {
            this.parser = parser;
        }

        internal int ValueLength()
        {
            return parser.aw(ref parser.Nodes[parser.CurrentIndex].ValueSpan);
        }

        internal bool IsValueComplete()
        {
            return parser.av(ref parser.Nodes[parser.CurrentIndex].ValueSpan);
        }

        /// <summary>
        /// Built from the parser's character array and from fields of the stored ValueSpan, without
        /// going through ValueBuffer.
        /// </summary>
        internal CharSegment GetValueSlice()
        {
            return new CharSegment(
                parser.xs,
                parser.Nodes[parser.CurrentIndex].ValueSpan.yk,
                parser.xu[parser.Nodes[parser.CurrentIndex].ValueSpan.yi].b());
        }

        internal int ReadValue(char[] buffer, int offset, int count)
        {
            return parser.c(ref parser.Nodes[parser.CurrentIndex].ValueSpan, ref parser.ValueBuffer, buffer, offset, count);
        }

        internal void CommitValue()
        {
            parser.ValueBuffer.c(parser.Nodes[parser.CurrentIndex].ValueSpan);
        }

        internal void AppendValueTo(ITextOutput output)
        {
            parser.a(ref parser.Nodes[parser.CurrentIndex].ValueSpan, output);
        }

        internal string GetValueString(int maxLength)
        {
            return parser.an(ref parser.Nodes[parser.CurrentIndex].ValueSpan, maxLength);
        }

        internal bool ValueEquals(string value)
        {
            return parser.e(ref parser.Nodes[parser.CurrentIndex].ValueSpan, value);
        }

        internal bool ValueStartsWith(string value)
        {
            return parser.f(ref parser.Nodes[parser.CurrentIndex].ValueSpan, value);
        }

        /// <summary>
        /// The span changes first and is handed to the buffer afterwards; in the other order,
        /// ValueBuffer would still hold the old span.
        /// </summary>
        internal void RemoveValue()
        {
            parser.au(ref parser.Nodes[parser.CurrentIndex].ValueSpan);
            this.CommitValue();
        }

        internal void ClearValue()
        {
            parser.Nodes[parser.CurrentIndex].ValueSpan.b();
            this.CommitValue();
        }
    }

    /// <summary>
    /// Attribute counterpart of NodeCollection over FirstAttrIndex to AttrCount, sharing
    /// CurrentAttrIndex with ValueCursor and NameCursor. MoveNext, Reset and FindByName follow the
    /// same end and first-match rules.
    /// </summary>
    internal struct AttributeCollection
    {
        private MarkupParser2 parser;

        internal AttributeCollection(MarkupParser2 parser)
        {
            this.parser = parser;
        }

        internal int Count()
        {
            return parser.AttrCount - parser.FirstAttrIndex;
        }

        internal int CountVisible()
        {
            int count = 0;
            for (int i = parser.FirstAttrIndex; i < parser.AttrCount; i++)
            {
                if (!parser.Attributes[i].IsFlagged())
                    count++;
            }
            return count;
        }

        internal SiblingCursor GetIterator()
        {
            return new SiblingCursor(parser);
        }

        internal int Index()
        {
            return parser.CurrentAttrIndex;
        }

        internal SiblingCursor MoveTo(int index)
        {
            parser.CurrentAttrIndex = index;
            parser.AttrNameBuffer.c(parser.Attributes[index].NameSpan);
            parser.AttrValueBuffer.c(parser.Attributes[index].ValueSpan);
            return new SiblingCursor(parser);
        }

        internal bool MoveNext()
        {
            if (parser.CurrentAttrIndex != parser.AttrCount)
            {
                parser.CurrentAttrIndex++;
                if (parser.CurrentAttrIndex != parser.AttrCount)
                {
                    parser.AttrNameBuffer.c(parser.Attributes[parser.CurrentAttrIndex].NameSpan);
                    parser.AttrValueBuffer.c(parser.Attributes[parser.CurrentAttrIndex].ValueSpan);
                }
            }
            return parser.CurrentAttrIndex != parser.AttrCount;
        }

        internal void Reset()
        {
            parser.CurrentAttrIndex = parser.FirstAttrIndex - 1;
        }

        internal AttributeCollection GetEnumerator()
        {
            return this;
        }

        /// <summary>
        /// Uses NameToken's == operator, and the first matching attribute in the window wins.
        /// </summary>
        internal bool FindByName(NameToken key)
        {
            for (int i = parser.FirstAttrIndex; i < parser.AttrCount; i++)
            {
                if (parser.Attributes[i].Key == key)
                {
                    parser.CurrentAttrIndex = i;
                    parser.AttrNameBuffer.c(parser.Attributes[i].NameSpan);
                    parser.AttrValueBuffer.c(parser.Attributes[i].ValueSpan);
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Mirrors NodeCursor for Attributes[CurrentAttrIndex], using its ValueSpan and
    /// AttrValueBuffer.
    /// </summary>
    internal struct ValueCursor
    {
        private MarkupParser2 parser;

        internal ValueCursor(MarkupParser2 parser)
        {
            this.parser = parser;
        }

        internal int ValueLength()
        {
            return parser.aw(ref parser.Attributes[parser.CurrentAttrIndex].ValueSpan);
        }

        internal int ReadValue(char[] buffer, int offset, int count)
        {
            return parser.c(ref parser.Attributes[parser.CurrentAttrIndex].ValueSpan, ref parser.AttrValueBuffer, buffer, offset, count);
        }

        internal void CommitValue()
        {
            parser.AttrValueBuffer.c(parser.Attributes[parser.CurrentAttrIndex].ValueSpan);
        }

        internal void AppendValueTo(ITextOutput output)
        {
            parser.a(ref parser.Attributes[parser.CurrentAttrIndex].ValueSpan, output);
        }

        internal string GetValueString(int maxLength)
        {
            return parser.an(ref parser.Attributes[parser.CurrentAttrIndex].ValueSpan, maxLength);
        }

        internal bool ValueEquals(string value)
        {
            return parser.e(ref parser.Attributes[parser.CurrentAttrIndex].ValueSpan, value);
        }

        internal bool ValueStartsWith(string value)
        {
            return parser.f(ref parser.Attributes[parser.CurrentAttrIndex].ValueSpan, value);
        }

        internal void RemoveValue()
        {
            parser.au(ref parser.Attributes[parser.CurrentAttrIndex].ValueSpan);
            this.CommitValue();
        }

        internal void ClearValue()
        {
            parser.Attributes[parser.CurrentAttrIndex].ValueSpan.b();
            this.CommitValue();
        }
    }

    /// <summary>
    /// Uses the attribute's NameSpan with AttrNameBuffer. RemoveName calls b on the stored span
    /// before handing it to the buffer again.
    /// </summary>
    internal struct NameCursor
    {
        private MarkupParser2 parser;

        internal NameCursor(MarkupParser2 parser)
        {
            this.parser = parser;
        }

        internal int NameLength()
        {
            return parser.aw(ref parser.Attributes[parser.CurrentAttrIndex].NameSpan);
        }

        internal int ReadName(char[] buffer, int offset, int count)
        {
            return parser.c(ref parser.Attributes[parser.CurrentAttrIndex].NameSpan, ref parser.AttrNameBuffer, buffer, offset, count);
        }

        internal void CommitName()
        {
            parser.AttrNameBuffer.c(parser.Attributes[parser.CurrentAttrIndex].NameSpan);
        }

        internal void AppendNameTo(ITextOutput output)
        {
            parser.a(ref parser.Attributes[parser.CurrentAttrIndex].NameSpan, output);
        }

        internal string GetNameString(int maxLength)
        {
            return parser.an(ref parser.Attributes[parser.CurrentAttrIndex].NameSpan, maxLength);
        }

        internal void RemoveName()
        {
            parser.Attributes[parser.CurrentAttrIndex].NameSpan.b();
            this.CommitName();
        }
    }

    /// <summary>
    /// Node text is read from the node's NameSpan and NameBuffer, the same storage that MoveNext
    /// loads as the node name.
    /// </summary>
    internal struct TextCursor
    {
        private MarkupParser2 parser;

        internal TextCursor(MarkupParser2 parser)
        {
            this.parser = parser;
        }

        internal int TextLength()
        {
            return parser.aw(ref parser.Nodes[parser.CurrentIndex].NameSpan);
        }

        internal int ReadText(char[] buffer, int offset, int count)
        {
            return parser.c(ref parser.Nodes[parser.CurrentIndex].NameSpan, ref parser.NameBuffer, buffer, offset, count);
        }

        internal void CommitText()
        {
            parser.NameBuffer.c(parser.Nodes[parser.CurrentIndex].NameSpan);
        }

        internal void AppendTextTo(ITextOutput output)
        {
            parser.a(ref parser.Nodes[parser.CurrentIndex].NameSpan, output);
        }

        internal string GetTextString(int maxLength)
        {
            return parser.an(ref parser.Nodes[parser.CurrentIndex].NameSpan, maxLength);
        }

        internal void RemoveText()
        {
            parser.Nodes[parser.CurrentIndex].NameSpan.b();
            this.CommitText();
        }
    }

    /// <summary>
    /// Values 0 to 7 in the low three bits are node kinds, while 64 and 128 are separate flags. Tag
    /// and Close are tested as masks, so one kind can match both.
    /// </summary>
    internal enum TokenFlags : byte
    {
        Tag = 3,
        TagMask = 7,
        Start = 2,
        Special = 128,
        Close = 6,
        CloseMask = 7,
        None = 0,
        Attribute = 64,
    }

    /// <summary>
    /// Values share bits, for example Reference 56 = Entity 48 | 8, and MixedMask 62 is AllContent
    /// 63 without bit 1. This is why every test compares the masked result with the whole value.
    /// </summary>
    internal enum ContentFlags : byte
    {
        Text = 3,
        Whitespace = 24,
        Data = 7,
        DataMask = 31,
        AllContent = 63,
        Reference = 56,
        Blank = 2,
        SpaceChars = 16,
        None = 0,
        Group = 6,
        SpaceMask = 30,
        MixedMask = 62,
        Entity = 48,
    }

    /// <summary>
    /// Special 176 is Tagged 128 plus Entity 48, and Mixed 56 is Entity 48 plus bit 8, so these
    /// values overlap.
    /// </summary>
    internal enum NodeFlags : byte
    {
        Indent = 24,
        Newline = 16,
        None = 0,
        Entity = 48,
        Special = 176,
        Tagged = 128,
        Mixed = 56,
    }

    /// <summary>
    /// Scanning 2 lies within both Reading 3 and Parsing 6, and ReadingMask 7 covers all three.
    /// This is why IsComplete and IsEmptyElement test with masks.
    /// </summary>
    internal enum ParseState : byte
    {
        Reading = 3,
        ReadingMask = 7,
        Scanning = 2,
        Parsing = 6,
        Initial = 0,
    }
}
