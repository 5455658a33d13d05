/*
 * A RegionBase carrying an integer position, fixed at construction and read back through Position.
 */
using System.Drawing;

internal class IndexedRegion : RegionBase
{
	internal IndexedRegion(RectangleF bounds, HostContext host, int position) : base(bounds, host)
	{
		this.position = position;
	}

	public int Position()
	{
		return this.position;
	}

	private int position;
}
