/*
 * Holds this reader's header state (record flags, header flag bits, a 3-bit level, section index,
 * size limit and offset bounds) and walks the packed record buffer to rewrite references when
 * records are carried between documents. Every walk reads a 2-byte kind at offset and a 2-byte
 * body length at offset + 2, handles the record, then advances by length + 4 until Size is
 * reached. Rewrites either patch token objects in place or re-serialize a record and hand it to
 * InsertNode with the old and new sizes, so later offsets move with it. The explicit
 * IArchiveWriter and CellHandle members forward to the public accessors, some under different
 * names.
 */
using System;
using System.Collections.Generic;
using System.Collections;

internal partial class BinaryTableReader : IDisposable, IArchiveWriter, CellHandle {
    private class Cursor {
        public int Start;
        public int End;

        public Cursor() {
        }
    }

    private class SizePair {
        public int Index;
        public int Length;

        public SizePair() {
        }
    }

    private delegate int LookupHandler(Object A_0);

    /// <summary>
    /// Callback for ForEachEntry; as WriteOperand shows, the second argument is the record's offset
    /// in the buffer and the third is the caller's state object.
    /// </summary>
    internal delegate void EntryVisitor(RecordKind2 A_0, int A_1, Object A_2);

    /// <summary>
    /// Bits kept in this.flags; each Is/Set pair below tests or toggles exactly one bit, so the
    /// values combine freely.
    /// </summary>
    [FlagsAttribute]
    private enum RecordFlags : int
    {
        Dirty = 4,
        Locked = 2,
        Hidden = 1,
        None = 0,
    }

    /// <summary>
    /// Fills the two shared static arrays once, before the type is first used.
    /// </summary>
    static BinaryTableReader()
    {
        pairCodes = new short[] { 190, 189 };
        Signatures = new RecordKind2[] { RecordKind2.dn, RecordKind2.g, RecordKind2.@do, RecordKind2.Ephemeral };
    }

    /// <summary>
    /// Walks every record and, for Merged and a kinds, reads it as an entry collection and passes
    /// its tokens and A_1 to the document parser's a method. The tokens are stored back only when
    /// that call returns true, but the record is re-serialized in every case. A_2 goes to
    /// InsertNode as its last argument. A null A_1 throws before any record is touched.
    /// </summary>
    public void EncodeBody(Document2 A_0, IDictionary A_1, int A_2)
    {
        if (A_1 == null)
        {
            throw new ArgumentNullException("value");
        }
        int offset = 0;
        while (offset < this.Size)
        {
            RecordKind2 kind = (RecordKind2) this.buffer.ReadInt16(offset);
            int length = this.buffer.ReadInt16(offset + 2);
            if (kind == RecordKind2.Merged || kind == RecordKind2.a)
            {
                IEntryCollection entries = (IEntryCollection) RecordFactory2.ReadRecord(this.buffer, offset, this.GetContext());
                FormulaToken[] tokens = entries.Entries();
                if (A_0.GetParser().a(tokens, A_1))
                {
                    entries.Entries(tokens);
                }
                RecordBase2 node = (RecordBase2) entries;
                // Replaces the length + 4 bytes of the old record, header included, with the
                // re-serialized node, whose size is taken as node.a(context) + 4 for the same
                // reason.
                this.InsertNode(offset, length + 4, node.a(this.GetContext()) + 4, node, A_2);
                // Switching length to the new body size makes the advance below land on the record
                // after the rewritten one; keeping the old length would misalign the walk whenever
                // the size changed.
                length = node.a(this.GetContext());
            }
            offset += length + 4;
        }
    }

    /// <summary>
    /// Rewrites every ElementReference token in A_0 through the map A_1. References are stored
    /// 1-based and the map is keyed 0-based, so the code subtracts 1, looks up, then adds 1 back.
    /// Example: Index 5 with A_1 {4 → 9} becomes 10, and an index missing from the map is written
    /// back as it was.
    /// </summary>
    private bool ResolveLabels(CellBuffer A_0, IDictionary A_1)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException("column");
        }
        if (A_1 == null)
        {
            throw new ArgumentNullException("dictionary");
        }
        FormulaToken[] tokens = A_0.j();
        ((RecordBase2) A_0).a(this.GetContext());
        bool changed = false;
        for (int i = 0; i < tokens.Length; i++)
        {
            ElementReference reference = tokens[i] as ElementReference;
            if (reference == null)
            {
                continue;
            }
            int index = reference.Index - 1;
            int mapped = A_1.Contains(index) ? (int) A_1[index] : index;
            // The UInt16 cast wraps: a mapped value of 65535 or more does not fit after the + 1.
            reference.Index = (UInt16) (mapped + 1);
            // Set for every reference met, even when the map leaves it unchanged, so true means
            // the tokens contained references.
            changed = true;
        }
        return changed;
    }

    /// <summary>
    /// Does both rewrites in one pass. FixupEntry tokens, unless A_2.l(index) is true, get a name
    /// from A_2, optionally renamed through A_1, and then the value A_3.d returns for that name.
    /// ElementReference tokens are remapped through A_4 exactly as ResolveLabels does with its map.
    /// </summary>
    private bool ResolveRelocations(CellBuffer A_0, IDictionary A_1, Document2 A_2, Document2 A_3, IDictionary A_4)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException("column");
        }
        if (A_2 == null)
        {
            throw new ArgumentNullException("worksheet");
        }
        if (A_4 == null)
        {
            throw new ArgumentNullException("dictionary");
        }
        FormulaToken[] tokens = A_0.j();
        ((RecordBase2) A_0).a(this.GetContext());
        bool changed = false;
        for (int i = 0; i < tokens.Length; i++)
        {
            FormulaToken token = tokens[i];
            if (token is FixupEntry)
            {
                FixupEntry fixup = (FixupEntry) token;
                UInt16 nameIndex = fixup.Value();
                if (A_2.l((int) nameIndex))
                {
                    continue;
                }
                string name = A_2.e((int) nameIndex);
                // A_1 is optional: when it is null, names are used as read from A_2.
                if (A_1 != null && A_1.Contains(name))
                {
                    name = (string) A_1[name];
                }
                int newIndex = A_3.d(name);
                fixup.Value((UInt16) newIndex);
                changed = true;
            }
            else
            {
                ElementReference reference = token as ElementReference;
                if (reference == null)
                {
                    continue;
                }
                int index = reference.Index - 1;
                int mapped = A_4.Contains(index) ? (int) A_4[index] : index;
                reference.Index = (UInt16) (mapped + 1);
                changed = true;
            }
        }
        return changed;
    }

    /// <summary>
    /// Adjusts this record block when it is carried from A_0 into A_1. First the section index is
    /// replaced when A_2 has an entry for it: the mapped value when the signed header bit is set,
    /// otherwise the target document's default style index. Then every record other than fi and a
    /// is visited. Merged records go to CopySubtable and Protected records go to WriteNode, whose
    /// bool argument tells whether A_0 and A_1 are the same object.
    /// </summary>
    private void MergeSections(DisplayOptions2 A_0, DisplayOptions2 A_1, Dictionary<int, int> A_2, Hashtable A_3, IDictionary A_4, IDictionary A_5)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException("columns_col");
        }
        if (A_1 == null)
        {
            throw new ArgumentNullException("sheets_index");
        }
        int offset = 0;
        int section = this.GetSectionIndex();
        // Reference identity, not value equality, chooses between the two branches of the loop.
        bool sameSource = (object) A_0 == (object) A_1;
        Document2 document = A_1.d();
        // A_2 is dereferenced here, before the null test further down, so it must be non-null.
        if (A_2.ContainsKey(section))
        {
            UInt16 newSection;
            if (this.IsSigned())
            {
                newSection = (UInt16) A_2[section];
            }
            else
            {
                newSection = (UInt16) document.GetDefaultStyleIndex();
            }
            this.SetSectionIndex(newSection);
        }
        while (offset < this.Size)
        {
            RecordKind2 kind = (RecordKind2) this.buffer.ReadInt16(offset);
            int length = this.buffer.ReadInt16(offset + 2);
            if (kind != RecordKind2.fi && kind != RecordKind2.a)
            {
                if (sameSource)
                {
                    if (kind == RecordKind2.Merged)
                    {
                        this.CopySubtable(A_0, A_1, offset, A_3, A_4, length);
                    }
                    else if (kind == RecordKind2.Protected)
                    {
                        this.WriteNode(A_0, A_1, offset, true, A_5);
                    }
                }
                else
                {
                    if (A_2 != null && A_2.Count > 0)
                    {
                        if (kind == RecordKind2.@do)
                        {
                            this.RemapOffsets(A_2, offset, length, true);
                        }
                        else if (kind == RecordKind2.dn)
                        {
                            this.RemapOffsets(A_2, offset, length, false);
                        }
                        // Only when the source and target differ and A_2 is non-empty is the word
                        // from ReadHeaderWord passed through A_2; an unmapped word is left as it
                        // is.
                        int word = this.ReadHeaderWord(offset, false);
                        if (A_2.ContainsKey(word))
                        {
                            word = A_2[word];
                            this.WriteUShortAt(offset, (UInt16) word);
                        }
                    }
                    if (kind == RecordKind2.Merged)
                    {
                        this.CopySubtable(A_0, A_1, offset, A_3, A_4, length);
                    }
                    else if (kind == RecordKind2.Protected)
                    {
                        this.WriteNode(A_0, A_1, offset, false, A_5);
                    }
                }
            }
            // fi and a records are never handled but are still stepped over by their own length.
            offset += length + 4;
        }
    }

    /// <summary>
    /// Visits every record with WriteOperand, passing A_0 as the state object that WriteOperand
    /// casts back to int[].
    /// </summary>
    public void WriteIntArray ( int[] A_0 ){ ForEachEntry ( new BinaryTableReader.EntryVisitor ( WriteOperand ) , ( Object ) A_0); }

    /// <summary>
    /// Handles only Merged and a records: the entries of the record at offset A_1 are passed
    /// together with the int array to ExcelReferenceParser.a.
    /// </summary>
    public void WriteOperand(RecordKind2 A_0, int A_1, Object A_2)
    {
        if (A_0 != RecordKind2.Merged && A_0 != RecordKind2.a)
        {
            return;
        }
        IEntryCollection entries = RecordFactory2.ReadRecord(this.buffer, A_1, this.GetContext()) as IEntryCollection;
        ExcelReferenceParser.a(entries.Entries(), (int[]) A_2);
    }

    /// <summary>
    /// The offset bounds are copied only when A_1 is true; the flags, size limit and section index
    /// are replaced on every call. The narrowing cast of A_0.g() does not apply the 8190 limit that
    /// SetMaxSize enforces.
    /// </summary>
    public void LoadHeader(Header A_0, bool A_1)
    {
        if (A_1)
        {
            this.minOffset = A_0.m();
            this.maxOffset = A_0.a();
        }
        this.headerFlags = (Header.HeaderFlags) A_0.r();
        this.maxSize = (ushort)A_0.g();
        this.sectionIndex = (ushort)A_0.o();
    }

    /// <summary>
    /// Passes the value of A_0.o() through A_1 and hands the mapped value to A_0.e; a null A_0
    /// throws.
    /// </summary>
    private void PatchHeaderFields(Header A_0, Hashtable A_1)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 18));
        }
        // A null or empty table, or a key missing from it, leaves the header untouched.
        if (A_1 == null || A_1.Count == 0)
        {
            return;
        }
        int key = A_0.o();
        if (!A_1.Contains(key))
        {
            return;
        }
        key = (int) A_1[key];
        A_0.e((UInt16) key);
    }

    /// <summary>
    /// The same FixupEntry rewrite as ResolveRelocations, but with no A_2.l skip test, and
    /// ElementReference tokens are left alone.
    /// </summary>
    private bool ResolveOperands(CellBuffer A_0, IDictionary A_1, Document2 A_2, Document2 A_3)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException("column");
        }
        if (A_2 == null)
        {
            throw new ArgumentNullException("file");
        }
        FormulaToken[] tokens = A_0.j();
        ((RecordBase2) A_0).a(this.GetContext());
        bool changed = false;
        for (int i = 0; i < tokens.Length; i++)
        {
            FormulaToken token = tokens[i];
            if (!(token is FixupEntry))
            {
                continue;
            }
            FixupEntry fixup = (FixupEntry) token;
            UInt16 nameIndex = fixup.Value();
            string name = A_2.e((int) nameIndex);
            if (A_1 != null && A_1.Contains(name))
            {
                name = (string) A_1[name];
            }
            int newIndex = A_3.d(name);
            fixup.Value((UInt16) newIndex);
            changed = true;
        }
        return changed;
    }

    /// <summary>
    /// For each Protected record, the int returned by CellRecord2.d is used as a position in A_0,
    /// and the element stored there is passed to CellRecord2.b for the same record.
    /// </summary>
    public void ApplyFixups(ArrayList A_0)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException("metafiles");
        }
        int offset = 0;
        while (offset < this.Size)
        {
            RecordKind2 kind = (RecordKind2) this.buffer.ReadInt16(offset);
            int length = this.buffer.ReadInt16(offset + 2);
            if (kind == RecordKind2.Protected)
            {
                int index = CellRecord2.d(this.buffer, offset, this.GetContext());
                // A_0 must hold a boxed int at every position used: a position past the end throws
                // ArgumentOutOfRangeException and any other element type throws
                // InvalidCastException.
                index = (int) A_0[index];
                CellRecord2.b(this.buffer, offset, index, this.GetContext());
            }
            offset += length + 4;
        }
    }

    public int GetRecordCount()
    {
        return this.recordCount;
    }

    /// <summary>
    /// Reads the buffer's own Size property rather than this reader's Size, and returns 0 when no
    /// buffer is attached.
    /// </summary>
    public int GetDataSize()
    {
        if (this.buffer == null)
        {
            return 0;
        }
        return this.buffer.Size;
    }

    private bool IsDirty()
    {
        return (this.flags & RecordFlags.Dirty) != 0;
    }

    /// <summary>
    /// Setting ORs the bit in and clearing ANDs with its complement, leaving the other RecordFlags
    /// bits unchanged; SetLocked and SetHidden follow the same pattern.
    /// </summary>
    private void SetDirty(bool A_0)
    {
        if (A_0)
        {
            this.flags |= RecordFlags.Dirty;
            return;
        }
        this.flags &= ~RecordFlags.Dirty;
    }

    public UInt16 GetSectionIndex()
    {
        return this.sectionIndex;
    }

    public void SetSectionIndex(UInt16 A_0)
    {
        this.sectionIndex = A_0;
    }

    public int GetBaseOffset()
    {
        return this.minOffset;
    }

    public void SetBaseOffset(int A_0)
    {
        this.minOffset = A_0;
    }

    public bool IsLocked()
    {
        return (this.flags & RecordFlags.Locked) != 0;
    }

    public void SetLocked(bool A_0)
    {
        if (A_0)
        {
            this.flags |= RecordFlags.Locked;
            return;
        }
        this.flags &= ~RecordFlags.Locked;
    }

    public bool IsHidden()
    {
        return (this.flags & RecordFlags.Hidden) != 0;
    }

    public void i(bool A_0)
    {
        this.SetHidden(A_0);
    }

    public void SetHidden(bool A_0)
    {
        if (A_0)
        {
            this.flags |= RecordFlags.Hidden;
            return;
        }
        this.flags &= ~RecordFlags.Hidden;
    }

    public UInt16 GetMaxSize()
    {
        return this.maxSize;
    }

    /// <summary>
    /// The accepted range is 0 to 8190 inclusive; only larger values throw.
    /// </summary>
    public void SetMaxSize(UInt16 A_0)
    {
        if (A_0 > 8190)
        {
            throw new ArgumentOutOfRangeException("value");
        }
        this.maxSize = A_0;
    }

    public bool IsCompressed()
    {
        return (this.headerFlags & Header.HeaderFlags.a) != 0;
    }

    public void SetCompressed(bool A_0)
    {
        if (A_0)
        {
            this.headerFlags |= Header.HeaderFlags.a;
            return;
        }
        // Each header setter ORs in the named HeaderFlags member but clears with a fixed numeric
        // mask; -65 is the complement of 0x40, so this clears only bit 0x40.
        this.headerFlags &= (Header.HeaderFlags) (-65);
    }

    public bool IsEncrypted()
    {
        return (this.headerFlags & Header.HeaderFlags.b) != 0;
    }

    public void SetEncrypted(bool A_0)
    {
        if (A_0)
        {
            this.headerFlags |= Header.HeaderFlags.b;
            return;
        }
        this.headerFlags &= (Header.HeaderFlags) (-17);
    }

    public bool IsSigned()
    {
        return (this.headerFlags & Header.HeaderFlags.c) != 0;
    }

    public void SetSigned(bool A_0)
    {
        if (A_0)
        {
            this.headerFlags |= Header.HeaderFlags.c;
            return;
        }
        this.headerFlags &= (Header.HeaderFlags) (-129);
    }

    public bool IsSealed()
    {
        return (this.headerFlags & Header.HeaderFlags.d) != 0;
    }

    public void SetSealed(bool A_0)
    {
        if (A_0)
        {
            this.headerFlags |= Header.HeaderFlags.d;
            return;
        }
        this.headerFlags &= (Header.HeaderFlags) (-257);
    }

    public bool IsPacked()
    {
        return (this.headerFlags & Header.HeaderFlags.g) != 0;
    }

    public void SetPacked(bool A_0)
    {
        if (A_0)
        {
            this.headerFlags |= Header.HeaderFlags.g;
            return;
        }
        this.headerFlags &= (Header.HeaderFlags) (-33);
    }

    public bool IsReadOnly()
    {
        return (this.headerFlags & Header.HeaderFlags.e) != 0;
    }

    public void SetReadOnly(bool A_0)
    {
        if (A_0)
        {
            this.headerFlags |= Header.HeaderFlags.e;
            return;
        }
        // -268435457 is the complement of 0x10000000; the mask in SetTagged, -536870913, is the
        // complement of 0x20000000.
        this.headerFlags &= (Header.HeaderFlags) (-268435457);
    }

    public bool IsTagged()
    {
        return (this.headerFlags & Header.HeaderFlags.f) != 0;
    }

    public void SetTagged(bool A_0)
    {
        if (A_0)
        {
            this.headerFlags |= Header.HeaderFlags.f;
            return;
        }
        this.headerFlags &= (Header.HeaderFlags) (-536870913);
    }

    public int GetExtraCount()
    {
        return this.maxOffset;
    }

    public void SetExtraCount(int A_0)
    {
        this.maxOffset = A_0;
    }

    public bool IsValid()
    {
        return true;
    }

    /// <summary>
    /// The level occupies the low three bits of headerFlags, so it ranges from 0 to 7; for example,
    /// flags 0x45 give level 5.
    /// </summary>
    public UInt16 GetLevel()
    {
        return ((UInt16) (((int) this.headerFlags) & 7));
    }

    /// <summary>
    /// Rejects values above 7, clears bits 0 to 2 with -8 (the complement of 7), and ORs in the new
    /// level, keeping every other header bit. Example: with flags 0x45, SetLevel(2) leaves 0x42.
    /// </summary>
    public void SetLevel(UInt16 A_0)
    {
        if (A_0 > 7)
        {
            throw new ArgumentOutOfRangeException();
        }
        int value = ((int) this.headerFlags) & -8;
        value |= A_0 & 7;
        this.headerFlags = (Header.HeaderFlags) value;
    }

    public BinaryAccessor GetBuffer()
    {
        return this.buffer;
    }

    /// <summary>
    /// Fixed answers: no index (-1), no offset (-1L) and opcode -1. SetOffset ignores its argument.
    /// </summary>
    public int GetDefaultIndex()
    {
        return -1;
    }

    public long GetDefaultOffset()
    {
        return -1L;
    }

    public void SetOffset(long A_0)
    {
    }

    public RecordKind2 GetOpcode()
    {
        return ((RecordKind2) (-1));
    }

    /// <summary>
    /// Equals this.Size, the same bound at which every walk loop stops.
    /// </summary>
    public int GetRecordLimit()
    {
        return this.Size;
    }

    public SerializationContext GetContext()
    {
        return this.context;
    }

    internal void SetContext(SerializationContext A_0)
    {
        this.context = A_0;
    }

    /// <summary>
    /// The explicit IArchiveWriter members a, b, c and d forward in order to IsValid,
    /// GetDefaultIndex, GetDefaultOffset and GetOpcode.
    /// </summary>
    bool IArchiveWriter.a()
    {
        return this.IsValid();
    }

    int IArchiveWriter.b()
    {
        return this.GetDefaultIndex();
    }

    long IArchiveWriter.c()
    {
        return this.GetDefaultOffset();
    }

    RecordKind2 IArchiveWriter.d()
    {
        return this.GetOpcode();
    }

    /// <summary>
    /// The names cross over: CellHandle.Level and SetLevel reach the section index, while
    /// CellHandle.SectionIndex and SetSectionIndex reach the 3-bit level in headerFlags.
    /// </summary>
    UInt16 CellHandle.Level()
    {
        return this.GetSectionIndex();
    }

    void CellHandle.SetLevel(UInt16 A_0)
    {
        this.SetSectionIndex(A_0);
    }

    /// <summary>
    /// CellHandle's collapsed state is the encrypted header bit, and CellHandle.IsHidden/SetHidden
    /// use the packed header bit, not RecordFlags.Hidden.
    /// </summary>
    bool CellHandle.IsCollapsed()
    {
        return this.IsEncrypted();
    }

    void CellHandle.SetCollapsed(bool A_0)
    {
        this.SetEncrypted(A_0);
    }

    bool CellHandle.IsHidden()
    {
        return this.IsPacked();
    }

    void CellHandle.SetHidden(bool A_0)
    {
        this.SetPacked(A_0);
    }

    UInt16 CellHandle.SectionIndex()
    {
        return this.GetLevel();
    }

    void CellHandle.SetSectionIndex(UInt16 A_0)
    {
        this.SetLevel(A_0);
    }

    /// <summary>
    /// Both MaxSize accessors throw NotSupportedException through CellHandle; GetMaxSize and
    /// SetMaxSize have to be called on the class itself.
    /// </summary>
    UInt16 CellHandle.MaxSize()
    {
        throw new NotSupportedException();
    }

    void CellHandle.SetMaxSize(UInt16 A_0)
    {
        throw new NotSupportedException();
    }
}
