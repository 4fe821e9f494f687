/*
 * A dialog that edits the refinement index held in App.PRTSystemSetData.Int32RefinementIndex.
 * Window_Loaded shows the stored value, and OK_Click validates the text against the range 1 to 50
 * before saving it. BIsCancel tells the caller whether a value was saved. Enter and Escape act as
 * the OK and Cancel buttons.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using GARNOMEX;

namespace GARNOMEX
{
    /// <summary>
    /// RefinementIndexDialog.xaml 的交互逻辑
    /// </summary>
    public partial class RefinementIndexDialog : Window
    {
        /// <summary>
        /// This starts as true, so closing the window any other way than through OK counts as a
        /// cancel.
        /// </summary>
        bool _bIsCancel = true;
        public bool BIsCancel
        {
            get { return _bIsCancel; }
            set { _bIsCancel = value; }
        }


        public RefinementIndexDialog()
        {
            InitializeComponent();
            
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            MainWindow win = App.Current.MainWindow as MainWindow;
            int n32RefinementIndex = 0;
            try
            {
                n32RefinementIndex = Convert.ToInt32(TB.Text);
                // Parsed numbers outside 1 to 50 are refused and the dialog stays open with the
                // typed text unchanged.
                if (n32RefinementIndex > 50 || n32RefinementIndex < 1)
                {
                    String msg = "请输入1到50之间的数";
                    MessageBox.Show(win, msg, null, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                App.PRTSystemSetData.Int32RefinementIndex = n32RefinementIndex;
                // This is the only path that clears the cancel flag, and it runs after the value
                // has been stored.
                _bIsCancel = false;
                this.Close();
            }
            catch (FormatException)
            {
                String msg = "输入格式错误！";
                MessageBox.Show(win, msg, null, MessageBoxButton.OK, MessageBoxImage.Error);
                // Non-numeric or empty text is replaced by the stored value, so the box never
                // keeps unparsable input after OK.
                TB.Text = App.PRTSystemSetData.Int32RefinementIndex.ToString();
                return;
            }
            catch (OverflowException)
            {
                String msg = "请输入1到50之间的数";
                MessageBox.Show(win, msg, null, MessageBoxButton.OK, MessageBoxImage.Error);
                // Numbers beyond the Int32 range land here and are also reset to the stored value.
                TB.Text = App.PRTSystemSetData.Int32RefinementIndex.ToString();
                return;
            }
       }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            _bIsCancel = true;
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            TB.Text = App.PRTSystemSetData.Int32RefinementIndex.ToString();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Null sender and args are passed because the handlers do not use them.
            if (e.Key == Key.Return)
                OK_Click(null, null);
            if (e.Key == Key.Escape)
                Cancel_Click(null, null);
        }

        private void TB_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Typed values are clamped as they change: "0" or "-3" become "1" and "75" becomes
                // "50". Non-numeric text throws and is ignored here, so OK_Click deals with it.
                int iCom = Convert.ToInt32(this.TB.Text.Trim());
                if (iCom <= 0)
                {
                    TB.Text = "1";
                }
                else if(iCom > 50)
                {
                    TB.Text = "50";
                }
            }
            catch
            {
                
            }
        }


    }

}
