// Stand-in for Aspose.Cells.StyleFlag (Aspose.Cells library, not used here): which parts of a Style
// Cells.ApplyStyle puts on the sheet, as WordOffice/CMyExcel.cs sets them.

namespace Aspose.Cells
{
    /// <summary>
    /// 应用样式时，要应用的样式项
    /// </summary>
    public class StyleFlag
    {
        /// <summary>
        /// 应用垂直对齐方式（样式中没有此项，按Excel默认，不做改变）
        /// </summary>
        public bool VerticalAlignment { get; set; }

        /// <summary>
        /// 应用水平对齐方式
        /// </summary>
        public bool HorizontalAlignment { get; set; }

        /// <summary>
        /// 应用字体名称
        /// </summary>
        public bool FontName { get; set; }

        /// <summary>
        /// 应用字体颜色（样式中没有此项，按Excel默认，不做改变）
        /// </summary>
        public bool FontColor { get; set; }

        /// <summary>
        /// 应用字号
        /// </summary>
        public bool FontSize { get; set; }
    }
}
