/*
 * Fills the HtmlToken it shares with the base writer as text arrives in chunks: a current name,
 * and a list of entries that each have a name cursor and an optional value cursor into the buffer.
 * The caller drives it through WriteState. BeginScan starts the token; SaveCheckpoint with
 * ResolveNext or SetCurrentCode bounds and resolves the name; SaveSecondary and MarkSecondary
 * bound a value. GrowBuffer opens an entry, StartGroup opens its value, MarkGroup or ResolveCode
 * closes it, and AdvanceCursor commits it. RunStateMachine closes whatever is open when input
 * pauses or ends, and CompactBuffer then moves unfinished text to the front. Names are matched
 * case-folded against the HtmlNames table by hash.
 */
using System;

internal class TextScanner : ChunkWriter
{
    /// <summary>
    /// WriteState values. The entry states Scanning, Committed, Accepted and Finished are 24 to 27,
    /// so a check of WriteState &gt;= StateScanning means an entry is open. Done is the only value
    /// below 20.
    /// </summary>
    protected const byte StateDone = 6;
    protected const byte StateScanning = 24;
    protected const byte StateAccepted = 26;
    protected const byte StateRetry = 23;
    protected const byte StateCommitted = 25;
    protected const byte StateFinished = 27;
    protected const byte StateMarked = 22;
    protected const byte StateBegun = 20;
    protected const byte StateSized = 21;
    /// <summary>
    /// Offset of the text that RunStateMachine sets aside; CompactBuffer writes it back into
    /// Position.HeadOffset.
    /// </summary>
    protected int baseOffset;
    /// <summary>
    /// Distance from baseOffset to LastPosition, taken when that text is set aside.
    /// </summary>
    protected int tailLength;
    /// <summary>
    /// The same object as base.Reader, kept typed as HtmlToken.
    /// </summary>
    protected HtmlToken state;
    /// <summary>
    /// Upper bound on entries per token, used by HasRoom and GrowBuffer: 5 when restricted,
    /// otherwise the capacity given, and 0 when there is no capacity.
    /// </summary>
    protected int limit;
    /// <summary>
    /// Number of chars held back at the end of the scanned run until CompactBuffer moves them to
    /// index 0; Flush clears it.
    /// </summary>
    protected int consumedCount;

    public TextScanner(char[] buffer, int offset, int capacity, bool restricted)
        : base(new HtmlToken(), buffer, offset, restricted)
    {
        state = (HtmlToken)base.Reader;
        // With capacity 0 no entry array is made and limit stays 0, so HasRoom is false and
        // CompactBuffer skips its entry reset. Restricted scanners start with one slot and cap at
        // 5; others start with 8 and cap at capacity.
        int size = 8;
        if (capacity != 0)
        {
            if (restricted)
            {
                size = 1;
                limit = 5;
            }
            else
            {
                limit = capacity;
            }
            state.Entries = new HtmlToken.ScanEntry[size];
        }
        state.CurrentName = FrameTag.Text;
    }

    public void SetMode(bool raw)
    {
        state.CurrentName = raw ? FrameTag.Raw : FrameTag.Plain;
    }

    public void EmitWithLength(EncodingKind mode, SourceOffset offset, int first, int second, int third)
    {
        // Measured passes all three values; EmitWithoutLength passes Unmeasured with 0 as the
        // third value.
        this.Emit(Origin.Measured, mode, (uint)offset, first, second, third);
    }

    public void EmitWithoutLength(EncodingKind mode, SourceOffset offset, int first, int second)
    {
        this.Emit(Origin.Unmeasured, mode, (uint)offset, first, second, 0);
    }

    public bool HasRoom()
    {
        // Counts only this token's entries, from EntryStart onward; e.g. EntryStart 0, EntryCount
        // 4 and limit 5 give true.
        return state.EntryCount - state.EntryStart < limit;
    }

    public void AdvanceCursor()
    {
        // Adds bits 48 to the entry being committed. The next slot, if the array has one, is reset
        // to Closed and Empty instead of keeping an older entry's values.
        state.Entries[state.EntryCount].Flags |= (HtmlToken.EntryFlags)48;
        state.EntryCount++;
        if (state.EntryCount < state.Entries.Length)
        {
            state.Entries[state.EntryCount].Flags = HtmlToken.EntryFlags.Closed;
            state.Entries[state.EntryCount].Kind = HtmlToken.EntryKind.Empty;
        }
        // Phase steps from Start to Name and from Value to AfterValue; any other phase keeps its
        // value with bit 128 added.
        if (state.Phase == HtmlToken.ScanPhase.Start)
        {
            state.Phase = HtmlToken.ScanPhase.Name;
        }
        else if (state.Phase == HtmlToken.ScanPhase.Value)
        {
            state.Phase = HtmlToken.ScanPhase.AfterValue;
        }
        else
        {
            state.Phase |= (HtmlToken.ScanPhase)128;
        }
        WriteState = StateRetry;
    }

    public void ResolveCode(int length, short code)
    {
        // Closes the entry name at the current run end and adds kind bits 6. The name is looked up
        // only when NeedsName says so; otherwise the Name already stored stays.
        state.Entries[state.EntryCount].NameCursor.EndRun = state.Position.EndRun;
        state.Entries[state.EntryCount].Kind |= (HtmlToken.EntryKind)6;
        if (state.Entries[state.EntryCount].NeedsName())
        {
            state.Entries[state.EntryCount].Name = this.FindCode(length, code, ref state.Entries[state.EntryCount].NameCursor);
        }
        WriteState = StateCommitted;
    }

    public void RunStateMachine(bool final)
    {
        // Unless only the token has begun, the cursor still being written is closed at the current
        // run end: the token name in Marked, the entry name in Scanning, the entry value in
        // Accepted. The token's ValueCursor is closed in every one of these cases.
        if (WriteState != StateBegun)
        {
            if (WriteState == StateMarked)
            {
                state.NameCursor.EndRun = state.Position.EndRun;
            }
            else if (WriteState == StateScanning)
            {
                state.Entries[state.EntryCount].NameCursor.EndRun = state.Position.EndRun;
            }
            else if (WriteState == StateAccepted)
            {
                state.Entries[state.EntryCount].ValueCursor.EndRun = state.Position.EndRun;
            }
            state.ValueCursor.EndRun = state.Position.EndRun;
        }

        // At end of input each pending part is finished first, so the token always ends in Done
        // with mode bits 6 set.
        if (final)
        {
            if (WriteState == StateSized)
            {
                this.MarkSecondary();
            }
            else if (WriteState == StateMarked)
            {
                this.ResolveNext(0, 0);
            }
            else
            {
                if (WriteState == StateScanning)
                {
                    this.ResolveCode(0, 0);
                }
                else if (WriteState == StateAccepted)
                {
                    this.MarkGroup();
                }
                // MarkGroup and ResolveCode leave WriteState at Finished or Committed, so this also
                // runs after them and records the entry.
                if (WriteState == StateCommitted || WriteState == StateFinished)
                {
                    this.AdvanceCursor();
                }
            }
            WriteState = StateDone;
            state.Mode |= (HtmlToken.ScanMode)6;
        }
        else if (WriteState >= StateScanning)
        {
            // If nothing has been recorded yet (no committed entries, an empty token name, an
            // entry name starting at run 0), only the count moves on; otherwise the entry's text
            // is held back.
            if (state.EntryStart == state.EntryCount
                && state.NameCursor.HeadRun == state.NameCursor.EndRun
                && state.Entries[state.EntryCount].NameCursor.HeadRun == 0)
            {
                state.EntryCount++;
            }
            else
            {
                // Keeps the text of the unfinished entry for CompactBuffer: everything from its
                // name start to Position.su is pulled back out of the scanned range.
                consumedCount = state.Position.EndRun - state.Entries[state.EntryCount].NameCursor.HeadRun;
                baseOffset = state.Entries[state.EntryCount].NameCursor.HeadOffset;
                tailLength = LastPosition - baseOffset;
                state.Position.EndRun -= consumedCount;
                state.ValueCursor.EndRun -= consumedCount;
            }
        }
        // Set on both paths; CompactBuffer clears it again.
        Finished = true;
    }

    public void SetCurrentCode(FrameTag name)
    {
        // Takes the name as given, where ResolveNext looks it up. CurrentName and CodeInfo change
        // only while IsOpen.
        state.NameCursor.EndRun = state.Position.EndRun;
        state.Phase |= (HtmlToken.ScanPhase)6;
        if (state.IsOpen())
        {
            state.CurrentName = name;
            state.CodeInfo = state.ActiveCodeInfo = HtmlNames.Entries[(int)name].Tag;
        }
        WriteState = StateRetry;
    }

    public void ResolveNext(int length, short code)
    {
        // Closes the token name at the current run end and adds phase bits 6. While IsOpen, it
        // resolves the name through FindCode and sets both code-info fields from that HtmlNames
        // entry.
        state.NameCursor.EndRun = state.Position.EndRun;
        state.Phase |= (HtmlToken.ScanPhase)6;
        if (state.IsOpen())
        {
            state.CurrentName = this.FindCode(length, code, ref state.NameCursor);
            state.CodeInfo = state.ActiveCodeInfo = HtmlNames.Entries[(int)state.CurrentName].Tag;
        }
        WriteState = StateRetry;
    }

    public void MarkSecondary()
    {
        // Closes the token value opened by SaveSecondary and goes back to Begun.
        state.ValueCursor.EndRun = state.Position.EndRun;
        WriteState = StateBegun;
    }

    public void MarkGroup()
    {
        // Closes the entry value opened by StartGroup and adds kind bits 48; the Finished state
        // lets AdvanceCursor commit the entry.
        state.Entries[state.EntryCount].ValueCursor.EndRun = state.Position.EndRun;
        state.Entries[state.EntryCount].Kind |= (HtmlToken.EntryKind)48;
        WriteState = StateFinished;
    }

    public FrameTag FindCode(int length, short code, ref ParseSource.BufferPosition cursor)
    {
        // Names longer than 14 chars, or a negative code, are reported as Unknown without a
        // lookup.
        if (length > 14 || code < 0)
        {
            return FrameTag.Unknown;
        }
        // HashIndex gives the first table slot for this code, read as a byte, so 0 means no entry.
        // The loop then walks the following slots while their Hash equals code, which relies on
        // same-hash entries sitting next to each other.
        int index = (byte)HtmlNames.HashIndex[code];
        if (index <= 0)
        {
            return FrameTag.Unknown;
        }
        while (true)
        {
            string name = HtmlNames.Entries[index].Name;
            if (name.Length == length)
            {
                // A name split over several runs is compared by MatchesFolded. A single run is
                // compared in place: first its first char, folded, against name[0], then the rest
                // from offset + 1 through MatchText. A one-char name matches on the first char
                // alone.
                if (cursor.EndRun != cursor.HeadRun + 1)
                {
                    if (Reader.MatchesFolded(ref cursor, name))
                    {
                        return (FrameTag)index;
                    }
                }
                else if (name[0] == CharClass.Fold(Reader.Chars[cursor.HeadOffset]))
                {
                    if (length == 1 || Reader.MatchText(cursor.HeadOffset + 1, name, 1))
                    {
                        return (FrameTag)index;
                    }
                }
            }
            index++;
            if (HtmlNames.Entries[index].Hash != code)
            {
                return FrameTag.Unknown;
            }
        }
    }

    public static FrameTag FindCodeInBuffer(char[] buffer, int start, int length, short code)
    {
        // Walks the table the same way as FindCode but over a plain char array, and does not check
        // for a negative code. Each buffer char is folded and compared with the table name, which
        // must therefore hold folded chars.
        if (length > 14)
        {
            return FrameTag.Unknown;
        }
        int index = (byte)HtmlNames.HashIndex[code];
        if (index <= 0)
        {
            return FrameTag.Unknown;
        }
        while (true)
        {
            string name = HtmlNames.Entries[index].Name;
            if (name.Length == length && name[0] == CharClass.Fold(buffer[start]))
            {
                int position = 1;
                // E.g. for a three-char name, position goes 1, 2, 3, and the name matches only if
                // position reaches name.Length.
                while (position < name.Length && CharClass.Fold(buffer[start + position]) == name[position])
                {
                    position++;
                }
                if (position == name.Length)
                {
                    return (FrameTag)index;
                }
            }
            index++;
            if (HtmlNames.Entries[index].Hash != code)
            {
                return FrameTag.Unknown;
            }
        }
    }

    public ParserEvent ConvertToToken(ParserEvent encoder)
    {
        // Casts the event to NodeBase for SetReadMode and casts the result back.
        return (ParserEvent)this.SetReadMode((NodeBase)encoder);
    }

    public ParserEvent ConvertToTokenWithCount(ParserEvent encoder, int count)
    {
        return (ParserEvent)this.SetReadModeAt((NodeBase)encoder, count);
    }

    /// <summary>
    /// Every stored offset, including the open entry's when WriteState is Scanning or later, moves by
    /// the same amount so they stay aligned with the base position.
    /// </summary>
    protected override void Advance(int amount)
    {
        state.ValueCursor.HeadOffset += amount;
        state.ValueMarker.HeadOffset += amount;
        state.NameCursor.HeadOffset += amount;
        state.NameMarker.HeadOffset += amount;
        for (int index = state.EntryStart; index < state.EntryCount; index++)
        {
            state.Entries[index].NameCursor.HeadOffset += amount;
            state.Entries[index].ValueCursor.HeadOffset += amount;
        }
        if (WriteState >= StateScanning)
        {
            state.Entries[state.EntryCount].NameCursor.HeadOffset += amount;
            state.Entries[state.EntryCount].ValueCursor.HeadOffset += amount;
        }
        state.StartMarker.HeadOffset += amount;
        state.EndMarker.HeadOffset += amount;
        // baseOffset moves too, because CompactBuffer writes it back into Position.HeadOffset.
        baseOffset += amount;
        base.Advance(amount);
    }

    public override void Flush()
    {
        // Every state constant declared here is at least Done, so once any of them has been set,
        // the entries and consumedCount are cleared before the base flush.
        if (WriteState >= StateDone)
        {
            state.ResetEntries();
            consumedCount = 0;
        }
        base.Flush();
    }

    public int CompactBuffer()
    {
        // Inside an entry there are two cases. If the last committed entry is complete, or there
        // is none, the open entry's text is moved down. Otherwise the incomplete entry is carried
        // over as a restarted entry 0.
        if (WriteState >= StateScanning)
        {
            if (state.EntryStart == state.EntryCount || state.Entries[state.EntryCount - 1].IsComplete())
            {
                int shift = state.Position.EndRun;
                // Moves the unscanned tail, consumedCount chars starting at Position.su, to index
                // 0 so the next chunk appends after it; e.g. End 100, consumedCount 12 copies
                // chars 100..111 to 0..11.
                Array.Copy(state.Buffer, shift, state.Buffer, 0, consumedCount);
                state.Position.HeadRun = 0;
                state.Position.HeadOffset = baseOffset;
                state.Position.EndRun = consumedCount;
                consumedCount = 0;
                // The open entry becomes entry 0, and Phase is recomputed from it.
                state.Entries[0] = state.Entries[state.EntryCount];
                state.Phase = (HtmlToken.ScanPhase)state.Entries[0].GetPhase();
                // A run index of 0 means the cursor was never started, so it is left alone; other
                // indexes drop by shift, e.g. name runs 100..105 with shift 100 become 0..5.
                if (state.Entries[0].NameCursor.HeadRun != 0)
                {
                    state.Entries[0].NameCursor.HeadRun -= shift;
                    state.Entries[0].NameCursor.EndRun -= shift;
                }
                if (state.Entries[0].ValueCursor.HeadRun != 0)
                {
                    state.Entries[0].ValueCursor.HeadRun -= shift;
                    state.Entries[0].ValueCursor.EndRun -= shift;
                }
            }
            else
            {
                // Only the name, a collapsed kind and the quote state of the incomplete entry
                // survive; both of its cursors restart empty at LastPosition.
                int last = state.EntryCount - 1;
                state.Position.Start(0, LastPosition);
                state.Entries[0].Name = state.Entries[last].Name;
                state.Entries[0].Flags = HtmlToken.EntryFlags.Carried;
                // None and Bare stay Bare; Single, Double, Quoted and Literal all become Quoted;
                // any other kind becomes Empty.
                switch (state.Entries[last].Kind)
                {
                    case HtmlToken.EntryKind.None:
                    case HtmlToken.EntryKind.Bare:
                        state.Entries[0].Kind = HtmlToken.EntryKind.Bare;
                        break;
                    case HtmlToken.EntryKind.Single:
                    case HtmlToken.EntryKind.Double:
                    case HtmlToken.EntryKind.Quoted:
                    case HtmlToken.EntryKind.Literal:
                        state.Entries[0].Kind = HtmlToken.EntryKind.Quoted;
                        break;
                    default:
                        state.Entries[0].Kind = HtmlToken.EntryKind.Empty;
                        break;
                }
                state.Entries[0].SetClosed(false);
                state.Entries[0].SetQuoted(state.Entries[last].IsQuoted());
                state.Entries[0].QuoteChar = state.Entries[last].QuoteChar;
                state.Entries[0].NameCursor.Start(0, LastPosition);
                state.Entries[0].ValueCursor.Start(0, LastPosition);
                state.Phase = (HtmlToken.ScanPhase)state.Entries[0].GetPhase();
            }
        }
        else
        {
            state.Position.Start(0, LastPosition);
            // Outside an entry, the Tag and Attribute phases resume as Attribute and every other
            // phase restarts as Initial.
            if (state.Phase == HtmlToken.ScanPhase.Tag || state.Phase == HtmlToken.ScanPhase.Attribute)
            {
                state.Phase = HtmlToken.ScanPhase.Attribute;
            }
            else
            {
                state.Phase = HtmlToken.ScanPhase.Initial;
            }
            // Entries is null when the scanner was built with capacity 0.
            if (state.Entries != null)
            {
                state.Entries[0].Flags = HtmlToken.EntryFlags.Closed;
                state.Entries[0].Kind = HtmlToken.EntryKind.Empty;
            }
        }
        // Shared reset: the token cursors restart at the new head offset, the entry counts return
        // to 0 with LastEntry at -1, and that offset is returned.
        state.ValueCursor.Start(0, state.Position.HeadOffset);
        state.NameCursor.Start(0, state.Position.HeadOffset);
        state.EntryStart = state.EntryCount = 0;
        state.LastEntry = state.EntryStart - 1;
        state.Mode = HtmlToken.ScanMode.Idle;
        Finished = false;
        return state.Position.HeadOffset;
    }

    public void MarkPending()
    {
        state.Flags |= (HtmlToken.StateFlags)16;
    }

    public void MarkComplete()
    {
        state.Flags |= (HtmlToken.StateFlags)32;
    }

    public void RecordCharacter(char quote)
    {
        // The quote is stored as a byte, so only the low 8 bits of the char are kept.
        state.Entries[state.EntryCount].SetQuoted(true);
        state.Entries[state.EntryCount].QuoteChar = (byte)quote;
    }

    public void GrowBuffer()
    {
        // When the array is full it doubles until half the limit fits, then jumps to limit. Limit
        // 100 gives sizes 8, 16, 32, 64, 100; restricted (limit 5) gives 1, 2, 5.
        if (state.EntryCount == state.Entries.Length)
        {
            int size;
            if (limit / 2 <= state.Entries.Length)
            {
                size = limit;
            }
            else
            {
                size = state.Entries.Length * 2;
            }
            HtmlToken.ScanEntry[] entries = new HtmlToken.ScanEntry[size];
            Array.Copy(state.Entries, 0, entries, 0, state.EntryCount);
            state.Entries = entries;
        }
        if (state.Phase == 0)
        {
            state.Phase = HtmlToken.ScanPhase.Start;
        }
        // The new slot is wiped of any earlier entry. Its name cursor starts at the current run
        // end and LastPosition, and its value cursor is cleared.
        state.Entries[state.EntryCount].Name = FrameTag.Unknown;
        state.Entries[state.EntryCount].Flags = HtmlToken.EntryFlags.None;
        state.Entries[state.EntryCount].Kind = HtmlToken.EntryKind.None;
        state.Entries[state.EntryCount].QuoteChar = 0;
        state.Entries[state.EntryCount].NameCursor.Start(state.Position.EndRun, LastPosition);
        state.Entries[state.EntryCount].ValueCursor.Clear();
        WriteState = StateScanning;
    }

    public void BeginScan(FrameTag name, int position)
    {
        // Starts a token: Begun state, token format 4, Active mode, Initial phase, and code info
        // from the HtmlNames entry for name. The head offset and LastPosition both become
        // position.
        WriteState = StateBegun;
        state.TokenFormat = (NodeBase)4;
        state.Mode = HtmlToken.ScanMode.Active;
        state.Phase = HtmlToken.ScanPhase.Initial;
        state.CurrentName = name;
        state.ActiveCodeInfo = HtmlNames.Entries[(int)name].Tag;
        state.Position.HeadOffset = position;
        LastPosition = position;
    }

    public void SaveCheckpoint()
    {
        // Opens the token name at the current run end and adds phase bits 3; NameMarker keeps a
        // copy of the start while NameCursor's end is extended later.
        WriteState = StateMarked;
        state.Phase |= (HtmlToken.ScanPhase)3;
        state.NameCursor.Start(state.Position.EndRun, LastPosition);
        state.NameMarker.CopyFrom(state.NameCursor);
    }

    public void SaveSecondary()
    {
        // Opens the token value the same way, with ValueMarker keeping its start; MarkSecondary
        // closes it.
        WriteState = StateSized;
        state.ValueCursor.Start(state.Position.EndRun, LastPosition);
        state.ValueMarker.CopyFrom(state.ValueCursor);
    }

    public void StartGroup()
    {
        // Opens the entry value at the current run end and adds kind bits 24; MarkGroup or
        // RunStateMachine closes it.
        state.Entries[state.EntryCount].ValueCursor.Start(state.Position.EndRun, LastPosition);
        state.Entries[state.EntryCount].Kind |= (HtmlToken.EntryKind)24;
        WriteState = StateAccepted;
    }

    public bool HasReachedLimit()
    {
        // True for every state from Begun (20) up, and false for Done (6).
        return WriteState > 10;
    }

    public new HtmlToken Document()
    {
        // Hides the base member and returns the same HtmlToken that base.Reader holds.
        return state;
    }
}
