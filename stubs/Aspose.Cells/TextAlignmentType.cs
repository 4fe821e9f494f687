// Stand-in for Aspose.Cells.TextAlignmentType (Aspose.Cells library, not used here): the horizontal alignment
// that WordOffice/CMyExcel.cs sets on its Style, plus General, the value of a Style whose alignment is not set.

namespace Aspose.Cells
{
    /// <summary>
    /// 单元格文字的水平对齐方式
    /// </summary>
    public enum TextAlignmentType
    {
        /// <summary>
        /// 常规（未设置，按Excel默认）
        /// </summary>
        General,

        /// <summary>
        /// 居中
        /// </summary>
        Center
    }
}
