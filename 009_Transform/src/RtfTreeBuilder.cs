/*
 * Turns the reader's per-record table depth and field settings into a tree of table, row, cell,
 * list and paragraph elements, and records a column grid for each nesting level of tables. The
 * constructor registers with the sink, sets up a default font and two nine-item level blocks,
 * begins the document and writes the first font name and size. UpdateLayout first moves the table
 * nesting to the requested depth, then closes the open field if any of its settings changed.
 * Closing happens innermost first: run, paragraph, list, then cell, row and table. CloseRow builds
 * or extends the column grid from row geometry, and CloseTable writes that grid out.
 */
using System;
using System.IO;
using Valrozo.Documents.Transform;

internal partial class RtfTreeBuilder : FormatTreeBuilder, IDisposable
{
	private Operation output;
	private int paragraphIndex;
	private int[] runLengths;
	private int fontIndex;
	private int pendingColor;
	private int colorIndex;
	private short listLevel;
	private short listId;
	/// <summary>
	/// Settings of the field that is open now; Count of -1 means no field is open, and UpdateLayout
	/// compares this snapshot with the reader's current values.
	/// </summary>
	private CursorState currentField;
	/// <summary>
	/// Table nesting depth, where 0 means outside any table; cellGrid[currentRow - 1] is the entry
	/// for the innermost open table, so code that indexes it needs currentRow of at least 1.
	/// </summary>
	private int currentRow;
	private bool isDirty;
	private short fallbackFontCode;
	private short fallbackFontIndex;
	private bool inTable;
	private static string[] fontFamilyNames;
	private ActiveObject stateStack;
	private bool endPending;
	private FontEntry[] fontEntries;
	private short fontCount;
	private bool ignoreBreaks;
	private bool inPicture;
	private OutputSinkBase connection;
	protected short[] cellBorders;
	protected short Priority;
	protected short cellPadding;
	protected short markerCode;
	protected Block[] levelTable;
	protected short cellWidth;
	private ActiveObject newState;
	private ActiveObject pendingQueue;
	private ActiveObject activeState;
	private FormatTreeWalker imageRegistry;
	private DocumentContext documentContext;
	private int naturalWidth;
	private int colStart;
	private int displayWidth;
	private int colIndex;
	private int heightScale;
	private int height;
	private int lastScale;
	private Buffer2 headerStyle;
	private Buffer2 auxBuffer;
	private CounterState tokenReader;
	private CellInfo[] cellGrid;
	private bool hasStarted;
	private static readonly short defaultCode;
	private bool autoFlush = true;

	//----------------------------------------------------------
	private void OnRtfPictureData(object sender, RtfPictureDataEvent e)
	{
		if (PictureData != null)
			PictureData(this, e);
	}
	//----------------------------------------------------------
	public event RtfPictureDataEventHandler PictureData;
	//----------------------------------------------------------
	static RtfTreeBuilder()
	{
		defaultCode = 240;
		// Eight slots, of which only 1 to 5 are filled, so a lookup at 0, 6 or 7 yields null.
		string[] names = new string[8];
		names[1] = "serif";
		names[2] = "sans-serif";
		names[3] = "monospace";
		names[4] = "cursive";
		names[5] = "fantasy";
		fontFamilyNames = names;
	}
	//----------------------------------------------------------
	public RtfTreeBuilder(DocumentContext context, FormatTreeWalker sink, OutputSinkBase encodeWriter,
		bool started, Stream stream, bool compress, int version)
	{
		hasStarted = started;
		documentContext = context;
		connection = encodeWriter;
		imageRegistry = sink;

		imageRegistry.Register(CreateHandle(), SinkOptions.b, (string)null);

		tokenReader = new CounterState();
		tokenReader.Initialize();

		runLengths = new int[64];

		fontEntries = new FontEntry[32];
		levelTable = new Block[128];
		cellBorders = new short[128];
		// Entry 0 is the default font, which makes fontCount start at 1, and AssignFont(0) selects
		// it.
		fontEntries[fontCount++] = new FontEntry("Times New Roman");

		AssignFont((short)0);

		// Level 0 holds nine items as three repeats of Empty, DefaultWidth, DefaultGap, each with
		// weight 1; Kind records the item count, and cellWidth counts the filled levels.
		levelTable[0].Items = new BlockItem[9];
		levelTable[0].Items[0].Owner = Alignment.Empty;
		levelTable[0].Items[0].Weight = 1;
		levelTable[0].Items[1].Owner = Alignment.DefaultWidth;
		levelTable[0].Items[1].Weight = 1;
		levelTable[0].Items[2].Owner = Alignment.DefaultGap;
		levelTable[0].Items[2].Weight = 1;
		levelTable[0].Items[3].Owner = Alignment.Empty;
		levelTable[0].Items[3].Weight = 1;
		levelTable[0].Items[4].Owner = Alignment.DefaultWidth;
		levelTable[0].Items[4].Weight = 1;
		levelTable[0].Items[5].Owner = Alignment.DefaultGap;
		levelTable[0].Items[5].Weight = 1;
		levelTable[0].Items[6].Owner = Alignment.Empty;
		levelTable[0].Items[6].Weight = 1;
		levelTable[0].Items[7].Owner = Alignment.DefaultWidth;
		levelTable[0].Items[7].Weight = 1;
		levelTable[0].Items[8].Owner = Alignment.DefaultGap;
		levelTable[0].Items[8].Weight = 1;
		levelTable[0].Kind = 9;

		cellWidth++;

		// Level 1 holds nine Content items; after it cellWidth is 2.
		levelTable[1].Items = new BlockItem[9];

		levelTable[1].Items[0].Owner = Alignment.Content;
		levelTable[1].Items[0].Weight = 1;
		levelTable[1].Items[1].Owner = Alignment.Content;
		levelTable[1].Items[1].Weight = 1;
		levelTable[1].Items[2].Owner = Alignment.Content;
		levelTable[1].Items[2].Weight = 1;
		levelTable[1].Items[3].Owner = Alignment.Content;
		levelTable[1].Items[3].Weight = 1;
		levelTable[1].Items[4].Owner = Alignment.Content;
		levelTable[1].Items[4].Weight = 1;
		levelTable[1].Items[5].Owner = Alignment.Content;
		levelTable[1].Items[5].Weight = 1;
		levelTable[1].Items[6].Owner = Alignment.Content;
		levelTable[1].Items[6].Weight = 1;
		levelTable[1].Items[7].Owner = Alignment.Content;
		levelTable[1].Items[7].Weight = 1;
		levelTable[1].Items[8].Owner = Alignment.Content;
		levelTable[1].Items[8].Weight = 1;
		levelTable[1].Kind = 9;

		cellWidth++;

		cellBorders[0] = 0;
		Priority++;

		// The record is reset before BeginDocument, so the font index and size written below come
		// from a fresh record.
		tokenReader.ResetCurrentRecord();
		BeginDocument();

		ChannelHandle channel = RunProperties();
		channel.WriteString(RtfCommandKind.Set, Opcode.FontName, fontEntries[(int)tokenReader.FontIndex()].Name);
		RunProperties().WriteValue(RtfCommandKind.Set, Opcode.FontSize,
			new Operand(RtfValueType.Integer, (int)tokenReader.FontSize()));

		// Marks no field as open, so the first UpdateLayout sees a mismatch for any field count
		// the reader reports.
		currentField.Count = -1;
		isDirty = true;
		if (connection != null)
			connection.Reset();
	}
	//----------------------------------------------------------
	private void UpdateLayout()
	{
		// lastScale holds the requested table depth; SetTableDepth also closes any open field,
		// which is why it runs before the field comparison.
		if (lastScale != currentRow)
			SetTableDepth(lastScale);

		// A change in any one of the seven settings closes the whole field, including its list and
		// list item.
		if (tokenReader.FieldCount() != currentField.Count
			|| tokenReader.FieldKind() != currentField.Kind
			|| tokenReader.FieldAlignment() != currentField.Alignment
			|| tokenReader.FieldTop() != currentField.Top
			|| tokenReader.FieldLeft() != currentField.Left
			|| tokenReader.FieldWidth() != currentField.Width
			|| tokenReader.FieldVisible() != currentField.IsVisible)
			CloseField();

		if (tokenReader.FieldCount() != -1)
			ProcessTokens();
	}
	//----------------------------------------------------------
	private void SetTableDepth(int depth)
	{
		// Text and field elements are closed first, so the element on top is a cell, row or table
		// when the table handling below checks it.
		if (currentField.Count != -1)
			CloseField();

		if (CurrentElement().Key() == ElementKind.Run)
			CloseElement();
		if (CurrentElement().Key() == ElementKind.Paragraph)
			CloseElement();

		// Going shallower or staying at the same depth closes at least one table, with any open
		// cell and row inside it, then keeps closing until currentRow comes down to depth. Going
		// deeper opens groups until currentRow reaches depth.
		if (currentRow >= depth)
		{
			do
			{
				if (CurrentElement().Key() == ElementKind.Cell)
					CloseCell();
				if (CurrentElement().Key() == ElementKind.Row)
					CloseRow(true);
				CloseTable();
			} while (currentRow > depth);
			return;
		}

		// On the deepening path, an open table or row gets its group ended or its cell updated
		// before nested groups are pushed; the loop body runs at least once.
		if (CurrentElement().Key() == ElementKind.Table)
			EndFieldGroup();
		if (CurrentElement().Key() == ElementKind.Row)
			UpdateCurrentCell();

		do
		{
			PushGroup();
			EndFieldGroup();
			UpdateCurrentCell();
		} while (currentRow < depth);

		// Cleared only when going deeper; the early return above leaves isDirty unchanged.
		isDirty = false;
	}
	//----------------------------------------------------------
	public void Finish()
	{
		// autoFlush starts true, so pending state is flushed unless the flag was cleared.
		if (autoFlush)
			FlushPendingState();
		Flush(1);
	}
	//----------------------------------------------------------
	private void CloseCell()
	{
		CloseElement();
		// Clearing Tertiary records that this nesting level has no open cell.
		cellGrid[currentRow - 1].Tertiary = ChannelHandle.Empty;
	}
	//----------------------------------------------------------
	private void CloseField()
	{
		// Each kind is checked once, in order from innermost to outermost, so at most one element
		// of each kind is closed.
		if (CurrentElement().Key() == ElementKind.Run)
			CloseElement();
		if (CurrentElement().Key() == ElementKind.Paragraph)
			CloseElement();
		if (CurrentElement().Key() == ElementKind.ListItem)
			CloseElement();
		if (CurrentElement().Key() == ElementKind.List)
			CloseElement();
		currentField.Count = -1;
	}
	//----------------------------------------------------------
	private void CloseRow(bool keepTable)
	{
		ActiveObject state;
		// A nested row takes pendingQueue and clears it, so that state is used only once; a
		// top-level row reads activeState, which stays in place.
		if (currentRow != 1)
		{
			state = pendingQueue;
			pendingQueue = null;
		}
		else
		{
			state = activeState;
		}

		int level = currentRow - 1;
		bool closeTable = false;

		if (state != null)
		{
			// The row's state can request that the table close as well, but only when the caller
			// passes keepTable as false.
			closeTable = state.isHidden;
			FormatNode table = cellGrid[level].Primary.Span();
			FormatNode row = cellGrid[level].Secondary.Span();

			if (state.limit != 0)
				row.SetAttribute(Opcode.Height, new Operand(RtfValueType.Integer, (int)state.limit));

			// IsEmpty is true only for the first row closed in a table, so that row defines the
			// grid; a later row is fitted to the grid only when its left offset and total width
			// match, and otherwise its cells get no grid processing.
			if (cellGrid[level].IsEmpty)
			{
				if (state.anchor != 0)
					table.SetAttribute(Opcode.Indent, new Operand(RtfValueType.Integer, (int)state.anchor));
				// Example: anchor 100 and depth 5100 give an indent of 100 and a width of 5000.
				table.SetAttribute(Opcode.Width, new Operand(RtfValueType.Integer, state.depth - state.anchor));

				// Makes room for at least as many columns as the row has entries and one more than
				// Depth.
				short columns = Math.Max(state.index, (short)(cellGrid[level].Depth + 1));
				cellGrid[level].IsLocked = state.isDirty;
				cellGrid[level].Offset = state.anchor;
				cellGrid[level].Length = (short)(state.depth - state.anchor);
				if (state.mode == 2)
					cellGrid[level].Limit = state.count;
				cellGrid[level].Mask = state.maxValue;
				cellGrid[level].ObjectValues = state.colorSlots;
				cellGrid[level].ByteValues = state.byteSlots;
				cellGrid[level].IntValues = state.intSlots;
				cellGrid[level].EnsureChildren(columns);

				FormatNode cell = row.FirstChild();
				int column = 0;
				int lastEdge = cellGrid[level].Offset;
				int index = 0;

				while (index < state.index && !cell.IsNull())
				{
					FormatNode next = cell.NextSibling();
					cellGrid[level].Children[column].Index = state.entries[index].widthValue;
					// Each column's width is its right edge minus the edge before it; edges 2000
					// and 5000 with Offset 0 give widths 2000 and 3000, which CloseTable writes as
					// grid column widths.
					cellGrid[level].Children[column].Flags = (short)(state.entries[index].widthValue - lastEdge);
					if (state.entries[index].kind == 2)
						cellGrid[level].Children[column].Level = state.entries[index].heightValue;

					// A marked entry after the first joins the cell to its left: the cell's
					// children move to the previous cell, the cell is removed and the previous
					// cell's column span grows by one. In this loop index and column always
					// advance together.
					if (index != 0 && state.entries[index].isMarked)
					{
						cellGrid[level].Children[column].Extent = cellGrid[level].Children[index - 1].Extent;
						FormatNode previous = cell.PreviousSibling();
						while (!cell.FirstChild().IsNull())
						{
							FormatNode child = cell.FirstChild();
							child.Remove();
							previous.Append(child);
						}
						cell.Remove();

						int span = 1;
						Operand spanValue = previous.GetAttribute(Opcode.ColumnSpan);
						if (!spanValue.IsEmpty())
							span = spanValue.ToInt32();
						previous.SetAttribute(Opcode.ColumnSpan, new Operand(ValueKind.Integer, span + 1));
						// A merged column has no cell, so no cell in a later row can merge
						// vertically into it.
						cellGrid[level].Children[column].Cell = FormatNode.None;
					}
					else
					{
						cellGrid[level].Children[column].Extent = state.entries[index].colorValue;
						cellGrid[level].Children[column].Cell = cell;
						// Shading is written for any color value other than 16777215.
						if (state.entries[index].colorValue != 16777215)
							cell.SetAttribute(Opcode.Shading,
								new Operand(new PackedColor((uint)state.entries[index].colorValue)));
					}

					lastEdge = state.entries[index].widthValue;
					column++;
					cell = next;
					index++;
				}

				// Count is the number of entries processed, which can be lower than the number of
				// columns reserved above.
				cellGrid[level].Count = (short)index;
			}
			else if (state.anchor == cellGrid[level].Offset &&
				state.depth - state.anchor == cellGrid[level].Length)
			{
				FormatNode cell = row.FirstChild();
				int column = 0;
				int index = 0;

				while (index < state.index && !cell.IsNull() && column < cellGrid[level].Count)
				{
					int last = column;
					// Moves past every grid column whose edge lies left of this cell's edge, so
					// the cell covers columns column..last. Covered columns lose their Cell so no
					// cell below can merge vertically into them.
					while (last < cellGrid[level].Count &&
						state.entries[index].widthValue > cellGrid[level].Children[last].Index)
					{
						last++;
						if (last < cellGrid[level].Count)
							cellGrid[level].Children[last].Cell = FormatNode.None;
					}

					// The cell's edge falls strictly inside grid column last, so that column is
					// split at the new edge. Every row already in the table then widens, by one,
					// the cell whose span covers that column. Example: edges 2000 and 5000 with a
					// new edge at 3500 split column 1.
					if (last < cellGrid[level].Count &&
						state.entries[index].widthValue < cellGrid[level].Children[last].Index)
					{
						cellGrid[level].InsertChild(last, state.entries[index].widthValue);

						FormatNode otherRow = table.FirstChild();
						while (FormatNode.AreDifferent(otherRow, table.End()))
						{
							FormatNode otherCell = otherRow.FirstChild();
							int offset = 0;
							while (!otherCell.IsNull())
							{
								int span = 1;
								Operand spanValue = otherCell.GetAttribute(Opcode.ColumnSpan);
								if (!spanValue.IsEmpty())
									span = spanValue.ToInt32();
								// offset + span > last finds the cell whose span reaches column
								// last.
								if (offset + span > last)
								{
									otherCell.SetAttribute(Opcode.ColumnSpan, new Operand(ValueKind.Integer, span + 1));
									break;
								}
								offset += span;
								otherCell = otherCell.NextSibling();
							}
							otherRow = otherRow.NextSibling();
						}
					}

					FormatNode nextCell = cell.NextSibling();

					if (index != 0 && state.entries[index].isMarked)
					{
						cellGrid[level].Children[column].Cell = FormatNode.None;
						FormatNode previous = cell.PreviousSibling();
						while (!cell.FirstChild().IsNull())
						{
							FormatNode child = cell.FirstChild();
							child.Remove();
							previous.Append(child);
						}
						cell.Remove();

						int span = 1;
						Operand spanValue = previous.GetAttribute(Opcode.ColumnSpan);
						if (!spanValue.IsEmpty())
							span = spanValue.ToInt32();
						// The merged cell covers last - column + 1 grid columns, and all of them
						// are added to the previous cell's span.
						previous.SetAttribute(Opcode.ColumnSpan,
							new Operand(ValueKind.Integer, span + (last - column + 1)));
					}
					else
					{
						if (last != column)
							cell.SetAttribute(Opcode.ColumnSpan, new Operand(ValueKind.Integer, last - column + 1));

						// A cell whose isVisible flag is false becomes the anchor for vertical
						// merges in its column; otherwise the cell is marked as merged, and the
						// anchor above, if any, gains one row of span.
						if (!state.entries[index].isVisible)
						{
							cellGrid[level].Children[column].Cell = cell;
							if (state.entries[index].colorValue != 16777215)
								cell.SetAttribute(Opcode.Shading,
									new Operand(new PackedColor((uint)state.entries[index].colorValue)));
						}
						else
						{
							FormatNode above = cellGrid[level].Children[column].Cell;
							if (!above.IsNull())
							{
								cell.SetAttribute(Opcode.VerticalMerge, new Operand(true));
								int rows = 1;
								Operand rowValue = above.GetAttribute(Opcode.RowSpan);
								if (!rowValue.IsEmpty())
									rows = rowValue.ToInt32();
								above.SetAttribute(Opcode.RowSpan, new Operand(ValueKind.Integer, rows + 1));
							}
						}
					}

					// Skips every grid column this cell covers, so the next entry starts after
					// them.
					column = last + 1;
					cell = nextCell;
					index++;
				}
			}
		}

		// After this the level has no open row, and IsEmpty false makes later rows take the path
		// that fits them to the grid.
		CloseElement();
		cellGrid[level].Secondary = ChannelHandle.Empty;
		cellGrid[level].IsEmpty = false;

		if (!keepTable && closeTable)
			CloseTable();
	}
	//----------------------------------------------------------
	private void CloseTable()
	{
		FormatNode table = cellGrid[currentRow - 1].Primary.Span();
		// The grid is placed as the table's first child, with one column element for each of the
		// level's Count columns.
		FormatNode grid = base.CreateElement(ElementKind.TableGrid);
		table.Prepend(grid);

		for (int i = 0; i < cellGrid[currentRow - 1].Count; i++)
		{
			FormatNode column = base.CreateElement(ElementKind.GridColumn);
			column.SetAttribute(Opcode.Width,
				new Operand(RtfValueType.Integer, (int)cellGrid[currentRow - 1].Children[i].Flags));
			grid.Append(column);
		}

		CloseElement();
		cellGrid[currentRow - 1].Primary = ChannelHandle.Empty;
		// The depth drops only after the table element is closed, so the code above still reads
		// this table's own level.
		currentRow--;
	}
}
