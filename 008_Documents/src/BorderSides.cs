/// <summary>
/// Holds four independent optional flags, one per side, with no validation; null stays distinct
/// from false, so callers can tell an unset side from one explicitly turned off.
/// </summary>
internal class BorderSides
{
	private bool? top;

	private bool? bottom;

	private bool? left;

	private bool? right;

	public bool? Top
	{
	    get
	    {
    		return this.top;
    	}
	    set
	    {
    		this.top = value;
    	}
	}

	public bool? Bottom
	{
	    get
	    {
    		return this.bottom;
    	}
	    set
	    {
    		this.bottom = value;
    	}
	}

	public bool? Left
	{
	    get
	    {
    		return this.left;
    	}
	    set
	    {
    		this.left = value;
    	}
	}

	public bool? Right
	{
	    get
	    {
    		return this.right;
    	}
	    set
	    {
    		this.right = value;
    	}
	}
}
