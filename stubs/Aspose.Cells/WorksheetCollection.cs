// Stand-in for Aspose.Cells.WorksheetCollection (Aspose.Cells library, not used here): the indexer, Add and
// Count that WordOffice/CMyExcel.cs uses, over the sheets of a ClosedXML workbook.

using System.Collections.Generic;
using ClosedXML.Excel;

namespace Aspose.Cells
{
    /// <summary>
    /// 工作簿中的工作表集合
    /// </summary>
    public class WorksheetCollection
    {
        private readonly IXLWorkbook _book;
        private readonly List<Worksheet> _sheets = new List<Worksheet>();

        internal WorksheetCollection(IXLWorkbook book)
        {
            _book = book;
        }

        /// <summary>
        /// 按序号取得工作表
        /// </summary>
        /// <param name="index">序号，从0开始</param>
        public Worksheet this[int index]
        {
            get { return _sheets[index]; }
        }

        /// <summary>
        /// 工作表数量
        /// </summary>
        public int Count
        {
            get { return _sheets.Count; }
        }

        /// <summary>
        /// 在末尾增加一个工作表
        /// </summary>
        /// <param name="sheetName">工作表名称</param>
        /// <returns>新增的工作表</returns>
        public Worksheet Add(string sheetName)
        {
            Worksheet sheet = new Worksheet(_book.Worksheets.Add(sheetName));
            _sheets.Add(sheet);
            return sheet;
        }
    }
}
