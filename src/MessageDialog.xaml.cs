/*
 * Shows an OK/Cancel message window. The caller reads the user's choice from the public
 * returnValue field after the window closes, not from DialogResult.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
namespace GARNOMEX
{
    public partial class MessageDialog : Window
    {
        /// <summary>
        /// 1 after OK; it stays 0 after Cancel, Escape or any other close.
        /// </summary>
        public int returnValue = 0;
        public MessageDialog()
        {
            InitializeComponent();
           
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            returnValue = 1;
            this.Close();
        }


        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            returnValue = 0;
            this.Close();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                OK_Click(null,null);
            }
            if (e.Key == Key.Escape)
            {
                Cancel_Click(null, null);
            }
        }
    }
}
