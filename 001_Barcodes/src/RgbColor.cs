/*
 * Stores one colour as three public byte channels and converts it to and from
 * System.Drawing.Color; any alpha in an incoming Color is discarded, so GetPixelColor always
 * returns a fully opaque colour (alpha 255).
 */
using System.Drawing;
using System.Drawing.Drawing2D;

internal class RgbColor
{
    public const short ModeTwo = 2;
    public const short ModeOne = 1;
    public const short ModeZero = 0;
    public const short ModeThree = 3;
    #region Locals
    public byte Red;
    public byte Green;
    public byte Blue;
    #endregion Locals

    #region Methods
    public Color GetPixelColor()
    {
        return Color.FromArgb(Red, Green, Blue);
    }
    public void SetPixelColor(Color value)
    {
        Red = value.R;
        Green = value.G;
        Blue = value.B;
    }
    #endregion Methods

    #region Constructors
    /// <summary>
    /// Leaves all three channels at their default of zero, giving black.
    /// </summary>
    public RgbColor()
    {
    }
    public RgbColor(byte aRed, byte aGreen, byte aBlue)
    {
        Red = aRed;
        Green = aGreen;
        Blue = aBlue;
    }
    public RgbColor(Color aColor)
    {
        Red = aColor.R;
        Green = aColor.G;
        Blue = aColor.B;
    }
    #endregion Constructors
}
