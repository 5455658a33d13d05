namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// 表示工作表类型。
    /// </summary>
    public enum XlsSheetType
    {
        /// <summary>
        /// 电子表格。
        /// </summary>
        Worksheet,

        /// <summary>
        /// 图表。
        /// </summary>
        Chart = 2,

        /// <summary>
        /// 对话框。
        /// </summary>
        DialogSheet,

        /// <summary>
        /// 国际模块表。
        /// </summary>
        Excel4IntlMacroSheet,

        /// <summary>
        /// 宏表。
        /// </summary>
        Excel4MacroSheet,
    }
}
