/*
 * A DataRow list carrying optional header and footer row numbers and header names, none checked
 * against its rows.
 */
using System.Collections.Generic;

internal class DataTable2 : List<DataRow>
{
	private uint? headerRow;

	/// <summary>
	/// Null until assigned, since no constructor creates it.
	/// </summary>
	private List<string> headers;

	private uint? footerRow;

	public uint? HeaderRow
	{
	    get
	    {
    		return this.headerRow;
    	}
	    set
	    {
    		this.headerRow = value;
    	}
	}

	public List<string> Headers
	{
	    get
	    {
    		return this.headers;
    	}
	    set
	    {
    		this.headers = value;
    	}
	}

	public uint? FooterRow
	{
	    get
	    {
    		return this.footerRow;
    	}
	    set
	    {
    		this.footerRow = value;
    	}
	}
}
