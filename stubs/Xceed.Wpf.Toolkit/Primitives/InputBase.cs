// Stand-in for Xceed.Wpf.Toolkit.Primitives.InputBase (Extended WPF Toolkit): the base of the input controls,
// with the Text property that MessageControl and ReportLeftMessageView bind. Its text is edited in a plain TextBox
// named PART_TextBox in the templates that the derived controls build.

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Xceed.Wpf.Toolkit.Primitives
{
    /// <summary>
    /// 输入控件的基类：文本在模板中的文本框里编辑
    /// </summary>
    public abstract class InputBase : Control
    {
        /// <summary>
        /// 标识 <see cref="Text"/> 依赖属性（默认双向绑定）
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text",
            typeof(string),
            typeof(InputBase),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnTextPropertyChanged));

        /// <summary>
        /// 控件显示和编辑的文本
        /// </summary>
        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }
            set
            {
                SetValue(TextProperty, value);
            }
        }

        /// <summary>
        /// 模板中的文本框（模板应用前为null）
        /// </summary>
        protected TextBox TextBox { get; private set; }

        /// <summary>
        /// 取出模板中的文本框；在其中按回车即提交文本
        /// </summary>
        public override void OnApplyTemplate()
        {
            if (TextBox != null)
            {
                TextBox.KeyDown -= TextBox_KeyDown;
            }

            base.OnApplyTemplate();

            TextBox = GetTemplateChild("PART_TextBox") as TextBox;
            if (TextBox != null)
            {
                TextBox.KeyDown += TextBox_KeyDown;
            }
        }

        /// <summary>
        /// 文本改变后调用
        /// </summary>
        /// <param name="oldValue">原文本</param>
        /// <param name="newValue">新文本</param>
        protected virtual void OnTextChanged(string oldValue, string newValue)
        {
        }

        /// <summary>
        /// 生成名为PART_TextBox的文本框，其文本双向绑定到模板父控件的Text（失去焦点或回车时提交）
        /// </summary>
        /// <returns>文本框的元素工厂</returns>
        protected static FrameworkElementFactory CreateTextBoxFactory()
        {
            FrameworkElementFactory textBox = new FrameworkElementFactory(typeof(TextBox), "PART_TextBox");
            textBox.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);
            textBox.SetBinding(TextBox.TextProperty, new Binding("Text")
            {
                RelativeSource = RelativeSource.TemplatedParent,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus
            });
            return textBox;
        }

        private static void OnTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((InputBase)d).OnTextChanged((string)e.OldValue, (string)e.NewValue);
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                BindingExpression expression = TextBox.GetBindingExpression(TextBox.TextProperty);
                if (expression != null)
                {
                    expression.UpdateSource();
                }
            }
        }
    }
}
