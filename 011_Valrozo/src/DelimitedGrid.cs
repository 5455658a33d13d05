using System;
using System.IO;

/// <summary>
/// A named grid of cell texts that the formula evaluator reads and writes (rows and columns from 1).
/// Entering text raises the change event the evaluator listens to; ItemArchive keeps grids in a text
/// file, one grid after another: the title, the row and column counts, then one tab-separated line a row.
/// </summary>
internal class DelimitedGrid : IDocumentWriter
{
	internal object[,] cells = new object[0, 0];

	internal FormulaEvaluator formatter;

	private string title = "";

	private bool allowEdit;

	private RecordEventHandler cellChanged;

	public string Title()
	{
		return this.title;
	}

	public void SetTitle(string value)
	{
		this.title = value;
	}

	public FormulaEvaluator Formatter()
	{
		return this.formatter;
	}

	/// <summary>While set, entering text raises no change event.</summary>
	public bool AllowEdit()
	{
		return this.allowEdit;
	}

	public void SetAllowEdit(bool value)
	{
		this.allowEdit = value;
	}

	public int RowCount()
	{
		return this.cells.GetLength(0);
	}

	public int ColumnCount()
	{
		return this.cells.GetLength(1);
	}

	public virtual object GetCell(int row, int column)
	{
		if (row > this.cells.GetLength(0) || column > this.cells.GetLength(1))
		{
			return null;
		}
		return this.cells[row - 1, column - 1];
	}

	public object GetValue(int row, int column)
	{
		return this.GetCell(row, column);
	}

	/// <summary>Stores a value without telling the listeners.</summary>
	public virtual void SetCellObject(object value, int row, int column)
	{
		if (row > this.cells.GetLength(0) || column > this.cells.GetLength(1))
		{
			object[,] grown = new object[Math.Max(row, this.cells.GetLength(0)), Math.Max(column, this.cells.GetLength(1))];
			for (int r = 0; r < this.cells.GetLength(0); r++)
			{
				for (int c = 0; c < this.cells.GetLength(1); c++)
				{
					grown[r, c] = this.cells[r, c];
				}
			}
			this.cells = grown;
		}
		this.cells[row - 1, column - 1] = value;
	}

	/// <summary>Enters text in a cell: stores it and tells the listeners.</summary>
	public virtual void SetCellText(int row, int column, string text)
	{
		this.SetCellObject(text, row, column);
		if (this.AllowEdit())
			return;
		this.RaiseCellChanged(new CellEdit(row, column, text));
	}

	public void SetCellValue(int row, int column, string text)
	{
		this.SetCellText(row, column, text);
	}

	protected void RaiseCellChanged(CellEdit edit)
	{
		if (this.cellChanged != null)
		{
			this.cellChanged(this, edit);
		}
	}

	public void AddChanged(RecordEventHandler value)
	{
		this.cellChanged += value;
	}

	public void RemoveCellChanged(RecordEventHandler value)
	{
		this.cellChanged -= value;
	}

	/// <summary>Drops the listeners, before an evaluator attaches its own.</summary>
	void IDocumentWriter.Separator()
	{
		this.cellChanged = null;
	}

	public void WriteTo(StreamWriter writer)
	{
		writer.WriteLine(this.title);
		writer.WriteLine(this.RowCount());
		writer.WriteLine(this.ColumnCount());
		for (int row = 0; row < this.RowCount(); row++)
		{
			string[] line = new string[this.ColumnCount()];
			for (int column = 0; column < line.Length; column++)
			{
				line[column] = this.cells[row, column] == null ? "" : this.cells[row, column].ToString();
			}
			writer.WriteLine(string.Join("\t", line));
		}
	}

	public static DelimitedGrid ReadFromReader(StreamReader reader)
	{
		DelimitedGrid grid = new DelimitedGrid();
		grid.title = reader.ReadLine();
		int rows = int.Parse(reader.ReadLine());
		int columns = int.Parse(reader.ReadLine());
		grid.cells = new object[rows, columns];
		for (int row = 0; row < rows; row++)
		{
			string[] line = reader.ReadLine().Split('\t');
			for (int column = 0; column < columns && column < line.Length; column++)
			{
				if (line[column].Length > 0)
				{
					grid.cells[row, column] = line[column];
				}
			}
		}
		return grid;
	}
}
