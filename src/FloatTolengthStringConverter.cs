/*
 * FloatTolengthStringConverter: the pile-length converter of MessageControl,
 * FixArgAnalyseDialog, ReportLeftMessageView and ReportRightMessage: a length in metres shown with as
 * many decimals as the system settings ask for (App.PRTSystemSetData.PileLengthDecimal). Kept apart
 * from Converters.cs because it reads App's settings.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace GARNOMEX
{
    /// <summary>
    /// 桩长float与字符串的转换器，小数位数取系统设置的PileLengthDecimal
    /// </summary>
    public class FloatTolengthStringConverter : IValueConverter
    {
        /// <summary>
        /// The length with App.PRTSystemSetData.PileLengthDecimal decimals.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ShareElement.ToString((float)value, App.PRTSystemSetData.PileLengthDecimal);
        }

        /// <summary>
        /// The text as a float, 0 when it is no number.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            float fValue;
            float.TryParse(value as string, out fValue);
            return fValue;
        }
    }
}
