/*
 * Lists the four QR Code error correction levels, numbered 0 to 3.
 */
namespace Valrozo.Barcodes
{
    /// <summary>
    /// QRCode纠错等级.
    /// </summary>
    public enum QRCodeErrorLevel
    {
        LevelL,
        LevelM,
        LevelQ,
        LevelH
    }
}
