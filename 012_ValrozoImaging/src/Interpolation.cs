/*
 * Two option sets: nearest-neighbor or bilinear interpolation, and a vertical or horizontal flip
 * direction.
 */
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;


namespace Valrozo.Imaging
{
    public enum Interpolation
    {
        NearestNeighbor, Bilinear
    }

    public enum FlipMode
    {
        Vertical, Horizontal
    }
}
