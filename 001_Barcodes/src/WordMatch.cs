/*
 * Holds the values that describe one word match: key, bounds, rank, letters, orientation and two
 * point arrays. The constructor sets all of them, and getters return them.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

internal class WordMatch
{
	private long key;

	private Rectangle bounds;

	private int rank;

	private byte[] asciiBytes;

	private string letters;

	private Point[] corners;

	private Point[] edges;

	/// <summary>
	/// The constructor always overwrites this default, so the default is never seen.
	/// </summary>
	private Orientation orientation = global::Orientation.Quarter;

	internal WordMatch(long key, Rectangle bounds, int rank, string letters, Orientation orientation, Point[] edges, Point[] corners)
	{
		this.key = key;
		this.bounds = bounds;
		this.rank = rank;
		this.letters = letters;
		this.orientation = orientation;
		this.edges = edges;
		this.corners = corners;
	}

	[SpecialName]
	internal long Key()
	{
		return key;
	}

	[SpecialName]
	public Rectangle Bounds()
	{
		return bounds;
	}

	[SpecialName]
	public int Rank()
	{
		return rank;
	}

	[SpecialName]
	public string Letters()
	{
		return letters;
	}

	[SpecialName]
	public byte[] AsciiBytes()
	{
		// The array is rebuilt on every call, and each char keeps only its low 8 bits: 'A' (65)
		// gives 65, while U+0141 gives 0x41. A null letters string throws here.
		asciiBytes = new byte[letters.Length];
		for (int i = 0; i < asciiBytes.Length; i++)
		{
			asciiBytes[i] = (byte)letters[i];
		}
		return asciiBytes;
	}

	[SpecialName]
	public Point[] Corners()
	{
		return corners;
	}

	[SpecialName]
	public Orientation Orientation()
	{
		return orientation;
	}

	[SpecialName]
	public Point[] Edges()
	{
		return edges;
	}
}
