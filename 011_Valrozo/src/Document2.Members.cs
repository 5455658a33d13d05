using System.Collections;

/// <summary>
/// Members of <see cref="Document2"/> that the cell ranges call: the sheet limits, the cell format at an index, the
/// names and sheets by name, and how text typed into a cell and formulas that fail to parse are handled.
/// </summary>
internal partial class Document2
{
	/// <summary>Whether text typed into a cell is read as a date when it reads as one.</summary>
	private bool parseDates = true;

	/// <summary>Whether a formula that cannot be read again is noted (<see cref="ReportError"/>) rather than thrown.</summary>
	private bool ignoreErrors;

	/// <summary>The ranges whose formula could not be read again.</summary>
	private ArrayList formulaErrors = new ArrayList();

	/// <summary>The calculation settings the sheets write after their INDEX (iteration, reference style, ...).</summary>
	private DisplayOptions calculation;

	internal DisplayOptions ff()
	{
		if (this.calculation == null)
		{
			this.calculation = new DisplayOptions(this.Owner(), this);
		}
		return this.calculation;
	}

	internal DisplayOptions cj() { return this.ff(); }

	/// <summary>The collection of all sheets, where a copied sheet registers.</summary>
	internal ItemCollection5 Registry() { return this.GetSheets(); }

	/// <summary>The arguments a row's cell records are made with: the default cell format, the block size and the heap.</summary>
	internal int GetVersion() { return this.GetDefaultStyleIndex(); }
	internal int GetMode() { return this.Owner().ai(); }
	internal System.IntPtr GetOptions() { return this.fd(); }

	/// <summary>The XF records of the cell formats, by index.</summary>
	internal IList ft()
	{
		ArrayList records = new ArrayList(this.cellFormats.Count);
		for (int i = 0; i < this.cellFormats.Count; i++)
		{
			records.Add(this.cellFormats[i].GetRecord());
		}
		return records;
	}

	internal int GetMaxRows() { return this.RowCount(); }
	internal int MaxRows() { return this.RowCount(); }
	internal int GetMaxColumns() { return this.ColumnCount(); }
	internal int MaxColumns() { return this.ColumnCount(); }

	internal int IndexOfSheet(string name) { return this.d(name); }
	internal bool ContainsSheet(int index) { return this.l(index); }
	internal int GetDefaultIndex() { return this.GetDefaultStyleIndex(); }
	internal DisplayOptions2 GetReferences() { return this.GetSharedStrings(); }

	/// <summary>Position of the defined name in the name table, or -1.</summary>
	internal int IndexOfName(string name)
	{
		return this.names.Find(name);
	}

	/// <summary>The cell format (XF) at <paramref name="index"/>.</summary>
	internal CellFormat5 d(int index)
	{
		return this.cellFormats[index];
	}

	internal bool e3()
	{
		return this.parseDates;
	}

	internal bool IgnoreErrors()
	{
		return this.ignoreErrors;
	}

	internal void ReportError(CellRange range)
	{
		this.formulaErrors.Add(range);
	}
}
