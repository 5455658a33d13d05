internal partial class DocumentBuilder : BaseWriter, System.IDisposable {
    /// <summary>
    /// Consumes the parser's pending content according to the tokenizer's current mode. Picture
    /// data goes to hex collection, collect modes fill TextBuffer, ignore and skip modes discard,
    /// and color table text is split into entries. Font table (unless IgnoreFontTable) and Text
    /// modes fall through to the token loop below. On that path any formatting change is emitted
    /// first, then every token is dispatched by its access mode.
    /// </summary>
    private void ApplyPageProperties(RtfParser parser) {
        // A LevelLimit of 0 means no limit. Otherwise content at or beyond that nesting level is
        // dropped, and PendingSpace is left as it was.
        if (Tokenizer.LevelLimit != 0 && Tokenizer.Level >= Tokenizer.LevelLimit) {
            return;
        }
        switch (Tokenizer.GetMode2()) {
            case LineStyle.Picture:
                PendingSpace = false;
                RtfParser.ContentWriter hexWriter = parser.GetContentWriter();
                hexWriter.CollectHexChunk(false);
                return;
            case LineStyle.Collect:
            case LineStyle.CollectField:
                PendingSpace = false;
                // The number passed to Fill sets the capacity used for collecting: 4096 here and
                // 256 for CollectShort.
                TextBuffer.Fill(parser, 4096);
                return;
            case LineStyle.CollectShort:
                PendingSpace = false;
                TextBuffer.Fill(parser, 256);
                return;
            case LineStyle.Ignore:
            case LineStyle.Skip:
                PendingSpace = false;
                return;
            case LineStyle.ColorTable:
                PendingSpace = false;
                TextBuffer.Clear();
                // Fill is repeated until it returns false, and the buffer is cleared after each
                // round so CharAt indexes restart at 0. Each ';' commits PendingColor to the next
                // ColorTable slot and resets PendingColor to 0. For example, three semicolons fill
                // slots ColorIndex to ColorIndex+2.
                while (TextBuffer.Fill(parser, TextBuffer.Capacity())) {
                    for (int i = 0; i < TextBuffer.Length(); i++) {
                        if (TextBuffer.CharAt(i) == ';') {
                            // When the table is full, the return leaves the whole method and
                            // discards the rest of the color text.
                            if (ColorIndex == ColorTable.Length) {
                                return;
                            }
                            ColorTable[ColorIndex] = PendingColor;
                            ColorIndex++;
                            PendingColor = 0;
                        }
                    }
                    TextBuffer.Clear();
                }
                return;
            case LineStyle.FontTable:
                // Returns before the PendingSpace reset, so a skipped font table keeps any pending
                // space.
                if (IgnoreFontTable) {
                    return;
                }
                break;
            case LineStyle.Text:
                break;
            default:
                PendingSpace = false;
                return;
        }
        if (Tokenizer.IsFlag1024()) {
            return;
        }
        RtfParser.ContentWriter writer = parser.GetContentWriter();
        // Returns early when there is no first token, so neither the formatting block nor the
        // dispatch loop runs.
        if (!writer.ReadToken()) {
            return;
        }
        if (Started) {
            ReadControlWord();
        }
        // When the tokenizer marks its state as changed, each attribute that differs from the
        // Last* values, or whose flag is set, is written to a cursor. The mark is then cleared, so
        // the block runs again only after the next change.
        if (Tokenizer.IsEnabled()) {
            OpenRun();
            if (Tokenizer.GetWeight() != LastFontSize) {
                SegmentCursor cursor = OpenCursor();
                cursor.WriteValue(Channel.Default, CharCode.FontSize, new LineBox(PictureTag.Width, (int) Tokenizer.GetWeight()));
            }
            if (Tokenizer.IsFlag4()) {
                SegmentCursor cursor = OpenCursor();
                cursor.WriteValue(Channel.Default, CharCode.Flag4, new LineBox(Tokenizer.IsFlag4()));
            }
            if (Tokenizer.IsFlag8()) {
                SegmentCursor cursor = OpenCursor();
                cursor.WriteValue(Channel.Default, CharCode.Flag8, new LineBox(Tokenizer.IsFlag8()));
            }
            if (Tokenizer.IsFlag16()) {
                SegmentCursor cursor = OpenCursor();
                cursor.WriteValue(Channel.Default, CharCode.Flag16, new LineBox(Tokenizer.IsFlag16()));
            }
            // Superscript also writes a smaller font size of two thirds of the weight, using
            // integer division. A weight of 24 gives 16, and 25 gives 50/3 = 16.
            if (Tokenizer.IsFlag32()) {
                SegmentCursor cursor = OpenCursor();
                cursor.WriteValue(Channel.Default, CharCode.Superscript, new LineBox(Tokenizer.IsFlag32()));
                SegmentCursor sizeCursor = OpenCursor();
                sizeCursor.WriteValue(Channel.Default, CharCode.FontSize, new LineBox(PictureTag.Width, Tokenizer.GetWeight() * 2 / 3));
            }
            if (Tokenizer.IsFlag64()) {
                SegmentCursor cursor = OpenCursor();
                cursor.WriteValue(Channel.Default, CharCode.Subscript, new LineBox(Tokenizer.IsFlag64()));
                SegmentCursor sizeCursor = OpenCursor();
                sizeCursor.WriteValue(Channel.Default, CharCode.FontSize, new LineBox(PictureTag.Width, Tokenizer.GetWeight() * 2 / 3));
            }
            if (Tokenizer.IsFlag128()) {
                SegmentCursor cursor = OpenCursor();
                cursor.WriteValue(Channel.Default, CharCode.Flag128, new LineBox(Tokenizer.IsFlag128()));
            }
            if (Tokenizer.IsFlag256()) {
                SegmentCursor cursor = OpenCursor();
                cursor.WriteValue(Channel.Default, CharCode.Flag256, new LineBox(Tokenizer.IsFlag256()));
            }
            if (Tokenizer.IsFlag512()) {
                SegmentCursor cursor = OpenCursor();
                cursor.WriteValue(Channel.Default, CharCode.Flag512, new LineBox(Tokenizer.IsFlag512()));
            }
            // A priority of -1 means no font is selected. The family is resolved lazily and cached
            // in FontTable, so each font index is resolved at most once.
            if (Tokenizer.GetPriority() != LastFont && Tokenizer.GetPriority() != -1) {
                if (FontTable[(int) Tokenizer.GetPriority()].Family.IsEmpty()) {
                    ResolveFontFamily(Tokenizer.GetPriority());
                }
                SegmentCursor cursor = OpenCursor();
                cursor.WriteValue(Channel.Default, CharCode.FontFamily, FontTable[(int) Tokenizer.GetPriority()].Family);
            }
            if (Tokenizer.GetTotal() != LastHighlightColor) {
                SegmentCursor cursor = OpenCursor();
                cursor.WriteValue(Channel.Default, CharCode.HighlightColor, new LineBox(new PackedColor((uint) Tokenizer.GetTotal())));
            }
            if (Tokenizer.GetIndex() != LastTextColor) {
                SegmentCursor cursor = OpenCursor();
                cursor.WriteValue(Channel.Default, CharCode.TextColor, new LineBox(new PackedColor((uint) Tokenizer.GetIndex())));
            }
            Tokenizer.SetEnabled(false);
        }
        ContentReader reader;
        // With a pending space, unless the current token is Truncate with value 1, the code tries
        // to read one more token. PendingSpace is cleared only if that read succeeds, and
        // ResetPositions followed by ReadToken then repositions the writer before dispatch.
        if (PendingSpace) {
            reader = writer.GetContentReader();
            if (reader.GetMode() != AccessMode.Truncate || reader.GetValue() != 1) {
                if (writer.ReadToken()) {
                    PendingSpace = false;
                }
                writer.ResetPositions();
                writer.ReadToken();
            }
        }
        // The first token has already been read, so a do-while is used. Append goes to the string
        // or int handler depending on Compressed. ReadWrite passes a character slice with the
        // parser's fallback. Truncate and Execute are string operands, and any other mode is
        // skipped.
        do {
            reader = writer.GetContentReader();
            switch (reader.GetMode()) {
                case AccessMode.Append:
                    if (Compressed) {
                        HandleStringOperand(reader.GetValue());
                    } else {
                        HandleIntToken(reader.GetValue());
                    }
                    break;
                case AccessMode.ReadWrite:
                    HandleCharData(reader.GetChars(), reader.GetStart(), reader.GetLength(), parser.Fallback());
                    break;
                case AccessMode.Truncate:
                case AccessMode.Execute:
                    HandleStringOperand(reader.GetValue());
                    break;
            }
        } while (writer.ReadToken());
    }

    /// <summary>
    /// Builds the family value for a font entry. If both the entry's Name and a generic family
    /// exist, it builds a two-element array with Name first. If only one exists, that single value
    /// is used. If neither exists, it falls back to "serif". The result is stored in
    /// FontTable[index].Family, which ApplyPageProperties then writes out.
    /// </summary>
    private void ResolveFontFamily(short index) {
        // The family code is cast to byte before indexing, so the index into FontFamilies is
        // always in 0..255.
        string family = FontFamilies[(int) (byte) Destination.GetFontFamily(index)];
        LineBox value;
        if (FontTable[(int) index].Name != null && family != null) {
            LineBox named = CreateFontValue(false, FontTable[(int) index].Name);
            LineBox generic = CreateFontValue(false, family);
            NodeWriter listWriter;
            ArrayRef list = CreateArray(false, out listWriter);
            listWriter.Add(named);
            listWriter.Add(generic);
            listWriter.Commit();
            value = list.AsNode();
        } else if (FontTable[(int) index].Name != null) {
            value = CreateFontValue(false, FontTable[(int) index].Name);
        } else if (family != null) {
            value = CreateFontValue(false, family);
        } else {
            value = CreateFontValue(false, "serif");
        }
        FontTable[(int) index].Family = value;
    }

    /// <summary>
    /// Does at most one unit of work per call. If output is pending, it only tries to flush, and
    /// only when Output reports ready. Otherwise, unless Stopped is set, it pulls one event from
    /// Destination and processes it if the event is not None.
    /// </summary>
    public override void RunPass() {
        if (HasPending()) {
            if (IsReady()) {
                TryFlushPending();
            }
            return;
        }
        if (Stopped) {
            return;
        }
        RtfEventKind kind = Destination.NextEvent();
        if (kind != RtfEventKind.None) {
            ProcessPictureToken(kind);
        }
    }

    private bool IsReady() {
        return this.Output.IsReady();
    }

    /// <summary>
    /// Routes an integer by CurrentKey. Paragraph keys go to the tokenizer, row keys to the group's
    /// row attributes, and cell keys to the cell at CellIndex. Row and cell values are dropped when
    /// there is no CurrentGroup, and any other key is ignored.
    /// </summary>
    private void ApplyIntProperty(int value) {
        switch (CurrentKey) {
            case PropertyKey.ParagraphFirst:
            case PropertyKey.ParagraphSecond:
            case PropertyKey.ParagraphThird:
            case PropertyKey.ParagraphFourth:
                this.Tokenizer.WriteIntValue(CurrentKey, value);
                return;
            case PropertyKey.RowFirst:
            case PropertyKey.RowSecond:
            case PropertyKey.RowThird:
            case PropertyKey.RowFourth:
            case PropertyKey.RowFifth:
            case PropertyKey.RowSixth:
                if (this.CurrentGroup != null) {
                    this.CurrentGroup.SetIntAttribute(CurrentKey, value);
                }
                return;
            case PropertyKey.CellFirst:
            case PropertyKey.CellSecond:
            case PropertyKey.CellThird:
            case PropertyKey.CellFourth:
                // TryGrow must succeed before indexing Cells. It returns false once 64 cells are
                // in use, and the value is then discarded.
                if (this.CurrentGroup != null && this.CurrentGroup.TryGrow()) {
                    this.CurrentGroup.Cells[(int) this.CurrentGroup.CellIndex].SetIntField(CurrentKey, value);
                }
                return;
        }
    }

    /// <summary>
    /// Same routing as ApplyIntProperty for colors. Paragraph colors go through WriteLinkValue.
    /// </summary>
    private void ApplyColorProperty(Color value) {
        switch (CurrentKey) {
            case PropertyKey.ParagraphFirst:
            case PropertyKey.ParagraphSecond:
            case PropertyKey.ParagraphThird:
            case PropertyKey.ParagraphFourth:
                this.Tokenizer.WriteLinkValue(CurrentKey, value);
                return;
            case PropertyKey.RowFirst:
            case PropertyKey.RowSecond:
            case PropertyKey.RowThird:
            case PropertyKey.RowFourth:
            case PropertyKey.RowFifth:
            case PropertyKey.RowSixth:
                if (this.CurrentGroup != null) {
                    this.CurrentGroup.SetColorAttribute(CurrentKey, value);
                }
                return;
            case PropertyKey.CellFirst:
            case PropertyKey.CellSecond:
            case PropertyKey.CellThird:
            case PropertyKey.CellFourth:
                if (this.CurrentGroup != null && this.CurrentGroup.TryGrow()) {
                    this.CurrentGroup.Cells[(int) this.CurrentGroup.CellIndex].SetColorField(CurrentKey, value);
                }
                return;
        }
    }

    /// <summary>
    /// Same routing for byte values. Cell keys again depend on TryGrow having a slot available.
    /// </summary>
    private void ApplyByteProperty(byte value) {
        switch (CurrentKey) {
            case PropertyKey.ParagraphFirst:
            case PropertyKey.ParagraphSecond:
            case PropertyKey.ParagraphThird:
            case PropertyKey.ParagraphFourth:
                this.Tokenizer.WriteByteValue(CurrentKey, value);
                return;
            case PropertyKey.RowFirst:
            case PropertyKey.RowSecond:
            case PropertyKey.RowThird:
            case PropertyKey.RowFourth:
            case PropertyKey.RowFifth:
            case PropertyKey.RowSixth:
                if (this.CurrentGroup != null) {
                    this.CurrentGroup.SetByteAttribute(CurrentKey, value);
                }
                return;
            case PropertyKey.CellFirst:
            case PropertyKey.CellSecond:
            case PropertyKey.CellThird:
            case PropertyKey.CellFourth:
                if (this.CurrentGroup != null && this.CurrentGroup.TryGrow()) {
                    this.CurrentGroup.Cells[(int) this.CurrentGroup.CellIndex].SetByteField(CurrentKey, value);
                }
                return;
        }
    }

    /// <summary>
    /// Releases both buffers and disposes Destination only if it implements IDisposable. The field
    /// is then set to null, so a second call skips the destination step. SuppressFinalize stops any
    /// finalizer from running after an explicit dispose.
    /// </summary>
    void System.IDisposable.Dispose() {
        TextBuffer.Release();
        ScratchBuffer.Release();
        if (this.Destination != null) {
            System.IDisposable disposable = (object) this.Destination as System.IDisposable;
            if (disposable != null) {
                disposable.Dispose();
            }
        }
        this.Destination = null;
        System.GC.SuppressFinalize(this);
    }
}
