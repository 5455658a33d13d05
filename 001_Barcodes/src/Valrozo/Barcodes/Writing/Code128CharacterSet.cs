/*
 * Names the Code128 character sets, plus Default and Auto, without any numeric values.
 */
namespace Valrozo.Barcodes
{
    /// <summary>
    /// Code128编码使用的字符集.
    /// </summary>
    public enum Code128CharacterSet
    {
        Default, A, B, C, Auto
    }
}
