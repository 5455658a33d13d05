using System.Collections.Generic;
using Valrozo.Documents.Spreadsheets;

/// <summary>
/// Every permission is nullable; null means the setting is absent, which is not the same as false.
/// </summary>
internal class SheetProtection2
{
	private bool? lockCells;

	private bool? hideFormulas;

	private bool? selectLockedCells;

	private bool? formatCells;

	private bool? formatColumns;

	private bool? formatRows;

	private bool? insertRows;

	/// <summary>
	/// Exceptions stays null until a list is assigned, unlike TableDefinition, which creates its
	/// column list up front. The getter returns the stored list itself, so edits reach this object
	/// directly.
	/// </summary>
	private List<string> exceptions;

	private bool? insertColumns;

	private bool? deleteRows;

	public bool? LockCells()
	{
		return this.lockCells;
	}

	public void LockCells(bool? A_0)
	{
		this.lockCells = A_0;
	}

	public bool? HideFormulas()
	{
		return this.hideFormulas;
	}

	public void HideFormulas(bool? A_0)
	{
		this.hideFormulas = A_0;
	}

	public bool? SelectLockedCells()
	{
		return this.selectLockedCells;
	}

	public void SelectLockedCells(bool? A_0)
	{
		this.selectLockedCells = A_0;
	}

	public bool? FormatCells()
	{
		return this.formatCells;
	}

	public void FormatCells(bool? A_0)
	{
		this.formatCells = A_0;
	}

	public bool? FormatColumns()
	{
		return this.formatColumns;
	}

	public void FormatColumns(bool? A_0)
	{
		this.formatColumns = A_0;
	}

	public bool? FormatRows()
	{
		return this.formatRows;
	}

	public void FormatRows(bool? A_0)
	{
		this.formatRows = A_0;
	}

	public bool? InsertRows()
	{
		return this.insertRows;
	}

	public void InsertRows(bool? A_0)
	{
		this.insertRows = A_0;
	}

	/// <summary>
	/// Callers must check for null before adding to this list.
	/// </summary>
	public List<string> Exceptions()
	{
		return this.exceptions;
	}

	public void Exceptions(List<string> A_0)
	{
		this.exceptions = A_0;
	}

	public bool? InsertColumns()
	{
		return this.insertColumns;
	}

	public void InsertColumns(bool? A_0)
	{
		this.insertColumns = A_0;
	}

	public bool? DeleteRows()
	{
		return this.deleteRows;
	}

	public void DeleteRows(bool? A_0)
	{
		this.deleteRows = A_0;
	}
}
