/*
 * Collects project details in a modal window and reports through IsOkOrNot whether the user
 * confirmed. OK and Cancel, by button or by the Return and Escape keys, both set that flag and
 * close the window. The network-type radio buttons enable or disable the intranet IP box.
 */
using System.Windows;

namespace GARNOMEX
{
    /// <summary>
    /// EngineerInformationDialog.xaml 的交互逻辑
    /// </summary>
    public partial class EngineeringInformationInputDialog : Window
    {
        /// <summary>
        /// Stays false until OK is pressed, so closing the window from its title bar also reads as
        /// cancelled.
        /// </summary>
        public bool IsOkOrNot;

        public EngineeringInformationInputDialog()
        {
            InitializeComponent();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            IsOkOrNot = true;
            this.Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            IsOkOrNot = false;
            this.Close();
        }

        private void Rdo_Intranet_Checked(object sender, RoutedEventArgs e)
        {
            this.IntranetipString.IsEnabled = true;
        }

        private void Rdo_OuterNet_Checked(object sender, RoutedEventArgs e)
        {
            this.IntranetipString.IsEnabled = false;
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Passes a null sender and args, which is safe only because OK_Click uses neither.
                this.OK_Click(null, null);
            }
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                Cancel_Click(null, null);
            }
        }
    }
}
