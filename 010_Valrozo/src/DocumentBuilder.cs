/*
 * Builds a document tree from parsed rich-text state, nesting tables by a depth counter. The
 * constructor fills the default font and paragraph tables, opens the document and writes the root
 * font family and size. RunMainLoop is the driver: it moves table nesting toward the parsed depth
 * through ProcessToken, closes block elements when the tokenizer state stops matching the cached
 * ParseState, then writes object properties. Table state lives in Groups, indexed by Depth - 1.
 * WriteTableRow fits each finished row into that level's columns, and WriteFontTable closes the
 * table and lowers Depth.
 */
using System;
using System.IO;
using Valrozo.Documents.Transform;

#region DocumentBuilder

internal partial class DocumentBuilder : BaseWriter, IDisposable
{
	public event RtfPictureDataEventHandler PictureData;

	/// <summary>
	/// Re-raises the event with this builder as sender, not the sender passed in; nothing happens
	/// when no handler is attached.
	/// </summary>
	private void OnPictureData(object sender, RtfPictureDataEvent pictureDataEvent)
	{
		if (PictureData != null)
		{
			PictureData(this, pictureDataEvent);
		}
	}

	/// <summary>
	/// Only indices 1 to 5 of the family list get names, so indices 0, 6 and 7 stay null.
	/// </summary>
	static DocumentBuilder()
	{
		DefaultFontSize = 240;
		string[] families = new string[8];
		families[1] = "serif";
		families[2] = "sans-serif";
		families[3] = "monospace";
		families[4] = "cursive";
		families[5] = "fantasy";
		FontFamilies = families;
	}

	/// <summary>
	/// The steps run in order: register output, initialize the tokenizer, allocate tables, then add
	/// index-0 defaults before the document opens. The root font family comes from FontTable at the
	/// tokenizer's priority and the font size from its weight. Both are read after Reset, so they
	/// hold the tokenizer's reset values.
	/// </summary>
	public DocumentBuilder(PageSource source, ConverterBase2 output, OutputSinkBase listener, bool compressed, Stream stream, bool option, int level)
	{
		Started = true;
		this.Compressed = compressed;
		this.Destination = source;
		this.Listener = listener;
		this.Output = output;
		this.Output.Register(this.OutputTarget(), Flags.Default, null);
		this.Tokenizer = default(ParseState2);
		this.Tokenizer.Initialize2();
		ColorTable = new int[64];
		FontTable = new TextToken[32];
		this.ParagraphStates = new ParagraphState[128];
		this.Lengths = new short[128];
		// Font index 0 always exists, so a root lookup at priority 0 finds an entry even before
		// any font table is parsed.
		FontTable[0] = new TextToken("Times New Roman");
		FontCount++;
		this.ResolveFontFamily(0);

		// Three groups of start, middle and end entries.
		this.ParagraphStates[0].Entries = new PackEntry[9];
		// Kinds cycle with i % 3, so i = 0, 3, 6 are Start, i = 1, 4, 7 are Middle and i = 2, 5, 8
		// are End.
		for (int i = 0; i < 9; i++)
		{
			switch (i % 3)
			{
				case 0:
					this.ParagraphStates[0].Entries[i].Kind = ArgKind.Start;
					break;
				case 1:
					this.ParagraphStates[0].Entries[i].Kind = ArgKind.Middle;
					break;
				default:
					this.ParagraphStates[0].Entries[i].Kind = ArgKind.End;
					break;
			}
			this.ParagraphStates[0].Entries[i].Weight = 1;
		}
		this.ParagraphStates[0].Count = 9;
		this.ColorCount++;

		// The second default paragraph state has nine entries of kind None, and ColorCount is
		// raised once for each default state.
		this.ParagraphStates[1].Entries = new PackEntry[9];
		for (int i = 0; i < 9; i++)
		{
			this.ParagraphStates[1].Entries[i].Kind = ArgKind.None;
			this.ParagraphStates[1].Entries[i].Weight = 1;
		}
		this.ParagraphStates[1].Count = 9;
		this.ColorCount++;

		this.Lengths[0] = 0;
		this.Counter++;
		this.Tokenizer.Reset();
		this.OpenDocument();
		SegmentCursor root = this.RootCursor();
		root.WriteValue(Channel.Primary, CharCode.FontFamily, FontTable[(int)this.Tokenizer.GetPriority()].Options);
		this.RootCursor().WriteValue(Channel.Primary, CharCode.FontSize, new LineBox(PictureTag.Width, (int)this.Tokenizer.GetWeight()));
		// A Rank of -1 marks that no cached block state is open, so ProcessToken and
		// ReadControlWord2 have nothing to close at first.
		ParseState.Rank = -1;
		Running = true;
		if (this.Listener != null)
		{
			this.Listener.HasTitle();
		}
	}

	/// <summary>
	/// Nesting is settled first, so table frames change before block elements are compared against
	/// the new tokenizer state.
	/// </summary>
	private void RunMainLoop()
	{
		if (LastCharacter != Depth)
		{
			this.ProcessToken(LastCharacter);
		}

		// A change in any one of these seven tokenizer properties closes any open run, paragraph,
		// list item and list.
		if (this.Tokenizer.GetRank() != ParseState.Rank
			|| this.Tokenizer.GetTag() != ParseState.Tag
			|| this.Tokenizer.GetSource() != ParseState.Source
			|| this.Tokenizer.GetHeight() != ParseState.Height
			|| this.Tokenizer.GetDepth() != ParseState.Depth
			|| this.Tokenizer.GetWidth() != ParseState.Width
			|| this.Tokenizer.IsByteFlag1() != ParseState.ByteFlag1)
		{
			this.ReadControlWord2();
		}

		if (this.Tokenizer.GetRank() != -1)
		{
			this.WriteObjectProperties();
		}
	}

	/// <summary>
	/// Run and paragraph are closed first, so the current element is a table-level node when depth
	/// changes.
	/// </summary>
	private void ProcessToken(int targetDepth)
	{
		if (ParseState.Rank != -1)
		{
			this.ReadControlWord2();
		}

		if (this.CurrentElement().Key() == Mode.Run)
		{
			this.CloseElement();
		}
		if (this.CurrentElement().Key() == Mode.Paragraph)
		{
			this.CloseElement();
		}

		// Going deeper closes any open table or row level, then loops until Depth is no longer
		// below targetDepth. Running is cleared only on this path.
		if (Depth < targetDepth)
		{
			if (this.CurrentElement().Key() == Mode.Table)
			{
				this.ValidateCurrentFrame();
			}
			if (this.CurrentElement().Key() == Mode.Row)
			{
				this.IncrementCellSpan();
			}
			do
			{
				this.PushFrame();
				this.ValidateCurrentFrame();
				this.IncrementCellSpan();
			}
			while (Depth < targetDepth);
			Running = false;
			return;
		}

		// Each pass closes an open cell and row, then ends one table through WriteFontTable, which
		// lowers Depth. From Depth 3 to target 1 that is two passes. The body runs at least once,
		// so callers need Depth to differ from targetDepth.
		do
		{
			if (this.CurrentElement().Key() == Mode.Cell)
			{
				this.CloseGroup();
			}
			if (this.CurrentElement().Key() == Mode.Row)
			{
				// Passing true stops WriteTableRow from also ending the table, because
				// WriteFontTable below does it.
				this.WriteTableRow(true);
			}
			this.WriteFontTable();
		}
		while (Depth > targetDepth);
	}

	public void Flush()
	{
		if (Started)
		{
			this.ReadControlWord();
		}
		this.Shutdown(1);
	}

	private void CloseGroup()
	{
		this.CloseElement();
		// Clears the cell cursor for the current level so the finished cell is not reused.
		this.Groups[Depth - 1].CellCursor = SegmentCursor.Empty;
	}

	private void ReadControlWord2()
	{
		// The checks are ordered innermost to outermost, and each one sees the element left by the
		// close before it. A run inside a paragraph inside a list item therefore closes all the
		// way out.
		if (this.CurrentElement().Key() == Mode.Run)
		{
			this.CloseElement();
		}
		if (this.CurrentElement().Key() == Mode.Paragraph)
		{
			this.CloseElement();
		}
		if (this.CurrentElement().Key() == Mode.ListItem)
		{
			this.CloseElement();
		}
		if (this.CurrentElement().Key() == Mode.List)
		{
			this.CloseElement();
		}
		ParseState.Rank = -1;
	}

	private void WriteTableRow(bool deferTableEnd)
	{
		GroupState row;
		// At depth 1 the row comes from ActiveRow. Deeper levels take PendingRow and clear it so
		// it is used once.
		if (Depth == 1)
		{
			row = this.ActiveRow;
		}
		else
		{
			row = this.PendingRow;
			this.PendingRow = null;
		}

		int level = Depth - 1;
		bool lastRow = false;

		if (row != null)
		{
			lastRow = row.IsLastRow;
			FontInfo table = this.Groups[level].TableCursor.Span();
			FontInfo rowNode = this.Groups[level].RowCursor.Span();

			if (row.Height != 0)
			{
				rowNode.SetAttribute(CharCode.Height, new LineBox(PictureTag.Width, (int)row.Height));
			}

			if (this.Groups[level].IsFirstRow)
			{
				// The first row defines the table's columns.
				if (row.Left != 0)
				{
					table.SetAttribute(CharCode.LeftOffset, new LineBox(PictureTag.Width, (int)row.Left));
				}
				table.SetAttribute(CharCode.Width, new LineBox(PictureTag.Width, row.Right - row.Left));
				// A column seen earlier widens the table. With 3 cells and LastColumn 4, the count
				// is 5.
				short columnCount = Math.Max(row.CellCount, (short)(this.Groups[level].LastColumn + 1));
				this.Groups[level].Alignment = row.Alignment;
				this.Groups[level].Left = row.Left;
				this.Groups[level].Width = (short)(row.Right - row.Left);
				if (row.WidthUnit == 2)
				{
					this.Groups[level].PreferredWidth = row.PreferredWidth;
				}
				this.Groups[level].PaddingLeft = row.PaddingLeft;
				this.Groups[level].PaddingTop = row.PaddingTop;
				this.Groups[level].PaddingRight = row.PaddingRight;
				this.Groups[level].PaddingBottom = row.PaddingBottom;
				this.Groups[level].EnsureColumns(columnCount);

				FontInfo cell = rowNode.FirstChild();
				// Column widths come from successive right boundaries. With Left 100 and
				// boundaries 400 and 900, the widths are 300 and 500.
				int previousBoundary = this.Groups[level].Left;
				int index = 0;
				for (; index < row.CellCount && !cell.IsNull(); index++)
				{
					FontInfo next = cell.NextSibling();
					this.Groups[level].Columns[index].RightBoundary = row.Cells[index].RightBoundary;
					this.Groups[level].Columns[index].Width = (short)(row.Cells[index].RightBoundary - previousBoundary);
					if (row.Cells[index].WidthUnit == 2)
					{
						this.Groups[level].Columns[index].PreferredWidth = row.Cells[index].PreferredWidth;
					}

					// A horizontally merged cell moves its children into the cell before it and is
					// removed. That cell's ColumnSpan then grows by one, starting from 1 when
					// unset.
					if (index != 0 && row.Cells[index].MergedHorizontally)
					{
						this.Groups[level].Columns[index].Shading = this.Groups[level].Columns[index - 1].Shading;
						FontInfo target = cell.PreviousSibling();
						while (!cell.FirstChild().IsNull())
						{
							FontInfo child = cell.FirstChild();
							child.Remove();
							target.AppendChild(child);
						}
						cell.Remove();
						int span = 1;
						LineBox spanValue = target.GetAttribute(CharCode.ColumnSpan);
						if (!spanValue.IsEmpty())
						{
							span = spanValue.ToInt();
						}
						target.SetAttribute(CharCode.ColumnSpan, new LineBox(ImageCodec.Truecolor, span + 1));
						this.Groups[level].Columns[index].Cell = FontInfo.Null;
					}
					else
					{
						this.Groups[level].Columns[index].Shading = row.Cells[index].Shading;
						this.Groups[level].Columns[index].Cell = cell;
						// Only shading other than 16777215 is written as a background colour.
						if (row.Cells[index].Shading != 16777215)
						{
							cell.SetAttribute(CharCode.BackgroundColor, new LineBox(new PackedColor((uint)row.Cells[index].Shading)));
						}
					}

					previousBoundary = row.Cells[index].RightBoundary;
					cell = next;
				}
				// ColumnCount is the number of cells actually paired with nodes, which can be less
				// than CellCount.
				this.Groups[level].ColumnCount = (short)index;
			}
			else if (row.Left == this.Groups[level].Left && row.Right - row.Left == this.Groups[level].Width)
			{
				// Later rows are fitted into the existing columns.
				FontInfo cell = rowNode.FirstChild();
				int column = 0;
				// Rows whose left edge or width differ from the first row's skip fitting and are
				// only closed below.
				for (int cellIndex = 0; cellIndex < row.CellCount && !cell.IsNull() && column < this.Groups[level].ColumnCount; cellIndex++)
				{
					int last = column;
					// The cell spans columns until its right boundary fits, and each column
					// skipped over loses its recorded cell. For boundaries 300, 600 and 900, a
					// cell ending at 600 from column 0 stops at last = 1, spanning 2.
					while (last < this.Groups[level].ColumnCount && row.Cells[cellIndex].RightBoundary > this.Groups[level].Columns[last].RightBoundary)
					{
						last++;
						if (last < this.Groups[level].ColumnCount)
						{
							this.Groups[level].Columns[last].Cell = FontInfo.Null;
						}
					}

					// A boundary inside a column splits that column. Each table child except the
					// last then widens the cell covering the split position by one, so earlier
					// rows keep their width.
					if (last < this.Groups[level].ColumnCount && row.Cells[cellIndex].RightBoundary < this.Groups[level].Columns[last].RightBoundary)
					{
						this.Groups[level].InsertColumn(last, row.Cells[cellIndex].RightBoundary);
						for (FontInfo other = table.FirstChild(); FontInfo.AreDistinct(other, table.LastChild()); other = other.NextSibling())
						{
							FontInfo otherCell = other.FirstChild();
							int position = 0;
							while (!otherCell.IsNull())
							{
								int span = 1;
								LineBox spanValue = otherCell.GetAttribute(CharCode.ColumnSpan);
								if (!spanValue.IsEmpty())
								{
									span = spanValue.ToInt();
								}
								if (position + span > last)
								{
									otherCell.SetAttribute(CharCode.ColumnSpan, new LineBox(ImageCodec.Truecolor, span + 1));
									break;
								}
								position += span;
								otherCell = otherCell.NextSibling();
							}
						}
					}

					FontInfo nextCell = cell.NextSibling();
					if (cellIndex != 0 && row.Cells[cellIndex].MergedHorizontally)
					{
						this.Groups[level].Columns[column].Cell = FontInfo.Null;
						FontInfo target = cell.PreviousSibling();
						while (!cell.FirstChild().IsNull())
						{
							FontInfo child = cell.FirstChild();
							child.Remove();
							target.AppendChild(child);
						}
						cell.Remove();
						int span = 1;
						LineBox spanValue = target.GetAttribute(CharCode.ColumnSpan);
						if (!spanValue.IsEmpty())
						{
							span = spanValue.ToInt();
						}
						// The previous cell's span grows by the number of columns this merged cell
						// covered.
						target.SetAttribute(CharCode.ColumnSpan, new LineBox(ImageCodec.Truecolor, span + (last - column + 1)));
					}
					else
					{
						if (last != column)
						{
							cell.SetAttribute(CharCode.ColumnSpan, new LineBox(ImageCodec.Truecolor, last - column + 1));
						}

						if (!row.Cells[cellIndex].MergedVertically)
						{
							this.Groups[level].Columns[column].Cell = cell;
							if (row.Cells[cellIndex].Shading != 16777215)
							{
								cell.SetAttribute(CharCode.BackgroundColor, new LineBox(new PackedColor((uint)row.Cells[cellIndex].Shading)));
							}
						}
						else
						{
							// A vertically merged cell is marked Merged and adds one to the
							// RowSpan of the cell recorded above. That record is left as is, so
							// later merged rows keep extending the same cell.
							FontInfo above = this.Groups[level].Columns[column].Cell;
							if (!above.IsNull())
							{
								cell.SetAttribute(CharCode.Merged, new LineBox(true));
								int rows = 1;
								LineBox rowSpanValue = above.GetAttribute(CharCode.RowSpan);
								if (!rowSpanValue.IsEmpty())
								{
									rows = rowSpanValue.ToInt();
								}
								above.SetAttribute(CharCode.RowSpan, new LineBox(ImageCodec.Truecolor, rows + 1));
							}
						}
					}

					column = last + 1;
					cell = nextCell;
				}
			}
		}

		// The row is closed and the first-row flag cleared even when no row state was found.
		this.CloseElement();
		this.Groups[level].RowCursor = SegmentCursor.Empty;
		this.Groups[level].IsFirstRow = false;

		// Unless deferred, the last row of a table also ends the table.
		if (!deferTableEnd && lastRow)
		{
			this.WriteFontTable();
		}
	}

	/// <summary>
	/// A column group with one sized column per recorded column goes in as the table's first child.
	/// Then the table element closes, its cursor is cleared and Depth drops by one, so Depth must
	/// be at least 1.
	/// </summary>
	private void WriteFontTable()
	{
		FontInfo table = this.Groups[Depth - 1].TableCursor.Span();
		FontInfo columns = this.CreateElement(Mode.ColumnGroup);
		table.InsertFirst(columns);
		for (int i = 0; i < this.Groups[Depth - 1].ColumnCount; i++)
		{
			FontInfo column = this.CreateElement(Mode.Column);
			column.SetAttribute(CharCode.Width, new LineBox(PictureTag.Width, (int)this.Groups[Depth - 1].Columns[i].Width));
			columns.AppendChild(column);
		}
		this.CloseElement();
		this.Groups[Depth - 1].TableCursor = SegmentCursor.Empty;
		Depth--;
	}
}

#endregion
