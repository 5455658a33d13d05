/*
 * Holds a rectangle as four mutable int edges, built from explicit edges, from a
 * System.Drawing.Rectangle, or from two ints each split by CellRange2.GetRowPart and
 * CellRange2.LowWord into top/left and bottom/right. ToRectangle converts back, and Right and
 * Bottom are stored as Rectangle reports them, so Bounds(rect).ToRectangle() gives rect again.
 */
using System;
using System.Drawing;

internal struct Bounds {
	// Fields
	private int left;

	private int top;

	private int right;

	private int bottom;

	// Constructors
	public Bounds(int top, int left, int bottom, int right) {
		this.top = top;
		this.left = left;
		this.bottom = bottom;
		this.right = right;
	}

	public Bounds(int topLeft, int bottomRight) {
		this.top = CellRange2.GetRowPart((long)topLeft);
		this.left = CellRange2.LowWord((long)topLeft);
		this.bottom = CellRange2.GetRowPart((long)bottomRight);
		this.right = CellRange2.LowWord((long)bottomRight);
	}

	/// <summary>
	/// Example: Rectangle(2, 3, 10, 5) gives left 2, top 3, right 12 and bottom 8, and ToRectangle
	/// then restores width 10 and height 5.
	/// </summary>
	public Bounds(Rectangle rectangle) {
		this.left = rectangle.X;
		this.top = rectangle.Y;
		this.right = rectangle.Right;
		this.bottom = rectangle.Bottom;
	}

	// Methods
	public int Left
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

	public int Top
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

	public int Right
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

	public int Bottom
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

	public Rectangle ToRectangle()
	{
		return Rectangle.FromLTRB(this.Left, this.Top, this.Right, this.Bottom);
	}

	public override string ToString()
	{
		String[] array = new String[10];
		array[0] = base.ToString();
		array[1] = Module.Decode("", 18);
		array[2] = this.top.ToString();
		array[3] = Module.Decode("", 18);
		array[4] = this.left.ToString();
		array[5] = Module.Decode("", 18);
		array[6] = this.bottom.ToString();
		array[7] = Module.Decode("", 18);
		array[8] = this.right.ToString();
		array[9] = Module.Decode("", 18);
		return string.Concat(array);
	}
}
