/*
 * Two cell formats numbered from one, so default zero matches neither.
 */
using System.Windows;
using System.Windows.Controls;

namespace GARNOMEX
{
    public enum SmallCellFormat
    {
        format1 = 1,
        format2 = 2
    }
}
