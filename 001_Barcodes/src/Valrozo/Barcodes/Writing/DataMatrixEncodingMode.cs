namespace Valrozo.Barcodes
{
    /// <summary>
    /// DataMatrix编码模式.
    /// </summary>
    public enum DataMatrixEncodingMode
    {
        /// <summary>
        /// 自动选择最优编码方式.
        /// </summary>
        Default,

        /// <summary>
        /// ASCII编码模式.
        /// </summary>
        ASCII,

        /// <summary>
        /// Full编码模式, 将编码整个DataMatrix空间, 此模式将忽略任何渲染空间参数.
        /// </summary>
        Full = 6
    }
}
