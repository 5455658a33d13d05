/*
 * Worksheet operations that clear cell regions, drop or shift columns and rows, resolve a cell's
 * style index, push values into named ranges and write the used area out as delimited text. Nearly
 * every entry point calls Refresh first, so the sheet's lazily built state is in place before
 * cellStore, the cells column array or the used-area bounds are read. Column and row removals keep
 * firstUsedColumn, lastUsedColumn and lastUsedRow in step with cellStore, and int.MaxValue in both
 * column bounds marks a sheet with no used columns. WriteFileEncoded opens the file and hands it
 * to WriteStreamEncoded, which writes it and closes it.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Drawing;
using System.Collections;

internal partial class Worksheet : SheetBase, ICellSource, IRangeSource, IActivatable, IValueConverter {

	#region Regions
	/// <summary>
	///		Clears every cell inside the given region.
	/// </summary>
	internal	void	PaintRegion(StoredRecord region, bool update) {
		int		fromRow;
		int		fromColumn;
		int		toRow;
		int		toColumn;

		this.Refresh();

		if(region==null) {
			throw new ArgumentNullException();
		}

		// Each region bound is raised by one before it is used as a cellStore row or column
		// number; for example Depth 0 and Offset 2 clear rows 1 through 3 inclusive.
		fromRow		=	region.Depth()+1;
		fromColumn	=	region.Top()+1;
		toRow		=	region.Offset()+1;
		toColumn	=	region.Weight()+1;

		for(int row=fromRow;row<=toRow;row++) {
			for(int column=fromColumn;column<=toColumn;column++) {
				// Every position in the inclusive rectangle is overwritten with a null cell,
				// whether or not it held anything before.
				cellStore.SetCell(row, column, (CellAddress)null);
			}
		}
	}
	/// <summary>
	///		Clears every region of the given collection.
	/// </summary>
	internal	void	PaintItems(ICollection regions, bool update) {
		// A null collection throws here, but a null item inside it reaches PaintRegion and throws
		// there, after the regions before it have already been cleared.
		if(regions==null) {
			throw new ArgumentNullException();
		}

		this.Refresh();

		foreach(StoredRecord region in regions) {
			this.PaintRegion(region, update);
		}
	}
	/// <summary>
	///		Removes all cells of the range except its top-left cell.
	/// </summary>
	internal	void	ApplyFormat(CellRange range) {
		int		fromRow;
		int		fromColumn;
		int		toRow;
		int		toColumn;
		long	position;

		if(range==null) {
			throw new ArgumentNullException();
		}

		this.Refresh();

		// The loop spans FirstRow through GetRowStart and FirstColumn through GetColumnEnd, both
		// inclusive, so when the two row values are equal only one row is walked.
		fromRow		=	range.FirstRow();
		fromColumn	=	range.FirstColumn();
		toRow		=	range.GetRowStart();
		toColumn	=	range.GetColumnEnd();

		for(int row=fromRow;row<=toRow;row++) {
			for(int column=fromColumn;column<=toColumn;column++) {
				// Skipping the first position keeps the anchor cell; for a range over rows 2 to 3
				// and columns 1 to 2 the cells (2,2), (3,1) and (3,2) are removed.
				if(row==fromRow && column==fromColumn) {
					continue;
				}

				// cellStore.RemoveCell takes the linear index built from column and row, not the
				// pair itself.
				position	=	CellRange2.ToLinearIndex(column, row);
				cellStore.RemoveCell(position);
			}
		}
	}
	#endregion

	#region Columns and rows
	/// <summary>
	/// Moves entries of the cells array down by count: the entry at index+count lands at index and
	/// its old slot is set to null. A moved entry is relabelled with first and last column index-1,
	/// matching the one-slot offset SplitRange uses; for example start 3 and count 2 move slot 5 to
	/// slot 3 as column 2. The loop ends at GetColumnLimit()-count, so the source slot never passes
	/// the limit.
	/// </summary>
	private		void	ShiftCells(int start, int count, Tier tier) {
		CellData	column;
		int			source;

		this.Refresh();

		column	=	null;

		for(int index=start;index<=Book.GetColumnLimit()-count;index++) {
			source	=	index+count;
			column	=	cells[source];

			if(column!=null) {
				column.SetFirstColumn((ushort)(index-1));
				column.SetLastColumn((ushort)(index-1));
			}

			cells[index]	=	column;
			cells[source]	=	null;
		}
	}
	/// <summary>
	/// Removes the column at lastUsedColumn from cellStore and lowers lastUsedColumn by one; if the
	/// first bound then exceeds the last, both become int.MaxValue. With updateReferences,
	/// references to the area from that column to the sheet edge are moved one column left on this
	/// same sheet, so column 5 maps a left edge of 5 onto a left edge of 4.
	/// </summary>
	private		void	CollapseLeading(bool updateReferences) {
		int			column;
		Rectangle	source;
		Rectangle	target;
		int			sheetIndex;

		this.Refresh();

		column				=	lastUsedColumn;
		lastUsedColumn		=	column-1;

		cellStore.RemoveColumn(column);

		if(firstUsedColumn>lastUsedColumn) {
			firstUsedColumn	=	int.MaxValue;
			lastUsedColumn		=	int.MaxValue;
		}

		if(!updateReferences) return;

		source	=	Rectangle.FromLTRB(column, 0, Book.GetColumnLimit()-1, Book.GetRowLimit()-1);
		target	=	Rectangle.FromLTRB(column-1, 0, Book.GetColumnLimit()-1, Book.GetRowLimit()-1);

		sheetIndex	=	Book.IndexOf(this);

		Book.MoveReferences(sheetIndex, source, sheetIndex, target);
	}
	/// <summary>
	/// Removes up to count columns counting down from lastUsedColumn, stopping once column 0 has
	/// been removed, then rebuilds lastUsedColumn from cellStore's last column plus one. References
	/// are moved from the area starting at column+count-1 to the area starting at column-1; for
	/// column 10 and count 3 the left edge 12 becomes 9.
	/// </summary>
	private		void	InsertColumns(bool updateReferences, int count) {
		int			column;
		Rectangle	source;
		Rectangle	target;
		int			sheetIndex;

		this.Refresh();

		column				=	lastUsedColumn;
		lastUsedColumn		=	column-1;

		for(int removed=0;removed<count && lastUsedColumn>=0;removed++, lastUsedColumn--) {
			cellStore.RemoveColumn(lastUsedColumn+1);
		}

		lastUsedColumn		=	cellStore.GetLastColumn()+1;

		// Nothing left in use means the first bound now lies above the last, and both bounds are
		// reset to int.MaxValue.
		if(firstUsedColumn>lastUsedColumn) {
			firstUsedColumn	=	int.MaxValue;
			lastUsedColumn		=	int.MaxValue;
		}

		if(!updateReferences) return;

		source	=	Rectangle.FromLTRB(column+count-1, 0, Book.GetColumnLimit()-1, Book.GetRowLimit()-1);
		target	=	Rectangle.FromLTRB(column-1, 0, Book.GetColumnLimit()-1, Book.GetRowLimit()-1);

		sheetIndex	=	Book.IndexOf(this);

		Book.MoveReferences(sheetIndex, source, sheetIndex, target);
	}
	/// <summary>
	/// Removes a single trailing row through UpdateLayout.
	/// </summary>
	private		void	RefreshLayout(bool update) {
		this.UpdateLayout(update, 1);
	}
	/// <summary>
	/// Removes up to count rows downward, starting one past the rows collection's last index, then
	/// rebuilds lastUsedRow the same way. A count of 0 returns before Refresh, and a negative count
	/// throws ArgumentOutOfRangeException.
	/// </summary>
	private		void	UpdateLayout(bool update, int count) {
		int		row;

		if(count<0) {
			throw new ArgumentOutOfRangeException();
		}
		if(count==0) {
			return;
		}

		this.Refresh();

		row		=	cellStore.GetRows().GetLastIndex()+1;

		for(int removed=0;removed<count && row>=0;removed++, row--) {
			cellStore.RemoveRow(row);
		}

		lastUsedRow	=	cellStore.GetRows().GetLastIndex()+1;
	}
	#endregion

	#region Selection and styles
	/// <summary>
	/// Clears the window's selected and active flags and drops the Comments block.
	/// </summary>
	internal	void	ResetSelection() {
		this.Refresh();
		this.GetWindow().SetSelected(false);
		this.GetWindow().SetActive(false);
		Comments	=	null;
	}
	/// <summary>
	///		Resolves the style index of the cell, falling back to its row and column.
	/// </summary>
	private		int		ResolveIndex(int row, int column) {
		CellAddress			cell;
		BinaryTableReader	rowRecord;
		CellData			columnInfo;
		CellRecord2			record;
		int					index;

		this.Refresh();

		// Lookup order is the cell's own value, then the row snapshot fetched with row-1, then the
		// column entry cells[column]; the column is consulted only when the row step left 0 or the
		// workbook default. With no cell, a row style of 0 and a column entry holding 7, the
		// result is 7.
		cell	=	cellStore.GetCell(row, column);
		index	=	Book.GetDefaultStyleIndex();

		if(cell!=null) {
			index	=	cell.ShortValue();
		} else {
			rowRecord	=	this.GetSnapshot(row-1, false);
			if(rowRecord!=null) {
				index	=	rowRecord.GetSectionIndex();
			}

			if(index==0 || index==Book.GetDefaultStyleIndex()) {
				columnInfo	=	cells[column];
				if(columnInfo!=null) {
					index	=	columnInfo.GetStyleIndex();
				}
			}
		}

		// When the found cell is a CellRecord2, a reference is added on its index in the workbook
		// styles each time this method runs.
		record	=	(object)cell as CellRecord2;
		if(record!=null) {
			Book.GetStyles().AddReference(record.GetIndex());
		}

		return	index;
	}
	#endregion

	#region Named ranges
	/// <summary>
	/// Each setter in this region looks up every range with the name on this sheet, treats a null
	/// result as no ranges and applies the value to each, so an unknown name changes nothing.
	/// </summary>
	internal	void	SetDateValues(string name, DateTime value) {
		CellRange[]	ranges	=	this.FindRangesByName(name);
		int			count	=	ranges!=null ? ranges.Length : 0;

		for(int i=0;i<count;i++) {
			ranges[i].DateValue(value);
		}
	}
	internal	void	SetNumericValue(string name, double value) {
		CellRange[]	ranges	=	this.FindRangesByName(name);
		int			count	=	ranges!=null ? ranges.Length : 0;

		for(int i=0;i<count;i++) {
			ranges[i].FillValue(value);
		}
	}
	/// <summary>
	/// The string is passed to SetNumberFormat on each matching range.
	/// </summary>
	internal	void	SetTextValue(string name, string value) {
		CellRange[]	ranges	=	this.FindRangesByName(name);
		int			count	=	ranges!=null ? ranges.Length : 0;

		for(int i=0;i<count;i++) {
			ranges[i].SetNumberFormat(value);
		}
	}
	/// <summary>
	/// The array, column and table variants go through CellRange2.SetValues, passing the name, the
	/// values and the orientation flag, or the headers flag for a table.
	/// </summary>
	internal	void	SetNumericValues(string name, double[] values, bool vertical) {
		CellRange[]	ranges	=	this.FindRangesByName(name);
		int			count	=	ranges!=null ? ranges.Length : 0;

		for(int i=0;i<count;i++) {
			((CellRange2)(object)ranges[i]).SetValues(name, values, vertical);
		}
	}
	internal	void	SetColumnValues(string name, DataColumn values, bool vertical) {
		CellRange[]	ranges	=	this.FindRangesByName(name);
		int			count	=	ranges!=null ? ranges.Length : 0;

		for(int i=0;i<count;i++) {
			((CellRange2)(object)ranges[i]).SetValues(name, values, vertical);
		}
	}
	internal	void	SetTableValues(string name, DataTable values, bool headers) {
		CellRange[]	ranges	=	this.FindRangesByName(name);
		int			count	=	ranges!=null ? ranges.Length : 0;

		for(int i=0;i<count;i++) {
			((CellRange2)(object)ranges[i]).SetValues(name, values, headers);
		}
	}
	internal	void	SetIntValues(string name, int[] values, bool vertical) {
		CellRange[]	ranges	=	this.FindRangesByName(name);
		int			count	=	ranges!=null ? ranges.Length : 0;

		for(int i=0;i<count;i++) {
			((CellRange2)(object)ranges[i]).SetValues(name, values, vertical);
		}
	}
	internal	void	SetTextValues(string name, string[] values, bool vertical) {
		CellRange[]	ranges	=	this.FindRangesByName(name);
		int			count	=	ranges!=null ? ranges.Length : 0;

		for(int i=0;i<count;i++) {
			((CellRange2)(object)ranges[i]).SetValues(name, values, vertical);
		}
	}
	#endregion

	#region Export
	/// <summary>
	/// Pushes cellStore's buffered data out; Refresh calls this before it builds its views.
	/// </summary>
	private		void	FlushBuffer() {
		cellStore.Flush();
	}
	/// <summary>
	///		Exports the sheet to the specified stream as Unicode text.
	/// </summary>
	internal	void	WriteStream(Stream stream, string separator) {
		// Encoding.Unicode writes UTF-16 little-endian text.
		this.WriteStreamEncoded(stream, separator, Encoding.Unicode);
	}
	/// <summary>
	///    Saves the sheet data to the wide char encoded flat file.
	/// </summary>
	internal	void	SaveFile(string path, string separator) {
		this.WriteFileEncoded(path, separator, Encoding.Unicode);
	}
	/// <summary>
	///		Exports the sheet to the specified stream with the specified encoding,
	///		one line per row and values divided by the separator.
	/// </summary>
	internal	void	WriteStreamEncoded(Stream stream, string separator, Encoding encoding) {
		StreamWriter	writer;
		long			position;
		ExportState		state;
		string			text;

		// All three checks throw ArgumentException, including the null cases, with messages taken
		// from the resource table.
		if(stream==null) {
			throw new ArgumentException(AssemblyInfo.ErrorMessages.GetString("fileStreamNull"));
		}
		if(separator==null) {
			throw new ArgumentException(AssemblyInfo.ErrorMessages.GetString("keyNull"));
		}
		if(separator.Length==0) {
			throw new ArgumentException(AssemblyInfo.ErrorMessages.GetString("keyEmpty"));
		}

		this.Refresh();

		writer		=	new StreamWriter(stream, encoding);

		// Every row from firstUsedRow to lastUsedRow ends with a line break, so empty rows become
		// blank lines and line positions stay aligned with sheet rows.
		for(int row=firstUsedRow;row<=lastUsedRow;row++) {
			if(!this.IsRowEmpty(row, false)) {
				// In a non-empty row every used column is visited; a cell whose export state is
				// None writes nothing but keeps its separator, so with separator ';' and columns
				// holding a, nothing and c the line is a;;c.
				for(int column=firstUsedColumn;column<=lastUsedColumn;column++) {
					position	=	CellRange2.ToLinearIndex(column, row);
					state		=	cellStore.GetExportState(row, column);

					if(state!=ExportState.None) {
						text	=	cellStore.GetText(position);
						writer.Write(text);
					}

					// No separator follows the last used column.
					if(column!=lastUsedColumn) {
						writer.Write(separator);
					}
				}
			}

			writer.WriteLine();
		}
		// Closing the writer also closes the stream passed in, so the caller cannot use that
		// stream afterwards.
		writer.Close();
	}
	/// <summary>
	///     Specified encoded saving activity.
	/// </summary>
	internal	void	WriteFileEncoded(string path, string separator, Encoding encoding) {
		FileStream	stream;
		string		full, dir;

		// The separator checks run before the empty-path check, so an empty path together with a
		// null separator reports the separator.
		if(path==null) {
			throw new ArgumentNullException(path);
		}
		if(separator==null) {
			throw new ArgumentNullException(AssemblyInfo.ErrorMessages.GetString("keyNull"));
		}
		if(separator==String.Empty) {
			throw new ArgumentException(AssemblyInfo.ErrorMessages.GetString("keyEmpty"));
		}
		if(path.Length==0) {
			throw new ArgumentException(AssemblyInfo.ErrorMessages.GetString("filePathEmpty"));
		}

		// A relative path is resolved against the current directory before the read-only check and
		// the directory creation.
		full	=	Path.GetFullPath(path);
		dir		=	Path.GetDirectoryName(full);

		if(File.Exists(full)) {
			// An existing read-only file raises IOException instead of being overwritten.
			if((File.GetAttributes(full) & FileAttributes.ReadOnly) != 0) {
				throw new IOException(AssemblyInfo.ErrorMessages.GetString("errorIOOutputReadonly"));
			}
		}

		// Missing parent folders are created; a root path gives a null directory name and skips
		// this step.
		if(dir!=null && dir.Length>0 && !Directory.Exists(dir)) {
			Directory.CreateDirectory(dir);
		}

		// FileMode.Create truncates an existing file; the stream is closed by WriteStreamEncoded
		// through its writer.
		stream		=	new FileStream(full, FileMode.Create);

		this.WriteStreamEncoded(stream, separator, encoding);
	}
	#endregion

	#region Overrides
	/// <summary>
	/// The single-argument override forwards to the two-argument ApplyOptions with false.
	/// </summary>
	public override void ApplyOptions(ItemCollection2 options) {
		this.ApplyOptions(options, false);
	}
	#endregion
}
