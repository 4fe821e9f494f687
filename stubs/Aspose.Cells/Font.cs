// Stand-in for Aspose.Cells.Font (Aspose.Cells library, not used here): the font name and size that
// WordOffice/CMyExcel.cs sets through Style.Font.

namespace Aspose.Cells
{
    /// <summary>
    /// 样式中的字体设置
    /// </summary>
    public class Font
    {
        internal Font()
        {
        }

        /// <summary>
        /// 字体名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 字号（磅）
        /// </summary>
        public int Size { get; set; }
    }
}
