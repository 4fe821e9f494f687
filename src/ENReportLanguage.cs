/*
 * ENReportLanguage: the single-pile report language that
 * PrintSetInfo.SingleReportLanguage holds as an int (the index of the language combo box, where 0 is
 * Chinese, as CExportDataController also assumes).
 */
namespace GARNOMEX
{
    /// <summary>
    /// 报告语言
    /// </summary>
    public enum ENReportLanguage
    {
        /// <summary>
        /// 中文报告
        /// </summary>
        CHINESEREPORT = 0,
    }
}
