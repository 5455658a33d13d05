/*
 * Pairs a rectangle with a required HostContext page. The page is fixed at construction, while
 * Bounds can be reassigned later.
 */
using System;
using System.Drawing;
internal class RegionBase : StateEventArgs
{
	private RectangleF bounds;

	private HostContext page;

	public RegionBase(RectangleF bounds, HostContext page)
	{
		if (page == null)
		{
			throw new ArgumentNullException("page");
		}
		this.bounds = bounds;
		this.page = page;
	}

	public RectangleF Bounds
	{
		get
		{
			return bounds;
		}
		set
		{
			bounds = value;
		}
	}

	public HostContext Page
	{
		get
		{
			return page;
		}
	}
}
