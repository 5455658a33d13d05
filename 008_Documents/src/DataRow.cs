/*
 * Carries one row's data as plain mutable properties: a string key, an optional ordinal, two
 * optional flags, a label, a description and a HyperlinkInfo; DataTable2 holds these rows as a
 * list.
 */
using Valrozo.Documents.Spreadsheets;

internal class DataRow
{
	private string key;

	private uint? ordinal;

	private bool? isVisible;

	private bool? isLocked;

	private string label;

	private string description;

	/// <summary>
	/// Stored by reference, so later edits to the assigned HyperlinkInfo show through this row, and
	/// rows given the same instance share it.
	/// </summary>
	private HyperlinkInfo hyperlink;

	public string Key
	{
	    get
	    {
    		return this.key;
    	}
	    set
	    {
    		this.key = value;
    	}
	}

	public uint? Ordinal
	{
	    get
	    {
    		return this.ordinal;
    	}
	    set
	    {
    		this.ordinal = value;
    	}
	}

	public bool? IsVisible
	{
	    get
	    {
    		return this.isVisible;
    	}
	    set
	    {
    		this.isVisible = value;
    	}
	}

	public bool? IsLocked
	{
	    get
	    {
    		return this.isLocked;
    	}
	    set
	    {
    		this.isLocked = value;
    	}
	}

	public string Label
	{
	    get
	    {
    		return this.label;
    	}
	    set
	    {
    		this.label = value;
    	}
	}

	public string Description
	{
	    get
	    {
    		return this.description;
    	}
	    set
	    {
    		this.description = value;
    	}
	}

	public HyperlinkInfo Hyperlink
	{
	    get
	    {
    		return this.hyperlink;
    	}
	    set
	    {
    		this.hyperlink = value;
    	}
	}
}
