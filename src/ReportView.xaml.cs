/*
 * Code-behind that only loads the XAML placing the report's left and right message panels side by
 * side.
 */
using System.Windows;
using System.Windows.Controls;

namespace GARNOMEX
{
    /// <summary>
    /// ReportView.xaml 的交互逻辑
    /// </summary>
    public partial class ReportView : UserControl
    {
        public ReportView()
        {
            this.InitializeComponent();
        }
    }
}
