internal partial class RtfTreeBuilder : FormatTreeBuilder, System.IDisposable
{
    internal partial struct CounterState
    {
        /// <summary>
        /// Routes the color to one of four setters chosen by operation. Any other Operation value
        /// reaches default and is ignored, so the caller gets no sign that nothing changed.
        /// </summary>
        public void ApplyOperation(Operation operation, Color value)
        {
            switch (operation)
            {
                case Operation.ScopeColor:
                    this.SetScopeColor(value);
                    return;
                case Operation.FrameColor:
                    this.SetFrameColor(value);
                    return;
                case Operation.RecordColor:
                    this.SetRecordColor(value);
                    return;
                case Operation.BaseColor:
                    this.SetBaseColor(value);
                    return;
                default:
                    return;
            }
        }
        /// <summary>
        /// A Count above 1 means outer levels still share the current frame, so the current frame's
        /// value is returned. With Count 1 and at least one saved frame, the value comes from the
        /// top of FrameStack instead. Example: Count 1 and FrameCount 2 return FrameStack[1].Value.
        /// </summary>
        public ByteKind CurrentValue()
        {
            if (this.CurrentFrame.Count > 1 || this.FrameCount == 0)
            {
                return this.CurrentFrame.Value;
            }
            return this.FrameStack[this.FrameCount - 1].Value;
        }
        /// <summary>
        /// Makes the same choice as CurrentValue, but for records. A shared current record or an
        /// empty RecordStack gives CurrentRecord.Length; otherwise the top saved record's Length is
        /// returned.
        /// </summary>
        public short CurrentLength()
        {
            if (this.CurrentRecord.Count > 1 || this.RecordCount == 0)
            {
                return this.CurrentRecord.Length;
            }
            return this.RecordStack[this.RecordCount - 1].Length;
        }
        /// <summary>
        /// Writes the length to both the current record and the top saved record, so CurrentLength
        /// returns the new value whichever branch it takes. Unlike ResetCurrentRecord, it neither
        /// splits a shared record nor sets IsDirty here.
        /// </summary>
        public void SetLength(short length)
        {
            this.CurrentRecord.Length = length;
            if (this.RecordCount > 0)
            {
                this.RecordStack[this.RecordCount - 1].Length = length;
            }
        }
        public void ResetCurrentRecord()
        {
            // Must run before any field is overwritten. If outer levels still share this record,
            // they keep an unchanged copy on RecordStack, and only this level sees the reset
            // values.
            this.ShareCurrentRecord();
            this.CurrentRecord.Flags = RecordFlags.NoFlags;
            this.CurrentRecord.Length = 0;
            this.CurrentRecord.Width = RtfTreeBuilder.defaultCode;
            this.CurrentRecord.Height = 0;
            this.CurrentRecord.Offset = 0;
            // Uses the same Extent value as ChildNode.Reset and the Mask in CellInfo.Reset.
            this.CurrentRecord.Extent = 16777215;
        }
        public void ResetCurrentScope()
        {
            // Splits a shared scope first, as with records, so enclosing levels keep their old
            // scope values; unlike the record path, this sets no IsDirty flag.
            this.ShareCurrentScope();
            this.CurrentScope.Flags = EntryFlags.None;
            this.CurrentScope.Colour = Colour.Auto;
            this.CurrentScope.Right = 0;
            this.CurrentScope.Spacing = 0;
            this.CurrentScope.Left = 0;
            this.CurrentScope.Bottom = 0;
            this.CurrentScope.Top = 0;
            this.CurrentScope.Index = -1;
            this.CurrentScope.Tag = 0;
            this.CurrentScope.Alignment = Alignment.None;
            this.CurrentScope.Extent = 16777215;
            this.CurrentScope.ByteValues.Fill(0);
            // Int slots are filled with -1 here, whereas CellInfo.Reset fills its int slots with
            // 0.
            this.CurrentScope.IntValues.Fill(-1);
            this.CurrentScope.ObjectValues.Fill(Color.Empty);
        }
        /// <summary>
        /// Entering a level copies nothing; each current entry just gains one more sharer. Copies
        /// are made only when a level later modifies an entry through the Share methods.
        /// </summary>
        public void IncrementCounts()
        {
            this.Level++;
            this.CurrentFrame.Count++;
            this.CurrentRecord.Count++;
            this.CurrentScope.Count++;
        }
        public void PopState()
        {
            // A level of 1 or below is never popped, so the outermost entries stay in place and
            // extra pops are ignored.
            if (this.Level <= 1)
            {
                return;
            }
            // Each of the three entries loses one sharer. When a count reaches zero, no level owns
            // that entry any more, and the entry saved by the matching Grow method is restored
            // from the stack top. Example: after IncrementCounts and ResetCurrentRecord the record
            // has Count 1, so one pop restores RecordStack[RecordCount - 1].
            this.CurrentFrame.Count--;
            if (this.CurrentFrame.Count == 0)
            {
                this.FrameCount--;
                this.CurrentFrame = this.FrameStack[this.FrameCount];
            }
            this.CurrentRecord.Count--;
            if (this.CurrentRecord.Count == 0)
            {
                this.RecordCount--;
                this.CurrentRecord = this.RecordStack[this.RecordCount];
                // Restoring a saved record changes the record values the caller sees, so IsDirty
                // is set here just as ShareCurrentRecord sets it before a change.
                this.IsDirty = true;
            }
            this.CurrentScope.Count--;
            if (this.CurrentScope.Count == 0)
            {
                this.ScopeCount--;
                this.CurrentScope = this.ScopeStack[this.ScopeCount];
            }
            this.Level--;
        }
        public void MarkLevel()
        {
            // Stores the present nesting depth in MarkedLevel; nothing in these structs reads it
            // back.
            this.MarkedLevel = this.Level;
        }
        private void ShareCurrentRecord()
        {
            // IsDirty is set even when the record is not shared and no copy is pushed.
            this.IsDirty = true;
            if (this.CurrentRecord.Count > 1)
            {
                this.GrowRecordStack();
            }
        }
        /// <summary>
        /// Saves the shared record on RecordStack with one fewer sharer, then leaves CurrentRecord
        /// owned by this level alone with Count 1. Example: Count 3 pushes a copy with Count 2 and
        /// leaves Count 1 current; PopState restores that copy once the current count reaches 0.
        /// </summary>
        private void GrowRecordStack()
        {
            // Caps the saved records at 4096, which bounds memory for deeply nested input; going
            // past the cap throws LimitExceededException instead of growing.
            if (this.RecordCount >= 4096)
            {
                throw new LimitExceededException("InputDocumentTooComplex");
            }
            // Creates the array on first use with 8 slots and doubles it when full, copying only
            // the RecordCount live entries.
            if (this.RecordStack == null || this.RecordCount == this.RecordStack.Length)
            {
                RecordEntry[] array;
                if (this.RecordStack == null)
                {
                    array = new RecordEntry[8];
                }
                else
                {
                    array = new RecordEntry[this.RecordCount * 2];
                    System.Array.Copy(this.RecordStack, 0, array, 0, this.RecordCount);
                }
                this.RecordStack = array;
            }
            this.RecordStack[this.RecordCount] = this.CurrentRecord;
            this.RecordStack[this.RecordCount].Count--;
            this.RecordCount++;
            this.CurrentRecord.Count = 1;
        }
        private void ShareCurrentScope()
        {
            if (this.CurrentScope.Count > 1)
            {
                this.GrowScopeStack();
            }
        }
        /// <summary>
        /// Works like GrowRecordStack for scopes, with the same 4096 cap and push rules; its array
        /// starts at 4 slots and doubles.
        /// </summary>
        private void GrowScopeStack()
        {
            if (this.ScopeCount >= 4096)
            {
                throw new LimitExceededException("InputDocumentTooComplex");
            }
            if (this.ScopeStack == null || this.ScopeCount == this.ScopeStack.Length)
            {
                ScopeEntry[] array;
                if (this.ScopeStack == null)
                {
                    array = new ScopeEntry[4];
                }
                else
                {
                    array = new ScopeEntry[this.ScopeCount * 2];
                    System.Array.Copy(this.ScopeStack, 0, array, 0, this.ScopeCount);
                }
                this.ScopeStack = array;
            }
            this.ScopeStack[this.ScopeCount] = this.CurrentScope;
            this.ScopeStack[this.ScopeCount].Count--;
            this.ScopeCount++;
            this.CurrentScope.Count = 1;
        }
        /// <summary>
        /// Works like ShareCurrentScope for frames; it pushes a copy only when more than one level
        /// shares the frame.
        /// </summary>
        private void ShareCurrentFrame()
        {
            if (this.CurrentFrame.Count > 1)
            {
                this.GrowFrameStack();
            }
        }
        /// <summary>
        /// Works like GrowRecordStack for frames; the array starts at 16 slots and doubles, capped
        /// at 4096 saved frames.
        /// </summary>
        private void GrowFrameStack()
        {
            if (this.FrameCount >= 4096)
            {
                throw new LimitExceededException("InputDocumentTooComplex");
            }
            if (this.FrameStack == null || this.FrameCount == this.FrameStack.Length)
            {
                FrameEntry[] array;
                if (this.FrameStack == null)
                {
                    array = new FrameEntry[16];
                }
                else
                {
                    array = new FrameEntry[this.FrameCount * 2];
                    System.Array.Copy(this.FrameStack, 0, array, 0, this.FrameCount);
                }
                this.FrameStack = array;
            }
            this.FrameStack[this.FrameCount] = this.CurrentFrame;
            this.FrameStack[this.FrameCount].Count--;
            this.FrameCount++;
            this.CurrentFrame.Count = 1;
        }
        internal struct RecordEntry
        {
            /// <summary>
            /// Counts the nesting levels that share this record; PopState restores the saved record
            /// when it reaches zero.
            /// </summary>
            public short Count;
            public RecordFlags Flags;
            public short Length;
            public short Width;
            public short Height;
            public int Offset;
            public int Extent;
        }
        internal enum ItemKind : byte
        {
            Empty = 0,
            Start = 2,
            Finish = 9,
            Begin = 1,
            Ending = 10,
            Step = 3,
            Gap = 8,
            Hold = 7,
            Idle = 5,
            Join = 6,
            Keep = 4
        }
        internal struct FrameEntry
        {
            /// <summary>
            /// Counts sharers; IncrementCounts, PopState and GrowFrameStack maintain it just like
            /// RecordEntry.Count.
            /// </summary>
            public short Count;
            public ByteKind Value;
        }
        internal struct ScopeEntry
        {
            /// <summary>
            /// Counts sharers, maintained just like RecordEntry.Count.
            /// </summary>
            public short Count;
            public EntryFlags Flags;
            public Colour Colour;
            public short Top;
            public short Left;
            public short Bottom;
            public short Right;
            public short Spacing;
            public QuadValue<byte> ByteValues;
            public QuadValue<int> IntValues;
            public QuadValue<Color> ObjectValues;
            public int Extent;
            public short Index;
            public byte Tag;
            public Alignment Alignment;
        }
        internal enum ToggleState : byte
        {
            Off = 0,
            On = 1
        }
        [System.Flags]
        internal enum EntryFlags : byte
        {
            None = 0,
            First = 1,
            Second = 2
        }
        [System.Flags]
        internal enum RecordFlags : ushort
        {
            Primary = 1,
            Secondary = 4,
            Tertiary = 512,
            Quaternary = 2,
            Quinary = 1024,
            Senary = 8,
            NoFlags = 0,
            Septenary = 256,
            Octenary = 128,
            Nonary = 32,
            Denary = 64,
            Undenary = 16
        }
    }
    internal partial struct CellInfo
    {
        public bool IsEmpty;
        public bool IsLocked;
        public short Offset;
        public short Length;
        public short Limit;
        public int Mask;
        public Sextet<byte> ByteValues;
        public Sextet<int> IntValues;
        public Sextet<Color> ObjectValues;
        public short Count;
        public ChildNode[] Children;
        public short Depth;
        public ChannelHandle Primary;
        public ChannelHandle Secondary;
        public ChannelHandle Tertiary;
        /// <summary>
        /// Stores the color in the Sextet slot named by operation; an operation outside the six
        /// slot values leaves every slot unchanged. ApplyByte and ApplyInt use the same
        /// operation-to-slot mapping.
        /// </summary>
        public void ApplyObject(Operation operation, Color value)
        {
            switch (operation)
            {
                case Operation.SlotFour:
                    this.ObjectValues.fourth = value;
                    return;
                case Operation.SlotTwo:
                    this.ObjectValues.second = value;
                    return;
                case Operation.SlotFive:
                    this.ObjectValues.fifth = value;
                    return;
                case Operation.SlotOne:
                    this.ObjectValues.head = value;
                    return;
                case Operation.SlotThree:
                    this.ObjectValues.third = value;
                    return;
                case Operation.SlotSix:
                    this.ObjectValues.sixth = value;
                    return;
                default:
                    return;
            }
        }
        public void ApplyByte(Operation operation, byte value)
        {
            switch (operation)
            {
                case Operation.SlotFour:
                    this.ByteValues.fourth = value;
                    return;
                case Operation.SlotTwo:
                    this.ByteValues.second = value;
                    return;
                case Operation.SlotFive:
                    this.ByteValues.fifth = value;
                    return;
                case Operation.SlotOne:
                    this.ByteValues.head = value;
                    return;
                case Operation.SlotThree:
                    this.ByteValues.third = value;
                    return;
                case Operation.SlotSix:
                    this.ByteValues.sixth = value;
                    return;
                default:
                    return;
            }
        }
        public void ApplyInt(Operation operation, int value)
        {
            switch (operation)
            {
                case Operation.SlotFour:
                    this.IntValues.fourth = value;
                    return;
                case Operation.SlotTwo:
                    this.IntValues.second = value;
                    return;
                case Operation.SlotFive:
                    this.IntValues.fifth = value;
                    return;
                case Operation.SlotOne:
                    this.IntValues.head = value;
                    return;
                case Operation.SlotThree:
                    this.IntValues.third = value;
                    return;
                case Operation.SlotSix:
                    this.IntValues.sixth = value;
                    return;
                default:
                    return;
            }
        }
        /// <summary>
        /// Clears the cell for reuse. An existing Children array keeps its size and has every slot
        /// reset rather than being released, so EnsureChildren can reuse it later.
        /// </summary>
        public void Reset()
        {
            this.IsEmpty = true;
            this.IsLocked = false;
            this.Offset = 0;
            this.Length = 0;
            this.Limit = 0;
            // Uses the same value as the Extent that ChildNode.Reset and the record and scope
            // resets assign.
            this.Mask = 16777215;
            this.ByteValues.Fill(0);
            this.IntValues.Fill(0);
            this.ObjectValues.Fill(Color.Empty);
            this.Count = 0;
            if (this.Children != null)
            {
                this.ResetChildren(0);
            }
        }
        /// <summary>
        /// Makes Children hold at least count slots. A new array gets max(count, 4) slots; a short
        /// one grows to max(count, twice its length) and keeps only the first Count entries.
        /// Example: length 4, Count 3 and count 5 give 8 slots, copy 3 entries and reset slots 3 to
        /// 7.
        /// </summary>
        public void EnsureChildren(int count)
        {
            if (this.Children == null)
            {
                this.Children = new ChildNode[System.Math.Max(count, 4)];
                this.ResetChildren(0);
                return;
            }
            if (this.Children.Length < count)
            {
                ChildNode[] array = new ChildNode[System.Math.Max(count, this.Children.Length * 2)];
                if (this.Count != 0)
                {
                    System.Array.Copy(this.Children, 0, array, 0, (int)this.Count);
                }
                this.Children = array;
                // New array slots would otherwise keep the default struct values, not Extent
                // 16777215 and FormatNode.None.
                this.ResetChildren((int)this.Count);
            }
        }
        /// <summary>
        /// Resets every slot from index to the end of the array, so slots at or beyond the given
        /// index hold reset values after each call.
        /// </summary>
        private void ResetChildren(int index)
        {
            for (int i = index; i < this.Children.Length; i++)
            {
                this.Children[i].Reset();
            }
        }
    }
    internal struct ChildNode
    {
        public short Index;
        public short Flags;
        public short Level;
        public int Extent;
        public FormatNode Cell;
        /// <summary>
        /// Sets the values CellInfo gives unused child slots; the Extent of 16777215 matches the
        /// record and scope resets.
        /// </summary>
        public void Reset()
        {
            this.Index = 0;
            this.Flags = 0;
            this.Level = 0;
            this.Extent = 16777215;
            this.Cell = FormatNode.None;
        }
    }
    internal struct Block
    {
        public int Id;
        public byte Kind;
        public BlockItem[] Items;
    }
    internal struct BlockItem
    {
        public Alignment Owner;
        public short Weight;
    }
    private struct CursorState
    {
        public short Count;
        public byte Kind;
        public Alignment Alignment;
        public bool IsVisible;
        public short Top;
        public short Left;
        public short Width;
    }
}
