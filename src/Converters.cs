/*
 * Ten of the eleven value converters that the parameter panels (MessageControl,
 * FixArgAnalyseDialog, PrintSet, ReportLeftMessageView, SystemSet) create in code and put on their
 * bindings; the eleventh, FloatTolengthStringConverter, reads the system settings and has its own file.
 * Each Convert goes from the source property's type to the control's property, each ConvertBack the
 * other way. They use no WPF type but IValueConverter. Like ShareElement's FloatDepth2TextConverter,
 * a text that is no number converts back to 0. Numbers are formatted and parsed in the current culture,
 * like ShareElement.ToString and the Convert.ToXxx calls of the rest of the program.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace GARNOMEX
{
    /// <summary>
    /// 日期字符串与DateTime?的转换器：ProjectMessagePara/PrintMessageChange/FixArgs的日期字符串 ↔ DatePicker.SelectedDate
    /// </summary>
    public class TestDataConverter : IValueConverter
    {
        /// <summary>
        /// "yyyy-MM-dd" (or with a time) to a date; an empty or unreadable string gives no date.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime date;
            if (DateTime.TryParse(value as string, out date))
            {
                return date;
            }
            return null;
        }

        /// <summary>
        /// The picked date as "yyyy-MM-dd", the form the program writes its dates in; a cleared
        /// picker gives null, which Convert.ToDateTime reads as DateTime.MinValue.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd");
            }
            return null;
        }
    }

    /// <summary>
    /// float与字符串的转换器（采样间隔等）
    /// </summary>
    public class FloatToStringConverter : IValueConverter
    {
        /// <summary>
        /// The float as text.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((float)value).ToString();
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

    /// <summary>
    /// int与字符串的转换器
    /// </summary>
    public class Int32ToStringConverter : IValueConverter
    {
        /// <summary>
        /// The integer as text; to an integer target (a selected index) it passes unchanged.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(int))
            {
                return value;
            }
            return ((int)value).ToString();
        }

        /// <summary>
        /// The text as an integer, 0 when it is no number; an integer passes unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is int)
            {
                return value;
            }
            int iValue;
            int.TryParse(value as string, out iValue);
            return iValue;
        }
    }

    /// <summary>
    /// Bool取反转换器
    /// </summary>
    public class BoolreversalConverter : IValueConverter
    {
        /// <summary>
        /// The negated value; a null (unset three-state check box) counts as false, so gives true.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool && (bool)value);
        }

        /// <summary>
        /// The negated value, as in Convert.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool && (bool)value);
        }
    }

    /// <summary>
    /// int开关（0/1）与bool的转换器
    /// </summary>
    public class IntToBoolConverter : IValueConverter
    {
        /// <summary>
        /// Non-zero is true.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)value != 0;
        }

        /// <summary>
        /// True is 1, false or null is 0.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value is bool && (bool)value) ? 1 : 0;
        }
    }

    /// <summary>
    /// 混凝土强度等级与下拉框索引的转换器：C15→0，C20→1，…，C80→13
    /// </summary>
    public class GradeTointConverter : IValueConverter
    {
        /// <summary>
        /// Grade to combo box index, by the rule of BatchAutoAnalyseDialog: a grade that is not a
        /// multiple of 5 from 15 up shows the first item.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int grade = (int)value;
            if (grade < 15 || grade % 5 != 0)
            {
                return 0;
            }
            return grade / 5 - 3;
        }

        /// <summary>
        /// Combo box index to grade: (index + 3) * 5, as BatchAutoAnalyseDialog computes it.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((int)value + 3) * 5;
        }
    }

    /// <summary>
    /// int与可空int的转换器（数值框的Value）
    /// </summary>
    public class Int32TointConverter : IValueConverter
    {
        /// <summary>
        /// The integer as an int?.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int?)(int)value;
        }

        /// <summary>
        /// The int? back; an empty box gives 0.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is int ? (int)value : 0;
        }
    }

    /// <summary>
    /// int与float的转换器
    /// </summary>
    public class Int32ToFloatConverter : IValueConverter
    {
        /// <summary>
        /// The integer as a float.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (float)(int)value;
        }

        /// <summary>
        /// The float rounded to the nearest integer.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)Math.Round(System.Convert.ToDouble(value));
        }
    }

    /// <summary>
    /// int与double的转换器（滑块等以double为值的控件）
    /// </summary>
    public class Int32ToFloatExConverter : IValueConverter
    {
        /// <summary>
        /// The integer as a double.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (double)(int)value;
        }

        /// <summary>
        /// The double rounded to the nearest integer.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)Math.Round(System.Convert.ToDouble(value));
        }
    }

    /// <summary>
    /// RuleLength（时间/长度）与int的转换器
    /// </summary>
    public class RuleLengthTointConverter : IValueConverter
    {
        /// <summary>
        /// Time is 0, Length is 1.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)(RuleLength)value;
        }

        /// <summary>
        /// 0 is Time, 1 is Length.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (RuleLength)(int)value;
        }
    }
}
