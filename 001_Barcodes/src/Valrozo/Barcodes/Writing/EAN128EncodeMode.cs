namespace Valrozo.Barcodes
{
    /// <summary>
    /// EAN128编码模式.
    /// </summary>
    public enum EAN128EncodeMode
    {
        /// <summary>
        /// 根据数据自动选择.
        /// </summary>
        Auto,

        /// <summary>
        /// 作为普通条形码数据进行编码.
        /// </summary>
        Plain,

        /// <summary>
        /// 作为应用标识符编码.
        /// </summary>
        ApplicationIdentifiders
    }
}
