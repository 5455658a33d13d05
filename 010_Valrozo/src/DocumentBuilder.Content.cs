/*
 * Turns tokenizer state and parser events into an element tree of paragraphs, tables, rows, cells,
 * runs and pictures. When Started is set, HandleOperator first calls ReadControlWord, which writes
 * pending font, size, colour and spacing values from Tokenizer as properties on PropertyTarget().
 * It also opens whatever container the current element needs first. Table nesting is kept in the
 * Groups array, indexed by Depth. ProcessPictureToken dispatches parser events, and only a group
 * end can finish a picture. Group starts and ends keep a skip count on Tokenizer, and the
 * document-end event closes every open element and sets Finished.
 */
using Valrozo.Documents.Transform;
using System;

internal partial class DocumentBuilder : BaseWriter, IDisposable
{
    /// <summary>
    /// At depth 1, a non-fixed group is compared against a RowLayout that has cells. If the cell
    /// count, left edge or width differs, the font table is written and a new table frame is
    /// pushed, so the row starts a fresh table. For example, group Width 9000 against layout Left
    /// 0, Right 8000 gives width 8000, so a new frame is opened. The row is then opened in the top
    /// frame.
    /// </summary>
    private void ValidateCurrentFrame()
    {
        if (Depth == 1
            && !Groups[Depth - 1].IsFixed
            && RowLayout != null
            && RowLayout.CellCount != 0
            && (RowLayout.CellCount != Groups[Depth - 1].CellCount
                || RowLayout.Left != Groups[Depth - 1].Left
                || RowLayout.Right - RowLayout.Left != Groups[Depth - 1].Width))
        {
            WriteFontTable();
            PushFrame();
        }

        Groups[Depth - 1].Row = OpenElement(Mode.Row, false);
        Groups[Depth - 1].CellIndex = -1;
    }

    /// <summary>
    /// The array is created with 4 slots on first use and doubled when full. With Depth 4, a new
    /// 8-slot array receives the 4 existing entries. The new top slot is reset and stores its own
    /// table element.
    /// </summary>
    private void PushFrame()
    {
        if (Groups == null)
        {
            Groups = new StyleState[4];
        }
        else if (Depth == Groups.Length)
        {
            StyleState[] grown = new StyleState[Depth * 2];

            Array.Copy(Groups, 0, grown, 0, Depth);
            Groups = grown;
        }

        Depth++;
        Groups[Depth - 1].Reset();
        Groups[Depth - 1].Table = OpenElement(Mode.Table, false);
    }

    public void HandleIntToken(int value)
    {
        WriteInteger(value);
    }

    public void HandleCharData(char[] chars, int start, int length, WriteMode mode)
    {
        WriteCharacters(chars, start, length);
    }

    public void HandleStringOperand(int value)
    {
        WriteOperand(value);
    }

    public void HandleOperator(int value)
    {
        // Pending character state is flushed before the operator is written.
        if (Started)
        {
            ReadControlWord();
        }

        WriteOperator(value);
    }

    private void ReadControlWord()
    {
        // Runs once while Running is set and writes the document-level font and size. A font
        // priority of -1, a null name, or a name in the listed symbol fonts writes no family and
        // records -1 as InitialFont. A size is written only when it differs from DefaultFontSize.
        if (Running)
        {
            short font = Tokenizer.GetPriority();

            if (Tokenizer.GetPriority() != -1)
            {
                if (FontTable[Tokenizer.GetPriority()].Name == null
                    || FontTable[Tokenizer.GetPriority()].Name.StartsWith("Wingdings", StringComparison.OrdinalIgnoreCase)
                    || FontTable[Tokenizer.GetPriority()].Name.Equals("Symbol", StringComparison.OrdinalIgnoreCase))
                {
                    font = -1;
                }
                else
                {
                    if (FontTable[Tokenizer.GetPriority()].Family.NeedsResolution())
                    {
                        ResolveFontFamily(Tokenizer.GetPriority());
                    }

                    PropertyTarget().WriteValue(Channel.Default, CharCode.FontFamily, FontTable[Tokenizer.GetPriority()].Family);
                }
            }

            if (Tokenizer.GetWeight() != DefaultFontSize)
            {
                PropertyTarget().WriteValue(Channel.Default, CharCode.FontSize, new LineBox(PictureTag.Width, (int)Tokenizer.GetWeight()));
            }

            InitialFont = font;
            InitialFontSize = Tokenizer.GetWeight();
            Running = false;
        }

        RunMainLoop();

        // Makes sure there is a container for content. A document gets a paragraph. A table
        // validates or opens a row and then advances the cell span. A row only advances the span.
        // A cell opens a run and counts it in ParagraphStates at the current row and column.
        if (CurrentElement().Key() == Mode.Document)
        {
            OpenElement(Mode.Paragraph, false);
        }
        else if (CurrentElement().Key() == Mode.Table)
        {
            ValidateCurrentFrame();
            IncrementCellSpan();
        }
        else if (CurrentElement().Key() == Mode.Row)
        {
            IncrementCellSpan();
        }
        else if (CurrentElement().Key() == Mode.Cell)
        {
            OpenElement(Mode.Run, false);
            ParagraphStates[ParseState.Row].Cells[ParseState.Column].RunCount++;
        }

        // A section whose last span does not end a paragraph gets a new paragraph.
        if (CurrentElement().Key() == Mode.Section && !CurrentElement().Span().Last().EndsParagraph())
        {
            OpenElement(Mode.Paragraph, false);
        }

        // Outside a run, each value is written only when it differs from its baseline. The font is
        // compared with InitialFont, the size with InitialFontSize, the back colour with 0 and the
        // fore colour with a fixed value. For example, weight 24 against InitialFontSize 20 writes
        // size 24. The Current* fields take the new values whether or not anything was written.
        if (CurrentElement().Key() != Mode.Run)
        {
            short currentFont = Tokenizer.GetPriority();

            if (Tokenizer.GetPriority() == -1
                || Tokenizer.GetPriority() == InitialFont
                || FontTable[Tokenizer.GetPriority()].Name == null
                || FontTable[Tokenizer.GetPriority()].Name.StartsWith("Wingdings", StringComparison.OrdinalIgnoreCase)
                || FontTable[Tokenizer.GetPriority()].Name.Equals("Symbol", StringComparison.OrdinalIgnoreCase))
            {
                currentFont = InitialFont;
            }
            else
            {
                if (FontTable[Tokenizer.GetPriority()].Family.NeedsResolution())
                {
                    ResolveFontFamily(Tokenizer.GetPriority());
                }

                PropertyTarget().WriteValue(Channel.Default, CharCode.FontFamily, FontTable[Tokenizer.GetPriority()].Family);
            }

            CurrentFont = currentFont;

            if (Tokenizer.GetWeight() != InitialFontSize)
            {
                PropertyTarget().WriteValue(Channel.Default, CharCode.FontSize, new LineBox(PictureTag.Width, (int)Tokenizer.GetWeight()));
            }

            CurrentFontSize = Tokenizer.GetWeight();

            if (Tokenizer.GetTotal() != 0)
            {
                PropertyTarget().WriteValue(Channel.Default, CharCode.BackColor, new LineBox(new PackedColor((uint)Tokenizer.GetTotal())));
            }

            CurrentBackColor = Tokenizer.GetTotal();

            if (Tokenizer.GetSerial() != 16777215)
            {
                PropertyTarget().WriteValue(Channel.Default, CharCode.ForeColor, new LineBox(new PackedColor((uint)Tokenizer.GetSerial())));
            }

            CurrentForeColor = Tokenizer.GetSerial();
        }

        // Expansion and scaling are written whenever they are nonzero, even inside a run.
        if (Tokenizer.GetShift() != 0)
        {
            PropertyTarget().WriteValue(Channel.Default, CharCode.Expansion, new LineBox(PictureTag.Width, (int)Tokenizer.GetShift()));
        }

        if (Tokenizer.GetAngle() != 0)
        {
            PropertyTarget().WriteValue(Channel.Default, CharCode.Scaling, new LineBox(PictureTag.Width, (int)Tokenizer.GetAngle()));
        }

        if (CurrentElement().Key() != Mode.Run)
        {
            if (Tokenizer.GetHeight() != 0)
            {
                PropertyTarget().WriteValue(Channel.Default, CharCode.CharacterSpacing, new LineBox(PictureTag.Width, (int)Tokenizer.GetHeight()));
            }

            if (Tokenizer.GetDepth() != 0)
            {
                PropertyTarget().WriteValue(Channel.Default, CharCode.BaselineOffset, new LineBox(PictureTag.Width, (int)Tokenizer.GetDepth()));
            }

            if (Tokenizer.GetWidth() != 0)
            {
                PropertyTarget().WriteValue(Channel.Default, CharCode.Kerning, new LineBox(PictureTag.Width, (int)Tokenizer.GetWidth()));
            }

            // The byte cast means only values whose low byte is 1 to 3 are written. For example,
            // 257 becomes 1 and is written, while 260 becomes 4 and is skipped.
            if ((byte)Tokenizer.GetAnchor() != 0 && (byte)Tokenizer.GetAnchor() < 4)
            {
                PropertyTarget().WriteValue(Channel.Default, CharCode.Underline, new LineBox((Enum)(PropertyEnumKind)Tokenizer.GetAnchor()));
            }

            if (Tokenizer.IsByteFlag1())
            {
                PropertyTarget().WriteValue(Channel.Default, CharCode.Emphasis, new LineBox(Tokenizer.IsByteFlag1()));
            }
        }

        // Clearing Started means later operators write directly until Started is set again.
        Tokenizer.SetEnabled(true);
        Started = false;
    }

    private void ProcessPictureToken(RtfEventKind kind)
    {
        // Every case except GroupEnd returns, so only a group end reaches the picture handling
        // below.
        switch (kind)
        {
            case RtfEventKind.DocumentEnd:
            {
                ReadPropertyPair();
                return;
            }
            case RtfEventKind.GroupStart:
            {
                StartGroup();
                return;
            }
            case RtfEventKind.Payload:
            {
                SkipPayload(Destination.GetParser());
                return;
            }
            case RtfEventKind.Command:
            {
                Execute(Destination.GetParser());
                return;
            }
            case RtfEventKind.PageProperties:
            {
                ApplyPageProperties(Destination.GetParser());
                return;
            }
            case RtfEventKind.GroupEnd:
            {
                EndGroup();
                break;
            }
            default:
            {
                return;
            }
        }

        // Only a Picture target is sized, which means the group that just ended held a picture.
        SegmentCursor picture = PropertyTarget();

        if (picture.Key() != Mode.Picture)
        {
            return;
        }

        int height = new LineBox(PictureTag.Width, PictureHeight).ToInt();
        int width = new LineBox(PictureTag.Width, PictureWidth).ToInt();

        // A non-positive height or width produces no picture event and no output.
        if (height <= 0 || width <= 0)
        {
            return;
        }

        RtfPictureDataEvent args = new RtfPictureDataEvent(null, height, width);
        args.PictureScaleX = ScaleX;
        args.PictureScaleY = ScaleY;
        // The handler may change the size, scale and URL in args. When OutputPicture is false,
        // nothing more is written.
        Destination.GetParser().EmitPictureData(new RtfPictureDataEventHandler(OnPictureData), args);

        if (!args.OutputPicture)
        {
            return;
        }

        // Fields are updated and sizes rewritten only when the handler changed one of the four
        // values.
        if (args.PictureScaleY != ScaleY
            || args.PictureScaleX != ScaleX
            || args.PictureHeight != height
            || args.PictureWidth != width)
        {
            ScaleY = args.PictureScaleY;
            ScaleX = args.PictureScaleX;
            PictureHeight = args.PictureHeight;
            PictureWidth = args.PictureWidth;

            if (PictureWidth > 0)
            {
                // A scale of 100 or less than or equal to 0 keeps the raw size. Otherwise the size
                // is scaled and rounded, for example 200 × 150 / 100 + 0.5 = 300.5, which gives
                // 300.
                if (ScaleX == 100 || ScaleX <= 0)
                {
                    ScaledWidth = PictureWidth;
                }
                else
                {
                    ScaledWidth = (int)(PictureWidth * ScaleX / 100d + 0.5);
                }

                PropertyTarget().WriteValue(Channel.Default, CharCode.Width, new LineBox(PictureTag.Width, ScaledWidth));
            }

            if (PictureHeight > 0)
            {
                if (ScaleY == 100 || ScaleY <= 0)
                {
                    ScaledHeight = PictureHeight;
                }
                else
                {
                    ScaledHeight = (int)(PictureHeight * ScaleY / 100d + 0.5);
                }

                PropertyTarget().WriteValue(Channel.Default, CharCode.Height, new LineBox(PictureTag.Width, ScaledHeight));
            }
        }

        // A null or empty URL writes nothing.
        if (!string.IsNullOrEmpty(args.Url))
        {
            PropertyTarget().WriteString(Channel.Default, CharCode.Url, args.Url);
        }
    }

    private void StartGroup()
    {
        // While skipping, only the nesting count grows, so that EndGroup can find the matching
        // close.
        if (Tokenizer.SkipDepth != 0)
        {
            Tokenizer.GroupDepth = Tokenizer.GroupDepth + 1;
            return;
        }

        Tokenizer.Advance();

        GroupOpen = true;
        GroupHasText = false;
    }

    private void SkipPayload(RtfParser parser)
    {
    }

    /// <summary>
    /// While skipping, GroupDepth counts down until it equals SkipDepth, and that end clears the
    /// skip. For example, with SkipDepth 2 and GroupDepth 3, the first end only decrements, and the
    /// next end sets SkipDepth to 0 and continues. Processing continues only while GroupDepth is
    /// positive.
    /// </summary>
    private void EndGroup()
    {
        if (Tokenizer.SkipDepth != 0)
        {
            if (Tokenizer.GroupDepth != Tokenizer.SkipDepth)
            {
                Tokenizer.GroupDepth = Tokenizer.GroupDepth - 1;
                return;
            }

            Tokenizer.SkipDepth = 0;
        }

        GroupOpen = false;

        if (Tokenizer.GroupDepth > 0)
        {
            ProcessNextToken();
        }
    }

    private void ReadPropertyPair()
    {
        // Closes elements until the document is current, and runs the loop again if the listener
        // still has pending work. CompleteDocument is called only after that, and then Finished is
        // set.
        while (CurrentElement().Key() != Mode.Document)
        {
            CloseElement();
        }

        if (ActiveListener != null && ActiveListener.HasPending())
        {
            while (CurrentElement().Key() != Mode.Document)
            {
                CloseElement();
            }
        }

        CompleteDocument();
        Finished = true;
    }
}
