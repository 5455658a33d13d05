namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// 表示数据验证失败时的警报类型。
    /// </summary>
    public enum XlsValidationAlertStyle
    {
        /// <summary>
        /// 停止。
        /// </summary>
        Stop,

        /// <summary>
        /// 警告。
        /// </summary>
        Warning,

        /// <summary>
        /// 信息。
        /// </summary>
        Info,
    }
}
