namespace Valrozo.Barcodes
{
    /// <summary>
    /// PDF417编码压缩模式.
    /// </summary>
    public enum PDF417CompactionMode
    {
        /// <summary>
        /// 根据数据自动选择压缩模式.
        /// </summary>
        Default     = 0x0000,

        /// <summary>
        /// 文本压缩模式.
        /// </summary>
        Text        = 0x0001,

        /// <summary>
        /// 数字压缩模式.
        /// </summary>
        Numeric     = 0x0002,

        /// <summary>
        /// Binary压缩模式.
        /// </summary>
        Binary      = 0x0003
    }
}
