// Stand-in for Aspose.Cells.Worksheet (Aspose.Cells library, not used here): the sheet name, cells and
// column/row auto-fit that WordOffice/CMyExcel.cs uses, done on a ClosedXML worksheet.

using ClosedXML.Excel;

namespace Aspose.Cells
{
    /// <summary>
    /// 工作表
    /// </summary>
    public class Worksheet
    {
        private readonly IXLWorksheet _sheet;

        internal Worksheet(IXLWorksheet sheet)
        {
            _sheet = sheet;
            Cells = new Cells(sheet);
        }

        /// <summary>
        /// 工作表名称
        /// </summary>
        public string Name
        {
            get { return _sheet.Name; }
            set { _sheet.Name = value; }
        }

        /// <summary>
        /// 工作表的单元格
        /// </summary>
        public Cells Cells { get; }

        /// <summary>
        /// 按内容调整已用各列的宽度
        /// </summary>
        public void AutoFitColumns()
        {
            _sheet.ColumnsUsed().AdjustToContents();
        }

        /// <summary>
        /// 按内容调整已用各行的高度
        /// </summary>
        public void AutoFitRows()
        {
            _sheet.RowsUsed().AdjustToContents();
        }
    }
}
