/*
 * Event data for a region: index, accepted state and bounds are fixed at construction, while a
 * separate handled flag stays writable.
 */
using System;
using System.Drawing;

internal class RegionEventArgs : EventArgs
{
	internal RegionEventArgs(int index, bool accepted, RectangleF bounds)
	{
		this.index = index;
		this.accepted = accepted;
		this.bounds = bounds;
	}

	public RectangleF Bounds()
	{
		return this.bounds;
	}

	public bool Handled()
	{
		return this.handled;
	}

	public void SetHandled(bool value)
	{
		this.handled = value;
	}

	public bool Accepted()
	{
		return this.accepted;
	}

	public int Index()
	{
		return this.index;
	}

	/// <summary>
	/// Starts false and changes only through SetHandled.
	/// </summary>
	private bool handled;

	private bool accepted;

	private RectangleF bounds;

	private int index;
}
