/*
 * Shares one static Point, Origin, which starts at (0, 0) unless assigned.
 */
using System.Drawing;

internal class Defaults
{
    internal static Point Origin;
}
