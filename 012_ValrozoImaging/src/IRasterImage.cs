/*
 * Declares a pixel image contract: read and write a Color at x, y coordinates, report the width
 * and height, and expose a System.Drawing Bitmap.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;


namespace Valrozo.Imaging
{
    public interface IRasterImage
    {
        void SetPixel(int x, int y, Color color);

        System.Drawing.Color GetPixel(int x, int y);

        int Width { get; }

        int Height { get; }

        Bitmap _Bitmap { get; }
    }
    
}
