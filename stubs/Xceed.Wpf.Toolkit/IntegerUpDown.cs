// Stand-in for Xceed.Wpf.Toolkit.IntegerUpDown (Extended WPF Toolkit): a nullable integer entered in a text box and
// stepped by 1 with the up/down buttons, held within Minimum and Maximum. Used by MessageControl and PrintSet.

using System;
using System.Globalization;
using System.Windows;
using Xceed.Wpf.Toolkit.Primitives;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// 整数输入框：上下按钮每次加减1，值限制在Minimum和Maximum之间
    /// </summary>
    public class IntegerUpDown : UpDownBase<int?>
    {
        /// <summary>
        /// 标识 <see cref="Minimum"/> 依赖属性
        /// </summary>
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum",
            typeof(int),
            typeof(IntegerUpDown),
            new FrameworkPropertyMetadata(int.MinValue, OnLimitPropertyChanged));

        /// <summary>
        /// 标识 <see cref="Maximum"/> 依赖属性
        /// </summary>
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum",
            typeof(int),
            typeof(IntegerUpDown),
            new FrameworkPropertyMetadata(int.MaxValue, OnLimitPropertyChanged));

        /// <summary>
        /// 最小值
        /// </summary>
        public int Minimum
        {
            get
            {
                return (int)GetValue(MinimumProperty);
            }
            set
            {
                SetValue(MinimumProperty, value);
            }
        }

        /// <summary>
        /// 最大值
        /// </summary>
        public int Maximum
        {
            get
            {
                return (int)GetValue(MaximumProperty);
            }
            set
            {
                SetValue(MaximumProperty, value);
            }
        }

        /// <summary>
        /// 空文本为null，整数文本为其值
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="value">转换得到的值</param>
        /// <returns>文本是否可以转换</returns>
        protected override bool TryConvertTextToValue(string text, out int? value)
        {
            value = null;
            if (string.IsNullOrWhiteSpace(text))
            {
                return true;
            }

            int number;
            if (int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out number))
            {
                value = number;
                return true;
            }
            return false;
        }

        /// <summary>
        /// null为空文本，否则为整数文本
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>文本</returns>
        protected override string ConvertValueToText(int? value)
        {
            return value.HasValue ? value.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
        }

        /// <summary>
        /// 把值限制在Minimum和Maximum之间
        /// </summary>
        /// <param name="value">要设置的值</param>
        /// <returns>实际采用的值</returns>
        protected override int? OnCoerceValue(int? value)
        {
            if (!value.HasValue)
            {
                return null;
            }
            return Math.Max(Minimum, Math.Min(Maximum, value.Value));
        }

        /// <summary>
        /// 值加1（空值从0起）
        /// </summary>
        protected override void OnIncrement()
        {
            int current = Value ?? 0;
            if (current < Maximum)
            {
                SetCurrentValue(ValueProperty, current + 1);
            }
        }

        /// <summary>
        /// 值减1（空值从0起）
        /// </summary>
        protected override void OnDecrement()
        {
            int current = Value ?? 0;
            if (current > Minimum)
            {
                SetCurrentValue(ValueProperty, current - 1);
            }
        }

        private static void OnLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(ValueProperty);
        }
    }
}
