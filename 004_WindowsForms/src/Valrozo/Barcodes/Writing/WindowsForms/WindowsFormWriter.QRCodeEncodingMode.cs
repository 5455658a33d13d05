/*
 * Lists QR encoding modes; Default is 0 and Numeric is implicitly 1, while AlphaNumber and Binary
 * are set explicitly to 2 and 4.
 */
namespace Valrozo.Barcodes.Writing.WindowsForms
{
    public enum QRCodeEncodingMode
    {
        Default,
        Numeric,
        AlphaNumber = 2,
        Binary = 4
    }
}
