/*
 * IPTextBoxCtrl: the IPv4 address box of EngineerInformationDialog.xaml:
 * four number fields of up to three digits separated by dots, built in code.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GARNOMEX
{
    /// <summary>
    /// IP地址输入框
    /// </summary>
    public class IPTextBoxCtrl : UserControl
    {
        /// <summary>
        /// Lays out the four fields and the three dots in one row that fills the control's width.
        /// </summary>
        public IPTextBoxCtrl()
        {
            Grid grid = new Grid();
            for (int i = 0; i < 4; i++)
            {
                if (i > 0)
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                    TextBlock dot = new TextBlock() { Text = ".", VerticalAlignment = VerticalAlignment.Bottom, Margin = new Thickness(2, 0, 2, 0) };
                    Grid.SetColumn(dot, grid.ColumnDefinitions.Count - 1);
                    grid.Children.Add(dot);
                }
                grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                TextBox octet = new TextBox() { MaxLength = 3, HorizontalContentAlignment = HorizontalAlignment.Center };
                octet.PreviewTextInput += Octet_PreviewTextInput;
                Grid.SetColumn(octet, grid.ColumnDefinitions.Count - 1);
                grid.Children.Add(octet);
            }
            Content = grid;
        }

        /// <summary>
        /// Lets only digits be typed into a field.
        /// </summary>
        private void Octet_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            foreach (char c in e.Text)
            {
                if (c < '0' || c > '9')
                {
                    e.Handled = true;
                    return;
                }
            }
        }
    }
}
