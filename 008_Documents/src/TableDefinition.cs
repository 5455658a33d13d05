/*
 * Describes a table by name, display name, reference, range, header, footer, column names and an
 * optional id, each behind a getter overload and a same-named setter overload. The constructor
 * starts the column list empty, so Columns() returns a list until a caller passes null to its
 * setter.
 */
using System;
using System.Collections.Generic;
using Valrozo.Documents.Spreadsheets;

internal class TableDefinition
{
	private string name;

	private string displayName;

	private string reference;

	private string range;

	private string header;

	private string footer;

	private List<string> columns;

	private uint? id;

	public TableDefinition()
	{
		this.Columns(new List<string>());
	}

	public string Name()
	{
		return this.name;
	}

	public void Name(string A_0)
	{
		this.name = A_0;
	}

	public string DisplayName()
	{
		return this.displayName;
	}

	public void DisplayName(string A_0)
	{
		this.displayName = A_0;
	}

	public string Reference()
	{
		return this.reference;
	}

	public void Reference(string A_0)
	{
		this.reference = A_0;
	}

	public string Range()
	{
		return this.range;
	}

	public void Range(string A_0)
	{
		this.range = A_0;
	}

	public string Header()
	{
		return this.header;
	}

	public void Header(string A_0)
	{
		this.header = A_0;
	}

	public string Footer()
	{
		return this.footer;
	}

	public void Footer(string A_0)
	{
		this.footer = A_0;
	}

	public List<string> Columns()
	{
		return this.columns;
	}

	/// <summary>
	/// Stores the caller's list itself, so later edits to that list show in this table.
	/// </summary>
	public void Columns(List<string> A_0)
	{
		this.columns = A_0;
	}

	public uint? Id()
	{
		return this.id;
	}

	public void Id(uint? A_0)
	{
		this.id = A_0;
	}
}
