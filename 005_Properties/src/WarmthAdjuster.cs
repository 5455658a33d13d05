using ImageFilter = Valrozo.Imaging.Processing.RasterImageFilter;
using BitmapFilterInput = Valrozo.Imaging.RasterImage;
using Pixel = Valrozo.Imaging.Processing.PixelColor;

/// <summary>
/// Shifts the colour balance: a positive Amount raises red and lowers blue by Amount in units of
/// full scale (0.1 moves each by 25), a negative Amount cools the image the same way.
/// </summary>
public class WarmthAdjuster : ImageFilter {
    public override BitmapFilterInput Apply(BitmapFilterInput destination, BitmapFilterInput source) {
        Pixel pixel = new Pixel(0);
        int count = source.PixelsLength > destination.PixelsLength ? destination.PixelsLength : source.PixelsLength;
        int shift = (int)(Amount * 255f);
        for (int i = 0; i < count; i++) {
            pixel.Load(source.GetPixel(i));
            int red = pixel.GetRed() + shift;
            int blue = pixel.GetBlue() - shift;
            destination.SetPixel(i,
                (byte)(red > 255 ? 255 : red < 0 ? 0 : red),
                pixel.GetGreen(),
                (byte)(blue > 255 ? 255 : blue < 0 ? 0 : blue));
        }
        return destination;
    }
    public float Amount {
        get { return amount; }
        set { amount = value; }
    }
    private float amount;
}
