/*
 * Defines QR error-correction levels, numbered 0 to 3 by declaration order, and four right-angle
 * rotations whose values equal their degrees.
 */
namespace Valrozo.Barcodes.Writing.WindowsForms
{
    public enum QRCodeErrorLevel
    {
        LevelL,
        LevelM,
        LevelQ,
        LevelH
    }


    /// <summary> The rotation angle.
    /// <para>指定转角.</para>
    /// </summary> 
    public enum RotationAngle
    {
        Degree0 = 0,
        Degree90 = 90,
        Degree180 = 180,
        Degree270 = 270,
    }
}
