/*
 * Turns the token reader's current formatting state into tree elements and attribute values.
 * ProcessTokens opens an l element and writes each attribute that differs from a baseline.
 * FlushPendingState first records the reader's font and rank as the fallback when isDirty is set,
 * then opens the element that fits the current one and writes attributes against that fallback.
 * PushGroup and EndFieldGroup keep cellGrid as a growable stack indexed by currentRow - 1, holding
 * the t and y elements. HandleContent dispatches on Charset, and for Charset.c it lets the decoder
 * adjust picture sizes before writing them.
 */
using System;
using Valrozo.Documents.Transform;

internal partial class RtfTreeBuilder : FormatTreeBuilder, System.IDisposable
{
    /// <summary>
    /// Snapshots the reader's properties into currentField and opens a new l element, writing only
    /// the attributes that differ from their defaults or from the fallback font and rank.
    /// </summary>
    private void ProcessTokens()
    {
        // The closes run in a fixed order: closing an i can expose a c, and closing that can
        // expose an m, so each check sees the element left by the previous one.
        if (this.CurrentElement().Key() == ElementKind.i) {
            this.CloseElement();
        }
        
        if (this.CurrentElement().Key() == ElementKind.c) {
            this.CloseElement();
        }
        
        if (this.CurrentElement().Key() == ElementKind.m) {
            this.CloseElement();
        }
        
        // An l already on top is kept as it is, so neither currentField nor the attributes are
        // touched.
        if (this.CurrentElement().Key() == ElementKind.l) {
            return;
        }
        
        // EndFieldGroup opens a y element, so the next check also fires and the new cell is
        // updated right away.
        if (this.CurrentElement().Key() == ElementKind.t) {
            this.EndFieldGroup();
        }
        
        if (this.CurrentElement().Key() == ElementKind.y) {
            this.UpdateCurrentCell();
        }
        
        this.OpenElement(ElementKind.l, false);
        this.currentField.Count = this.tokenReader.GetWeight();
        this.currentField.Kind = this.tokenReader.GetGrade();
        this.currentField.Alignment = this.tokenReader.FieldAlignment();
        this.currentField.Top = this.tokenReader.FieldTop();
        this.currentField.Left = this.tokenReader.FieldLeft();
        this.currentField.Width = this.tokenReader.GetDelay();
        this.currentField.IsVisible = this.tokenReader.FieldVisible();
        
        // Count and Kind index levelTable and must lie within its bounds. FlushPendingState
        // increments this weight whenever it opens an m under an l, so a later l with the same
        // Count and Kind writes the count, for example 2 after one increment.
        if (this.levelTable[this.currentField.Count].Items[this.currentField.Kind].Weight != 1) {
            this.OpenedElement().WriteValue(0, (Opcode)43, 
                        new Operand((ValueKind)7, 
                                    (int)this.levelTable[this.currentField.Count].Items[this.currentField.Kind].Weight));
        }
        
        if (this.tokenReader.Indent() != 0xFFFFFF) {
            this.OpenedElement().WriteValue(0, (Opcode)25, 
                        new Operand(new PackedColor((uint)this.tokenReader.Indent())));
        }
        
        // pendingColor is stored even when no value was written, so it always mirrors the reader's
        // last Indent.
        this.pendingColor = this.tokenReader.Indent();
        
        if (this.tokenReader.FieldAlignment() != Alignment.b) {
            this.OpenedElement().WriteValue(0, (Opcode)42, 
                        new Operand((Enum)(RtfEnumKind)this.tokenReader.FieldAlignment()));
        }
        
        if (this.tokenReader.FieldTop() != 0) {
            this.OpenedElement().WriteValue(0, (Opcode)28, 
                        new Operand((RtfValueType)1, (int)this.tokenReader.FieldTop()));
        }
        
        if (this.tokenReader.FieldLeft() != 0) {
            this.OpenedElement().WriteValue(0, (Opcode)29, 
                        new Operand((RtfValueType)1, (int)this.tokenReader.FieldLeft()));
        }
        
        // Only kind bytes 1 to 3 are written; 0 and anything from 4 upward produce no attribute.
        if ((byte)this.tokenReader.GetKind() != 0 && (byte)this.tokenReader.GetKind() < 4) {
            this.OpenedElement().WriteValue(0, (Opcode)23, 
                        new Operand((Enum)(RtfStateKind)this.tokenReader.GetKind()));
        }
        
        if (this.tokenReader.FieldVisible()) {
            this.OpenedElement().WriteValue(0, (Opcode)11, new Operand(this.tokenReader.FieldVisible()));
        }
        
        short font = this.tokenReader.FontIndex();
        
        // The || chain short-circuits, so fontEntries is never indexed with -1. A font equal to
        // fallbackFontCode, with no name, named Wingdings-something or named Symbol falls back and
        // writes nothing.
        if (font == -1 
                    || font == this.fallbackFontCode 
                    || this.fontEntries[font].Name == null 
                    || this.fontEntries[font].Name.StartsWith("Wingdings", StringComparison.OrdinalIgnoreCase) 
                    || this.fontEntries[font].Name.Equals("Symbol", StringComparison.OrdinalIgnoreCase)) {
            font = this.fallbackFontCode;
        } else {
            // The font's Value is filled lazily by AssignFont the first time that font is written.
            if (this.fontEntries[font].Value.IsEmpty()) {
                this.AssignFont(this.tokenReader.FontIndex());
            }
            
            this.OpenedElement().WriteValue(0, (Opcode)22, 
                        this.fontEntries[this.tokenReader.FontIndex()].Value);
        }
        
        // listLevel receives the chosen code, which is either the reader's font or the fallback.
        this.listLevel = font;
        
        // The rank is written only when it differs from the fallback recorded by
        // FlushPendingState.
        if (this.tokenReader.GetRank() != this.fallbackFontIndex) {
            this.OpenedElement().WriteValue(0, (Opcode)21, 
                        new Operand((RtfValueType)1, (int)this.tokenReader.GetRank()));
        }
        
        this.listId = this.tokenReader.GetRank();
        
        if (this.tokenReader.ForeColor() != 0) {
            this.OpenedElement().WriteValue(0, (Opcode)20, 
                        new Operand(new PackedColor((uint)this.tokenReader.ForeColor())));
        }
        
        this.colorIndex = this.tokenReader.ForeColor();
        // Clearing isDirty means a later FlushPendingState will not overwrite the recorded
        // fallback font and rank.
        this.isDirty = false;
    }
    
    /// <summary>
    /// Needs currentRow &gt;= 1, because it always indexes cellGrid[currentRow - 1].
    /// </summary>
    private void EndFieldGroup() {
        // The check runs only at the outermost level and only when activeState holds a non-zero
        // index.
        if (this.currentRow == 1 
                    && !this.cellGrid[this.currentRow - 1].IsEmpty 
                    && this.activeState != null 
                    && this.activeState.index != 0) {
            // When activeState no longer matches the first entry, the table is closed and a new
            // group is pushed. Matching means index equals Count, anchor equals Offset, and depth
            // - anchor equals Length, for example anchor 10 and depth 14 against Length 4.
            if (this.activeState.index != this.cellGrid[this.currentRow - 1].Count 
                        || this.activeState.anchor != this.cellGrid[this.currentRow - 1].Offset 
                        || this.activeState.depth - this.activeState.anchor 
                         != this.cellGrid[this.currentRow - 1].Length) {
                this.CloseTable();
                this.PushGroup();
            }
        }
        
        // currentRow is read after any push, so the y element is attached to whichever entry is on
        // top at that moment.
        this.cellGrid[this.currentRow - 1].Secondary = this.OpenElement(ElementKind.y, false);
        this.cellGrid[this.currentRow - 1].Depth = -1;
    }
    
    public void HandleCode(int code)
    {
        this.AddNbsp(code);
    }
    
    public void WriteText(char[] chars, int start, int length, CodePageInfo codePage)
    {
        this.AddText(chars, start, length);
    }
    
    public void HandleEscape(int value)
    {
        this.AddSpace(value);
    }
    
    /// <summary>
    /// When autoFlush is set, pending attributes are written before the tab. FlushPendingState
    /// clears autoFlush, so only the first control after it is set triggers a flush.
    /// </summary>
    public void HandleControl(int value)
    {
        if (this.autoFlush) {
            this.FlushPendingState();
        }
        this.AddTab(value);
    }
    
    private void PushGroup()
    {
        // Storage starts at 4 entries and doubles when full; for example, a fifth push copies 4
        // entries into an array of 8.
        if (this.cellGrid == null) {
            this.cellGrid = new RtfTreeBuilder.CellInfo[4];
        } else {
            if (this.currentRow == this.cellGrid.Length) {
                RtfTreeBuilder.CellInfo[] grown = new RtfTreeBuilder.CellInfo[this.currentRow * 2];
                
                System.Array.Copy(this.cellGrid, 0, grown, 
                                  0, this.currentRow);
                
                this.cellGrid = grown;
            }
        }
        
        this.currentRow++;
        
        // Entries are used in place and never constructed, so each slot is reset before the new
        // group's t element is stored in it.
        this.cellGrid[this.currentRow - 1].Reset();
        this.cellGrid[this.currentRow - 1].Primary = this.OpenElement(ElementKind.t, false);
    }
    
    private void FlushPendingState()
    {
        // Records the reader's font and rank as the fallback. An unsuitable font becomes -1, and a
        // suitable one is written here.
        if (this.isDirty) {
            short font = this.tokenReader.FontIndex();
            
            if (font != -1) {
                if (this.fontEntries[this.tokenReader.FontIndex()].Name == null 
                            || this.fontEntries[this.tokenReader.FontIndex()].Name.StartsWith("Wingdings", StringComparison.OrdinalIgnoreCase) 
                            || this.fontEntries[this.tokenReader.FontIndex()].Name.Equals("Symbol", StringComparison.OrdinalIgnoreCase)) {
                    font = -1;
                } else {
                    if (this.fontEntries[this.tokenReader.FontIndex()].Value.IsEmpty()) {
                        this.AssignFont(this.tokenReader.FontIndex());
                    }
                    
                    this.OpenedElement().WriteValue(0, (Opcode)22, 
                                this.fontEntries[this.tokenReader.FontIndex()].Value);
                }
            }
            
            // The rank is compared against defaultCode here, not against the earlier fallback.
            if (this.tokenReader.GetRank() != defaultCode) {
                this.OpenedElement().WriteValue(0, (Opcode)21, 
                            new Operand((RtfValueType)1, (int)this.tokenReader.GetRank()));
            }
            
            // Storing the fallback before the block at 224 keeps the same values from being
            // written twice. For example, a suitable font 2 is written at 191, so at 227 it equals
            // fallbackFontCode and only sets listLevel.
            this.fallbackFontCode = font;
            this.fallbackFontIndex = this.tokenReader.GetRank();
            this.isDirty = false;
        }
        
        // Picks a child element by the current one. A t gets a y and then a cell update, and an l
        // gets an m and bumps its levelTable weight.
        this.UpdateLayout();
        
        if (this.CurrentElement().Key() == ElementKind.d) {
            this.OpenElement(ElementKind.c, false);
        } else if (this.CurrentElement().Key() == ElementKind.t) {
            this.EndFieldGroup();
            this.UpdateCurrentCell();
        } else if (this.CurrentElement().Key() == ElementKind.y) {
            this.UpdateCurrentCell();
        } else if (this.CurrentElement().Key() == ElementKind.l) {
            this.OpenElement(ElementKind.m, false);
            this.levelTable[this.currentField.Count].Items[this.currentField.Kind].Weight++;
        }
        
        // A v whose span has a parent also receives a c element.
        if (this.CurrentElement().Key() == ElementKind.v && !this.CurrentElement().Span().Parent().IsNull()) {
            this.OpenElement(ElementKind.c, false);
        }
        
        // Inside an m, no font, rank, color or indent attributes are written.
        if (this.CurrentElement().Key() != ElementKind.m) {
            short font = this.tokenReader.FontIndex();
            
            if (font == -1 
                        || font == this.fallbackFontCode 
                        || this.fontEntries[font].Name == null 
                        || this.fontEntries[font].Name.StartsWith("Wingdings", StringComparison.OrdinalIgnoreCase) 
                        || this.fontEntries[font].Name.Equals("Symbol", StringComparison.OrdinalIgnoreCase)) {
                font = this.fallbackFontCode;
            } else {
                if (this.fontEntries[font].Value.IsEmpty()) {
                    this.AssignFont(this.tokenReader.FontIndex());
                }
                
                this.OpenedElement().WriteValue(0, (Opcode)22, 
                            this.fontEntries[this.tokenReader.FontIndex()].Value);
            }
            
            this.listLevel = font;
            
            if (this.tokenReader.GetRank() != this.fallbackFontIndex) {
                this.OpenedElement().WriteValue(0, (Opcode)21, 
                            new Operand((RtfValueType)1, (int)this.tokenReader.GetRank()));
            }
            
            this.listId = this.tokenReader.GetRank();
            
            if (this.tokenReader.ForeColor() != 0) {
                this.OpenedElement().WriteValue(0, (Opcode)20, 
                            new Operand(new PackedColor((uint)this.tokenReader.ForeColor())));
            }
            
            this.colorIndex = this.tokenReader.ForeColor();
            
            if (this.tokenReader.Indent() != 0xFFFFFF) {
                this.OpenedElement().WriteValue(0, (Opcode)25, 
                            new Operand(new PackedColor((uint)this.tokenReader.Indent())));
            }
            
            this.pendingColor = this.tokenReader.Indent();
        }
        
        // GetPort and GetIndex are written whenever they are non-zero, whatever the current
        // element is.
        if (this.tokenReader.GetPort() != 0) {
            this.OpenedElement().WriteValue(0, (Opcode)30, 
                        new Operand((RtfValueType)1, (int)this.tokenReader.GetPort()));
        }
        
        if (this.tokenReader.GetIndex() != 0) {
            this.OpenedElement().WriteValue(0, (Opcode)31, 
                        new Operand((RtfValueType)1, (int)this.tokenReader.GetIndex()));
        }
        
        if (this.CurrentElement().Key() != ElementKind.m) {
            // Top and left are written with opcodes 32 and 33 here, where ProcessTokens uses 28
            // and 29 for the same reader values.
            if (this.tokenReader.FieldTop() != 0) {
                this.OpenedElement().WriteValue(0, (Opcode)32, 
                            new Operand((RtfValueType)1, (int)this.tokenReader.FieldTop()));
            }
            
            if (this.tokenReader.FieldLeft() != 0) {
                this.OpenedElement().WriteValue(0, (Opcode)33, 
                            new Operand((RtfValueType)1, (int)this.tokenReader.FieldLeft()));
            }
            
            if (this.tokenReader.GetDelay() != 0) {
                this.OpenedElement().WriteValue(0, (Opcode)24, 
                            new Operand((RtfValueType)1, (int)this.tokenReader.GetDelay()));
            }
            
            if ((byte)this.tokenReader.GetKind() != 0 && (byte)this.tokenReader.GetKind() < 4) {
                this.OpenedElement().WriteValue(0, (Opcode)23, 
                            new Operand((Enum)(RtfStateKind)this.tokenReader.GetKind()));
            }
            
            if (this.tokenReader.FieldVisible()) {
                this.OpenedElement().WriteValue(0, (Opcode)11, new Operand(this.tokenReader.FieldVisible()));
            }
        }
        
        // Re-enables the reader and clears autoFlush, so the next HandleControl does not flush
        // again until autoFlush is set.
        this.tokenReader.SetEnabled(true);
        this.autoFlush = false;
    }
    
    private void HandleContent(Charset kind)
    {
        // Only Charset.c breaks out of the switch into the picture code; every other case returns
        // after its call.
        switch (kind) {
                case Charset.a: 
                    this.CloseParagraph();
                    return;
                case Charset.b: 
                    this.ResetOutput(this.documentContext.GetDecoder());
                    return;
                case Charset.c: 
                    this.FlushPending();
                    break;
                case Charset.d: 
                    this.RunSession();
                    return;
                case Charset.e: 
                    this.ProcessKeyword(this.documentContext.GetDecoder());
                    return;
                case Charset.h: 
                    this.EmitElement(this.documentContext.GetDecoder());
                    return;
                default: 
                    return;
        }
        
        // Picture sizing applies only when the opened element is a j.
        if (this.OpenedElement().Key() != ElementKind.j) {
            return;
        }
        
        // pictureHeight is derived from naturalWidth and pictureWidth from colStart. A
        // non-positive result for either one skips the picture entirely.
        int pictureHeight = new Operand((RtfValueType)1, this.naturalWidth).ToPixels();
        int pictureWidth = new Operand((RtfValueType)1, this.colStart).ToPixels();
        
        if (pictureHeight <= 0 || pictureWidth <= 0) {
            return;
        }
        
        RtfPictureDataEvent picture = 
         new RtfPictureDataEvent(null, pictureHeight, pictureWidth);
        
        picture.PictureScaleX = this.heightScale;
        picture.PictureScaleY = this.height;
        
        // The decoder may change the scales, sizes and Url on the event, and may clear
        // OutputPicture to suppress any output.
        this.documentContext.GetDecoder().EmitPicture(
         new RtfPictureDataEventHandler(this.OnRtfPictureData), picture);
        
        if (!picture.OutputPicture) {
            return;
        }
        
        // New values are stored and written only if at least one of the four differs from what was
        // passed in.
        if (picture.PictureScaleY != this.height 
                    || picture.PictureScaleX != this.heightScale 
                    || picture.PictureHeight != pictureHeight 
                    || picture.PictureWidth != pictureWidth) {
            this.height = picture.PictureScaleY;
            this.heightScale = picture.PictureScaleX;
            this.naturalWidth = picture.PictureHeight;
            this.colStart = picture.PictureWidth;
            
            if (this.colStart > 0) {
                // A scale of 100 or one that is zero or less leaves the size unscaled. Otherwise
                // the size is rounded half up; for example, 201 at a scale of 150 gives 301.5 +
                // 0.5, truncated to 302.
                if (this.heightScale == 100 || this.heightScale <= 0) {
                    this.colIndex = this.colStart;
                } else {
                    this.colIndex = (int) (this.colStart * this.heightScale / 100.0 + 0.5);
                }
                
                this.OpenedElement().WriteValue(0, (Opcode)36, 
                            new Operand((RtfValueType)1, this.colIndex));
            }
            
            if (this.naturalWidth > 0) {
                if (this.height == 100 || this.height <= 0) {
                    this.displayWidth = this.naturalWidth;
                } else {
                    this.displayWidth = (int) (this.naturalWidth * this.height / 100.0 + 0.5);
                }
                
                this.OpenedElement().WriteValue(0, (Opcode)37, 
                            new Operand((RtfValueType)1, this.displayWidth));
            }
        }
        
        // The Url is written whenever OutputPicture is true, even when the sizes were unchanged.
        if (!string.IsNullOrEmpty(picture.Url)) {
            this.OpenedElement().WriteString(0, (Opcode)49, picture.Url);
        }
    }
    
    private void CloseParagraph()
    {
        // While MarkedLevel is non-zero, the call only raises Level and does not end the
        // paragraph.
        if (this.tokenReader.MarkedLevel != 0) {
            this.tokenReader.Level += 1;
            return;
        }
        
        // Ends the paragraph: the reader's counts advance, endPending is raised and ignoreBreaks
        // is cleared.
        this.tokenReader.IncrementCounts();
        
        this.endPending = true;
        this.ignoreBreaks = false;
    }
    
    private void ResetOutput(RtfDecoder decoder) {}
}
