// Stand-in for Aspose.Cells.Workbook (Aspose.Cells library, not used here): the workbook that
// WordOffice/CMyExcel.cs builds, held in memory as a ClosedXML workbook and written by ClosedXML on Save.
// What Save writes: an Office Open XML spreadsheet package whose document type ClosedXML takes from the path's
// extension; at the .xltm path the code gives, that is a macro-enabled template (content type
// application/vnd.ms-excel.template.macroEnabled.main+xml) that holds no macros, only the cells, merges,
// alignment, fonts and column widths/row heights set here.

using ClosedXML.Excel;

namespace Aspose.Cells
{
    /// <summary>
    /// Excel工作簿
    /// </summary>
    public class Workbook
    {
        private readonly XLWorkbook _book = new XLWorkbook();

        /// <summary>
        /// 新建一个工作簿，内含一个名为Sheet1的工作表
        /// </summary>
        public Workbook()
        {
            Worksheets = new WorksheetCollection(_book);
            Worksheets.Add("Sheet1");
        }

        /// <summary>
        /// 工作表集合
        /// </summary>
        public WorksheetCollection Worksheets { get; }

        /// <summary>
        /// 保存到文件
        /// </summary>
        /// <param name="fileName">文件路径</param>
        /// <param name="saveFormat">文件格式（只有Xltm；文件类型由ClosedXML按路径扩展名决定）</param>
        public void Save(string fileName, SaveFormat saveFormat)
        {
            _book.SaveAs(fileName);
        }
    }
}
