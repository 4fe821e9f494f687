// Stand-in for Aspose.Cells.Style (Aspose.Cells library, not used here): the horizontal alignment and font
// that WordOffice/CMyExcel.cs builds and hands to Cells.ApplyStyle.

namespace Aspose.Cells
{
    /// <summary>
    /// 单元格样式
    /// </summary>
    public class Style
    {
        /// <summary>
        /// 新建一个样式
        /// </summary>
        public Style()
        {
            Font = new Font();
        }

        /// <summary>
        /// 水平对齐方式
        /// </summary>
        public TextAlignmentType HorizontalAlignment { get; set; }

        /// <summary>
        /// 字体
        /// </summary>
        public Font Font { get; }
    }
}
