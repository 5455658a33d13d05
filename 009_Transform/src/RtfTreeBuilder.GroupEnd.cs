/*
 * Finishes RTF groups and closes table, field and document structure for a builder that turns RTF
 * tokens into an element tree. ProcessTokens2 runs when a group ends: it finishes the group's
 * destination (picture size, bookmark link, font name, field link or image), then pops the reader
 * state. CloseOpenGroup and FlushGroup unwind links, spans, fields, cells and rows around table
 * boundaries, and both set autoFlush back to true. PushStateNode recycles ActiveObject instances
 * through the linked stateStack, and UpdateCurrentCell records each opened cell body in cellGrid.
 */
using System;
using System.Drawing;

internal partial class RtfTreeBuilder : FormatTreeBuilder, IDisposable
{
	private void ProcessTokens2()
	{
		// These hold paragraph formatting read before PopState, so it can be put back after the
		// pop; the defaults are never used unless a ParagraphGroup is popped.
		short savedSpacing = -1;
		byte savedFlags = 0;
		Alignment savedAlignment = Alignment.None;
		int savedIndent = 0;
		short savedLeading = 0;
		short savedFontIndex = 0;
		ByteKind kind = tokenReader.CurrentKind();
		if ((byte)kind > 18)
		{
			if (kind == ByteKind.Picture)
			{
				// The destination work below runs only when CurrentValue() reports a kind other
				// than the group's own.
				if (tokenReader.CurrentValue() != ByteKind.Picture)
				{
					// inPicture is set when a field instruction has already opened the image, so a
					// second Image is not opened here.
					if (!inPicture)
					{
						if (autoFlush)
						{
							FlushPendingState();
						}
						OpenElement(ElementKind.Image, true);
						OpenedElement().WriteString(RtfCommandKind.None, Opcode.ImageSource, "rtfimage://");
						isDirty = false;
					}
					if (OpenedElement().Key() == ElementKind.Image)
					{
						if (colStart > 0)
						{
							// A percentage of 100 or less than 1 leaves the size unscaled;
							// otherwise it is scaled and rounded, e.g. colStart 1440 at 50 gives
							// 720.5 + 0.5, truncated to 721.
							if (heightScale == 100 || heightScale <= 0)
							{
								colIndex = colStart;
							}
							else
							{
								colIndex = (int)(colStart * heightScale / 100d + 0.5);
							}
							OpenedElement().WriteValue(RtfCommandKind.None, Opcode.Width, new Operand(RtfValueType.Twips, colIndex));
						}
						if (naturalWidth > 0)
						{
							if (height == 100 || height <= 0)
							{
								displayWidth = naturalWidth;
							}
							else
							{
								displayWidth = (int)(naturalWidth * height / 100d + 0.5);
							}
							OpenedElement().WriteValue(RtfCommandKind.None, Opcode.Height, new Operand(RtfValueType.Twips, displayWidth));
						}
					}
				}
			}
			else if (kind == ByteKind.Bookmark)
			{
				if (tokenReader.CurrentValue() != ByteKind.Bookmark)
				{
					// The collected bookmark text is trimmed; if any remains it becomes an empty
					// Link element that is opened and closed at once. The buffer is cleared either
					// way.
					CharSegment text = headerStyle.AsSegment;
					text.TrimEnd();
					if (text.Length() != 0)
					{
						OpenElement(ElementKind.Link, false);
						OpenedElement().WriteSlice(RtfCommandKind.None, Opcode.LinkHref, text);
						CloseElement();
						isDirty = false;
					}
					headerStyle.Clear();
				}
			}
		}
		else
		{
			switch (kind)
			{
				case ByteKind.FontTable:
					if (tokenReader.CurrentValue() != ByteKind.FontTable)
					{
						// The text collected for the font entry becomes its name, but only when a
						// font index was read.
						if (tokenReader.FontIndex() >= 0)
						{
							fontEntries[tokenReader.FontIndex()].Name = ByteUtil.ToText(headerStyle);
							headerStyle.Clear();
						}
					}
					else if (tokenReader.FontIndex() >= 0)
					{
						tokenReader.SetLength(tokenReader.FontIndex());
					}
					break;
				case ByteKind.Stylesheet:
					if (tokenReader.CurrentValue() != ByteKind.Stylesheet && tokenReader.CurrentLength() >= 0)
					{
						auxBuffer.Clear();
					}
					break;
				case ByteKind.Info:
					if (tokenReader.CurrentValue() != ByteKind.Info && tokenReader.CurrentLength() >= 0)
					{
						auxBuffer.Clear();
					}
					break;
				case ByteKind.Field:
					if (tokenReader.CurrentValue() != ByteKind.Field)
					{
						// Ending the field ends any image the instruction opened and closes a link
						// still open from it.
						inPicture = false;
						if (CurrentElement().Key() == ElementKind.Link)
						{
							CloseElement();
						}
					}
					break;
				case ByteKind.FieldResult:
					break;
				case ByteKind.FieldInstruction:
					// The instruction is parsed as a link first, then as an image. headerStyle is
					// cleared even if neither parse succeeds.
					if (tokenReader.CurrentValue() == ByteKind.Field)
					{
						bool hasSwitch;
						CharSegment target;
						if (ByteUtil.TryParseLink(ref headerStyle, out hasSwitch, out target))
						{
							if (autoFlush)
							{
								FlushPendingState();
							}
							else if (CurrentElement().Key() == ElementKind.Link)
							{
								CloseElement();
							}
							target.TrimEnd();
							OpenElement(ElementKind.Link, false);
							OpenedElement().WriteSlice(RtfCommandKind.None, Opcode.LinkTarget, target);
							isDirty = false;
						}
						else if (ByteUtil.TryParseImage(ref headerStyle, out target))
						{
							if (autoFlush)
							{
								FlushPendingState();
							}
							target.TrimEnd();
							OpenElement(ElementKind.Image, true);
							OpenedElement().WriteSlice(RtfCommandKind.None, Opcode.ImageSource, target);
							isDirty = false;
							inPicture = true;
						}
						headerStyle.Clear();
					}
					break;
				case ByteKind.ParagraphGroup:
				case ByteKind.CharacterGroup:
					// Both group kinds save their values, but only a popped ParagraphGroup
					// restores them.
					savedSpacing = tokenReader.Spacing();
					savedFlags = tokenReader.Flags();
					savedAlignment = tokenReader.FieldAlignment();
					savedIndent = tokenReader.Indent();
					savedLeading = tokenReader.Leading();
					savedFontIndex = tokenReader.FontIndex();
					break;
			}
		}
		ByteKind popped = tokenReader.CurrentKind();
		tokenReader.PopState();
		// The values are restored only when the pop leaves a group that is not a ParagraphGroup,
		// so the formatting survives past the end of the paragraph group.
		if (popped == ByteKind.ParagraphGroup && tokenReader.CurrentKind() != ByteKind.ParagraphGroup)
		{
			tokenReader.SetSpacing(savedSpacing);
			tokenReader.SetFlags(savedFlags);
			tokenReader.SetAlignment(savedAlignment);
			tokenReader.SetIndent(savedIndent);
			tokenReader.SetLeading(savedLeading);
			tokenReader.SetFontIndex(savedFontIndex);
		}
	}

	private void CloseOpenGroup(bool keepOuter)
	{
		// After the last \cell of a row only the row is open; flushing there would open one more
		// (empty) cell, so the row end does not flush.
		if (autoFlush && CurrentElement().Key() != ElementKind.Row)
		{
			FlushPendingState();
		}
		// With keepOuter, depth 1 counts as already unwound. At or below the limit, nothing is
		// closed but the current element, and only when keepOuter is false.
		int limit = keepOuter ? 1 : 0;
		if (currentRow <= limit)
		{
			if (!keepOuter)
			{
				CloseElements(1);
				isDirty = false;
			}
			return;
		}
		// At the outermost level, or when keepOuter is set, any open field is closed, or else a
		// trailing link and then a span. Deeper levels only reset the table depth to 1.
		if (keepOuter || 1 == currentRow)
		{
			if (-1 == currentField.Count)
			{
				if (CurrentElement().Key() == ElementKind.Link)
				{
					CloseElement();
				}
				if (CurrentElement().Key() == ElementKind.Span)
				{
					CloseElement();
				}
			}
			else
			{
				CloseField();
			}
		}
		else
		{
			SetTableDepth(1);
		}
		if (CurrentElement().Key() == ElementKind.Table)
		{
			EndFieldGroup();
		}
		// A row with no cell yet gets one, so every row has at least one cell; a cell still open
		// is closed before its row.
		if (CurrentElement().Key() == ElementKind.Row && CurrentElement().Span().FirstChild().IsNull())
		{
			UpdateCurrentCell();
		}
		if (CurrentElement().Key() == ElementKind.Cell)
		{
			CloseCell();
		}
		CloseRow(keepOuter);
		autoFlush = true;
	}

	private void FinishDocument()
	{
		if (autoFlush)
		{
			FlushPendingState();
		}
		if (CurrentElement().Key() == ElementKind.Link)
		{
			CloseElement();
		}
		if (CurrentElement().Key() == ElementKind.Span)
		{
			CloseElement();
		}
		if (CurrentElement().Key() == ElementKind.ListItem)
		{
			CloseElement();
		}
		autoFlush = true;
	}

	private void FlushGroup(bool keepOuter)
	{
		if (autoFlush)
		{
			// The flush is skipped only when lastScale equals currentRow, the current element is a
			// Row, and the row's parent is not visible.
			if (lastScale != currentRow || CurrentElement().Key() != ElementKind.Row || CurrentElement().Span().Parent().IsVisible())
			{
				FlushPendingState();
			}
		}
		int limit = keepOuter ? 1 : 0;
		// At or below the limit, the document is finished instead of a table row.
		if (currentRow <= limit)
		{
			FinishDocument();
			return;
		}
		if (keepOuter || 1 == currentRow)
		{
			if (-1 == currentField.Count)
			{
				if (CurrentElement().Key() == ElementKind.Link)
				{
					CloseElement();
				}
				if (CurrentElement().Key() == ElementKind.Span)
				{
					CloseElement();
				}
			}
			else
			{
				CloseField();
			}
		}
		else
		{
			SetTableDepth(1);
		}
		if (CurrentElement().Key() == ElementKind.Table)
		{
			EndFieldGroup();
			UpdateCurrentCell();
		}
		if (CurrentElement().Key() == ElementKind.CellBody)
		{
			CloseCell();
		}
		// Unlike CloseOpenGroup, this ends with Commit(false) instead of closing the row.
		Commit(false);
		autoFlush = true;
	}

	public override bool HasPendingOutput()
	{
		// Calling this advances processing by one step before it reports whether a table is active
		// and processing is not yet done.
		this.ProcessNext();
		return this.inTable && !this.IsDone();
	}

	private bool TryCloseImage()
	{
		// Pending images disable the base builder, and true tells the caller that this happened.
		if (this.imageRegistry.HasPending())
		{
			base.SetEnabled(false);
			return true;
		}
		return false;
	}

	private void PushStateNode()
	{
		// Shape groups use pendingQueue and all other groups use activeState. The current object
		// of that slot is pushed onto stateStack and then popped, so an existing object is reset
		// and reused.
		if (this.tokenReader.CurrentKind() == ByteKind.Shape)
		{
			if (this.pendingQueue != null)
			{
				this.pendingQueue.parent = this.stateStack;
				this.stateStack = this.pendingQueue;
			}
		}
		else if (this.activeState != null)
		{
			this.activeState.parent = this.stateStack;
			this.stateStack = this.activeState;
		}
		// A new ActiveObject is created only when no current object exists and stateStack is
		// empty.
		if (this.stateStack == null)
		{
			this.newState = new RtfTreeBuilder.ActiveObject();
		}
		else
		{
			this.newState = this.stateStack;
			this.stateStack = this.newState.parent;
			this.newState.parent = null;
			this.newState.Reset();
		}
		if (this.tokenReader.CurrentKind() == ByteKind.Shape)
		{
			this.pendingQueue = this.newState;
		}
		else
		{
			this.activeState = this.newState;
		}
	}

	private static Alignment MapCellAlignment(int value)
	{
		// The values 0 to 4 map to fixed alignments; any other value gives Default.
		switch (value)
		{
			case 0:
				return Alignment.Start;
			case 1:
				return Alignment.Distribute;
			case 2:
				return Alignment.Center;
			case 3:
				return Alignment.End;
			case 4:
				return Alignment.Justify;
			default:
				return Alignment.Default;
		}
	}

	private void UpdateCurrentCell()
	{
		// This requires currentRow to be at least 1, since the row's entry in cellGrid is
		// currentRow - 1. It counts the row's cells in Depth and keeps the newest CellBody in
		// Tertiary.
		this.cellGrid[this.currentRow - 1].Depth++;
		this.cellGrid[this.currentRow - 1].Tertiary = this.OpenElement(ElementKind.CellBody, false);
	}
}
