using System;

/// <summary>
/// The major or minor gridlines of a chart axis [MS-XLS 2.4.12 AxisLine, id 1 or 2, with its LINEFORMAT]: their line format, and
/// their removal from the axis.
/// </summary>
internal class GridLineCore : ProxyWrapper
{
	private AxisCore axis;
	private bool major;
	private StyleDescriptor style;

	public GridLineCore(OwnerContext owner, AxisCore axis, bool major, StyleDescriptor style) : base(owner, axis)
	{
		if (axis == null)
			throw new ArgumentNullException("axis");
		this.axis = axis;
		this.major = major;
		this.style = style ?? new StyleDescriptor(owner, this);
	}

	/// <summary>The line format of the gridlines.</summary>
	public StyleDescriptor ak()
	{
		return this.style;
	}

	/// <summary>Whether these are the major gridlines.</summary>
	public bool IsMajor()
	{
		return this.major;
	}

	/// <summary>Removes the gridlines from their axis.</summary>
	public void j()
	{
		if (this.major)
			this.axis.p(false);
		else
			this.axis.o(false);
	}

	public GridLineCore Duplicate(AxisCore parent)
	{
		return new GridLineCore(Owner(), parent, this.major, this.style.Duplicate(parent));
	}
}
