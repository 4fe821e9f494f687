// Stand-in for Xceed.Wpf.Toolkit.Primitives.DateTimePickerBase (Extended WPF Toolkit). MessageControl.xaml and
// ReportLeftMessageView.xaml create it directly (TestTime) and bind its Text to the test time string, so here it is
// a concrete control: a text box that shows and edits that text, with no drop-down.

using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit.Primitives
{
    /// <summary>
    /// 日期时间输入框：在文本框中显示和编辑Text
    /// </summary>
    public class DateTimePickerBase : InputBase
    {
        private static readonly ControlTemplate s_template = new ControlTemplate(typeof(DateTimePickerBase))
        {
            VisualTree = CreateTextBoxFactory()
        };

        /// <summary>
        /// 新建一个日期时间输入框
        /// </summary>
        public DateTimePickerBase()
        {
            Template = s_template;
        }
    }
}
