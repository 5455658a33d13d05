/*
 * Describes a span by its start and end Marker, plus optional visible and expanded flags and a
 * level number. Both markers have internal accessors and are stored as given, with no check
 * relating them.
 */
using Valrozo.Documents.Spreadsheets;

internal class RangeBounds2
{
	private bool? visible;

	private bool? expanded;

	/// <summary>
	/// Null means no level was set, distinct from level zero.
	/// </summary>
	private uint? level;

	private Marker start;

	private Marker end;

	public bool? Visible
	{
	    get
	    {
    		return this.visible;
    	}
	    set
	    {
    		this.visible = value;
    	}
	}

	public bool? Expanded
	{
	    get
	    {
    		return this.expanded;
    	}
	    set
	    {
    		this.expanded = value;
    	}
	}

	public uint? Level
	{
	    get
	    {
    		return this.level;
    	}
	    set
	    {
    		this.level = value;
    	}
	}

	internal Marker Start
	{
	    get
	    {
    		return this.start;
    	}
	    set
	    {
    		this.start = value;
    	}
	}

	internal Marker End
	{
	    get
	    {
    		return this.end;
    	}
	    set
	    {
    		this.end = value;
    	}
	}
}
