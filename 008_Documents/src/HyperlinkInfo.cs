/*
 * Describes a link as mutable properties: an address, optional external and visited flags, an
 * optional column number and a tooltip; DataRow refers to one through its Hyperlink property.
 */
using Valrozo.Documents.Spreadsheets;

internal class HyperlinkInfo
{
	private string address;

	private bool? isExternal;

	/// <summary>
	/// Nullable, so a missing column is distinct from column zero.
	/// </summary>
	private uint? column;

	private bool? visited;

	private string tooltip;

	public string Address
	{
	    get
	    {
    		return this.address;
    	}
	    set
	    {
    		this.address = value;
    	}
	}

	public bool? IsExternal
	{
	    get
	    {
    		return this.isExternal;
    	}
	    set
	    {
    		this.isExternal = value;
    	}
	}

	public uint? Column
	{
	    get
	    {
    		return this.column;
    	}
	    set
	    {
    		this.column = value;
    	}
	}

	public bool? Visited
	{
	    get
	    {
    		return this.visited;
    	}
	    set
	    {
    		this.visited = value;
    	}
	}

	public string Tooltip
	{
	    get
	    {
    		return this.tooltip;
    	}
	    set
	    {
    		this.tooltip = value;
    	}
	}
}
