/*
 * A WordMatch that can also hold one follower match and a grid position. Link copies a
 * ScoredMatch's key, bounds, rank, letters, orientation, edges and corners into a new MatchChain
 * kept as the follower. Place stores the row, the column and a reversed flag. The other members
 * forward to the base class.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

internal sealed class MatchChain : WordMatch
{
	private MatchChain next;

	/// <summary>
	/// Row and column stay -1 until Place is called, so -1 tells a caller that no position was
	/// recorded.
	/// </summary>
	private int row = -1;

	private int column = -1;

	private bool reversed;

	internal MatchChain(long key, Rectangle bounds, int rank, string letters, Orientation orientation, Point[] edges, Point[] corners)
		: base(key, bounds, rank, letters, orientation, edges, corners)
	{
	}

	internal void Link(ScoredMatch match)
	{
		if (match != null)
		{
			// The ScoredMatch's score is not copied. A null argument leaves any earlier follower
			// in place.
			next = new MatchChain(match.Key(), match.Bounds(), match.Rank(), match.Letters(), match.Orientation(), match.Edges(), match.Corners());
		}
	}

	internal void Place(int row, int column, bool reversed)
	{
		this.row = row;
		this.column = column;
		this.reversed = reversed;
	}

	[SpecialName]
	public MatchChain Next()
	{
		return next;
	}

	[SpecialName]
	public int Row()
	{
		return row;
	}

	[SpecialName]
	public int Column()
	{
		return column;
	}

	[SpecialName]
	public bool IsReversed()
	{
		return reversed;
	}

	[SpecialName]
	public bool HasNext()
	{
		return next != null;
	}

	public override string ToString()
	{
		return base.ToString();
	}

	[SpecialName]
	public new Rectangle Bounds()
	{
		return base.Bounds();
	}

	[SpecialName]
	public new int Rank()
	{
		return base.Rank();
	}

	[SpecialName]
	public new string Letters()
	{
		return base.Letters();
	}

	[SpecialName]
	public new byte[] AsciiBytes()
	{
		return base.AsciiBytes();
	}

	[SpecialName]
	public new Point[] Corners()
	{
		return base.Corners();
	}

	[SpecialName]
	public new Orientation Orientation()
	{
		return base.Orientation();
	}

	[SpecialName]
	public new Point[] Edges()
	{
		return base.Edges();
	}
}
