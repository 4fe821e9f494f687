// Stand-in for Aspose.Cells.Cells (Aspose.Cells library, not used here): the cell indexer, sheet-wide style
// and merging that WordOffice/CMyExcel.cs uses, done on a ClosedXML worksheet.

using ClosedXML.Excel;

namespace Aspose.Cells
{
    /// <summary>
    /// 工作表的全部单元格
    /// </summary>
    public class Cells
    {
        private readonly IXLWorksheet _sheet;

        internal Cells(IXLWorksheet sheet)
        {
            _sheet = sheet;
        }

        /// <summary>
        /// 取得单元格
        /// </summary>
        /// <param name="row">行号，从0开始</param>
        /// <param name="column">列号，从0开始</param>
        public Cell this[int row, int column]
        {
            get { return new Cell(_sheet.Cell(row + 1, column + 1)); }
        }

        /// <summary>
        /// 将样式应用到整个工作表，只应用标志中选中的项
        /// </summary>
        /// <param name="style">样式</param>
        /// <param name="flag">要应用的样式项</param>
        public void ApplyStyle(Style style, StyleFlag flag)
        {
            if (flag.HorizontalAlignment)
            {
                _sheet.Style.Alignment.Horizontal = style.HorizontalAlignment == TextAlignmentType.Center
                    ? XLAlignmentHorizontalValues.Center
                    : XLAlignmentHorizontalValues.General;
            }
            if (flag.FontName)
            {
                _sheet.Style.Font.FontName = style.Font.Name;
            }
            if (flag.FontSize)
            {
                _sheet.Style.Font.FontSize = style.Font.Size;
            }
        }

        /// <summary>
        /// 合并单元格
        /// </summary>
        /// <param name="firstRow">起始行，从0开始</param>
        /// <param name="firstColumn">起始列，从0开始</param>
        /// <param name="totalRows">行数</param>
        /// <param name="totalColumns">列数</param>
        public void Merge(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            _sheet.Range(firstRow + 1, firstColumn + 1, firstRow + totalRows, firstColumn + totalColumns).Merge();
        }
    }
}
