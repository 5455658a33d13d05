using ImageFilter = Valrozo.Imaging.Processing.RasterImageFilter;
using BitmapFilterInput = Valrozo.Imaging.RasterImage;
using Pixel = Valrozo.Imaging.Processing.PixelColor;

/// <summary>
/// Darkens the image towards its corners. Radius is the distance from the centre, as a fraction of
/// the half diagonal, where the darkening starts; Strength is how much darker the corners get.
/// </summary>
public class VignetteEffect : ImageFilter {
    public override BitmapFilterInput Apply(BitmapFilterInput destination, BitmapFilterInput source) {
        Pixel pixel = new Pixel(0);
        int count = source.PixelsLength > destination.PixelsLength ? destination.PixelsLength : source.PixelsLength;
        int width = destination.Width;
        float centerX = (width - 1) / 2f;
        float centerY = (destination.Height - 1) / 2f;
        float halfDiagonal = (float)System.Math.Sqrt(centerX * centerX + centerY * centerY);
        for (int i = 0; i < count; i++) {
            pixel.Load(source.GetPixel(i));
            float dx = i % width - centerX;
            float dy = i / width - centerY;
            float distance = halfDiagonal == 0f ? 0f : (float)System.Math.Sqrt(dx * dx + dy * dy) / halfDiagonal;
            // Inside Radius the pixel is kept; outside, the darkening grows linearly to Strength at
            // the corners.
            float factor = 1f;
            if (distance > Radius) {
                factor = 1f - Strength * (distance - Radius) / (1f - Radius);
            }
            destination.SetPixel(i, Scale(pixel.GetRed(), factor), Scale(pixel.GetGreen(), factor), Scale(pixel.GetBlue(), factor));
        }
        return destination;
    }
    private static byte Scale(byte value, float factor) {
        float scaled = value * factor;
        return (byte)(scaled > 255f ? 255f : scaled < 0f ? 0f : scaled);
    }
    public float Radius {
        get { return radius; }
        set { radius = value; }
    }
    public float Strength {
        get { return strength; }
        set { strength = value; }
    }
    private float radius;
    private float strength;
}
