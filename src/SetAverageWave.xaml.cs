/*
 * A dialog choosing which wave channels take part in averaging, using checkboxes named Wave1 to
 * Wave15 that are looked up by name. The caller calls SetEnable with the channel count before
 * showing it, which loads the ticks from App.PRTWaveParaMsg.LBISSelectForAverage and disables the
 * unused boxes. Wave_Checked keeps OK enabled only while at least one box is ticked. OK writes the
 * ticks back to that same list.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using GARNOMEX;
namespace GARNOMEX
{
    /// <summary>
    /// SetAverageWave.xaml 的交互逻辑
    /// </summary>
    public partial class SetAverageWave : Window
    {
        /// <summary>
        /// This starts as true, so closing without OK reports a cancel.
        /// </summary>
        bool _BisCancel = true;
        public bool BIsCancel
        {
            get { return _BisCancel; }
            set { _BisCancel = value; }
        }

        public SetAverageWave()
        {
            InitializeComponent();

        }
        /// <summary>
        /// 点击确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            _BisCancel = false;
            GetSelectWave();
            this.Close();
        }
        /// <summary>
        /// 记录参与平均运算的波
        /// </summary>
        private void GetSelectWave()
        {
            // The loop bound is WaveChnNumber, not the count given to SetEnable, so only that many
            // entries are written back.
            for (int i = 0; i < App.PRTWaveParaMsg.WaveChnNumber; i++)
            {
                string strWave = "Wave" + (i + 1).ToString();
                // A null IsChecked counts as not selected.
                App.PRTWaveParaMsg.LBISSelectForAverage[i] = ((CheckBox)this.FindName(strWave)).IsChecked == true;
            }

        }
      
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            _BisCancel = true;
            this.Close();

        }

        public void SetEnable(int value)
        {
            for (int i = 0; i < value; i++)
            {
                string strWave = "Wave" + (i + 1).ToString();
                ((CheckBox)this.FindName(strWave)).IsEnabled = true;

                ((CheckBox)this.FindName(strWave)).IsChecked = App.PRTWaveParaMsg.LBISSelectForAverage[i];
 
            }
            // The remaining boxes up to the fixed Wave15 are cleared and disabled. For example, a
            // value of 4 leaves Wave5 to Wave15 off.
            for (int i = value; i < 15; i++)
            {
                string strWave = "Wave" + (i + 1).ToString();
                ((CheckBox)this.FindName(strWave)).IsChecked = false;
                ((CheckBox)this.FindName(strWave)).IsEnabled = false;
 
            }
        }
        
        private void Wave_Checked(object sender, RoutedEventArgs e)
        {
           
            // This checks every channel rather than just the sender, so the button reflects the
            // whole selection.
            if (IsWaveChecked())
            {
                Btn_Ok.IsEnabled = true;
            }
            else
            {
                Btn_Ok.IsEnabled = false;
            }
        }

        /// <summary>
        /// 是否有波已经被选择
        /// </summary>

        private bool IsWaveChecked()
        {
            bool Isyes = false;
            for (int i = 0; i < App.PRTWaveParaMsg.WaveChnNumber; i++)
            {
                string strWave = "Wave" + (i + 1).ToString();
                // Once Isyes is true, || skips the remaining FindName lookups.
                Isyes = Isyes || ((CheckBox)this.FindName(strWave)).IsChecked == true;
            }
            return Isyes;
        }

      

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter only acts while OK is enabled, so the keyboard cannot save an empty selection.
            if (e.Key == Key.Return && Btn_Ok.IsEnabled)
                OK_Click(null, null);
            if (e.Key == Key.Escape)
                Cancel_Click(null, null);
        }


    }
}
