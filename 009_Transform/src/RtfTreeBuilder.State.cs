/*
 * Collects the state gathered while an RTF stream is turned into a format tree, and drives the
 * text-emitting step. Row border settings go into six-slot `Sextet` groups on `ActiveObject`. Cell
 * border settings go into four-slot `QuadValue` groups on `SlotState` entries. The `Apply*Tag`
 * methods route each value by the current `output` operation to paragraph, row or cell storage.
 * `EmitElement` routes destination text by kind. Before reading text, it writes any pending
 * character formatting once, then passes each decoded control word or text run to the keyword,
 * escape or text handlers.
 */
using System;
using System.Drawing;
using Valrozo.Documents.Transform;

internal partial class RtfTreeBuilder : FormatTreeBuilder, IDisposable
{
    /// <summary>
    /// Holds four values of one type; the cell `Assign` methods store the top, left, bottom and
    /// right sides in `first`, `second`, `third` and `fourth`.
    /// </summary>
    internal struct QuadValue<T0>
    {
        public T0 first;

        public T0 second;

        public T0 third;

        public T0 fourth;

        /// <summary>
        /// Sets all four slots to one value, as `SlotState.Reset` does when it sets its sentinels.
        /// </summary>
        public void Fill(T0 value)
        {
            first = third = second = fourth = value;
        }
    }

    /// <summary>
    /// Holds row-level state and a growable array of per-cell `SlotState` entries. The `Apply*Tag`
    /// methods write into it through `newState`.
    /// </summary>
    internal class ActiveObject
    {
        /// <summary>
        /// Six row slots written by `SetIntSlot`: top goes to `head`, then left, bottom, right,
        /// inside-horizontal and inside-vertical go to `second` through `sixth`. The colour and
        /// byte groups below use the same layout.
        /// </summary>
        public RtfTreeBuilder.Sextet<int> intSlots;

        public RtfTreeBuilder.Sextet<Color> colorSlots;

        public RtfTreeBuilder.Sextet<byte> byteSlots;

        /// <summary>
        /// Position of the cell entry that the cell `Assign` calls write to. `EnsureCapacity`
        /// compares it with the array length.
        /// </summary>
        public short index;

        public RtfTreeBuilder.QuadValue<short> shortSlots;

        /// <summary>
        /// Cell states, created lazily by `EnsureCapacity` with room for 4. Every slot is run
        /// through `SlotState.Reset` before it is used.
        /// </summary>
        public RtfTreeBuilder.SlotState[] entries;

        public bool isFull;

        public short limit;

        public bool isLocked;

        public bool isHidden;

        public short anchor;

        public RtfTreeBuilder.ActiveObject parent;

        public short depth;

        public bool isDirty;

        public short count;

        public byte mode;

        /// <summary>
        /// Starts at the same value that `Reset` restores, not at zero.
        /// </summary>
        public int maxValue = 16777215 /*0xffffff*/;

        /// <summary>
        /// Returns true when `entries[index]` can be written. The array is created on first use.
        /// When `index` has reached its length, the array doubles while `index` is below 64: 4, 8,
        /// 16, 32, 64. At index 64 with length 64 it returns false, so the callers drop the value.
        /// </summary>
        public bool EnsureCapacity()
        {
            if (this.entries == null)
            {
                this.entries = new RtfTreeBuilder.SlotState[4];
                // New slots must get their sentinel values. A `default` `SlotState` holds zeros,
                // which differ from the -1, 255 and `Color.Empty` set by `SlotState.Reset`.
                this.ResetEntries(0);
                return true;
            }

            if (this.index != this.entries.Length)
            {
                return true;
            }

            if (this.index < 64)
            {
                RtfTreeBuilder.SlotState[] grown = new RtfTreeBuilder.SlotState[this.entries.Length * 2];
                // Only the first `index` entries are copied, because the check above guarantees
                // `index` equals the old length here.
                Array.Copy(this.entries, 0, grown, 0, this.index);
                this.entries = grown;
                // Resets only the new upper half, so the copied entries keep their values.
                this.ResetEntries(this.index);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the object to its initial values for reuse. The entries array is kept and every
        /// slot is reset, so earlier growth is not repeated.
        /// </summary>
        public void Reset()
        {
            this.index = 0;

            // No array exists before the first `EnsureCapacity` call, so there is nothing to
            // reset.
            if (this.entries != null)
            {
                this.ResetEntries(0);
            }

            this.isDirty = false;

            this.isFull = false;

            this.isHidden = false;

            this.anchor = 0;

            this.depth = 0;

            this.count = 0;

            this.mode = 0;

            this.limit = 0;

            this.isLocked = false;

            maxValue = 16777215 /*0xffffff*/;

            this.shortSlots.Fill(0);

            this.byteSlots.Fill(0);

            intSlots.Fill(0);

            this.colorSlots.Fill(Color.Empty);
        }

        /// <summary>
        /// Calls `Reset` on each entry from `start` to the end of the array. Each entry is a
        /// struct, so `Reset` acts on the array element itself.
        /// </summary>
        void ResetEntries(int start)
        {
            for (int i = start; i < this.entries.Length; i++)
            {
                this.entries[i].Reset();
            }
        }

        /// <summary>
        /// Stores a row-level value in the slot chosen by the row operation. Any operation other
        /// than the six row ones is ignored. The colour and byte versions below follow the same
        /// mapping.
        /// </summary>
        public void SetIntSlot(Operation operation, int value)
        {
            switch (operation)
            {
                case Operation.RowRight: intSlots.fourth = value; return;

                case Operation.RowLeft: intSlots.second = value; return;

                default: return;

                case Operation.RowInsideHorizontal: intSlots.fifth = value; return;

                case Operation.RowTop: intSlots.head = value; return;

                case Operation.RowBottom: intSlots.third = value; return;

                case Operation.RowInsideVertical: intSlots.sixth = value; return;
            }
        }

        public void SetColorSlot(Operation operation, Color value)
        {
            switch (operation)
            {
                case Operation.RowRight: this.colorSlots.fourth = value; return;

                case Operation.RowLeft: this.colorSlots.second = value; return;

                default: return;

                case Operation.RowInsideHorizontal: this.colorSlots.fifth = value; return;

                case Operation.RowTop: this.colorSlots.head = value; return;

                case Operation.RowBottom: this.colorSlots.third = value; return;

                case Operation.RowInsideVertical: this.colorSlots.sixth = value; return;
            }
        }

        public void SetByteSlot(Operation operation, byte value)
        {
            switch (operation)
            {
                case Operation.RowRight: this.byteSlots.fourth = value; return;

                case Operation.RowLeft: this.byteSlots.second = value; return;

                default: return;

                case Operation.RowInsideHorizontal: this.byteSlots.fifth = value; return;

                case Operation.RowTop: this.byteSlots.head = value; return;

                case Operation.RowBottom: this.byteSlots.third = value; return;

                case Operation.RowInsideVertical: this.byteSlots.sixth = value; return;
            }
        }
    }

    /// <summary>
    /// Per-cell state. Its defaults must come from `Reset`, not from `default`.
    /// </summary>
    internal struct SlotState
    {
        public bool isMarked;

        public bool isVisible;

        public short widthValue;

        public short heightValue;

        public byte kind;

        public int colorValue;

        public RtfTreeBuilder.QuadValue<byte> byteValues;

        public RtfTreeBuilder.QuadValue<int> intValues;

        public RtfTreeBuilder.QuadValue<Color> colorValues;

        public RtfTreeBuilder.QuadValue<short> shortValues;

        public StyleKind style;

        /// <summary>
        /// Uses -1 for the short and int sides, 255 for the byte sides and `Color.Empty` for the
        /// colours. With these sentinels an unset side can be told apart from an explicit zero.
        /// </summary>
        public void Reset()
        {
            this.colorValue = 16777215 /*0xffffff*/;

            this.heightValue = 0;

            this.kind = 0;

            this.widthValue = 0;

            this.style = StyleKind.None;

            isMarked = false;

            this.isVisible = false;

            this.shortValues.Fill(-1);

            this.byteValues.Fill(255);

            this.intValues.Fill(-1);

            this.colorValues.Fill(Color.Empty);
        }

        /// <summary>
        /// Stores a cell side value: top goes to `first`, left to `second`, bottom to `third`,
        /// right to `fourth`. Non-cell operations are ignored. The byte and int overloads below use
        /// the same mapping.
        /// </summary>
        public void Assign(Operation operation, Color value)
        {
            switch (operation)
            {
                case Operation.CellLeft: this.colorValues.second = value; return;

                case Operation.CellTop: this.colorValues.first = value; return;

                default: return;

                case Operation.CellBottom: this.colorValues.third = value; return;

                case Operation.CellRight: this.colorValues.fourth = value; return;
            }
        }

        public void Assign(Operation operation, byte value)
        {
            switch (operation)
            {
                case Operation.CellLeft: this.byteValues.second = value; return;

                case Operation.CellTop: this.byteValues.first = value; return;

                default: return;

                case Operation.CellBottom: this.byteValues.third = value; return;

                case Operation.CellRight: this.byteValues.fourth = value; return;
            }
        }

        public void Assign(Operation operation, int value)
        {
            switch (operation)
            {
                case Operation.CellLeft: this.intValues.second = value; return;

                case Operation.CellTop: this.intValues.first = value; return;

                default: return;

                case Operation.CellBottom: this.intValues.third = value; return;

                case Operation.CellRight: this.intValues.fourth = value; return;
            }
        }
    }

    /// <summary>
    /// Holds six values of one type, used for the row border slots on `ActiveObject`.
    /// </summary>
    internal struct Sextet<T0>
    {
        public T0 head;

        public T0 second;

        public T0 third;

        public T0 fourth;

        public T0 fifth;

        public T0 sixth;

        public void Fill(T0 value)
        {
            head = third = second = fourth = fifth = sixth = value;
        }
    }

    internal partial struct CounterState
    {
        public int Level;

        public int MarkedLevel;

        private RtfTreeBuilder.CounterState.FrameEntry CurrentFrame;

        private RtfTreeBuilder.CounterState.FrameEntry[] FrameStack;

        private int FrameCount;

        private RtfTreeBuilder.CounterState.RecordEntry CurrentRecord;

        private RtfTreeBuilder.CounterState.RecordEntry[] RecordStack;

        private int RecordCount;

        private RtfTreeBuilder.CounterState.ScopeEntry CurrentScope;

        private RtfTreeBuilder.CounterState.ScopeEntry[] ScopeStack;

        private int ScopeCount;

        private bool IsDirty;

        /// <summary>
        /// Sets the count of the current frame, record and scope to 1, then resets the current
        /// scope and record. Last, it sets the current kind to its default value.
        /// </summary>
        public void Initialize()
        {
            CurrentFrame.Count = 1;

            CurrentRecord.Count = 1;

            CurrentScope.Count = 1;

            this.ResetCurrentScope();

            this.ResetCurrentRecord();

            this.SetCurrentKind(default(ByteKind));
        }

        /// <summary>
        /// Returns the `IsDirty` flag. `EmitElement` uses an `IsEnabled` call on `tokenReader` to
        /// decide whether to write character formatting, and clears it with `SetEnabled(false)`
        /// afterwards.
        /// </summary>
        public bool IsEnabled()
        {
            return IsDirty;
        }

        public void SetEnabled(bool value)
        {
            IsDirty = value;
        }
    }

    /// <summary>
    /// Handles the content of the current destination. Name, table, buffered, instruction and
    /// picture destinations are consumed here and return early. Text destinations fall through to
    /// the formatting step and the control-word loop.
    /// </summary>
    private void EmitElement(RtfDecoder decoder)
    {
        // Inside a group at or below a marked level the content is skipped. A `MarkedLevel` of 0
        // means no level is marked.
        if (this.tokenReader.MarkedLevel != 0 && this.tokenReader.Level >= this.tokenReader.MarkedLevel)
        {
            return;
        }

        switch (this.tokenReader.CurrentKind())
        {
            case ByteKind.Text:
                break;

            case ByteKind.ObjectText:
                // Object text is dropped while a picture is being read.
                if (this.inPicture)
                {
                    return;
                }
                break;

            case ByteKind.Name:
                endPending = false;
                // Reads at most 256 encoded characters into `headerStyle`.
                this.headerStyle.AppendEncoded(decoder, 256 /*0x100*/);
                return;

            case ByteKind.TableEntry:
                endPending = false;
                this.headerStyle.Clear();
                // Reads the table text in buffer-sized chunks; each ';' ends one colour entry,
                // whose value the \red, \green and \blue words built in paragraphIndex.
                while (this.headerStyle.AppendEncoded(decoder, this.headerStyle.Capacity))
                {
                    for (int i = 0; i < this.headerStyle.Length; i++)
                    {
                        if (this.headerStyle[i] == ';')
                        {
                            if (fontIndex < runLengths.Length)
                                runLengths[fontIndex++] = paragraphIndex;
                            paragraphIndex = 0;
                        }
                    }

                    this.headerStyle.Clear();
                }
                return;

            case ByteKind.Buffered:
            case ByteKind.Instruction:
                endPending = false;
                // Buffered and instruction text can be longer, so up to 4096 characters are
                // appended.
                this.headerStyle.AppendEncoded(decoder, 4096 /*0x1000*/);
                return;

            case ByteKind.Picture:
                endPending = false;
                decoder.CreateControlParser().ReadPictureHex(false);
                return;

            case ByteKind.None:
            // Each non-text case clears `endPending`, so the check further down applies only to
            // text read in this call.
            default:
                endPending = false;
                return;
        }

        if (this.tokenReader.IsSuppressed())
        {
            return;
        }

        RtfDecoder.ControlParser parser = decoder.CreateControlParser();

        // When no control word or text can be read, the method returns before any pending
        // formatting is flushed or written.
        if (!parser.ReadControlWord())
        {
            return;
        }

        if (autoFlush)
        {
            this.FlushPendingState();
        }

        // Character formatting is written once, when the flag is set. It is written after
        // `OpenRun`, and only for properties that differ from their baseline fields (`listId`,
        // `listLevel`, `colorIndex`, `pendingColor`). The flag is cleared at the end.
        if (this.tokenReader.IsEnabled())
        {
            this.OpenRun();

            if (this.tokenReader.GetLength() != listId)
            {
                this.NewChannel().WriteValue(default(RtfCommandKind), Opcode.FontSize, new Operand(RtfValueType.Number, (int)this.tokenReader.GetLength()));
            }

            if (this.tokenReader.IsBold())
            {
                this.NewChannel().WriteValue(default(RtfCommandKind), Opcode.Bold, new Operand(this.tokenReader.IsBold()));
            }

            if (this.tokenReader.IsItalic())
            {
                this.NewChannel().WriteValue(default(RtfCommandKind), Opcode.Italic, new Operand(this.tokenReader.IsItalic()));
            }

            if (this.tokenReader.IsUnderline())
            {
                this.NewChannel().WriteValue(default(RtfCommandKind), Opcode.Underline, new Operand(this.tokenReader.IsUnderline()));
            }

            if (this.tokenReader.IsSuperscript())
            {
                this.NewChannel().WriteValue(default(RtfCommandKind), Opcode.Superscript, new Operand(this.tokenReader.IsSuperscript()));
                // Superscript also writes a smaller size of two thirds of the length, using
                // integer division. For example, 24 gives 16 and 25 gives 50 / 3 = 16. Subscript
                // does the same below.
                this.NewChannel().WriteValue(default(RtfCommandKind), Opcode.FontSize, new Operand(RtfValueType.Number, this.tokenReader.GetLength() * 2 / 3));
            }

            if (this.tokenReader.IsSubscript())
            {
                this.NewChannel().WriteValue(default(RtfCommandKind), Opcode.Subscript, new Operand(this.tokenReader.IsSubscript()));
                this.NewChannel().WriteValue(default(RtfCommandKind), Opcode.FontSize, new Operand(RtfValueType.Number, this.tokenReader.GetLength() * 2 / 3));
            }

            if (this.tokenReader.IsStrikeout())
            {
                this.NewChannel().WriteValue(default(RtfCommandKind), Opcode.Strikeout, new Operand(this.tokenReader.IsStrikeout()));
            }

            if (this.tokenReader.IsSmallCaps())
            {
                this.NewChannel().WriteValue(default(RtfCommandKind), Opcode.SmallCaps, new Operand(this.tokenReader.IsSmallCaps()));
            }

            if (this.tokenReader.IsHidden())
            {
                this.NewChannel().WriteValue(default(RtfCommandKind), Opcode.Hidden, new Operand(this.tokenReader.IsHidden()));
            }

            if (this.tokenReader.FontIndex() != listLevel && this.tokenReader.FontIndex() != -1)
            {
                // Font values are built lazily by `AssignFont` the first time a font index is
                // used. Later runs reuse the stored value.
                if (fontEntries[(int)this.tokenReader.FontIndex()].Value.IsEmpty())
                {
                    this.AssignFont(this.tokenReader.FontIndex());
                }

                this.NewChannel().WriteValue(default(RtfCommandKind), Opcode.FontFamily, fontEntries[(int)this.tokenReader.FontIndex()].Value);
            }

            if (this.tokenReader.ForeColor() != colorIndex)
            {
                this.NewChannel().WriteValue(default(RtfCommandKind), Opcode.ForeColor, new Operand(new PackedColor((uint)this.tokenReader.ForeColor())));
            }

            if (this.tokenReader.BackColor() != pendingColor)
            {
                this.NewChannel().WriteValue(default(RtfCommandKind), Opcode.BackColor, new Operand(new PackedColor((uint)this.tokenReader.BackColor())));
            }

            this.tokenReader.SetEnabled(false);
        }

        ControlSource source;

        // When an end is pending and the first token is not the symbol with code 1, one more
        // control word is read to test for further input. A successful read clears `endPending`.
        // The parser is then reset and read again, so the loop starts from a fresh read. When the
        // first token is that symbol, `endPending` stays set.
        if (endPending)
        {
            source = parser.CreateControlSource();

            if (source.Kind() != EncodingKind.Symbol || source.Code() != 1)
            {
                if (parser.ReadControlWord())
                {
                    endPending = false;
                }

                parser.Reset();

                parser.ReadControlWord();
            }
        }

        // A do-while loop, because the first token was already read above. Each later token comes
        // from the `ReadControlWord` in the loop condition.
        do
        {
            source = parser.CreateControlSource();

            switch (source.Kind())
            {
                case EncodingKind.Keyword:
                    // Keywords go to `HandleCode` until `hasStarted` is set, and to `HandleEscape`
                    // after that.
                    if (!this.hasStarted)
                    {
                        this.HandleCode(source.Code());
                    }
                    else
                    {
                        this.HandleEscape(source.Code());
                    }
                    break;

                case EncodingKind.Text:
                    this.WriteText(source.Chars(), source.Offset(), source.Length(), decoder.GetConverter());
                    break;

                case EncodingKind.Symbol:
                case EncodingKind.Group:
                    this.HandleEscape(source.Code());
                    break;
            }
        }
        while (parser.ReadControlWord());
    }

    /// <summary>
    /// Builds the font operand for a font table entry and caches it in `fontEntries[index].Value`.
    /// With both a specific name and a generic family name, it builds a two-item list: specific
    /// first, then generic. With only one of them, it uses that one. With neither, it falls back to
    /// "serif".
    /// </summary>
    private void AssignFont(short index)
    {
        // The generic family is cast to a byte and used as an index into `fontFamilyNames`. An
        // entry there can be null, and the null checks below handle that.
        string genericName = fontFamilyNames[(int)(byte)this.documentContext.GenericFamilyOf(index)];

        Operand value;

        if (fontEntries[(int)index].Name != null && genericName != null)
        {
            Operand specific = this.CreateValue(false, fontEntries[(int)index].Name);

            Operand generic = this.CreateValue(false, genericName);

            NodeWriter styler;

            ArrayRef resolver = this.CreateList(false, out styler);

            styler.Add(specific);

            styler.Add(generic);

            styler.Commit();

            value = resolver.AsNode();
        }
        else if (fontEntries[(int)index].Name != null)
        {
            value = this.CreateValue(false, fontEntries[(int)index].Name);
        }
        else if (genericName != null)
        {
            value = this.CreateValue(false, genericName);
        }
        else
        {
            value = this.CreateValue(false, "serif");
        }

        fontEntries[(int)index].Value = value;
    }

    /// <summary>
    /// Once finished, it only tries to close an image when the image registry has one pending.
    /// While `inTable` is set, nothing new is read. Otherwise the next charset is fetched, and a
    /// charset of 0 is not passed to `HandleContent`.
    /// </summary>
    public override void ProcessNext()
    {
        if (this.IsFinished())
        {
            if (this.IsLengthTracked())
            {
                this.TryCloseImage();
            }

            return;
        }

        if (inTable)
        {
            return;
        }

        Charset charset = this.documentContext.NextCharset();

        if (charset != 0)
        {
            this.HandleContent(charset);
        }
    }

    /// <summary>
    /// Routes an int value by `output`. Paragraph sides go to `tokenReader`. Row sides go to the
    /// row slots of `newState`. Cell sides go to `newState`'s current cell entry. With no
    /// `newState`, or when `EnsureCapacity` fails at 64 entries, the value is dropped. Other
    /// operations are ignored.
    /// </summary>
    private void ApplyTagValue(int value)
    {
        switch (this.output)
        {
            case Operation.ParagraphLeft:
            case Operation.ParagraphRight:
            case Operation.ParagraphBottom:
            case Operation.ParagraphTop:
                this.tokenReader.ApplyOperation(this.output, value);
                return;

            case Operation.RowTop:
            case Operation.RowLeft:
            case Operation.RowBottom:
            case Operation.RowRight:
            case Operation.RowInsideHorizontal:
            case Operation.RowInsideVertical:
                if (this.newState != null)
                {
                    this.newState.SetIntSlot(this.output, value);
                }
                return;

            case Operation.CellTop:
            case Operation.CellLeft:
            case Operation.CellBottom:
            case Operation.CellRight:
                // `EnsureCapacity` runs before the indexed write, so `entries` exists and `index`
                // lies within its length.
                if (this.newState != null && this.newState.EnsureCapacity())
                {
                    this.newState.entries[(int)this.newState.index].Assign(this.output, value);
                }
                return;
        }
    }

    /// <summary>
    /// Same routing as `ApplyTagValue`, for colour values.
    /// </summary>
    private void ApplyColorTag(Color value)
    {
        switch (this.output)
        {
            case Operation.ParagraphLeft:
            case Operation.ParagraphRight:
            case Operation.ParagraphBottom:
            case Operation.ParagraphTop:
                this.tokenReader.ApplyOperation(this.output, value);
                return;

            case Operation.RowTop:
            case Operation.RowLeft:
            case Operation.RowBottom:
            case Operation.RowRight:
            case Operation.RowInsideHorizontal:
            case Operation.RowInsideVertical:
                if (this.newState != null)
                {
                    this.newState.SetColorSlot(this.output, value);
                }
                return;

            case Operation.CellTop:
            case Operation.CellLeft:
            case Operation.CellBottom:
            case Operation.CellRight:
                if (this.newState != null && this.newState.EnsureCapacity())
                {
                    this.newState.entries[(int)this.newState.index].Assign(this.output, value);
                }
                return;
        }
    }

    /// <summary>
    /// Same routing as `ApplyTagValue`, for byte values.
    /// </summary>
    private void ApplyByteTag(byte value)
    {
        switch (this.output)
        {
            case Operation.ParagraphLeft:
            case Operation.ParagraphRight:
            case Operation.ParagraphBottom:
            case Operation.ParagraphTop:
                this.tokenReader.ApplyOperation(this.output, value);
                return;

            case Operation.RowTop:
            case Operation.RowLeft:
            case Operation.RowBottom:
            case Operation.RowRight:
            case Operation.RowInsideHorizontal:
            case Operation.RowInsideVertical:
                if (this.newState != null)
                {
                    this.newState.SetByteSlot(this.output, value);
                }
                return;

            case Operation.CellTop:
            case Operation.CellLeft:
            case Operation.CellBottom:
            case Operation.CellRight:
                if (this.newState != null && this.newState.EnsureCapacity())
                {
                    this.newState.entries[(int)this.newState.index].Assign(this.output, value);
                }
                return;
        }
    }

    /// <summary>
    /// Releases both buffers, disposes the document context when it supports `IDisposable`, and
    /// clears the reference.
    /// </summary>
    void IDisposable.Dispose()
    {
        this.headerStyle.Release();

        this.auxBuffer.Release();

        if (this.documentContext != null && (object)this.documentContext is IDisposable)
        {
            ((IDisposable)(object)this.documentContext).Dispose();
        }

        this.documentContext = null;

        GC.SuppressFinalize((object)this);
    }

    /// <summary>
    /// True while the image registry reports a pending image. `ProcessNext` uses it, after the
    /// input is finished, to decide whether `TryCloseImage` should run.
    /// </summary>
    private bool IsLengthTracked()
    {
        return this.imageRegistry.HasPending();
    }
}
