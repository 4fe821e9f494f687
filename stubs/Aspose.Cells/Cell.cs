// Stand-in for Aspose.Cells.Cell (Aspose.Cells library, not used here): the cell value that
// WordOffice/CMyExcel.cs writes, kept in a ClosedXML cell.

using System.Globalization;
using ClosedXML.Excel;

namespace Aspose.Cells
{
    /// <summary>
    /// 工作表中的一个单元格
    /// </summary>
    public class Cell
    {
        private readonly IXLCell _cell;

        internal Cell(IXLCell cell)
        {
            _cell = cell;
        }

        /// <summary>
        /// 单元格的值（只写）：数字写成数字，字符串写成文本，null为空单元格；其它类型按ClosedXML的XLCellValue.FromObject转换
        /// </summary>
        public object Value
        {
            set
            {
                //float按其最短文本转成double，0.1f写成0.1而不是0.100000001490116
                object cellValue = value is float single
                    ? double.Parse(single.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture)
                    : value;
                _cell.Value = XLCellValue.FromObject(cellValue, CultureInfo.CurrentCulture);
            }
        }
    }
}
