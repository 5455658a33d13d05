/*
 * Filter contract with one method that takes a destination and a source image and returns a
 * RasterImage.
 */
namespace Valrozo.Imaging.Processing
{
    public interface IRasterImageFilter
    {
        RasterImage Apply(RasterImage destination, RasterImage source);
    }
}
