/*
 * A WordMatch that also carries an integer score. The score starts at 0 and is set afterwards
 * through SetScore; PlacementConverter.ToScored fills it with a placement's usage count. Every
 * other member forwards to the base class.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

internal class ScoredMatch : WordMatch
{
    private int score;

    internal ScoredMatch(long key, Rectangle bounds, int rank, string letters, Orientation orientation, Point[] edges, Point[] corners) : base(key, bounds, rank, letters, orientation, edges, corners)
    {
    }

    internal int Score()
    {
        return this.score;
    }

    internal void SetScore(int value)
    {
        this.score = value;
    }

    public override string ToString()
    {
        return base.ToString();
    }

    /// <summary>
    /// Key stays internal, like the base version, while the other forwarding members are public.
    /// </summary>
    [SpecialName]
    internal new long Key()
    {
        return base.Key();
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
