// Stand-in for Xceed.Wpf.Toolkit.Primitives.UpDownBase<T> (Extended WPF Toolkit): a value kept in step with the text,
// raised and lowered by two repeat buttons, with the ValueChanged event and the AllowTextInput switch that
// MessageControl uses. The template is a TextBox (PART_TextBox) beside an up and a down RepeatButton.

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Xceed.Wpf.Toolkit.Primitives
{
    /// <summary>
    /// 带上下调节按钮的输入框基类：Value与Text保持一致
    /// </summary>
    /// <typeparam name="T">值的类型</typeparam>
    public abstract class UpDownBase<T> : InputBase
    {
        /// <summary>
        /// 标识 <see cref="Value"/> 依赖属性（默认双向绑定）
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(T),
            typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(default(T), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValuePropertyChanged, OnCoerceValueProperty));

        /// <summary>
        /// 标识 <see cref="AllowTextInput"/> 依赖属性
        /// </summary>
        public static readonly DependencyProperty AllowTextInputProperty = DependencyProperty.Register(
            "AllowTextInput",
            typeof(bool),
            typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(true, OnAllowTextInputPropertyChanged));

        /// <summary>
        /// 标识 <see cref="ValueChanged"/> 路由事件
        /// </summary>
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            "ValueChanged",
            RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<object>),
            typeof(UpDownBase<T>));

        private static readonly ControlTemplate s_template = CreateTemplate();

        private RepeatButton m_IncreaseButton;
        private RepeatButton m_DecreaseButton;
        private bool m_IsSyncing;

        /// <summary>
        /// 新建控件，使用文本框加上下按钮的模板
        /// </summary>
        protected UpDownBase()
        {
            Template = s_template;
        }

        /// <summary>
        /// 值改变时发生（旧值、新值）
        /// </summary>
        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add
            {
                AddHandler(ValueChangedEvent, value);
            }
            remove
            {
                RemoveHandler(ValueChangedEvent, value);
            }
        }

        /// <summary>
        /// 当前值
        /// </summary>
        public T Value
        {
            get
            {
                return (T)GetValue(ValueProperty);
            }
            set
            {
                SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        /// 是否允许在文本框中直接输入
        /// </summary>
        public bool AllowTextInput
        {
            get
            {
                return (bool)GetValue(AllowTextInputProperty);
            }
            set
            {
                SetValue(AllowTextInputProperty, value);
            }
        }

        /// <summary>
        /// 取出模板中的文本框和上下按钮
        /// </summary>
        public override void OnApplyTemplate()
        {
            if (m_IncreaseButton != null)
            {
                m_IncreaseButton.Click -= IncreaseButton_Click;
            }
            if (m_DecreaseButton != null)
            {
                m_DecreaseButton.Click -= DecreaseButton_Click;
            }

            base.OnApplyTemplate();

            m_IncreaseButton = GetTemplateChild("PART_IncreaseButton") as RepeatButton;
            m_DecreaseButton = GetTemplateChild("PART_DecreaseButton") as RepeatButton;
            if (m_IncreaseButton != null)
            {
                m_IncreaseButton.Click += IncreaseButton_Click;
            }
            if (m_DecreaseButton != null)
            {
                m_DecreaseButton.Click += DecreaseButton_Click;
            }
            if (TextBox != null)
            {
                TextBox.IsReadOnly = !AllowTextInput;
            }
        }

        /// <summary>
        /// 把文本转换为值
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="value">转换得到的值</param>
        /// <returns>文本是否可以转换</returns>
        protected abstract bool TryConvertTextToValue(string text, out T value);

        /// <summary>
        /// 把值转换为文本
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>文本</returns>
        protected abstract string ConvertValueToText(T value);

        /// <summary>
        /// 把值限制在允许的范围内
        /// </summary>
        /// <param name="value">要设置的值</param>
        /// <returns>实际采用的值</returns>
        protected virtual T OnCoerceValue(T value)
        {
            return value;
        }

        /// <summary>
        /// 上调按钮按下时增大值
        /// </summary>
        protected abstract void OnIncrement();

        /// <summary>
        /// 下调按钮按下时减小值
        /// </summary>
        protected abstract void OnDecrement();

        /// <summary>
        /// 文本改变时更新值；文本不能转换时恢复为当前值的文本
        /// </summary>
        /// <param name="oldValue">原文本</param>
        /// <param name="newValue">新文本</param>
        protected override void OnTextChanged(string oldValue, string newValue)
        {
            if (m_IsSyncing)
            {
                return;
            }

            m_IsSyncing = true;
            try
            {
                T value;
                if (TryConvertTextToValue(newValue, out value))
                {
                    SetCurrentValue(ValueProperty, value);
                }
                SetCurrentValue(TextProperty, ConvertValueToText(Value));
            }
            finally
            {
                m_IsSyncing = false;
            }
        }

        /// <summary>
        /// This stub's template is a TextBox and two RepeatButtons named PART_IncreaseButton and
        /// PART_DecreaseButton, and the value changes only through those buttons or typed text. The
        /// real Xceed UpDownBase spins through a ButtonSpinner part and also steps the value with
        /// the Up and Down keys and the mouse wheel, which this stub does not handle.
        /// </summary>
        private static ControlTemplate CreateTemplate()
        {
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(DockPanel));

            FrameworkElementFactory buttons = new FrameworkElementFactory(typeof(UniformGrid));
            buttons.SetValue(UniformGrid.ColumnsProperty, 1);
            buttons.SetValue(DockPanel.DockProperty, Dock.Right);
            buttons.AppendChild(CreateButtonFactory("PART_IncreaseButton", "\u25B2"));
            buttons.AppendChild(CreateButtonFactory("PART_DecreaseButton", "\u25BC"));
            panel.AppendChild(buttons);

            panel.AppendChild(CreateTextBoxFactory());

            return new ControlTemplate(typeof(UpDownBase<T>))
            {
                VisualTree = panel
            };
        }

        private static FrameworkElementFactory CreateButtonFactory(string name, string glyph)
        {
            FrameworkElementFactory button = new FrameworkElementFactory(typeof(RepeatButton), name);
            button.SetValue(ContentControl.ContentProperty, glyph);
            button.SetValue(Control.FontSizeProperty, 7.0);
            button.SetValue(Control.PaddingProperty, new Thickness(3, 0, 3, 0));
            button.SetValue(UIElement.FocusableProperty, false);
            return button;
        }

        private static object OnCoerceValueProperty(DependencyObject d, object baseValue)
        {
            return ((UpDownBase<T>)d).OnCoerceValue((T)baseValue);
        }

        private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UpDownBase<T> upDown = (UpDownBase<T>)d;
            if (!upDown.m_IsSyncing)
            {
                upDown.m_IsSyncing = true;
                try
                {
                    upDown.SetCurrentValue(TextProperty, upDown.ConvertValueToText((T)e.NewValue));
                }
                finally
                {
                    upDown.m_IsSyncing = false;
                }
            }

            upDown.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }

        private static void OnAllowTextInputPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UpDownBase<T> upDown = (UpDownBase<T>)d;
            if (upDown.TextBox != null)
            {
                upDown.TextBox.IsReadOnly = !(bool)e.NewValue;
            }
        }

        private void IncreaseButton_Click(object sender, RoutedEventArgs e)
        {
            OnIncrement();
        }

        private void DecreaseButton_Click(object sender, RoutedEventArgs e)
        {
            OnDecrement();
        }
    }
}
