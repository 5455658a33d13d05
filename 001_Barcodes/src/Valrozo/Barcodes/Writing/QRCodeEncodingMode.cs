namespace Valrozo.Barcodes
{
    /// <summary>
    /// QRCode编码模式.
    /// </summary>
    public enum QRCodeEncodingMode
    {
        /// <summary>
        /// 根据数据自动选择编码模式.
        /// </summary>
        Default,

        /// <summary>
        /// NUMERIC编码模式.
        /// </summary>
        Numeric,

        /// <summary>
        /// ALPHA编码模式.
        /// </summary>
        AlphaNumber,

        /// <summary>
        /// Binary编码模式. 用于编码中文等非ANSC数据.
        /// </summary>
        Binary = 4,
    }
}
