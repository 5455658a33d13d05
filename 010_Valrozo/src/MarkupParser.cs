/// <summary>
/// Builds node and attribute records for markup on a shared MarkupParser2 document, and writes
/// output segments through the ParserBase helpers. Nodes are built in stages by these calls in
/// turn: GrowTokens, EmitNamedToken, MarkCurrent, EmitEndMark and FlagTokens. Each call sets State,
/// which tells ScanToken how many stages are still open when input ends. Attributes follow
/// GrowElements, EmitValue, SetElement and EndValue, and IncrementAttribute commits each one. Both
/// arrays grow on demand up to TokenLimit and ElementLimit. Names and values are matched against
/// hashed lookup tables.
/// </summary>
internal class MarkupParser : ParserBase {
    /// <summary>
    /// These values are compared with &gt;= in FinishInput, Flush and IsRecovering, so their order
    /// matters. ResetState through EndValueState (43 to 47) are the node-building states; MarkFlag
    /// (6) is the lowest state whose Flush also resets Frames.
    /// </summary>
    protected const byte ResetState = 43;
    protected const byte ScanNameState = 23;
    protected const byte MarkFlag = 6;
    protected const byte ScanValueState = 45;
    protected const byte EndValueState = 47;
    protected const byte ScanTagState = 27;
    protected const byte EndTagState = 25;
    protected const byte TextState = 20;
    protected const byte ScanAttrState = 44;
    protected const byte EndAttrState = 46;
    protected const byte CloseState = 26;
    protected const byte ScanCloseState = 24;
    protected MarkupParser2 Frames;
    /// <summary>
    /// Caps how far GrowTokens enlarges Frames.Nodes, and how many nodes past FirstIndex
    /// HasTokenRoom allows.
    /// </summary>
    protected int TokenLimit;
    protected int ElementLimit;

    /// <summary>
    /// In compact mode the caller's limits are ignored: both arrays start with one slot and are
    /// capped at 5 entries.
    /// </summary>
    public MarkupParser(char[] buffer, int tokenLimit, int elementLimit, int bufferLimit, bool compact) : base(new MarkupParser2(), buffer, bufferLimit, compact) {
        Frames = (MarkupParser2)base.Document;
        int nodeCapacity = 16;
        int attributeCapacity = 16;
        if (compact) {
            nodeCapacity = 1;
            attributeCapacity = 1;
            TokenLimit = 5;
            ElementLimit = 5;
        } else {
            TokenLimit = tokenLimit;
            ElementLimit = elementLimit;
        }
        Frames.Nodes = new MarkupParser2.NodeEntry[nodeCapacity];
        Frames.Attributes = new MarkupParser2.AttrEntry[attributeCapacity];
    }

    /// <summary>
    /// Starts an attribute entry and at once closes its name at the current position, resolving it
    /// with length 0 and hash 0, which leaves State at EndTagState.
    /// </summary>
    public void CompleteElement() {
        this.GrowElements();
        this.EmitValue(0, 0);
    }

    /// <summary>
    /// Counts only the nodes since FirstIndex. Entries before FirstIndex stay in the array but do
    /// not count toward TokenLimit.
    /// </summary>
    public bool HasTokenRoom() {
        return Frames.NodeCount - Frames.FirstIndex < TokenLimit;
    }

    public bool HasAttributeRoom() {
        return Frames.AttrCount - Frames.FirstAttrIndex < ElementLimit;
    }

    /// <summary>
    /// Closes whatever node stage is open. From ScanAttrState it closes the name, moves to
    /// ScanValueState and then commits. From EndAttrState it closes the value, moves to
    /// EndValueState and then commits. From ResetState nothing is committed.
    /// </summary>
    public void ScanToken() {
        if (State != TextState) {
            if (State == ScanAttrState) {
                Frames.Nodes[Frames.NodeCount].NameSpan.yj = Frames.xz.yj;
            } else if (State == EndAttrState) {
                Frames.Nodes[Frames.NodeCount].ValueSpan.yj = Frames.xz.yj;
            }
        }
        // EmitNamedToken and EmitEndMark change State, so the check below sees the new state and
        // commits the node in the same call.
        if (State == ScanAttrState) {
            this.EmitNamedToken(0, 0);
        } else if (State == EndAttrState) {
            this.EmitEndMark();
        }
        if (State == ScanValueState || State == EndValueState) {
            this.FlagTokens();
        }
        State = ResetState;
        Frames.State = (MarkupParser2.ParseState)(byte)((byte)Frames.State | 6);
        Pending = true;
    }

    /// <summary>
    /// Commits the current node by advancing NodeCount, then clears the next slot so the next node
    /// starts with no flags.
    /// </summary>
    public void FlagTokens() {
        Frames.Nodes[Frames.NodeCount].Flags = (MarkupParser2.TokenFlags)(byte)((byte)Frames.Nodes[Frames.NodeCount].Flags | 6);
        Frames.NodeCount++;
        // NodeCount may now equal the array length; the slot is cleared only if it exists, and
        // GrowTokens handles the full case.
        if (Frames.NodeCount < Frames.Nodes.Length) {
            Frames.Nodes[Frames.NodeCount].Flags = MarkupParser2.TokenFlags.None;
            Frames.Nodes[Frames.NodeCount].ContentFlags = MarkupParser2.ContentFlags.None;
        }
        // Indent and Newline are mapped to fixed values; any other frame flag value only has its
        // high bit set.
        if (Frames.Flags == MarkupParser2.NodeFlags.Indent) {
            Frames.Flags = MarkupParser2.NodeFlags.Tagged;
        } else if (Frames.Flags == MarkupParser2.NodeFlags.Newline) {
            Frames.Flags = MarkupParser2.NodeFlags.Entity;
        } else {
            Frames.Flags = (MarkupParser2.NodeFlags)(byte)((byte)Frames.Flags | 128);
        }
        State = ResetState;
    }

    /// <summary>
    /// Closes the name span at the current segment count. The name is resolved only for nodes whose
    /// IsStartTag is true, so other nodes keep the Annotation.cz set by GrowTokens.
    /// </summary>
    public void EmitNamedToken(int length, short hash) {
        Frames.Nodes[Frames.NodeCount].NameSpan.yj = Frames.xz.yj;
        Frames.Nodes[Frames.NodeCount].ContentFlags = (MarkupParser2.ContentFlags)(byte)((byte)Frames.Nodes[Frames.NodeCount].ContentFlags | 6);
        if (Frames.Nodes[Frames.NodeCount].IsStartTag()) {
            Frames.Nodes[Frames.NodeCount].Name = this.ResolveNameIndex(length, hash, Frames.Nodes[Frames.NodeCount].NameSpan);
        }
        State = ScanValueState;
    }

    public void EmitEndMark() {
        Frames.Nodes[Frames.NodeCount].ValueSpan.yj = Frames.xz.yj;
        Frames.Nodes[Frames.NodeCount].ContentFlags = (MarkupParser2.ContentFlags)(byte)((byte)Frames.Nodes[Frames.NodeCount].ContentFlags | 48);
        State = EndValueState;
    }

    /// <summary>
    /// States at or above ResetState (43 to 47) mean a node may still be open, so ScanToken commits
    /// it before the parser is marked finished.
    /// </summary>
    public void FinishInput() {
        if (State >= ResetState) {
            this.ScanToken();
        }
        Pending = true;
        State = MarkFlag;
        Source.ya.c(Source.xz);
    }

    public void EndValue() {
        Frames.Attributes[Frames.AttrCount].ValueSpan.yj = Frames.xz.yj;
        State = ScanTagState;
    }

    /// <summary>
    /// Resolution uses the span just closed, so the NameSpan end must be written before
    /// ResolveValueIndex reads it.
    /// </summary>
    public void EmitValue(int length, short hash) {
        Frames.Attributes[Frames.AttrCount].NameSpan.yj = Frames.xz.yj;
        Frames.Attributes[Frames.AttrCount].Key = this.ResolveValueIndex(length, hash, Frames.Attributes[Frames.AttrCount].NameSpan);
        State = EndTagState;
    }

    public void IncrementAttribute() {
        Frames.AttrCount++;
    }

    /// <summary>
    /// Scans backward from the last written entry and stops at the first one whose e() is nonzero.
    /// That entry is rewritten with EmitKind.a only if its c() equals kind; either way the search
    /// ends there.
    /// </summary>
    public void ReplayFrames(FieldKind kind) {
        int index = Source.xz.yj;
        do {
            index--;
            CharClassifier.Segment segment = Source.xu[index];
            if ((uint)segment.e() != 0u) {
                if ((uint)kind == segment.c()) {
                    Source.xu[index].g(EmitKind.a, segment.f(), segment.c(), segment.b(), segment.d());
                }
                return;
            }
        } while (index > 0);
    }

    /// <summary>
    /// The hash selects a bucket start in the f() table, where 0 means an empty bucket. Candidates
    /// are the following entries that share the hash, and each is checked by length and then by
    /// text. For example, if hash 7 starts at index 12 and entries 12 and 13 have hash 7, both are
    /// tried before the search stops at 14. Names longer than 26 characters fall back to
    /// Annotation.cz.
    /// </summary>
    public Annotation ResolveNameIndex(int length, short hash, CharClassifier.Cursor span) {
        if (length <= 26) {
            int index = (byte)NameTable.auu.f()[(int)hash];
            if (index > 0) {
                do {
                    string name = NameTable.auu.d()[index].b;
                    if (name.Length == length && Source.b(span.yk, name, 0)) {
                        return (Annotation)(byte)index;
                    }
                    index++;
                } while (NameTable.auu.d()[index].a == hash);
            }
        }
        return Annotation.cz;
    }

    public NameToken ResolveValueIndex(int length, short hash, CharClassifier.Cursor span) {
        // Uses the same bucket walk as ResolveNameIndex, for values of up to 14 characters, and
        // falls back to NameToken.fg.
        if (length <= 14) {
            int index = (byte)CodeTable.f[(int)hash];
            if (index > 0) {
                do {
                    string name = CodeTable.g[index].d;
                    if (name.Length == length) {
                        // If span.yj is not exactly span.yi + 1, the whole comparison goes through
                        // Source.e. Otherwise the first character is compared after CharFolding.f,
                        // and the rest from offset 1.
                        if (span.yj != span.yi + 1) {
                            if (Source.e(ref span, name)) {
                                return (NameToken)(byte)index;
                            }
                        } else if (name[0] == CharFolding.f(Source.xs[span.yk])) {
                            if (length == 1 || Source.b(span.yk + 1, name, 1)) {
                                return (NameToken)(byte)index;
                            }
                        }
                    }
                    index++;
                } while (CodeTable.g[index].a == hash);
            }
        }
        return NameToken.fg;
    }

    public DocumentNode ConvertToken(DocumentNode node) {
        return (DocumentNode)this.SetCurrentToken((ImageFormat2)node);
    }

    public void CloseCurrent() {
        Frames.Nodes[Frames.NodeCount].SetSpecial(true);
    }

    /// <summary>
    /// An empty range writes nothing and still reports success. False means the segment array could
    /// not grow by one entry.
    /// </summary>
    public bool TryEmitNode(FieldKind kind, int start, int end) {
        if (end == start) {
            return true;
        }
        if (!this.ReserveSpace(1)) {
            return false;
        }
        // The emit kind depends only on whether kind is zero. The access mode depends only on
        // whether kind is FieldKind.Height.
        this.AppendEntry((EmitKind)(uint)(kind == 0 ? 0 : int.MinValue), (AccessMode)(uint)(kind == FieldKind.Height ? 134217728 : 805306368), (uint)kind, start, end, 0);
        return true;
    }

    /// <summary>
    /// StateReady (5) is below MarkFlag, so a Flush after Complete keeps the Frames contents; every
    /// state from 6 up clears them.
    /// </summary>
    public override void Flush() {
        if (State >= MarkFlag) {
            Frames.Reset();
        }
        base.Flush();
    }

    public void WriteChar(char value) {
        Frames.Nodes[Frames.NodeCount].SetAttributeFlag(true);
        Frames.Nodes[Frames.NodeCount].Level = (byte)value;
    }

    /// <summary>
    /// With previous set, the info goes to the last committed attribute (AttrCount - 1) instead of
    /// the one being built.
    /// </summary>
    public void SetNode(NodeInfo node, bool previous) {
        int index = Frames.AttrCount;
        if (previous) {
            index--;
        }
        Frames.Attributes[index].Extra = node;
    }

    /// <summary>
    /// Sets Frames.xy to 5 only when it is still 0, so a format set earlier by BeginToken is kept.
    /// </summary>
    public void SetTokenIndex(int position) {
        State = ResetState;
        if (Frames.xy == 0) {
            Frames.xy = (ImageFormat2)5;
        }
        Frames.State = MarkupParser2.ParseState.Reading;
        Frames.Flags = MarkupParser2.NodeFlags.None;
        Frames.xz.yk = position;
        LastPosition = position;
    }

    /// <summary>
    /// A full array doubles until half of TokenLimit is reached, then jumps to TokenLimit. For
    /// example, with TokenLimit 100 the length goes 16, 32, 64, 100. In compact mode, with limit 5,
    /// it goes 1, 2, 5.
    /// </summary>
    public void GrowTokens() {
        if (Frames.NodeCount == Frames.Nodes.Length) {
            int size;
            if (TokenLimit / 2 <= Frames.Nodes.Length) {
                size = TokenLimit;
            } else {
                size = Frames.Nodes.Length * 2;
            }
            MarkupParser2.NodeEntry[] nodes = new MarkupParser2.NodeEntry[size];
            System.Array.Copy(Frames.Nodes, 0, nodes, 0, Frames.NodeCount);
            Frames.Nodes = nodes;
        }
        if (Frames.Flags == 0) {
            Frames.Flags = MarkupParser2.NodeFlags.Indent;
        }
        Frames.Nodes[Frames.NodeCount].Name = Annotation.cz;
        Frames.Nodes[Frames.NodeCount].Flags = MarkupParser2.TokenFlags.Tag;
        Frames.Nodes[Frames.NodeCount].ContentFlags = MarkupParser2.ContentFlags.Text;
        Frames.Nodes[Frames.NodeCount].Level = 0;
        // The name span starts at the current segment count and text position. Its end is filled
        // in later by EmitNamedToken or ScanToken.
        Frames.Nodes[Frames.NodeCount].NameSpan.c(Frames.xz.yj, LastPosition);
        Frames.Nodes[Frames.NodeCount].ValueSpan.b();
        State = ScanAttrState;
    }

    public void MarkCurrent() {
        Frames.Nodes[Frames.NodeCount].ValueSpan.c(Frames.xz.yj, LastPosition);
        Frames.Nodes[Frames.NodeCount].ContentFlags = (MarkupParser2.ContentFlags)(byte)((byte)Frames.Nodes[Frames.NodeCount].ContentFlags | 24);
        State = EndAttrState;
    }

    public void BeginToken(int position, DocumentNode node) {
        State = ScanNameState;
        Frames.xy = (ImageFormat2)node;
        Frames.xz.yk = position;
        LastPosition = position;
    }

    public void SetElement(ElementInfo element) {
        Frames.Attributes[Frames.AttrCount].ValueSpan.c(Frames.xz.yj, LastPosition);
        Frames.Attributes[Frames.AttrCount].Descriptor = element;
        State = CloseState;
    }

    /// <summary>
    /// Grows Frames.Attributes with the same rule as GrowTokens, capped by ElementLimit, then
    /// resets the key and spans of the new slot.
    /// </summary>
    public void GrowElements() {
        if (Frames.AttrCount == Frames.Attributes.Length) {
            int size;
            if (ElementLimit / 2 <= Frames.Attributes.Length) {
                size = ElementLimit;
            } else {
                size = Frames.Attributes.Length * 2;
            }
            MarkupParser2.AttrEntry[] attributes = new MarkupParser2.AttrEntry[size];
            System.Array.Copy(Frames.Attributes, 0, attributes, 0, Frames.AttrCount);
            Frames.Attributes = attributes;
        }
        Frames.Attributes[Frames.AttrCount].Key = NameToken.fg;
        Frames.Attributes[Frames.AttrCount].NameSpan.c(Frames.xz.yj, LastPosition);
        Frames.Attributes[Frames.AttrCount].ValueSpan.b();
        State = ScanCloseState;
    }

    /// <summary>
    /// True only for states above StateEnded (10). StateEnded itself and the lower states report
    /// false.
    /// </summary>
    public bool IsRecovering {
        get {
            if (State >= StateEnded) {
                return State != StateEnded;
            }
            return false;
        }
    }

    public new MarkupParser2 Document {
        get {
            return Frames;
        }
    }
}
