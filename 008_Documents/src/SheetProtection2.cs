/*
 * Holds protection options as nine independent optional flags plus a list of exception strings,
 * each a plain mutable property with no validation. Null flags stay distinct from false, so an
 * option never set can be told apart from one turned off. SheetProtectionList collects these as a
 * list.
 */
using System.Collections.Generic;
using Valrozo.Documents.Spreadsheets;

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
	/// Null until assigned; the getter returns the stored list itself, so callers that add to it
	/// change this object.
	/// </summary>
	private List<string> exceptions;

	private bool? insertColumns;

	private bool? deleteRows;

	/// <summary>
	/// Each flag below follows the same pattern: the getter returns exactly what the setter last
	/// stored, null by default.
	/// </summary>
	public bool? LockCells
	{
	    get
	    {
    		return this.lockCells;
    	}
	    set
	    {
    		this.lockCells = value;
    	}
	}

	public bool? HideFormulas
	{
	    get
	    {
    		return this.hideFormulas;
    	}
	    set
	    {
    		this.hideFormulas = value;
    	}
	}

	public bool? SelectLockedCells
	{
	    get
	    {
    		return this.selectLockedCells;
    	}
	    set
	    {
    		this.selectLockedCells = value;
    	}
	}

	public bool? FormatCells
	{
	    get
	    {
    		return this.formatCells;
    	}
	    set
	    {
    		this.formatCells = value;
    	}
	}

	public bool? FormatColumns
	{
	    get
	    {
    		return this.formatColumns;
    	}
	    set
	    {
    		this.formatColumns = value;
    	}
	}

	public bool? FormatRows
	{
	    get
	    {
    		return this.formatRows;
    	}
	    set
	    {
    		this.formatRows = value;
    	}
	}

	public bool? InsertRows
	{
	    get
	    {
    		return this.insertRows;
    	}
	    set
	    {
    		this.insertRows = value;
    	}
	}

	public List<string> Exceptions
	{
	    get
	    {
    		return this.exceptions;
    	}
	    set
	    {
    		this.exceptions = value;
    	}
	}

	public bool? InsertColumns
	{
	    get
	    {
    		return this.insertColumns;
    	}
	    set
	    {
    		this.insertColumns = value;
    	}
	}

	public bool? DeleteRows
	{
	    get
	    {
    		return this.deleteRows;
    	}
	    set
	    {
    		this.deleteRows = value;
    	}
	}
}
