// Stand-in for Aspose.Cells.SaveFormat (Aspose.Cells library, not used here): the one file format that
// WordOffice/CMyExcel.cs asks Workbook.Save for.

namespace Aspose.Cells
{
    /// <summary>
    /// 保存Excel文件的格式
    /// </summary>
    public enum SaveFormat
    {
        /// <summary>
        /// 启用宏的模板（.xltm，Office Open XML）
        /// </summary>
        Xltm
    }
}
